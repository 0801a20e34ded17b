// Mailbox store on disk (stand-in for the Exchange / Outlook message store): MAPI properties (by tag
// or by property set + id) that are kept under their neutral Outlook name, so a field written as an
// extended property through one client is the named field through the other.
using System;
using System.Collections.Generic;

namespace MailboxStore
{
    public static class PropertyAliases
    {
        public static readonly Guid Common = new Guid("00062008-0000-0000-C000-000000000046");
        public static readonly Guid Address = new Guid("00062004-0000-0000-C000-000000000046");
        public static readonly Guid Appointment = new Guid("00062002-0000-0000-C000-000000000046");
        public static readonly Guid Task = new Guid("00062003-0000-0000-C000-000000000046");
        public static readonly Guid Meeting = new Guid("6ED8DA90-450B-101B-98DA-00AA003F1305");
        public static readonly Guid Note = new Guid("0006200E-0000-0000-C000-000000000046");
        public static readonly Guid Log = new Guid("0006200A-0000-0000-C000-000000000046");

        private static readonly Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        static PropertyAliases()
        {
            tags(0x0002, "AlternateRecipientAllowed", 0x0005, "AutoForwarded", 0x000F, "DeferredDeliveryTime", 0x0015, "ExpiryTime",
                0x0023, "OriginatorDeliveryReportRequested", 0x0029, "ReadReceiptRequested", 0x002B, "RecipientReassignmentProhibited",
                0x0030, "ReplyTime", 0x0040, "ReceivedByName", 0x0044, "ReceivedOnBehalfOfName", 0x0050, "ReplyRecipientNames",
                0x0070, "ConversationTopic", 0x0071, "ConversationIndex", 0x0E01, "DeleteAfterSubmit", 0x0E06, "ReceivedTime",
                0x1090, "FlagStatus", 0x1095, "FlagIcon", 0x3FFA, "LastModifierName", 0x3FFD, "InternetCodepage",
                0x3A00, "ContactAccount", 0x3A05, "Suffix", 0x3A07, "GovernmentIDNumber", 0x3A0C, "Language", 0x3A10, "OrganizationalIDNumber",
                0x3A15, "MailingAddress", 0x3A26, "MailingAddressCountry", 0x3A27, "MailingAddressCity", 0x3A28, "MailingAddressState",
                0x3A29, "MailingAddressStreet", 0x3A2A, "MailingAddressPostalCode", 0x3A2B, "MailingAddressPostOfficeBox",
                0x3A43, "Hobby", 0x3A45, "Title", 0x3A47, "ReferredBy", 0x3A49, "ComputerNetworkName", 0x3A4A, "CustomerID",
                0x3A4C, "FTPSite", 0x3A4D, "Gender", 0x3A4E, "ManagerName", 0x3A50, "PersonalHomePage", 0x3A51, "BusinessHomePage",
                0x3A5E, "HomeAddressPostOfficeBox", 0x3A64, "OtherAddressPostOfficeBox");
            ids(Common, 0x8535, "BillingInformation", 0x8539, "Companies", 0x853A, "ContactNames", 0x8530, "FlagRequest", 0x8514, "HidePaperClip",
                0x8534, "Mileage", 0x850E, "NoAging", 0x851C, "ReminderOverrideDefault", 0x851E, "ReminderPlaySound", 0x851F, "ReminderSoundFile");
            ids(Address, 0x801A, "HomeAddress", 0x801B, "BusinessAddress", 0x801C, "OtherAddress", 0x8025, "Journal", 0x804A, "BusinessAddressPostOfficeBox",
                0x8062, "IMAddress", 0x80D8, "InternetFreeBusyAddress", 0x804F, "User1", 0x8050, "User2", 0x8051, "User3", 0x8052, "User4",
                0x802C, "YomiFirstName", 0x802D, "YomiLastName", 0x802E, "YomiCompanyName");
            ids(Appointment, 0x8218, "ResponseStatus", 0x8200, "SendAsICal");
            ids(Meeting, 0x0023, "GlobalAppointmentID");
            ids(Task, 0x8105, "FlagDueBy", 0x8123, "Ordinal", 0x8129, "Ownership", 0x8119, "StatusOnCompletionRecipients", 0x811B, "StatusUpdateRecipients");
            ids(Note, 0x8B00, "Color", 0x8B02, "Width", 0x8B03, "Height", 0x8B04, "Left", 0x8B05, "Top");
            ids(Log, 0x8700, "Type", 0x8706, "Start", 0x8707, "Duration", 0x8708, "End", 0x870E, "DocPrinted", 0x870F, "DocSaved", 0x8710, "DocRouted", 0x8711, "DocPosted");
        }

        private static void tags(params object[] pairs)
        {
            // Keys carry only the 16-bit property id, as in "Tag:0x3A4A", with no type part,
            // unlike a MAPI property tag, which also holds the property type in its low word.
            for (int i = 0; i < pairs.Length; i += 2)
                map[Store.PropertyName((int)pairs[i])] = (string)pairs[i + 1];
        }

        private static void ids(Guid set, params object[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                map[Store.PropertyName(set, (int)pairs[i])] = (string)pairs[i + 1];
        }

        /// <summary>The name a property is kept under: its neutral name when it has one, else the name given.</summary>
        public static string Resolve(string name)
        {
            // Only the tags and ids listed above resolve to a neutral name, and any other extended
            // property keeps its own key apart from the field it may stand for, whereas in Outlook
            // a field and its MAPI property are one stored value.
            return name != null && map.TryGetValue(name, out var neutral) ? neutral : name;
        }
    }
}
