/*
 * Stands in for a mailbox item by keeping every written field in one dictionary, with standard
 * fields stored under their field name and user fields under a "user:" prefix. Reads return what
 * was set, or else a value derived from the field itself. Identity comes from a GUID made per
 * instance, and the change key follows how many fields are held. Operations that need a mailbox
 * store throw, while Delete only forgets the stored values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// An item in memory, for previews when no real item can be had (e.g. an empty folder). A field
    /// never written reads as a sample of its type: its name for text, today for dates, 0 for numbers.
    /// </summary>
    public class OutlookDummyItem : IOutlookItem, IOutlookErrorItem
    {
        /// <summary>
        /// Keys compare ignoring case, so "subject" and "Subject" name one entry, and the Subject
        /// property reads this same entry.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<IAttachment> attachments = new List<IAttachment>();
        /// <summary>
        /// Formatted with "N" as 32 hex digits without hyphens; SourceKey returns the same text.
        /// </summary>
        private readonly string entryId = Guid.NewGuid().ToString("N");

        public string EntryID { get { return entryId; } }
        public string SourceKey { get { return entryId; } }
        /// <summary>
        /// The number of stored keys as text: setting two fields gives "2", overwriting one of them
        /// keeps "2", and Delete brings it back to "0".
        /// </summary>
        public string ChangeKey { get { return values.Count.ToString(); } }
        public bool? IsRead { get { return null; } }
        /// <summary>
        /// A stored value that is missing or is not a string falls back to the literal "Subject".
        /// </summary>
        public string Subject { get { return (values.TryGetValue("Subject", out object s) ? s as string : null) ?? "Subject"; } }
        public string ConvertedEMailMessageClass { get { return null; } }
        public IOutlookItem BaseItem { get { return this; } }
        public IEnumerable<IAttachment> Attachments { get { return attachments; } }

        /// <summary>
        /// The table is not read and the list is only cleared, so GetAttachmentsHashCode reads 0
        /// afterwards.
        /// </summary>
        public void SetAttachments(DataTable dataTable) { attachments.Clear(); }
        public int GetAttachmentsHashCode() { return attachments.Count; }

        public object GetPropertyValue(OutlookFieldProperties fieldProperties)
        {
            // A null field name is keyed as the empty string, as in SetPropertyValue, because a
            // Dictionary rejects null keys; a nameless field therefore round-trips.
            if (values.TryGetValue(fieldProperties.FieldName ?? string.Empty, out object value))
                return value;
            return sample(fieldProperties.DataType, fieldProperties.FieldName);
        }

        public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value)
        {
            values[fieldProperties.FieldName ?? string.Empty] = value;
        }

        public object GetUserPropertyValue(UserFieldProperties userfieldProperties)
        {
            if (values.TryGetValue("user:" + userfieldProperties.Name, out object value))
                return value;
            // An unset user field reads as its own name, whatever its type.
            return userfieldProperties.Name;
        }

        public void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method)
        {
            // The add method is not used; a later write to the same name overwrites the earlier
            // value.
            values["user:" + userfieldProperties.Name] = value;
        }

        /// <summary>
        /// Any type not listed returns the field name, which is null when the name is null; Binary
        /// gives a fresh empty array on each call.
        /// </summary>
        private static object sample(OutlookFieldType type, string name)
        {
            switch (type)
            {
                case OutlookFieldType.Date: return DateTime.Today;
                case OutlookFieldType.Boolean: return false;
                case OutlookFieldType.Integer: return 0;
                case OutlookFieldType.Long: return 0L;
                case OutlookFieldType.Decimal: return 0m;
                case OutlookFieldType.Double: return 0d;
                case OutlookFieldType.Binary: return new byte[0];
                default: return name;
            }
        }

        public void Delete(DeleteFlag flag) { values.Clear(); }

        // A preview item lives in memory only: it has no store to be saved in and no recurrence.
        public void Save() { throw notStored(); }
        public void DeleteRecurrences() { throw notStored(); }
        public IOutlookItem GetOccurrenceItem(int index) { throw notStored(); }
        public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart) { throw notStored(); }

        /// <summary>
        /// Each call builds a new exception, so the four throwing members share one message.
        /// </summary>
        private static InvalidOperationException notStored()
        {
            return new InvalidOperationException("The preview item is not stored in a mailbox.");
        }
    }
}
