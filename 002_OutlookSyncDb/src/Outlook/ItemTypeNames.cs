using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Outlook
{
    // The parts of the Outlook layer name the item type of a field in several vocabularies. They
    // all stand for values of the one enum OutlookItemType (the type of OutlookFieldProperties.ItemType).

    /// <summary>Item types by their default folder.</summary>
    public static class DefaultFolder
    {
        public const OutlookItemType Mails = OutlookItemType.olMailItem;
        public const OutlookItemType Calendar = OutlookItemType.olAppointmentItem;
        public const OutlookItemType Contacts = OutlookItemType.olContactItem;
        public const OutlookItemType Task = OutlookItemType.olTaskItem;
        public const OutlookItemType JournalEntries = OutlookItemType.olJournalItem;
        public const OutlookItemType Notes = OutlookItemType.olNoteItem;
    }

    /// <summary>Item types by their Outlook object-model names.</summary>
    public static class OlItemType
    {
        public const OutlookItemType olMailItem = OutlookItemType.olMailItem;
        public const OutlookItemType olAppointmentItem = OutlookItemType.olAppointmentItem;
        public const OutlookItemType olContactItem = OutlookItemType.olContactItem;
        public const OutlookItemType olTaskItem = OutlookItemType.olTaskItem;
        public const OutlookItemType olJournalItem = OutlookItemType.olJournalItem;
        public const OutlookItemType olNoteItem = OutlookItemType.olNoteItem;
        /// <summary>Outlook's number for distribution lists; no profile folder holds them.</summary>
        public const OutlookItemType olDistributionListItem = (OutlookItemType)7;
    }

    /// <summary>Item types by the plural folder names.</summary>
    public static class OutlookItemTypeEnum
    {
        public const OutlookItemType Appointments = OutlookItemType.olAppointmentItem;
        public const OutlookItemType Contacts = OutlookItemType.olContactItem;
        public const OutlookItemType Tasks = OutlookItemType.olTaskItem;
        public const OutlookItemType Journals = OutlookItemType.olJournalItem;
        public const OutlookItemType Notes = OutlookItemType.olNoteItem;
    }

    /// <summary>E-mail folders (any message class) among the item types.</summary>
    public static class ExtendedItemType
    {
        public const OutlookItemType Email = OutlookItemType.olMailItem;
    }

    /// <summary>Exchange versions as far as the EWS item cares: 2007 SP1 is the only one before 2010.</summary>
    public static class EwsServerVersionEnum
    {
        public const ExchangeVersion BeforeExchange2010 = ExchangeVersion.Exchange2007_SP1;
    }

    /// <summary>Whether a contact stands for a person or a company (the value of NameAssignmentKind).</summary>
    public enum IdentityAssignmentKind { Person = 0, Company = 1 }

    /// <summary>The recurrence role of an appointment as given to the database.</summary>
    public enum OlRecurrenceType { None = 0, Master = 1, Occurrence = 2, Exception = 3, Deleted = 4 }
}
