// Stand-in for Redemption (RDO): the recipients, attachments, links and user properties of a
// message, read from and written to its store item (saved with the message).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MailboxStore;

namespace Redemption
{
    public class RDORecipient
    {
        internal RDORecipient(string name, string address, int type) { Name = name; Address = address; Type = type; }
        public string Name { get; }
        public string Address { get; }
        public int Type { get; }
    }

    /// <summary>The recipients, kept in the store as the address lists To, CC and BCC. Indexes are 1-based.</summary>
    public class RDORecipients : IEnumerable
    {
        private static readonly string[] lists = { null, "To", "CC", "BCC" };
        private readonly RDOMail mail;
        private readonly List<RDORecipient> list;

        internal RDORecipients(RDOMail mail)
        {
            this.mail = mail;
            list = Enumerable.Range(1, 3).SelectMany(t => mail.List(lists[t]).Select(a => new RDORecipient(a, a, t))).ToList();
        }

        public int Count => list.Count;
        public RDORecipient this[int index] => list[index - 1];
        public IEnumerator GetEnumerator() => list.GetEnumerator();

        public void Remove(int index)
        {
            list.RemoveAt(index - 1);
            write();
        }

        public RDORecipient Add(string address) => AddEx(address, address, "SMTP", (int)RecipType.olTo);

        /// <summary>
        /// addressType is ignored, and a type outside 1 to 3 becomes To. Only the address is
        /// stored, so once the list is read again each recipient's Name is its address. Redemption,
        /// by contrast, keeps the display name and address type given here.
        /// </summary>
        public RDORecipient AddEx(string name, string address, string addressType, int type)
        {
            var r = new RDORecipient(name, address, type < 1 || type > 3 ? 1 : type);
            list.Add(r);
            write();
            return r;
        }

        private void write()
        {
            for (int t = 1; t <= 3; t++)
            {
                var a = list.Where(r => r.Type == t).Select(r => r.Address).ToArray();
                mail.Stored[lists[t]] = a.Length == 0 ? null : a;
            }
        }
    }

    public class RDOAttachment
    {
        private readonly StoreItem item;
        internal RDOAttachment(StoreItem item, StoreAttachment attachment) { this.item = item; Attachment = attachment; }
        internal StoreAttachment Attachment { get; }

        /// <summary>
        /// Every attachment reports olByValue in this stub, while Redemption reports embedded
        /// messages, links and OLE objects by their own types.
        /// </summary>
        public rdoAttachmentType Type => rdoAttachmentType.olByValue;
        public string FileName { get => Attachment.Name; set => Attachment.Name = value; }
        public string DisplayName { get => Attachment.Name; set => Attachment.Name = value; }
        public int FileSize => Attachment.Size;
        public DateTime LastModificationTime => Attachment.LastModified.ToLocalTime();
        public bool Hidden { get => Attachment.IsInline; set => Attachment.IsInline = value; }
        public string ContentID { get => Attachment.ContentId; set => Attachment.ContentId = value; }
        public string ContentLocation { get => Attachment.ContentLocation; set => Attachment.ContentLocation = value; }
        public string MimeTag { get => Attachment.ContentType; set => Attachment.ContentType = value; }
        public byte[] AsArray { get => Attachment.Content; set { Attachment.Content = value ?? new byte[0]; Attachment.LastModified = DateTime.UtcNow; } }
        public void Delete() => item.Attachments.Remove(Attachment);
    }

    /// <summary>The attachments of a message (1-based). Add takes a file path or the content as bytes.</summary>
    public class RDOAttachments : IEnumerable
    {
        private readonly StoreItem item;
        internal RDOAttachments(RDOMail mail) { item = mail.Stored; }

        public int Count => item.Attachments.Count;
        public IEnumerator GetEnumerator() => item.Attachments.Select(a => new RDOAttachment(item, a)).ToList().GetEnumerator();
        public void Clear() => item.Attachments.Clear();

        /// <summary>
        /// type and position are ignored here, so an attachment is always added by value.
        /// Redemption uses them for the attachment kind and its place in the body.
        /// </summary>
        public RDOAttachment Add(object source, object type = null, object position = null, object displayName = null)
        {
            var a = new StoreAttachment();
            switch (source)
            {
                case string path:
                    a.Content = File.ReadAllBytes(path);
                    a.Name = Path.GetFileName(path);
                    break;
                case byte[] bytes:
                    a.Content = bytes;
                    break;
                case object[] variant:
                    a.Content = variant.Select(Convert.ToByte).ToArray();
                    break;
                default:
                    throw new ArgumentException("An attachment is made from a file path or from bytes.", nameof(source));
            }
            if (displayName is string n && n.Length > 0)
                a.Name = n;
            if (string.IsNullOrEmpty(a.Name))
                a.Name = "Attachment" + (item.Attachments.Count + 1);
            item.Attachments.Add(a);
            return new RDOAttachment(item, a);
        }
    }

