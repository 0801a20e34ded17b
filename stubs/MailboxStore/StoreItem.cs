// Mailbox store on disk (stand-in for the Exchange / Outlook message store): an item and its parts.
// Item file (<folder>/<id>.xml):
//   <Item Id=".." Class="IPM.Contact" ChangeKey=".." ChangeNumber="5" CreatedChangeNumber="3"
//         ReadChangeNumber="0" Created="utc" LastModified="utc">
//     <Property Name="FirstName">Hans</Property>                      (Type defaults to String)
//     <Property Name="Birthday" Type="DateTime">1970-05-01T00:00:00Z</Property>
//     <Property Name="Categories" Type="StringArray"><Value>A</Value><Value>B</Value></Property>
//     <Attachment Id=".." Name="a.jpg" ContentType="image/jpeg" ContentId="" ContentLocation=""
//                 IsInline="false" IsContactPhoto="true" LastModified="utc">base64</Attachment>
//     <Exception Index="3" OriginalStart="utc"><Property Name="Start" Type="DateTime">..</Property></Exception>
//     <DeletedOccurrence Index="4" OriginalStart="utc"/>
//   </Item>
// Types: String, Int, Long, Double, Bool, DateTime (UTC), Binary (base64), StringArray.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace MailboxStore
{
    public static class StoreValue
    {
        public static string TypeName(object value)
        {
            switch (value)
            {
                case int _: case short _: case byte _: return "Int";
                case long _: return "Long";
                case double _: case float _: case decimal _: return "Double";
                case bool _: return "Bool";
                case DateTime _: return "DateTime";
                case byte[] _: return "Binary";
                case string[] _: return "StringArray";
                default: return "String";
            }
        }

        public static XElement Write(string element, string name, object value)
        {
            var e = new XElement(element, new XAttribute("Name", name));
            var type = TypeName(value);
            if (type != "String")
                e.SetAttributeValue("Type", type);
            switch (value)
            {
                case DateTime d: e.Value = XmlConvert.ToString(d.Kind == DateTimeKind.Unspecified ? d : d.ToUniversalTime(), d.Kind == DateTimeKind.Unspecified ? XmlDateTimeSerializationMode.Unspecified : XmlDateTimeSerializationMode.Utc); break;
                case byte[] b: e.Value = Convert.ToBase64String(b); break;
                case string[] a: e.Add(a.Select(s => new XElement("Value", s ?? ""))); break;
                case bool b: e.Value = b ? "true" : "false"; break;
                case IFormattable f: e.Value = f.ToString(null, CultureInfo.InvariantCulture); break;
                default: e.Value = Convert.ToString(value, CultureInfo.InvariantCulture) ?? ""; break;
            }
            return e;
        }

        public static object Read(XElement e)
        {
            var text = e.Value;
            switch ((string)e.Attribute("Type") ?? "String")
            {
                case "Int": return int.Parse(text, CultureInfo.InvariantCulture);
                case "Long": return long.Parse(text, CultureInfo.InvariantCulture);
                case "Double": return double.Parse(text, CultureInfo.InvariantCulture);
                case "Bool": return XmlConvert.ToBoolean(text.Trim().ToLowerInvariant());
                case "DateTime": return ParseDate(text);
                case "Binary": return Convert.FromBase64String(text.Trim());
                case "StringArray": return e.Elements("Value").Select(v => v.Value).ToArray();
                default: return text;
            }
        }

        /// <summary>A date as written by hand or by the store: with a zone it becomes UTC; without one it stays unspecified (local wall time).</summary>
        public static DateTime ParseDate(string text)
        {
            var d = DateTime.Parse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return d.Kind == DateTimeKind.Local ? d.ToUniversalTime() : d;
        }

        internal static Dictionary<string, object> ReadAll(XElement parent)
        {
            var dict = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var p in parent.Elements("Property"))
                dict[(string)p.Attribute("Name")] = Read(p);
            return dict;
        }

        public static bool Same(object a, object b)
        {
            if (a is byte[] ba && b is byte[] bb) return ba.SequenceEqual(bb);
            if (a is string[] sa && b is string[] sb) return sa.SequenceEqual(sb);
            return Equals(a, b);
        }
    }

    public sealed class StoreAttachment
    {
        public string Id { get; set; } = Store.NewId();
        public string Name { get; set; }
        public string ContentType { get; set; }
        public string ContentId { get; set; }
        public string ContentLocation { get; set; }
        public bool IsInline { get; set; }
        public bool IsContactPhoto { get; set; }
        public DateTime LastModified { get; set; } = DateTime.UtcNow;
        public byte[] Content { get; set; } = new byte[0];
        public int Size => Content?.Length ?? 0;
    }

    /// <summary>A modified occurrence of a recurring item: the properties that differ from the master.</summary>
    public sealed class StoreException
    {
        public int Index { get; set; }
        public DateTime OriginalStart { get; set; }
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    public sealed class DeletedOccurrence
    {
        public int Index { get; set; }
        public DateTime OriginalStart { get; set; }
    }

    public sealed class StoreItem
    {
        private string path;
        private Dictionary<string, object> saved = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal StoreItem(StoreFolder folder, string itemClass)
        {
            Folder = folder;
            ItemClass = itemClass ?? "IPM.Note";
            IsNew = true;
        }

        public StoreFolder Folder { get; private set; }
        public string Id { get; private set; }
        public string ItemClass { get; set; }
        public string ChangeKey { get; private set; }
        public long ChangeNumber { get; private set; }
        public long CreatedChangeNumber { get; private set; }
        public long ReadChangeNumber { get; private set; }
        public DateTime Created { get; private set; }
        public DateTime LastModified { get; private set; }
        public bool IsNew { get; private set; }

        public Dictionary<string, object> Properties { get; private set; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public List<StoreAttachment> Attachments { get; private set; } = new List<StoreAttachment>();
        public List<StoreException> Exceptions { get; private set; } = new List<StoreException>();
        public List<DeletedOccurrence> DeletedOccurrences { get; private set; } = new List<DeletedOccurrence>();

        /// <summary>A property by name; null when not set. Setting null removes it.</summary>
        public object this[string name]
        {
            get { return Properties.TryGetValue(name, out var v) ? v : null; }
            set
            {
                if (value == null)
                    Properties.Remove(name);
                else
                    Properties[name] = value;
            }
        }

        public T Get<T>(string name, T fallback = default(T))
        {
            var v = this[name];
            if (v == null)
                return fallback;
            if (v is T t)
                return t;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target == typeof(DateTime) && v is string s)
                return (T)(object)StoreValue.ParseDate(s);
            if (target.IsEnum)
                return (T)Enum.ToObject(target, Convert.ToInt32(v, CultureInfo.InvariantCulture));
            return (T)Convert.ChangeType(v, target, CultureInfo.InvariantCulture);
        }

        internal static StoreItem Load(StoreFolder folder, string path)
        {
            XDocument doc;
            try
            {
                doc = XDocument.Load(path);
            }
            catch (IOException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
            var item = new StoreItem(folder, null) { path = path, IsNew = false };
            var root = doc.Root;
            item.Id = (string)root.Attribute("Id") ?? Path.GetFileNameWithoutExtension(path);
            item.ItemClass = (string)root.Attribute("Class") ?? defaultClass(folder.FolderClass);
            item.ChangeKey = (string)root.Attribute("ChangeKey");
            item.ChangeNumber = (long?)root.Attribute("ChangeNumber") ?? 0;
            item.CreatedChangeNumber = (long?)root.Attribute("CreatedChangeNumber") ?? item.ChangeNumber;
            item.ReadChangeNumber = (long?)root.Attribute("ReadChangeNumber") ?? 0;
            item.Created = ((DateTime?)root.Attribute("Created") ?? File.GetCreationTimeUtc(path)).ToUniversalTime();
            item.LastModified = ((DateTime?)root.Attribute("LastModified") ?? File.GetLastWriteTimeUtc(path)).ToUniversalTime();
            item.Properties = StoreValue.ReadAll(root);
            foreach (var a in root.Elements("Attachment"))
            {
                item.Attachments.Add(new StoreAttachment
                {
                    Id = (string)a.Attribute("Id") ?? Store.NewId(),
                    Name = (string)a.Attribute("Name"),
                    ContentType = (string)a.Attribute("ContentType"),
                    ContentId = (string)a.Attribute("ContentId"),
                    ContentLocation = (string)a.Attribute("ContentLocation"),
                    IsInline = (bool?)a.Attribute("IsInline") ?? false,
                    IsContactPhoto = (bool?)a.Attribute("IsContactPhoto") ?? false,
                    LastModified = ((DateTime?)a.Attribute("LastModified") ?? item.LastModified).ToUniversalTime(),
                    Content = Convert.FromBase64String(a.Value.Trim())
                });
            }
            foreach (var e in root.Elements("Exception"))
            {
                var ex = new StoreException { Index = (int)e.Attribute("Index"), OriginalStart = StoreValue.ParseDate((string)e.Attribute("OriginalStart")) };
                foreach (var p in StoreValue.ReadAll(e))
                    ex.Properties[p.Key] = p.Value;
                item.Exceptions.Add(ex);
            }
            foreach (var e in root.Elements("DeletedOccurrence"))
                item.DeletedOccurrences.Add(new DeletedOccurrence { Index = (int)e.Attribute("Index"), OriginalStart = StoreValue.ParseDate((string)e.Attribute("OriginalStart")) });
            item.saved = new Dictionary<string, object>(item.Properties, StringComparer.OrdinalIgnoreCase);

            // Written by hand: give it its id, change key and change number now.
            if (root.Attribute("Id") == null || item.ChangeKey == null || root.Attribute("ChangeNumber") == null)
                item.Save();
            return item;
        }

        private static string defaultClass(string folderClass)
        {
            switch (folderClass)
            {
                case "IPF.Contact": return "IPM.Contact";
                case "IPF.Appointment": return "IPM.Appointment";
                case "IPF.Task": return "IPM.Task";
                case "IPF.StickyNote": return "IPM.StickyNote";
                case "IPF.Journal": return "IPM.Activity";
                default: return "IPM.Note";
            }
        }

        /// <summary>Writes the item. A new change number and change key, unless only UnRead changed (then a read-flag change).</summary>
        public void Save()
        {
            using (Folder.Mailbox.Store.Lock())
            {
                var readOnly = !IsNew && ChangeKey != null && path != null && File.Exists(path) && onlyReadFlagChanged();
                var n = Folder.NextChangeNumber(null);
                if (IsNew || Id == null)
                {
                    Id = Id ?? Store.NewId();
                    Created = DateTime.UtcNow;
                    CreatedChangeNumber = n;
                }
                if (readOnly)
                {
                    ReadChangeNumber = n;
                }
                else
                {
                    ChangeNumber = n;
                    ChangeKey = Store.NewId().Substring(0, 16) + n.ToString("X");
                    LastModified = DateTime.UtcNow;
                }
                if (CreatedChangeNumber == 0)
                    CreatedChangeNumber = ChangeNumber;
                var target = Path.Combine(Folder.Directory, Id + ".xml");
                if (path != null && path != target && File.Exists(path))
                    File.Delete(path);
                path = target;
                Store.Write(ToXml(), path);
                IsNew = false;
                saved = new Dictionary<string, object>(Properties, StringComparer.OrdinalIgnoreCase);
            }
        }

        private bool onlyReadFlagChanged()
        {
            if (StoreValue.Same(this["UnRead"], saved.TryGetValue("UnRead", out var v) ? v : null))
                return false;
            var onDisk = Load(Folder, path);
            return onDisk != null && onDisk.ItemClass == ItemClass && onDisk.xmlWithoutReadFlag() == xmlWithoutReadFlag();
        }

        private string xmlWithoutReadFlag()
        {
            var x = ToXml().Root;
            x.Elements("Property").Where(p => string.Equals((string)p.Attribute("Name"), "UnRead", StringComparison.OrdinalIgnoreCase)).Remove();
            x.Attributes().Remove();
            return x.ToString();
        }

        public XDocument ToXml()
        {
            var root = new XElement("Item",
                new XAttribute("Id", Id ?? ""), new XAttribute("Class", ItemClass ?? "IPM.Note"), new XAttribute("ChangeKey", ChangeKey ?? ""),
                new XAttribute("ChangeNumber", ChangeNumber), new XAttribute("CreatedChangeNumber", CreatedChangeNumber),
                new XAttribute("ReadChangeNumber", ReadChangeNumber), new XAttribute("Created", Created), new XAttribute("LastModified", LastModified));
            foreach (var p in Properties.OrderBy(p => p.Key, StringComparer.OrdinalIgnoreCase))
                root.Add(StoreValue.Write("Property", p.Key, p.Value));
            foreach (var a in Attachments)
            {
                root.Add(new XElement("Attachment", new XAttribute("Id", a.Id), new XAttribute("Name", a.Name ?? ""), new XAttribute("ContentType", a.ContentType ?? ""),
                    new XAttribute("ContentId", a.ContentId ?? ""), new XAttribute("ContentLocation", a.ContentLocation ?? ""), new XAttribute("IsInline", a.IsInline),
                    new XAttribute("IsContactPhoto", a.IsContactPhoto), new XAttribute("LastModified", a.LastModified.ToUniversalTime()),
                    Convert.ToBase64String(a.Content ?? new byte[0])));
            }
            foreach (var e in Exceptions.OrderBy(e => e.Index))
            {
                root.Add(new XElement("Exception", new XAttribute("Index", e.Index), new XAttribute("OriginalStart", e.OriginalStart),
                    e.Properties.Select(p => StoreValue.Write("Property", p.Key, p.Value))));
            }
            foreach (var d in DeletedOccurrences.OrderBy(e => e.Index))
                root.Add(new XElement("DeletedOccurrence", new XAttribute("Index", d.Index), new XAttribute("OriginalStart", d.OriginalStart)));
            return new XDocument(root);
        }

        /// <summary>Removes the item and leaves a tombstone in its folder.</summary>
        public void Delete()
        {
            if (IsNew)
                return;
            using (Folder.Mailbox.Store.Lock())
            {
                if (path != null && File.Exists(path))
                    File.Delete(path);
                Folder.NextChangeNumber(Id);
            }
            IsNew = true;
            path = null;
        }

        /// <summary>Moves the item: a tombstone in the old folder, a new item (same id) in the other.</summary>
        public void MoveTo(StoreFolder target)
        {
            if (!IsNew)
            {
                using (Folder.Mailbox.Store.Lock())
                {
                    if (path != null && File.Exists(path))
                        File.Delete(path);
                    Folder.NextChangeNumber(Id);
                }
            }
            Folder = target;
            IsNew = true;
            path = null;
            Save();
        }

        /// <summary>The item as it is on disk now (null when deleted).</summary>
        public StoreItem Reload()
        {
            return Folder.GetItem(Id);
        }

        public override string ToString()
        {
            return ItemClass + " " + Id + " " + this["Subject"];
        }
    }
}
