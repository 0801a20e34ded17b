// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): complex property types
// (addresses, string lists, attendees, bodies, attachments, contact dictionaries) over the item's
// store properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MailboxStore;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }
    public enum PhysicalAddressKey { Business, Home, Other }

    public enum PhoneNumberKey
    {
        AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone, HomeFax, HomePhone,
        HomePhone2, Isdn, MobilePhone, OtherFax, OtherTelephone, Pager, PrimaryPhone, RadioPhone, Telex, TtyTddPhone
    }

    public class EmailAddress
    {
        public EmailAddress()
        {
        }

        public EmailAddress(string smtpAddress)
        {
            Address = smtpAddress;
            RoutingType = "SMTP";
        }

        public EmailAddress(string name, string smtpAddress)
            : this(name, smtpAddress, "SMTP")
        {
        }

        public EmailAddress(string name, string address, string routingType)
        {
            Name = name;
            Address = address;
            RoutingType = routingType;
        }

        public string Name { get; set; }
        public string Address { get; set; }
        public string RoutingType { get; set; }
        public ItemId Id { get; set; }

        /// <summary>"Name &lt;address&gt;" or a bare address, as the store keeps recipients.</summary>
        internal static T Parse<T>(string text) where T : EmailAddress, new()
        {
            var e = new T { RoutingType = "SMTP" };
            var m = Regex.Match(text ?? "", @"^\s*(.*?)\s*<([^>]*)>\s*$");
            if (m.Success)
            {
                e.Name = m.Groups[1].Value.Length == 0 ? null : m.Groups[1].Value;
                e.Address = m.Groups[2].Value;
            }
            else
            {
                e.Address = (text ?? "").Trim();
            }
            return e;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? Address ?? "" : string.Format("{0} <{1}>", Name, Address);
        }
    }

    public class Attendee : EmailAddress
    {
        public Attendee()
        {
        }

        public Attendee(string smtpAddress)
            : base(smtpAddress)
        {
        }

        public Attendee(string name, string smtpAddress)
            : base(name, smtpAddress)
        {
        }
    }

    public abstract class ComplexPropertyCollection<T> : IEnumerable<T>
    {
        internal readonly List<T> items = new List<T>();

        public int Count => items.Count;
        public T this[int index] => items[index];

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class EmailAddressCollection : ComplexPropertyCollection<EmailAddress>
    {
        internal EmailAddressCollection(IEnumerable<string> stored)
        {
            if (stored != null)
                items.AddRange(stored.Select(EmailAddress.Parse<EmailAddress>));
        }

        public EmailAddress Add(string smtpAddress)
        {
            var e = new EmailAddress(smtpAddress);
            items.Add(e);
            return e;
        }

        public EmailAddress Add(string name, string smtpAddress)
        {
            var e = new EmailAddress(name, smtpAddress);
            items.Add(e);
            return e;
        }

        public void Add(EmailAddress emailAddress)
        {
            items.Add(emailAddress);
        }

        public void AddRange(IEnumerable<string> smtpAddresses)
        {
            foreach (var a in smtpAddresses)
                Add(a);
        }

        public void Clear()
        {
            items.Clear();
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public bool Remove(EmailAddress emailAddress)
        {
            return items.Remove(emailAddress);
        }
    }

    public sealed class AttendeeCollection : ComplexPropertyCollection<Attendee>
    {
        internal AttendeeCollection(IEnumerable<string> stored)
        {
            if (stored != null)
                items.AddRange(stored.Select(EmailAddress.Parse<Attendee>));
        }

        public Attendee Add(string smtpAddress)
        {
            var a = new Attendee(smtpAddress);
            items.Add(a);
            return a;
        }

        public Attendee Add(string name, string smtpAddress)
        {
            var a = new Attendee(name, smtpAddress);
            items.Add(a);
            return a;
        }

        public void Add(Attendee attendee)
        {
            items.Add(attendee);
        }

        public void Clear()
        {
            items.Clear();
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public bool Remove(Attendee attendee)
        {
            return items.Remove(attendee);
        }
    }

    public sealed class StringList : IEnumerable<string>
    {
        private readonly List<string> items = new List<string>();

        public StringList()
        {
        }

        public StringList(IEnumerable<string> strings)
        {
            AddRange(strings);
        }

        public int Count => items.Count;

        public void Add(string s)
        {
            items.Add(s);
        }

        public void AddRange(IEnumerable<string> strings)
        {
            if (strings != null)
                items.AddRange(strings);
        }

        public bool Contains(string s)
        {
            return items.Contains(s);
        }

        public bool Remove(string s)
        {
            return items.Remove(s);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return string.Join(",", items);
        }
    }

    public sealed class MessageBody
    {
        public MessageBody()
        {
        }

        public MessageBody(string text)
            : this(BodyType.HTML, text)
        {
        }

        public MessageBody(BodyType bodyType, string text)
        {
            BodyType = bodyType;
            Text = text;
        }

        public BodyType BodyType { get; set; }
        public string Text { get; set; }

        public static implicit operator string(MessageBody messageBody)
        {
            return messageBody?.Text;
        }

        public override string ToString()
        {
            return Text ?? "";
        }

        internal static string HtmlToText(string html)
        {
            if (html == null)
                return null;
            var text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</tr>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<!--.*?-->", "", RegexOptions.Singleline);
            text = Regex.Replace(text, "<[^>]+>", "");
            return System.Net.WebUtility.HtmlDecode(text).Trim();
        }

        internal static string TextToHtml(string text)
        {
            return "<html><body>" + System.Net.WebUtility.HtmlEncode(text ?? "").Replace("\r\n", "\n").Replace("\n", "<br>") + "</body></html>";
        }
    }

    public sealed class MimeContent
    {
        public MimeContent()
        {
        }

        public MimeContent(string characterSet, byte[] content)
        {
            CharacterSet = characterSet;
            Content = content;
        }

        public string CharacterSet { get; set; }
        public byte[] Content { get; set; }
    }

    public sealed class CompleteName
    {
        internal CompleteName(Item item)
        {
            GivenName = item.Raw("FirstName") as string;
            Surname = item.Raw("LastName") as string;
            MiddleName = item.Raw("MiddleName") as string;
            Initials = item.Raw("Initials") as string;
            NickName = item.Raw("NickName") as string;
            Title = item.Raw("Title") as string;
            Suffix = item.Raw("Suffix") as string;
            FullName = item.Raw("FullName") as string
                ?? string.Join(" ", new[] { Title, GivenName, MiddleName, Surname, Suffix }.Where(s => !string.IsNullOrEmpty(s)));
        }

        public string Title { get; private set; }
        public string GivenName { get; private set; }
        public string MiddleName { get; private set; }
        public string Surname { get; private set; }
        public string Suffix { get; private set; }
        public string Initials { get; private set; }
        public string FullName { get; private set; }
        public string NickName { get; private set; }
    }

    /// <summary>The phone numbers of a contact; reads and writes the contact's store properties.</summary>
    public sealed class PhoneNumberDictionary : IEnumerable<KeyValuePair<PhoneNumberKey, string>>
    {
        private readonly Item item;

        internal PhoneNumberDictionary(Item item)
        {
            this.item = item;
        }

        internal static string StoreName(PhoneNumberKey key)
        {
            switch (key)
            {
                case PhoneNumberKey.AssistantPhone: return "AssistantTelephoneNumber";
                case PhoneNumberKey.BusinessFax: return "BusinessFaxNumber";
                case PhoneNumberKey.BusinessPhone: return "BusinessTelephoneNumber";
                case PhoneNumberKey.BusinessPhone2: return "Business2TelephoneNumber";
                case PhoneNumberKey.Callback: return "CallbackTelephoneNumber";
                case PhoneNumberKey.CarPhone: return "CarTelephoneNumber";
                case PhoneNumberKey.CompanyMainPhone: return "CompanyMainTelephoneNumber";
                case PhoneNumberKey.HomeFax: return "HomeFaxNumber";
                case PhoneNumberKey.HomePhone: return "HomeTelephoneNumber";
                case PhoneNumberKey.HomePhone2: return "Home2TelephoneNumber";
                case PhoneNumberKey.Isdn: return "ISDNNumber";
                case PhoneNumberKey.MobilePhone: return "MobileTelephoneNumber";
                case PhoneNumberKey.OtherFax: return "OtherFaxNumber";
                case PhoneNumberKey.OtherTelephone: return "OtherTelephoneNumber";
                case PhoneNumberKey.Pager: return "PagerNumber";
                case PhoneNumberKey.PrimaryPhone: return "PrimaryTelephoneNumber";
                case PhoneNumberKey.RadioPhone: return "RadioTelephoneNumber";
                case PhoneNumberKey.Telex: return "TelexNumber";
                default: return "TTYTDDTelephoneNumber";
            }
        }

        public string this[PhoneNumberKey key]
        {
            get
            {
                if (!TryGetValue(key, out var v))
                    throw new KeyNotFoundException(key.ToString());
                return v;
            }
            set { item.SetRaw(StoreName(key), string.IsNullOrEmpty(value) ? null : value); }
        }

        public bool TryGetValue(PhoneNumberKey key, out string phoneNumber)
        {
            phoneNumber = item.Raw(StoreName(key)) as string;
            return phoneNumber != null;
        }

        public bool Contains(PhoneNumberKey key)
        {
            return item.Raw(StoreName(key)) != null;
        }

        public IEnumerator<KeyValuePair<PhoneNumberKey, string>> GetEnumerator()
        {
            foreach (PhoneNumberKey key in Enum.GetValues(typeof(PhoneNumberKey)))
                if (TryGetValue(key, out var v))
                    yield return new KeyValuePair<PhoneNumberKey, string>(key, v);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The e-mail addresses of a contact (Email1Address, Email1DisplayName, Email1AddressType, ...).</summary>
    public sealed class EmailAddressDictionary : IEnumerable<KeyValuePair<EmailAddressKey, EmailAddress>>
    {
        private readonly Item item;

        internal EmailAddressDictionary(Item item)
        {
            this.item = item;
        }

        private static string prefix(EmailAddressKey key)
        {
            return "Email" + ((int)key + 1);
        }

        public EmailAddress this[EmailAddressKey key]
        {
            get
            {
                if (!TryGetValue(key, out var v))
                    throw new KeyNotFoundException(key.ToString());
                return v;
            }
            set
            {
                var p = prefix(key);
                item.SetRaw(p + "Address", string.IsNullOrEmpty(value?.Address) ? null : value.Address);
                item.SetRaw(p + "DisplayName", string.IsNullOrEmpty(value?.Name) ? null : value.Name);
                item.SetRaw(p + "AddressType", string.IsNullOrEmpty(value?.Address) ? null : value.RoutingType ?? "SMTP");
            }
        }

        public bool TryGetValue(EmailAddressKey key, out EmailAddress emailAddress)
        {
            var p = prefix(key);
            var address = item.Raw(p + "Address") as string;
            var name = item.Raw(p + "DisplayName") as string;
            emailAddress = address == null && name == null ? null : new EmailAddress(name, address, item.Raw(p + "AddressType") as string ?? "SMTP");
            return emailAddress != null;
        }

        public bool Contains(EmailAddressKey key)
        {
            return TryGetValue(key, out _);
        }

        public void Remove(EmailAddressKey key)
        {
            this[key] = null;
        }

        public IEnumerator<KeyValuePair<EmailAddressKey, EmailAddress>> GetEnumerator()
        {
            foreach (EmailAddressKey key in Enum.GetValues(typeof(EmailAddressKey)))
                if (TryGetValue(key, out var v))
                    yield return new KeyValuePair<EmailAddressKey, EmailAddress>(key, v);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One postal address of a contact; its setters write the contact's store properties.</summary>
    public sealed class PhysicalAddressEntry
    {
        private readonly Item item;
        private readonly string prefix;

        public PhysicalAddressEntry()
        {
        }

        internal PhysicalAddressEntry(Item item, PhysicalAddressKey key)
        {
            this.item = item;
            prefix = key + "Address";
        }

        private readonly Dictionary<string, string> detached = new Dictionary<string, string>();

        private string get(string part)
        {
            if (item == null)
                return detached.TryGetValue(part, out var v) ? v : null;
            return item.Raw(prefix + part) as string;
        }

        private void set(string part, string value)
        {
            if (item == null)
                detached[part] = value;
            else
                item.SetRaw(prefix + part, string.IsNullOrEmpty(value) ? null : value);
        }

        public string Street { get { return get("Street"); } set { set("Street", value); } }
        public string City { get { return get("City"); } set { set("City", value); } }
        public string State { get { return get("State"); } set { set("State", value); } }
        public string PostalCode { get { return get("PostalCode"); } set { set("PostalCode", value); } }
        public string CountryOrRegion { get { return get("Country"); } set { set("Country", value); } }

        internal bool IsEmpty => new[] { Street, City, State, PostalCode, CountryOrRegion }.All(string.IsNullOrEmpty);

        internal void CopyTo(PhysicalAddressEntry target)
        {
            target.Street = Street;
            target.City = City;
            target.State = State;
            target.PostalCode = PostalCode;
            target.CountryOrRegion = CountryOrRegion;
        }
    }

    public sealed class PhysicalAddressDictionary : IEnumerable<KeyValuePair<PhysicalAddressKey, PhysicalAddressEntry>>
    {
        private readonly Item item;

        internal PhysicalAddressDictionary(Item item)
        {
            this.item = item;
        }

        public PhysicalAddressEntry this[PhysicalAddressKey key]
        {
            get
            {
                if (!TryGetValue(key, out var v))
                    throw new KeyNotFoundException(key.ToString());
                return v;
            }
            set { (value ?? new PhysicalAddressEntry()).CopyTo(new PhysicalAddressEntry(item, key)); }
        }

        public bool TryGetValue(PhysicalAddressKey key, out PhysicalAddressEntry physicalAddress)
        {
            physicalAddress = new PhysicalAddressEntry(item, key);
            if (physicalAddress.IsEmpty)
                physicalAddress = null;
            return physicalAddress != null;
        }

        public bool Contains(PhysicalAddressKey key)
        {
            return TryGetValue(key, out _);
        }

        public void Remove(PhysicalAddressKey key)
        {
            this[key] = null;
        }

        public IEnumerator<KeyValuePair<PhysicalAddressKey, PhysicalAddressEntry>> GetEnumerator()
        {
            foreach (PhysicalAddressKey key in Enum.GetValues(typeof(PhysicalAddressKey)))
                if (TryGetValue(key, out var v))
                    yield return new KeyValuePair<PhysicalAddressKey, PhysicalAddressEntry>(key, v);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class Attachment
    {
        internal Attachment(Item owner)
        {
            Owner = owner;
        }

        internal Item Owner { get; }
        public string Id { get; internal set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public string ContentId { get; set; }
        public string ContentLocation { get; set; }
        public bool IsInline { get; set; }
        public DateTime LastModifiedTime { get; internal set; }
        public virtual int Size { get; internal set; }

        /// <summary>
        /// This stub's body is empty because the content is already held in memory from the store,
        /// whereas the EWS Managed API loads the attachment from the server here.
        /// </summary>
        public void Load()
        {
        }
    }

    public sealed class FileAttachment : Attachment
    {
        internal FileAttachment(Item owner)
            : base(owner)
        {
        }

        public byte[] Content { get; internal set; }
        public string FileName { get; internal set; }
        public bool IsContactPhoto { get; set; }
        public override int Size => Content?.Length ?? 0;

        public void Load(string fileName)
        {
            File.WriteAllBytes(fileName, Content ?? new byte[0]);
            FileName = fileName;
        }
    }

    public sealed class AttachmentCollection : IEnumerable<Attachment>
    {
        private readonly Item owner;
        private readonly List<Attachment> items = new List<Attachment>();

        internal AttachmentCollection(Item owner, IEnumerable<StoreAttachment> stored = null)
        {
            this.owner = owner;
            if (stored != null)
            {
                foreach (var s in stored)
                {
                    items.Add(new FileAttachment(owner)
                    {
                        Id = s.Id, Name = s.Name, ContentType = s.ContentType, ContentId = s.ContentId, ContentLocation = s.ContentLocation,
                        IsInline = s.IsInline, IsContactPhoto = s.IsContactPhoto, LastModifiedTime = (DateTime)owner.ClientDate(s.LastModified),
                        Content = s.Content
                    });
                }
            }
        }

        internal IEnumerable<StoreAttachment> ToStore()
        {
            return items.OfType<FileAttachment>().Select(a => new StoreAttachment
            {
                Id = a.Id ?? MailboxStore.Store.NewId(), Name = a.Name, ContentType = a.ContentType, ContentId = a.ContentId, ContentLocation = a.ContentLocation,
                IsInline = a.IsInline, IsContactPhoto = a.IsContactPhoto, LastModified = owner.StoreDate(a.LastModifiedTime == default(DateTime) ? DateTime.UtcNow : a.LastModifiedTime),
                Content = a.Content ?? new byte[0]
            }).ToList();
        }

        public int Count => items.Count;

        public FileAttachment AddFileAttachment(string fileName)
        {
            // This stub reads the whole file at once and leaves FileName unset, so a missing file
            // throws here. The EWS Managed API keeps the path and reads the file only when the
            // item is saved.
            return AddFileAttachment(Path.GetFileName(fileName), File.ReadAllBytes(fileName));
        }

        public FileAttachment AddFileAttachment(string name, byte[] content)
        {
            // This stub sets ContentType from the extension (".pdf" gives application/pdf, an
            // unknown one application/octet-stream) and LastModifiedTime to now, whereas the EWS
            // Managed API leaves both to the server.
            var a = new FileAttachment(owner) { Name = name, Content = content ?? new byte[0], LastModifiedTime = DateTime.UtcNow, ContentType = mimeType(name) };
            items.Add(a);
            return a;
        }

        private static string mimeType(string name)
        {
            switch (Path.GetExtension(name ?? "").ToLowerInvariant())
            {
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".png": return "image/png";
                case ".gif": return "image/gif";
                case ".txt": return "text/plain";
                case ".pdf": return "application/pdf";
                case ".htm": case ".html": return "text/html";
                default: return "application/octet-stream";
            }
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Remove(Attachment attachment)
        {
            return items.Remove(attachment);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public IEnumerator<Attachment> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Microsoft.Exchange.WebServices.Data
{
    // The three types below are named by using-aliases of the program only.
    public enum AttendeeType { Organizer, Required, Optional }

    public enum ItemType { Item, Message, CalendarItem, Contact, DistributionList, Task, PostItem }

    /// <summary>The category names of an item.</summary>
    public sealed class CategoryList : System.Collections.ObjectModel.Collection<string>
    {
    }
}
