// Stand-in for Redemption (RDO): how MAPI property tags and DASL names map to the store's property
// names ("Tag:0x3A4A", "{guid}:0x8005", "{guid}:Name", or a plain neutral name).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MailboxStore;

namespace Redemption
{
    internal static class PropertyNames
    {
        private const string Dasl = "http://schemas.microsoft.com/mapi/";
        // Named properties handed out by GetIDsFromNames: id (0x8000 and up) -> store name.
        private static readonly List<string> named = new List<string>();

        private static readonly Dictionary<int, string> byTag = new Dictionary<int, string>
        {
            { 0x0037, "Subject" }, { 0x1000, "Body" }, { 0x1013, "HtmlBody" }
        };

        internal static int NamedTag(Guid set, object id)
        {
            var name = id is string s ? Store.PropertyName(set, s) : Store.PropertyName(set, Convert.ToInt32(id));
            lock (named)
            {
                var i = named.IndexOf(name);
                if (i < 0) { named.Add(name); i = named.Count - 1; }
                return (0x8000 + i) << 16;
            }
        }

        /// <summary>The property id (upper 16 bits) of a tag given as number, enum or proptag DASL name; -1 otherwise.</summary>
        internal static int Special(object name)
        {
            if (name is string s)
                return s.StartsWith(Dasl + "proptag/0x", StringComparison.OrdinalIgnoreCase) ? (int)(uint.Parse(s.Substring(Dasl.Length + 10), NumberStyles.HexNumber) >> 16) : -1;
            return name == null ? -1 : (int)((uint)Convert.ToInt32(name) >> 16);
        }

        /// <summary>The store name of a property; MAPI names of Outlook fields become their neutral names (PropertyAliases).</summary>
        internal static string Resolve(object name) => PropertyAliases.Resolve(resolve(name));

        private static string resolve(object name)
        {
            var s = name as string;
            if (s == null)
            {
                var id = Special(name);
                if (id >= 0x8000)
                    lock (named)
                        if (id - 0x8000 < named.Count) return named[id - 0x8000];
                return byTag.TryGetValue(id, out var n) ? n : Store.PropertyName(id);
            }
            if (s.StartsWith(Dasl + "proptag/", StringComparison.OrdinalIgnoreCase))
                return resolve(unchecked((int)uint.Parse(s.Substring(Dasl.Length + 10), NumberStyles.HexNumber)));
            if (s.StartsWith(Dasl + "string/", StringComparison.OrdinalIgnoreCase) || s.StartsWith(Dasl + "id/", StringComparison.OrdinalIgnoreCase))
            {
                var rest = s.Substring(s.IndexOf('{'));
                var guid = new Guid(rest.Substring(0, rest.IndexOf('}') + 1));
                var tail = rest.Substring(rest.IndexOf('}') + 2);
                if (s.StartsWith(Dasl + "string/", StringComparison.OrdinalIgnoreCase))
                    return Store.PropertyName(guid, tail);
                // id/{guid}/8214 0003: id in the first four hex digits, type in the last four
                return Store.PropertyName(guid, int.Parse(tail.Substring(0, 4), NumberStyles.HexNumber));
            }
            return s;
        }

        /// <summary>Binary key of an id: its hex digits as bytes, else its UTF-8 bytes.</summary>
        internal static byte[] KeyBytes(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            if (id.Length % 2 == 0 && id.All(Uri.IsHexDigit))
                return Enumerable.Range(0, id.Length / 2).Select(i => Convert.ToByte(id.Substring(i * 2, 2), 16)).ToArray();
            return Encoding.UTF8.GetBytes(id);
        }

        internal static string Hex(byte[] b) => b == null ? null : string.Concat(b.Select(x => x.ToString("X2")));

        // Binary values come back as a variant array of bytes, as from a COM property.
        internal static object ToVariant(byte[] b) => b?.Cast<object>().ToArray();
    }

    /// <summary>MAPI helper functions.</summary>
    public class MAPIUtils
    {
        public string HrArrayToString(object value)
        {
            switch (value)
            {
                case byte[] b: return PropertyNames.Hex(b);
                case object[] a: return PropertyNames.Hex(a.Select(Convert.ToByte).ToArray());
                case null: return null;
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

    }
}
