// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the schema classes. Each
// definition maps to the neutral property names of the mailbox store (MailboxStore/Store.cs).
using System;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// Unlike the EWS Managed API, where a schema field only names a property for the Exchange
    /// server to fetch or update, every definition here also carries a getter and, unless that
    /// argument is null, a setter that read and write the in-memory item or folder directly.
    /// </summary>
    public class ItemSchema
    {
        public static readonly PropertyDefinition Id = new PropertyDefinition("Id", typeof(ItemId), o => ((Item)o).Id, null);
        public static readonly PropertyDefinition ParentFolderId = new PropertyDefinition("ParentFolderId", typeof(FolderId), o => ((Item)o).ParentFolderId, null);
        public static readonly PropertyDefinition ItemClass = new PropertyDefinition("ItemClass", typeof(string), o => ((Item)o).ItemClass, (o, v) => ((Item)o).ItemClass = (string)v);
        public static readonly PropertyDefinition Subject = PropertyDefinition.Str("Subject");
        public static readonly PropertyDefinition Body = new PropertyDefinition("Body", typeof(MessageBody), o => ((Item)o).Body, (o, v) => ((Item)o).Body = (MessageBody)v);
        public static readonly PropertyDefinition Categories = new PropertyDefinition("Categories", typeof(StringList), o => ((Item)o).Categories, (o, v) => ((Item)o).Categories = (StringList)v);
        public static readonly PropertyDefinition DateTimeCreated = new PropertyDefinition("DateTimeCreated", typeof(DateTime), o => ((Item)o).createdOrNull, null);
        public static readonly PropertyDefinition LastModifiedTime = new PropertyDefinition("LastModifiedTime", typeof(DateTime), o => ((Item)o).modifiedOrNull, null);
        public static readonly PropertyDefinition DateTimeSent = PropertyDefinition.Date("DateTimeSent", "SentOn");
        public static readonly PropertyDefinition Attachments = new PropertyDefinition("Attachments", typeof(AttachmentCollection), o => ((Item)o).Attachments, null);
        public static readonly PropertyDefinition HasAttachments = new PropertyDefinition("HasAttachments", typeof(bool), o => ((Item)o).HasAttachments, null);
        public static readonly PropertyDefinition MimeContent = new PropertyDefinition("MimeContent", typeof(MimeContent), o => ((Item)o).MimeContent, null);
        public static readonly PropertyDefinition DisplayTo = new PropertyDefinition("DisplayTo", typeof(string), o => ((Item)o).DisplayTo, null);
        public static readonly PropertyDefinition DisplayCc = new PropertyDefinition("DisplayCc", typeof(string), o => ((Item)o).DisplayCc, null);
        public static readonly PropertyDefinition Importance = PropertyDefinition.Value<Importance>("Importance");
        public static readonly PropertyDefinition Sensitivity = PropertyDefinition.Value<Sensitivity>("Sensitivity");
        public static readonly PropertyDefinition IsReminderSet = PropertyDefinition.Value<bool>("IsReminderSet", "ReminderSet");
        public static readonly PropertyDefinition ReminderDueBy = PropertyDefinition.Date("ReminderDueBy", "ReminderTime");
        public static readonly PropertyDefinition ReminderMinutesBeforeStart = PropertyDefinition.Value<int>("ReminderMinutesBeforeStart");
        public static readonly PropertyDefinition Size = new PropertyDefinition("Size", typeof(int), o => ((Item)o).Size, null);
        public static readonly PropertyDefinition IsSubmitted = PropertyDefinition.Value<bool>("IsSubmitted", "Submitted");
    }

    public class EmailMessageSchema : ItemSchema
    {
        public static readonly PropertyDefinition IsRead = new PropertyDefinition("IsRead", typeof(bool), o => o.Raw("UnRead") is bool u ? (object)!u : true, (o, v) => o.SetRaw("UnRead", !(bool)v));
        public static readonly PropertyDefinition ToRecipients = new PropertyDefinition("ToRecipients", typeof(EmailAddressCollection), o => ((Item)o).recipients("ToRecipients"), null);
        public static readonly PropertyDefinition CcRecipients = new PropertyDefinition("CcRecipients", typeof(EmailAddressCollection), o => ((Item)o).recipients("CcRecipients"), null);
        public static readonly PropertyDefinition BccRecipients = new PropertyDefinition("BccRecipients", typeof(EmailAddressCollection), o => ((Item)o).recipients("BccRecipients"), null);
        public static readonly PropertyDefinition Sender = new PropertyDefinition("Sender", typeof(EmailAddress), o => ((Item)o).address("Sender"), (o, v) => ((Item)o).setAddress("Sender", (EmailAddress)v));
        public static readonly PropertyDefinition From = new PropertyDefinition("From", typeof(EmailAddress), o => ((Item)o).address("SentOnBehalfOf"), (o, v) => ((Item)o).setAddress("SentOnBehalfOf", (EmailAddress)v));
    }

    public class AppointmentSchema : ItemSchema
    {
        public static readonly PropertyDefinition Start = PropertyDefinition.Date("Start");
        public static readonly PropertyDefinition End = PropertyDefinition.Date("End");
        public static readonly PropertyDefinition OriginalStart = new PropertyDefinition("OriginalStart", typeof(DateTime), o => ((Appointment)o).originalStartOrNull, null);
        public static readonly PropertyDefinition StartTimeZone = new PropertyDefinition("StartTimeZone", typeof(TimeZoneInfo), o => ((Appointment)o).StartTimeZone, (o, v) => ((Appointment)o).StartTimeZone = (TimeZoneInfo)v);
        public static readonly PropertyDefinition EndTimeZone = new PropertyDefinition("EndTimeZone", typeof(TimeZoneInfo), o => ((Appointment)o).EndTimeZone, (o, v) => ((Appointment)o).EndTimeZone = (TimeZoneInfo)v);
        public static readonly PropertyDefinition IsAllDayEvent = PropertyDefinition.Value<bool>("IsAllDayEvent", "AllDayEvent");
        public static readonly PropertyDefinition Location = PropertyDefinition.Str("Location");
        public static readonly PropertyDefinition LegacyFreeBusyStatus = PropertyDefinition.Value<LegacyFreeBusyStatus>("LegacyFreeBusyStatus", "BusyStatus");
        public static readonly PropertyDefinition Duration = new PropertyDefinition("Duration", typeof(TimeSpan), o => ((Appointment)o).Duration, null);
        public static readonly PropertyDefinition IsOnlineMeeting = PropertyDefinition.Value<bool>("IsOnlineMeeting");
        public static readonly PropertyDefinition IsRecurring = new PropertyDefinition("IsRecurring", typeof(bool), o => ((Appointment)o).IsRecurring, null);
        public static readonly PropertyDefinition IsMeeting = new PropertyDefinition("IsMeeting", typeof(bool), o => ((Appointment)o).IsMeeting, null);
        public static readonly PropertyDefinition MeetingWorkspaceUrl = PropertyDefinition.Str("MeetingWorkspaceUrl", "MeetingWorkspaceURL");
        public static readonly PropertyDefinition IsResponseRequested = PropertyDefinition.Value<bool>("IsResponseRequested", "ResponseRequested");
        public static readonly PropertyDefinition MyResponseType = PropertyDefinition.Value<MeetingResponseType>("MyResponseType", "ResponseStatus");
        public static readonly PropertyDefinition Organizer = new PropertyDefinition("Organizer", typeof(EmailAddress), o => ((Item)o).address("Organizer"), null);
        public static readonly PropertyDefinition RequiredAttendees = new PropertyDefinition("RequiredAttendees", typeof(AttendeeCollection), o => ((Appointment)o).RequiredAttendees, null);
        public static readonly PropertyDefinition OptionalAttendees = new PropertyDefinition("OptionalAttendees", typeof(AttendeeCollection), o => ((Appointment)o).OptionalAttendees, null);
        public static readonly PropertyDefinition Resources = new PropertyDefinition("Resources", typeof(AttendeeCollection), o => ((Appointment)o).Resources, null);
        public static readonly PropertyDefinition AppointmentType = new PropertyDefinition("AppointmentType", typeof(AppointmentType), o => ((Appointment)o).AppointmentType, null);
        public static readonly PropertyDefinition Recurrence = new PropertyDefinition("Recurrence", typeof(Recurrence), o => ((Appointment)o).Recurrence, (o, v) => ((Appointment)o).Recurrence = (Recurrence)v);
        public static readonly PropertyDefinition ModifiedOccurrences = new PropertyDefinition("ModifiedOccurrences", typeof(OccurrenceInfoCollection), o => ((Appointment)o).ModifiedOccurrences, null);
        public static readonly PropertyDefinition DeletedOccurrences = new PropertyDefinition("DeletedOccurrences", typeof(DeletedOccurrenceInfoCollection), o => ((Appointment)o).DeletedOccurrences, null);
        public static readonly PropertyDefinition LastOccurrence = new PropertyDefinition("LastOccurrence", typeof(OccurrenceInfo), o => ((Appointment)o).LastOccurrence, null);
    }

    public class ContactSchema : ItemSchema
    {
        public static readonly PropertyDefinition GivenName = PropertyDefinition.Str("GivenName", "FirstName");
        public static readonly PropertyDefinition Surname = PropertyDefinition.Str("Surname", "LastName");
        public static readonly PropertyDefinition MiddleName = PropertyDefinition.Str("MiddleName");
        public static readonly PropertyDefinition NickName = PropertyDefinition.Str("NickName");
        public static readonly PropertyDefinition Initials = PropertyDefinition.Str("Initials");
        public static readonly PropertyDefinition DisplayName = PropertyDefinition.Str("DisplayName", "FullName");
        public static readonly PropertyDefinition CompleteName = new PropertyDefinition("CompleteName", typeof(CompleteName), o => ((Contact)o).CompleteName, null);
        public static readonly PropertyDefinition FileAs = PropertyDefinition.Str("FileAs");
        public static readonly PropertyDefinition FileAsMapping = PropertyDefinition.Value<FileAsMapping>("FileAsMapping");
        public static readonly PropertyDefinition CompanyName = PropertyDefinition.Str("CompanyName");
        public static readonly PropertyDefinition Department = PropertyDefinition.Str("Department");
        public static readonly PropertyDefinition JobTitle = PropertyDefinition.Str("JobTitle");
        public static readonly PropertyDefinition OfficeLocation = PropertyDefinition.Str("OfficeLocation");
        public static readonly PropertyDefinition Profession = PropertyDefinition.Str("Profession");
        public static readonly PropertyDefinition AssistantName = PropertyDefinition.Str("AssistantName");
        public static readonly PropertyDefinition SpouseName = PropertyDefinition.Str("SpouseName", "Spouse");
        public static readonly PropertyDefinition BusinessHomePage = PropertyDefinition.Str("BusinessHomePage");
        public static readonly PropertyDefinition Children = new PropertyDefinition("Children", typeof(StringList), o => ((Item)o).stringList("Children"), (o, v) => ((Item)o).setStringList("Children", (StringList)v));
        public static readonly PropertyDefinition Companies = new PropertyDefinition("Companies", typeof(StringList), o => ((Item)o).stringList("Companies"), (o, v) => ((Item)o).setStringList("Companies", (StringList)v));
        public static readonly PropertyDefinition Birthday = PropertyDefinition.Date("Birthday");
        public static readonly PropertyDefinition WeddingAnniversary = PropertyDefinition.Date("WeddingAnniversary", "Anniversary");
        public static readonly PropertyDefinition HasPicture = new PropertyDefinition("HasPicture", typeof(bool), o => ((Contact)o).HasPicture, null);
        public static readonly PropertyDefinition PostalAddressIndex = PropertyDefinition.Value<PhysicalAddressIndex>("PostalAddressIndex", "SelectedMailingAddress");

        /// <summary>
        /// In the EWS Managed API, EmailAddress1 to EmailAddress3 are IndexedPropertyDefinition
        /// objects keyed by EmailAddressKey, while this stub makes them plain definitions that read
        /// and write the contact's EmailAddresses entry.
        /// </summary>
        public static readonly PropertyDefinition EmailAddress1 = email(EmailAddressKey.EmailAddress1);
        public static readonly PropertyDefinition EmailAddress2 = email(EmailAddressKey.EmailAddress2);
        public static readonly PropertyDefinition EmailAddress3 = email(EmailAddressKey.EmailAddress3);

        /// <summary>
        /// The phone number fields are IndexedPropertyDefinition objects keyed by PhoneNumberKey in
        /// the EWS Managed API; here each one is a plain string definition on a named store
        /// property.
        /// </summary>
        public static readonly PropertyDefinition AssistantPhone = phone(PhoneNumberKey.AssistantPhone);
        public static readonly PropertyDefinition BusinessFax = phone(PhoneNumberKey.BusinessFax);
        public static readonly PropertyDefinition BusinessPhone = phone(PhoneNumberKey.BusinessPhone);
        public static readonly PropertyDefinition BusinessPhone2 = phone(PhoneNumberKey.BusinessPhone2);
        public static readonly PropertyDefinition Callback = phone(PhoneNumberKey.Callback);
        public static readonly PropertyDefinition CarPhone = phone(PhoneNumberKey.CarPhone);
        public static readonly PropertyDefinition CompanyMainPhone = phone(PhoneNumberKey.CompanyMainPhone);
        public static readonly PropertyDefinition HomeFax = phone(PhoneNumberKey.HomeFax);
        public static readonly PropertyDefinition HomePhone = phone(PhoneNumberKey.HomePhone);
        public static readonly PropertyDefinition HomePhone2 = phone(PhoneNumberKey.HomePhone2);
        public static readonly PropertyDefinition Isdn = phone(PhoneNumberKey.Isdn);
        public static readonly PropertyDefinition MobilePhone = phone(PhoneNumberKey.MobilePhone);
        public static readonly PropertyDefinition OtherFax = phone(PhoneNumberKey.OtherFax);
        public static readonly PropertyDefinition OtherTelephone = phone(PhoneNumberKey.OtherTelephone);
        public static readonly PropertyDefinition Pager = phone(PhoneNumberKey.Pager);
        public static readonly PropertyDefinition PrimaryPhone = phone(PhoneNumberKey.PrimaryPhone);
        public static readonly PropertyDefinition RadioPhone = phone(PhoneNumberKey.RadioPhone);
        public static readonly PropertyDefinition Telex = phone(PhoneNumberKey.Telex);
        public static readonly PropertyDefinition TtyTddPhone = phone(PhoneNumberKey.TtyTddPhone);

        /// <summary>
        /// The postal address fields are IndexedPropertyDefinition objects keyed by
        /// PhysicalAddressKey in the EWS Managed API; this stub declares them as plain string
        /// definitions.
        /// </summary>
        public static readonly PropertyDefinition BusinessAddressStreet = PropertyDefinition.Str("BusinessAddressStreet");
        public static readonly PropertyDefinition BusinessAddressCity = PropertyDefinition.Str("BusinessAddressCity");
        public static readonly PropertyDefinition BusinessAddressState = PropertyDefinition.Str("BusinessAddressState");
        public static readonly PropertyDefinition BusinessAddressPostalCode = PropertyDefinition.Str("BusinessAddressPostalCode");
        public static readonly PropertyDefinition BusinessAddressCountryOrRegion = PropertyDefinition.Str("BusinessAddressCountryOrRegion", "BusinessAddressCountry");
        public static readonly PropertyDefinition HomeAddressStreet = PropertyDefinition.Str("HomeAddressStreet");
        public static readonly PropertyDefinition HomeAddressCity = PropertyDefinition.Str("HomeAddressCity");
        public static readonly PropertyDefinition HomeAddressState = PropertyDefinition.Str("HomeAddressState");
        public static readonly PropertyDefinition HomeAddressPostalCode = PropertyDefinition.Str("HomeAddressPostalCode");
        public static readonly PropertyDefinition HomeAddressCountryOrRegion = PropertyDefinition.Str("HomeAddressCountryOrRegion", "HomeAddressCountry");
        public static readonly PropertyDefinition OtherAddressStreet = PropertyDefinition.Str("OtherAddressStreet");
        public static readonly PropertyDefinition OtherAddressCity = PropertyDefinition.Str("OtherAddressCity");
        public static readonly PropertyDefinition OtherAddressState = PropertyDefinition.Str("OtherAddressState");
        public static readonly PropertyDefinition OtherAddressPostalCode = PropertyDefinition.Str("OtherAddressPostalCode");
        public static readonly PropertyDefinition OtherAddressCountryOrRegion = PropertyDefinition.Str("OtherAddressCountryOrRegion", "OtherAddressCountry");

        private static PropertyDefinition phone(PhoneNumberKey key)
        {
            return PropertyDefinition.Str(key.ToString(), PhoneNumberDictionary.StoreName(key));
        }

        private static PropertyDefinition email(EmailAddressKey key)
        {
            return new PropertyDefinition(key.ToString(), typeof(EmailAddress), o => ((Contact)o).EmailAddresses.TryGetValue(key, out var e) ? e : null,
                (o, v) => ((Contact)o).EmailAddresses[key] = (EmailAddress)v);
        }
    }

    public class ContactGroupSchema : ItemSchema
    {
        public static readonly PropertyDefinition DisplayName = PropertyDefinition.Str("DisplayName", "DLName");
    }

    public class TaskSchema : ItemSchema
    {
        public static readonly PropertyDefinition ActualWork = PropertyDefinition.Value<int>("ActualWork");
        public static readonly PropertyDefinition TotalWork = PropertyDefinition.Value<int>("TotalWork");
        public static readonly PropertyDefinition IsComplete = PropertyDefinition.Value<bool>("IsComplete", "Complete");
        public static readonly PropertyDefinition Contacts = new PropertyDefinition("Contacts", typeof(StringList), o => ((Item)o).stringList("ContactNames"), (o, v) => ((Item)o).setStringList("ContactNames", (StringList)v));
        public static readonly PropertyDefinition CompleteDate = PropertyDefinition.Date("CompleteDate", "DateCompleted");
        public static readonly PropertyDefinition DelegationState = PropertyDefinition.Value<TaskDelegationState>("DelegationState");
        public static readonly PropertyDefinition Delegator = PropertyDefinition.Str("Delegator");
        public static readonly PropertyDefinition DueDate = PropertyDefinition.Date("DueDate");
        public static readonly PropertyDefinition StartDate = PropertyDefinition.Date("StartDate");
        public static readonly PropertyDefinition IsRecurring = new PropertyDefinition("IsRecurring", typeof(bool), o => o.Raw("RecurrenceType") != null, null);
        public static readonly PropertyDefinition Owner = PropertyDefinition.Str("Owner");
        public static readonly PropertyDefinition PercentComplete = PropertyDefinition.Value<double>("PercentComplete");
        public static readonly PropertyDefinition Status = PropertyDefinition.Value<TaskStatus>("Status");
        public static readonly PropertyDefinition IsTeamTask = PropertyDefinition.Value<bool>("IsTeamTask", "TeamTask");
        public static readonly PropertyDefinition Mileage = PropertyDefinition.Str("Mileage");
        public static readonly PropertyDefinition BillingInformation = PropertyDefinition.Str("BillingInformation");
    }

    public class FolderSchema
    {
        public static readonly PropertyDefinition Id = new PropertyDefinition("Id", typeof(FolderId), o => ((Folder)o).Id, null);
        public static readonly PropertyDefinition DisplayName = new PropertyDefinition("DisplayName", typeof(string), o => ((Folder)o).DisplayName, (o, v) => ((Folder)o).DisplayName = (string)v);
        public static readonly PropertyDefinition FolderClass = new PropertyDefinition("FolderClass", typeof(string), o => ((Folder)o).FolderClass, (o, v) => ((Folder)o).FolderClass = (string)v);
        public static readonly PropertyDefinition ChildFolderCount = new PropertyDefinition("ChildFolderCount", typeof(int), o => ((Folder)o).ChildFolderCount, null);
        public static readonly PropertyDefinition ParentFolderId = new PropertyDefinition("ParentFolderId", typeof(FolderId), o => ((Folder)o).ParentFolderId, null);
        public static readonly PropertyDefinition TotalCount = new PropertyDefinition("TotalCount", typeof(int), o => ((Folder)o).TotalCount, null);
    }
}
