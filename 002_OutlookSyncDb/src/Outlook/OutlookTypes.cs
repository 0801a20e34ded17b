/*
 * Defines the shared vocabulary of the Outlook side: enums whose numbers follow Outlook's own
 * constants, a field descriptor that XmlSerializer writes as attributes, and the item, attachment
 * and connector interfaces that sync code works against. A connector hands out IOutlookItem
 * instances, and their fields are read and written through OutlookFieldProperties and
 * UserFieldProperties descriptors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// Without explicit numbers, members count from 0 in declaration order, so inserting one
    /// renumbers every member after it.
    /// </summary>
    public enum LogonMethod
    {
        OutlookDefaultLogon,
        OutlookProfileLogon,
        ShowSelectProfileDialog,
        ZeroConfigExchangeMapiLogon,
        ExchangeMailboxLogon,
        ExchangeWebServiceLogon
    }

    public enum ConnectorType { Rdo, Ews }

    /// <summary>
    /// Numbered like Outlook's item types (olPostItem = 6 shares the texts of olMailItem).
    /// </summary>
    public enum OutlookItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olPostItem = 6,
        olDistributionListItem = 7
    }

    /// <summary>
    /// Casting a number that has no member here, such as 2, yields an unnamed value rather than an
    /// exception.
    /// </summary>
    public enum UserPropertyType
    {
        olText = 1,
        olNumber = 3,
        olDateTime = 5,
        olYesNo = 6,
        olDuration = 7,
        olKeywords = 11,
        olPercent = 12,
        olCurrency = 14,
        olInteger = 20
    }

    public enum DeleteFlag { SoftDelete, MoveToDeletedItem, HardDelete }

    /// <summary>
    /// skUnknown is 0, so an unset StoreKind field or default(StoreKind) reads as unknown.
    /// </summary>
    public enum StoreKind { skUnknown = 0, skPstAnsi = 1, skPstUnicode = 2, skPrimaryExchangeMailbox = 3, skDelegateExchangeMailbox = 4, skPublicFolders = 5 }

    /// <summary>
    /// Has no mail folder member; 0 is Calendar, so default(DefaultFolderType) means the calendar.
    /// </summary>
    public enum DefaultFolderType { Calendar, Contacts, Journal, Notes, Task }

    public static class DefaultFolderTypeHelpers
    {
        /// <summary>
        /// Extension method: Calendar gives olAppointmentItem, so Calendar.GetDefaultItemType()
        /// yields 1; any other value, such as a cast (DefaultFolderType)9, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static OutlookItemType GetDefaultItemType(this DefaultFolderType folder)
        {
            switch (folder)
            {
                case DefaultFolderType.Calendar: return OutlookItemType.olAppointmentItem;
                case DefaultFolderType.Contacts: return OutlookItemType.olContactItem;
                case DefaultFolderType.Journal: return OutlookItemType.olJournalItem;
                case DefaultFolderType.Notes: return OutlookItemType.olNoteItem;
                case DefaultFolderType.Task: return OutlookItemType.olTaskItem;
                default: throw new ArgumentOutOfRangeException(nameof(folder));
            }
        }
    }

    /// <summary>
    /// Ein Outlook-Feld (Name, Item-Typ, Datentyp); Basis der Standardfelder.
    /// </summary>
    public class OutlookFieldProperties
    {
        /// <summary>
        /// XmlAttribute writes each of these as an attribute of the field's element, enums by
        /// member name, so renaming an enum member stops saved XML from being read.
        /// </summary>
        [XmlAttribute]
        public OutlookItemType ItemType { get; set; }
        [XmlAttribute]
        public string FieldName { get; set; }
        [XmlAttribute]
        public bool IsBodyField { get; set; }
        [XmlAttribute]
        public OutlookFieldType DataType { get; set; }
        [XmlAttribute]
        public bool IsExtendedProperty { get; set; }
        /// <summary>
        /// Not serialized, so after reading from XML it stays null, since nothing in this class
        /// sets it.
        /// </summary>
        [XmlIgnore]
        public object DefaultValue { get; set; }
    }

    public interface IAttachment
    {
        string Name { get; }
        byte[] GetContent();
        void SaveContent(string path);
        DateTime LastModifiedTime { get; }
        string ContentId { get; }
        string ContentLocation { get; }
        string ContentType { get; }
        int Size { get; }
        bool IsInline { get; }
    }

    public interface IOutlookItem
    {
        string EntryID { get; }
        string SourceKey { get; }
        string ChangeKey { get; }
        bool? IsRead { get; }
        string Subject { get; }
        string ConvertedEMailMessageClass { get; }
        IOutlookItem BaseItem { get; }
        IEnumerable<IAttachment> Attachments { get; }
        void SetAttachments(DataTable dataTable);
        int GetAttachmentsHashCode();
        object GetPropertyValue(OutlookFieldProperties fieldProperties);
        void SetPropertyValue(OutlookFieldProperties fieldProperties, object value);
        object GetUserPropertyValue(UserFieldProperties userfieldProperties);
        void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method);
        /// <summary>
        /// Takes a DeleteFlag that an implementation may ignore, as OutlookDummyItem does.
        /// </summary>
        void Delete(DeleteFlag flag);
        void Save();
        void DeleteRecurrences();
        IOutlookItem GetOccurrenceItem(int index);
        IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart);
    }

    /// <summary>
    /// What a log entry names of an item that failed.
    /// </summary>
    public interface IOutlookErrorItem
    {
        /// <summary>
        /// These have the same signatures as in IOutlookItem, so one public property in a class
        /// implementing both, like OutlookDummyItem, serves both interfaces.
        /// </summary>
        string EntryID { get; }
        string Subject { get; }
    }

    public interface IOutlookConnector
    {
        IOutlookItem GetOutlookItem(IAnalysisItem item);
        IOutlookItem AddOutlookItem(string messageClass);
    }
}