    public class RDOLink
    {
        internal RDOLink(string entryId, string name) { EntryID = entryId; Name = name; }
        public string EntryID { get; }
        public string Name { get; }
    }

    /// <summary>The items linked to a message, kept as the list of their entry ids ("Links").</summary>
    public class RDOLinks : IEnumerable
    {
        private readonly RDOMail mail;
        internal RDOLinks(RDOMail mail) { this.mail = mail; }

        private string[] ids => mail.Stored["Links"] as string[] ?? new string[0];
        public int Count => ids.Length;
        public RDOLink Item(int index) => link(ids[index - 1]);
        public IEnumerator GetEnumerator() => ids.Select(link).ToList().GetEnumerator();
        public void Clear() => mail.Stored["Links"] = null;

        public RDOLink Add(object item)
        {
            var id = item is RDOMail m ? m.EntryID : Convert.ToString(item);
            if (string.IsNullOrEmpty(id))
                throw new ArgumentException("Only a saved item can be linked.", nameof(item));
            if (!ids.Contains(id))
                mail.Stored["Links"] = ids.Concat(new[] { id }).ToArray();
            return link(id);
        }

        private RDOLink link(string id)
        {
            var target = mail.Stored.Folder.Mailbox.Store.FindItem(id);
            return new RDOLink(id, target == null ? null : (target["FullName"] ?? target["Subject"]) as string);
        }
    }

    public interface IRDOUserProperties
    {
        int Count { get; }
        RDOUserProperty Add(string name, rdoUserPropertyType type, bool addToFolderFields = true, object displayFormat = null);
        RDOUserProperty Find(string name);
    }

    public class RDOUserProperty
    {
        private readonly RDOMail mail;
        internal RDOUserProperty(RDOMail mail, string name, rdoUserPropertyType type) { this.mail = mail; Name = name; Type = type; }
        public string Name { get; }
        public rdoUserPropertyType Type { get; }
        internal string StoreName => Store.PropertyName(Store.PublicStrings, Name);

        public object Value
        {
            get => mail[StoreName];
            set => mail[StoreName] = convert(value);
        }

        private object convert(object value)
        {
            if (value == null || value is DBNull) return null;
            switch (Type)
            {
                case rdoUserPropertyType.olNumber: case rdoUserPropertyType.olPercent: case rdoUserPropertyType.olCurrency: return Convert.ToDouble(value);
                case rdoUserPropertyType.olInteger: case rdoUserPropertyType.olDuration: return Convert.ToInt32(value);
                case rdoUserPropertyType.olYesNo: return Convert.ToBoolean(value);
                case rdoUserPropertyType.olDateTime: return Convert.ToDateTime(value);
                case rdoUserPropertyType.olKeywords: return value as string[] ?? RDOMail.Split(Convert.ToString(value));
                default: return Convert.ToString(value);
            }
        }

        internal static rdoUserPropertyType TypeOf(object v) =>
            v is double ? rdoUserPropertyType.olNumber : v is int || v is long ? rdoUserPropertyType.olInteger : v is bool ? rdoUserPropertyType.olYesNo
            : v is DateTime ? rdoUserPropertyType.olDateTime : v is string[] ? rdoUserPropertyType.olKeywords : rdoUserPropertyType.olText;
    }

    /// <summary>The user properties of a message: its named properties in the public-strings set.</summary>
    public class RDOUserProperties : IRDOUserProperties, IEnumerable
    {
        private static readonly string prefix = Store.PropertyName(Store.PublicStrings, "");
        private readonly RDOMail mail;
        internal RDOUserProperties(RDOMail mail) { this.mail = mail; }

        private List<RDOUserProperty> all => mail.Stored.Properties.Where(p => p.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            .Select(p => new RDOUserProperty(mail, p.Key.Substring(prefix.Length), RDOUserProperty.TypeOf(p.Value))).ToList();

        public int Count => all.Count;
        public RDOUserProperty Item(int index) => all[index - 1];
        public IEnumerator GetEnumerator() => all.GetEnumerator();
        public RDOUserProperty Find(string name) => all.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        // A folder's user fields are the user properties its items carry, so addToFolderFields needs no extra record.
        public RDOUserProperty Add(string name, rdoUserPropertyType type, bool addToFolderFields = true, object displayFormat = null) => new RDOUserProperty(mail, name, type);
    }
}
