// Stand-in for Redemption (RDO): RDOMail, a message of the mailbox store. Its properties are the
// store item's properties kept by name (the same neutral names the EWS stand-in uses); dates are
// kept in UTC and shown in local time. The Fields indexer reads MAPI tags and DASL names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using MailboxStore;

namespace Redemption
{
    public class RDOMail
    {
        // The "no date" value of the Outlook object model.
        internal static readonly DateTime NoDate = new DateTime(4501, 1, 1);

        internal RDOMail(RDOSession session, StoreItem item)
        {
            Session = session;
            Stored = item;
        }

        internal RDOSession Session { get; }
        internal StoreItem Stored { get; }

        internal static RDOMail Wrap(RDOSession session, StoreItem item)
        {
            var c = item.ItemClass ?? "";
            if (c.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase)) return new RDOContactItem(session, item);
            if (c.StartsWith("IPM.DistList", StringComparison.OrdinalIgnoreCase)) return new RDODistListItem(session, item);
            if (c.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase)) return new RDOAppointmentItem(session, item);
            if (c.StartsWith("IPM.Task", StringComparison.OrdinalIgnoreCase)) return new RDOTaskItem(session, item);
            if (c.StartsWith("IPM.StickyNote", StringComparison.OrdinalIgnoreCase)) return new RDONoteItem(session, item);
            if (c.StartsWith("IPM.Activity", StringComparison.OrdinalIgnoreCase)) return new RDOJournalItem(session, item);
            return new RDOMail(session, item);
        }

        // ---- typed access to the store item by property name ----
        internal string S([CallerMemberName] string name = null) => Stored[name] is string[] a ? string.Join("; ", a) : Stored[name] as string ?? (Stored[name] == null ? null : Convert.ToString(Stored[name], CultureInfo.InvariantCulture));
        internal int I([CallerMemberName] string name = null) => Stored[name] == null ? 0 : Convert.ToInt32(Stored[name], CultureInfo.InvariantCulture);
        internal bool B([CallerMemberName] string name = null) => Stored[name] != null && Convert.ToBoolean(Stored[name], CultureInfo.InvariantCulture);
        internal DateTime D([CallerMemberName] string name = null)
        {
            var v = Stored[name];
            if (v == null) return NoDate;
            var d = v is DateTime t ? t : StoreValue.ParseDate(Convert.ToString(v, CultureInfo.InvariantCulture));
            return d.Kind == DateTimeKind.Utc ? d.ToLocalTime() : d;
        }
        internal void Put(object value, [CallerMemberName] string name = null) => Stored[name] = value is string s && s.Length == 0 ? null : value;
        internal void PutD(DateTime value, [CallerMemberName] string name = null) => Stored[name] = value.Date == NoDate || value == DateTime.MinValue ? (object)null : value.Kind == DateTimeKind.Utc ? value : DateTime.SpecifyKind(value, DateTimeKind.Local).ToUniversalTime();
        internal string[] List(string name) => Stored[name] is string[] a ? a : Stored[name] is string s ? Split(s) : new string[0];
        internal void PutList(string name, string value) => Stored[name] = string.IsNullOrWhiteSpace(value) ? null : Split(value);
        internal static string[] Split(string s) => s.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();

        // ---- identity ----
        public string EntryID => Stored.Id;
        public string MessageClass { get => Stored.ItemClass; set => Stored.ItemClass = value; }
        public DateTime CreationTime => Stored.IsNew ? DateTime.Now : Stored.Created.ToLocalTime();
        public DateTime LastModificationTime => Stored.IsNew ? DateTime.Now : Stored.LastModified.ToLocalTime();
        /// <summary>
        /// Without a stored "Size" value, this stub gives the UTF-8 byte count of the item's XML
        /// form, unlike Redemption, which returns the size the message store keeps for the message.
        /// </summary>
        public int Size => Stored["Size"] != null ? I() : Encoding.UTF8.GetByteCount(Stored.ToXml().ToString());

        // ---- message properties ----
        public string Subject { get => S(); set => Put(value); }
        public string Body
        {
            get => S() ?? (Stored["HtmlBody"] is string h ? System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(h.Replace("<br>", "\r\n").Replace("</p>", "\r\n"), "<[^>]*>", "")).Trim() : null);
            set => Put(value);
        }
        public string HTMLBody
        {
            get => Stored["HtmlBody"] as string ?? (Body == null ? null : "<html><body>" + System.Text.RegularExpressions.Regex.Replace(System.Net.WebUtility.HtmlEncode(Body), "\r?\n", "<br>") + "</body></html>");
            set => Put(value, "HtmlBody");
        }
        public string RTFBody
        {
            get
            {
                if (S() != null || Body == null) return S();
                var sb = new StringBuilder(@"{\rtf1\ansi\deff0 ");
                foreach (var c in Body)
                    sb.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c == '\n' ? "\\par " : c == '\r' ? "" : c > 127 ? "\\u" + (int)c + "?" : c.ToString());
                return sb.Append('}').ToString();
            }
            set => Put(value);
        }
        public int BodyFormat { get => Stored["BodyFormat"] != null ? I() : Stored["HtmlBody"] != null ? 2 : 1; set => Put(value); }
        public string Categories { get => string.Join(", ", List("Categories")); set => PutList("Categories", value); }
        public int Importance { get => Stored["Importance"] != null ? I() : 1; set => Put(value); }
        public int Sensitivity { get => I(); set => Put(value); }
        public bool UnRead { get => B(); set => Put(value); }
        public bool AlternateRecipientAllowed { get => B(); set => Put(value); }
        public bool AutoForwarded { get => B(); set => Put(value); }
        public string BillingInformation { get => S(); set => Put(value); }
        public string Companies { get => S(); set => Put(value); }
        public string ConversationIndex { get => S(); set => Put(value); }
        public string ConversationTopic => S() ?? Subject;
        public DateTime DeferredDeliveryTime { get => D(); set => PutD(value); }
        public bool DeleteAfterSubmit { get => B(); set => Put(value); }
        public DateTime ExpiryTime { get => D(); set => PutD(value); }
        public DateTime FlagDueBy { get => D(); set => PutD(value); }
        public int FlagIcon { get => I(); set => Put(value); }
        public string FlagRequest { get => S(); set => Put(value); }
        public int FlagStatus { get => I(); set => Put(value); }
        public bool HidePaperClip { get => B(); set => Put(value); }
        public int InternetCodepage { get => I(); set => Put(value); }
        public string Mileage { get => S(); set => Put(value); }
        public bool NoAging { get => B(); set => Put(value); }
        public bool OriginatorDeliveryReportRequested { get => B(); set => Put(value); }
        public int OutlookInternalVersion => I();
        public string OutlookVersion => S();
        public bool ReadReceiptRequested { get => B(); set => Put(value); }
        public string ReceivedByEntryID { get => S(); set => Put(value); }
        public string ReceivedByName { get => S(); set => Put(value); }
        public string ReceivedOnBehalfOfEntryID { get => S(); set => Put(value); }
        public string ReceivedOnBehalfOfName { get => S(); set => Put(value); }
        public DateTime ReceivedTime { get => D(); set => PutD(value); }
        public bool RecipientReassignmentProhibited { get => B(); set => Put(value); }
        public bool ReminderOverrideDefault { get => B(); set => Put(value); }
        public bool ReminderPlaySound { get => B(); set => Put(value); }
        public bool ReminderSet { get => B(); set => Put(value); }
        public string ReminderSoundFile { get => S(); set => Put(value); }
        public DateTime ReminderTime { get => D(); set => PutD(value); }
        public string ReplyRecipientNames => S();
        public string SenderEmailAddress { get => S(); set => Put(value); }
        public string SenderEmailType { get => S(); set => Put(value); }
        public string SenderEntryID { get => S(); set => Put(value); }
        public string SenderName { get => S(); set => Put(value); }
        public bool Sent => Stored["Sent"] != null ? B() : Stored["SentOn"] != null;
        public DateTime SentOn { get => D(); set => PutD(value); }
        public string SentOnBehalfOfEmailAddress { get => S(); set => Put(value); }
        public string SentOnBehalfOfEmailType { get => S(); set => Put(value); }
        public string SentOnBehalfOfEntryID { get => S(); set => Put(value); }
        public string SentOnBehalfOfName { get => S(); set => Put(value); }
        public bool Submitted => B();
        public string VotingOptions { get => S(); set => Put(value); }

        // ---- recipients (kept as the address lists To, CC, BCC) ----
        public RDORecipients Recipients => new RDORecipients(this);
        public string To { get => recipientText(RecipType.olTo); set => setRecipientText(RecipType.olTo, value); }
        public string CC { get => recipientText(RecipType.olCC); set => setRecipientText(RecipType.olCC, value); }
        public string BCC { get => recipientText(RecipType.olBCC); set => setRecipientText(RecipType.olBCC, value); }
        private string recipientText(RecipType type) => string.Join("; ", List(type.ToString().Substring(2)));
        private void setRecipientText(RecipType type, string value) => PutList(type.ToString().Substring(2), value);

        public RDOAttachments Attachments => new RDOAttachments(this);
        public RDOLinks Links => new RDOLinks(this);
        public RDOUserProperties UserProperties => new RDOUserProperties(this);

        // ---- MAPI access ----
        /// <summary>A property by MAPI tag (int or MAPITags), by DASL name or by store name.</summary>
        public object this[object name]
        {
            get
            {
                switch (PropertyNames.Special(name))
                {
                    case 0x65E0: return PropertyNames.ToVariant(PropertyNames.KeyBytes(Stored.Id));
                    case 0x65E2: return PropertyNames.ToVariant(PropertyNames.KeyBytes(Stored.ChangeKey));
                    case 0x0FFF: return PropertyNames.ToVariant(PropertyNames.KeyBytes(Stored.Id));
                    case 0x001A: return Stored.ItemClass;
                }
                var v = Stored[PropertyNames.Resolve(name)];
                if (v is DateTime d && d.Kind == DateTimeKind.Utc) return d.ToLocalTime();
                return v is byte[] b ? PropertyNames.ToVariant(b) : v;
            }
            set
            {
                if (PropertyNames.Special(name) == 0x001A) { Stored.ItemClass = Convert.ToString(value); return; }
                if (value is object[] arr && arr.All(x => x is byte)) value = arr.Cast<byte>().ToArray();
                if (value is DateTime d && d.Kind != DateTimeKind.Utc) value = DateTime.SpecifyKind(d, DateTimeKind.Local).ToUniversalTime();
                Stored[PropertyNames.Resolve(name)] = value;
            }
        }

        /// <summary>The tag (id in the upper 16 bits) of a named property.</summary>
        public int GetIDsFromNames(string guid, object id) => PropertyNames.NamedTag(new Guid(guid), id);

        public void Save()
        {
            Stored.Save();
        }

        public void Delete(object flags = null)
        {
            var f = flags == null || flags == Type.Missing ? redDeleteFlags.dfSoftDelete : (redDeleteFlags)Convert.ToInt32(flags);
            if (f == redDeleteFlags.dfMoveToDeletedItems && !Stored.Folder.Mailbox.IsPublicFolders && Stored.Folder.WellKnownName != "DeletedItems")
                Stored.MoveTo(Stored.Folder.Mailbox.GetDefaultFolder("DeletedItems"));
            else
                Stored.Delete();
        }
    }
}
