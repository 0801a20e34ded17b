using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Ews.Extensions
{
    /// <summary>Lists of the EWS API as the "a; b; c" text the database fields hold.</summary>
    public static class EwsListExtensions
    {
        private const string separator = "; ";

        /// <summary>"Name &lt;address&gt;" per attendee (the bare address when there is no name).</summary>
        public static string ToSemicolonSeparatedNamesAndEMailAddresses(this AttendeeCollection attendees)
        {
            return join(attendees.Select(a => string.IsNullOrEmpty(a.Name) || a.Name == a.Address ? a.Address : string.Format("{0} <{1}>", a.Name, a.Address)));
        }

        public static string ToSemicolonSeparatedEmails(this AttendeeCollection attendees)
        {
            return join(attendees.Select(a => a.Address));
        }

        /// <summary>The attendees' names (the address for one without a name).</summary>
        public static string ToSemicolonSeparatedNames(this AttendeeCollection attendees)
        {
            return join(attendees.Select(a => string.IsNullOrEmpty(a.Name) ? a.Address : a.Name));
        }

        public static string ToSemicolonSeparatedString(this StringList list)
        {
            return join(list);
        }

        public static string ToSemicolonSeparatedString(this string[] list)
        {
            return join(list);
        }

        private static string join(IEnumerable<string> values)
        {
            if (values == null) return null;
            var parts = values.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => v.Trim()).ToList();
            return parts.Count == 0 ? null : string.Join(separator, parts);
        }
    }
}
