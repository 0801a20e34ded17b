using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Outlook
{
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
