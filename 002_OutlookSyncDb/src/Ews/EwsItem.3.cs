/*
 * Turns a field description (an Outlook item type, a field name and a data type) into the Exchange
 * Web Services property definition used to load or set that field on an item.
 * GetPropertyDefinition first turns the field's data type into a MAPI property type. It then
 * branches on the item type and looks the field name up inside that branch. Well-known fields
 * resolve to the managed API's built-in schema properties. The rest become extended property
 * definitions, built from a bare numeric tag or from a property set plus an id or a string name,
 * and usually typed with the derived MAPI type. Any pair of item type and field name that no
 * branch covers ends in an ArgumentOutOfRangeException.
 */
using System;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        #region Static Methods - GetPropertyDefinition
        /// <summary>
        /// The result depends only on DataType, ItemType and FieldName, because the method is
        /// static and reads no instance state. Field names are matched by exact, case-sensitive
        /// string comparison, so "subject" does not find the "Subject" case. Built-in schema
        /// properties carry their own types. The derived propType therefore matters only for
        /// extended definitions that take it, and some of those fix their own type instead. A null
        /// fieldProperties fails at the DataType read before any lookup.
        /// </summary>
        public static PropertyDefinitionBase GetPropertyDefinition(OutlookFieldProperties fieldProperties)
        {
            // The switch below assigns propType on every path, default included, so the compiler
            // accepts its later use. It is consumed only by extended definitions that do not name
            // a fixed type.
            MapiPropertyType propType;

            // Converts the field's declared data type into the MAPI type handed to extended
            // definitions. Two source types collapse onto one target here: Integer and Long both
            // become MapiPropertyType.Integer.
            switch (fieldProperties.DataType)
            {
                case OutlookFieldType.Integer:
                    propType = MapiPropertyType.Integer;
                    break;
                // Decimal fields become MAPI Currency rather than a floating-point type. Double
                // keeps its own Double mapping below.
                case OutlookFieldType.Decimal:
                    propType = MapiPropertyType.Currency;
                    break;
                case OutlookFieldType.Boolean:
                    propType = MapiPropertyType.Boolean;
                    break;
                case OutlookFieldType.String:
                    propType = MapiPropertyType.String;
                    break;
                // Date fields are stored as MAPI SystemTime values.
                case OutlookFieldType.Date:
                    propType = MapiPropertyType.SystemTime;
                    break;
                case OutlookFieldType.Double:
                    propType = MapiPropertyType.Double;
                    break;
                case OutlookFieldType.Long:
                    propType = MapiPropertyType.Integer;
                    break;
                // Binary fields map straight through. Several extended definitions below also
                // force Binary themselves, whatever the declared type.
                case OutlookFieldType.Binary:
                    propType = MapiPropertyType.Binary;
                    break;
                // Any data type not listed above yields MapiPropertyType.Null. Schema properties
                // and fixed-type definitions are unaffected by this, because they never read
                // propType.
                default:
                    propType = MapiPropertyType.Null;
                    break;
            }
            
            // Both sides are cast to int, so the branch is chosen by the numeric value of
            // ItemType. That value has to equal the numeric value of the matching OutlookItemType
            // member. Only mail, appointment, contact, task, note and journal have branches. Any
            // other value matches no case and reaches the throw at the end of the method.
            switch ((int)fieldProperties.ItemType)
            {
                case (int)OutlookItemType.olMailItem:
                    // Mail item fields. Several names collapse onto one EWS property: the three
                    // body names return ItemSchema.Body, and the three Sender names return
                    // EmailMessageSchema.Sender. The returned definition alone cannot tell those
                    // names apart, so the part that is wanted (format, address or name) must be
                    // picked out wherever the loaded value is handled.
                    switch (fieldProperties.FieldName)
                    {
                        case "HasAttachments":
                            return ItemSchema.HasAttachments;
                        // MimeContentCharacterSet shares the MIME content property, so requesting
                        // either name loads the whole MIME content.
                        case "MimeContent":
                        case "MimeContentCharacterSet":
                            return ItemSchema.MimeContent;
                        // ToEmailAddresses and, further down, ToRecipientEmailAddress both return
                        // ToRecipients, so both names read the same recipient collection.
                        case "ToEmailAddresses":
                            return EmailMessageSchema.ToRecipients;
                        case "CcEmailAddresses":
                            return EmailMessageSchema.CcRecipients;
                        case "BccEmailAddresses":
                            return EmailMessageSchema.BccRecipients;
                        case "ToRecipientEmailAddress":
                            return EmailMessageSchema.ToRecipients;
                        case "BodyRtfPlain":
                        case "HTMLBody":
                        case "Body":
                            return ItemSchema.Body;
                        case "Categories":
                        case "Categories2":
                            return ItemSchema.Categories;
                        // CC and To resolve to the display-string properties. The address lists
                        // above resolve to the recipient collections.
                        case "CC":
                            return ItemSchema.DisplayCc;
                        case "CreationTime":
                            return ItemSchema.DateTimeCreated;
                        case "Importance":
                            return ItemSchema.Importance;
                        case "MessageClass":
                            return ItemSchema.ItemClass;
                        case "ReminderSet":
                            return ItemSchema.IsReminderSet;
                        // ReminderTime resolves to the reminder due time held by the schema, not
                        // to a separate extended property.
                        case "ReminderTime":
                            return ItemSchema.ReminderDueBy;
                        case "Sensitivity":
                            return ItemSchema.Sensitivity;
                        case "Size":
                            return ItemSchema.Size;
                        case "Subject":
                            return ItemSchema.Subject;
                        // Submitted and, further down, Sent both return ItemSchema.IsSubmitted.
                        case "Submitted":
                            return ItemSchema.IsSubmitted; 
                        case "To":
                            return ItemSchema.DisplayTo;
                        case "LinkId":
                            // A named property: the id is resolved inside the Common property set
                            // and is not a bare tag. Trace: DataType Integer, item type olMailItem
                            // and field "LinkId" give propType Integer and return a definition for
                            // set Common, id 34182, type Integer.
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34182, propType);
                        case "AlternateRecipientAllowed":
                            // 0x0002, PidTagAlternateRecipientAllowed, 0x000B, "Alternate Recipient Allowed" 
                            return new ExtendedPropertyDefinition(2, propType); // 0x0002
                        case "AutoForwarded":
                            // 0x0005, PidTagAutoForwarded, 0x000B, "Auto Forwarded" 
                            return new ExtendedPropertyDefinition(5, propType); //0x0005
                        case "BCC":
                            return new ExtendedPropertyDefinition(3586, propType); //0x0E02
                        case "BillingInformation":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34101, propType);
                        case "Companies":
                            // Companies always uses StringArray and ignores propType. A field
                            // declared String still yields a string-array definition here.
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34105, MapiPropertyType.StringArray);
                        case "ConversationIndex":
                            // ConversationIndex is fixed to Binary, while ConversationTopic on the
                            // next case takes its type from propType.
                            return new ExtendedPropertyDefinition(0x0071, MapiPropertyType.Binary);
                        case "ConversationTopic":
                            return new ExtendedPropertyDefinition(0x0070, propType);
                        case "DeferredDeliveryTime":
                            return new ExtendedPropertyDefinition(15, propType); // 0x0F
                        case "DeleteAfterSubmit":
                            return new ExtendedPropertyDefinition(3585, propType); // 0x0E01
                        case "EntryID":
                            // EntryID returns a static definition of this class instead of
                            // building a new one on each call.
                            return EntryIDPropertyDefinition;
                        case "ExpiryTime":
                            // 0x0015 PidTagExpiryTime - https://msdn.microsoft.com/en-us/library/ee218258(v=prot.20).aspx
                            return new ExtendedPropertyDefinition(21, propType);
                        case "FlagDueBy":
                            // FlagDueBy is looked up in the Task property set, unlike the other
                            // named ids in this branch, which use Common. Set and id together
                            // select the property.
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 33029, propType);
                        case "FlagIcon":
                            return new ExtendedPropertyDefinition(4245, propType); // 0x1095
                        case "FlagRequest":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34096, propType);
                        case "FlagStatus":
                            // FlagStatus and FlagIcon are tag-only, while FlagRequest above is a
                            // Common-set named id. The three flag fields are therefore addressed
                            // in two different ways.
                            return new ExtendedPropertyDefinition(4240, propType); // 0x1090
                        case "HidePaperClip":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34068, propType);
                        case "InternetCodepage":
                            return new ExtendedPropertyDefinition(16381, propType); // 0x3FFD
                        case "LastModificationTime":
                            return new ExtendedPropertyDefinition(12296, propType); //0x3008
                        case "LastModifierName":
                            // https://msdn.microsoft.com/en-us/library/ee158907(v=exchg.80).aspx
                            return new ExtendedPropertyDefinition(16378, propType); // 0x3ffa
                        case "Mileage":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34100, propType);
                        case "NoAging":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34062, propType);
                        case "OriginatorDeliveryReportRequested":
                            return new ExtendedPropertyDefinition(35, propType); //0x23
                        case "ReadReceiptRequested":
                            return new ExtendedPropertyDefinition(41, propType); // 0x29
                        case "ReceivedByEntryID":
                            // The entry-id fields (ReceivedBy, ReceivedOnBehalfOf, Sender,
                            // SentOnBehalfOf) all force Binary, independent of the declared data
                            // type.
                            return new ExtendedPropertyDefinition(63, MapiPropertyType.Binary); // 0x003F
                        case "ReceivedByName":
                            return new ExtendedPropertyDefinition(64, propType); //0x0040
                        case "ReceivedTime":
                            // ReceivedTime gives its tag in hex, with the decimal form in the
                            // trailing comment. The other tags here are written the other way
                            // round.
                            return new ExtendedPropertyDefinition(0x0E06, propType); // 3590
                        case "ReceivedOnBehalfOfEntryID":
                            return new ExtendedPropertyDefinition(67, MapiPropertyType.Binary);
                        case "ReceivedOnBehalfOfName":
                            return new ExtendedPropertyDefinition(68, propType); //0x0044
                        case "RecipientReassignmentProhibited":
                            // https://msdn.microsoft.com/en-us/library/cc842238.aspx
                            return new ExtendedPropertyDefinition(43, propType); //0x002B
                        case "ReminderOverrideDefault":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34076, propType);
                        case "ReminderPlaySound":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34078, propType);
                        case "ReminderSoundFile":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34079, propType);
                        case "ReplyRecipientNames":
                            return new ExtendedPropertyDefinition(80, propType); //0x50
                        case "RTFBodyCompressed":
                            // RTFBodyCompressed is a separate tag-only property typed by propType.
                            // It is distinct from the ItemSchema.Body definition returned for the
                            // other body names.
                            return new ExtendedPropertyDefinition(4105, propType); // 0x1009
                        case "SenderEmailAddress":
                        case "SenderEmailType":
                        case "SenderName":
                            // Address, address type and display name of the sender all resolve to
                            // one Sender property.
                            return EmailMessageSchema.Sender;
                        case "SenderEntryID":
                            return new ExtendedPropertyDefinition(3097, MapiPropertyType.Binary);
                        case "Sent":
                            return ItemSchema.IsSubmitted;
                        case "SentOn":
                            return ItemSchema.DateTimeSent;
                        case "SentOnBehalfOfName":
                        case "SentOnBehalfOfEmailAddress":
                        case "SentOnBehalfOfEmailType":
                            // The three SentOnBehalfOf names resolve to the From property in the
                            // same way the sender names resolve to Sender.
                            return EmailMessageSchema.From;
                        case "SentOnBehalfOfEntryID":
                            return new ExtendedPropertyDefinition(65, MapiPropertyType.Binary);
                        case "UnRead":
                            // UnRead resolves to IsRead. This method returns only the definition
                            // and applies no conversion to the value.
                            return EmailMessageSchema.IsRead;
                        case "SenderSmtpAddress":
                            // SenderSmtpAddress is a tag-only definition typed by propType.
                            return new ExtendedPropertyDefinition(0x5D01, propType); // 23809
                    }
                    // Reached when no mail field matched. The break leaves the outer switch, and
                    // the method throws.
                    break;
                // Appointment item fields. Organizer, optional attendees, required attendees and
                // resources each accept a name with and without "Email". Both spellings return the
                // same schema property, so both load the same value.
                case (int)OutlookItemType.olAppointmentItem:
                    switch (fieldProperties.FieldName)
                    {
                        case "MyResponseType":
                            return AppointmentSchema.MyResponseType;
                        case "HTMLBodyAttendees":
                            return ItemSchema.Body;
                        case "RecurrenceType":
                            // RecurrenceType resolves to AppointmentType, and
                            // DevExpressXmlRecurrenceInfo resolves to Recurrence. Only the EWS
                            // property is chosen here; any conversion between its value and the
                            // field's own format is outside this method.
                            return AppointmentSchema.AppointmentType;
                        case "DevExpressXmlRecurrenceInfo":
                            return AppointmentSchema.Recurrence;
                        case "AllDayEvent":
                            return AppointmentSchema.IsAllDayEvent;
                        case "BusyStatus":
                            // BusyStatus maps to the legacy free/busy status property.
                            return AppointmentSchema.LegacyFreeBusyStatus;
                        case "Duration":
                            // Duration, Start and End here are appointment schema properties. The
                            // same names in the journal branch resolve to named ids in the log
                            // property set, so the item type decides which property a name means.
                            return AppointmentSchema.Duration;
                        case "End":
                            return AppointmentSchema.End;
                        case "IsOnlineMeeting":
                            return AppointmentSchema.IsOnlineMeeting;
                        case "IsRecurring":
                            return AppointmentSchema.IsRecurring;
                        case "Location":
                            return AppointmentSchema.Location;
                        case "MeetingWorkspaceURL":
                            return AppointmentSchema.MeetingWorkspaceUrl;
                        case "ReminderMinutesBeforeStart":
                            // ReminderMinutesBeforeStart comes from ItemSchema, not
                            // AppointmentSchema.
                            return ItemSchema.ReminderMinutesBeforeStart;
                        case "ResponseRequested":
                            return AppointmentSchema.IsResponseRequested;
                        case "Start":
                            return AppointmentSchema.Start;
                        case "OrganizerEmail":
                        case "Organizer":
                            return AppointmentSchema.Organizer;
                        case "OptionalAttendeesEmail":
                        case "OptionalAttendees":
                            return AppointmentSchema.OptionalAttendees;
                        case "RequiredAttendeesEmail":
                        case "RequiredAttendees":
                            return AppointmentSchema.RequiredAttendees;
                        case "ResourcesEmail":
                        case "Resources":
                            return AppointmentSchema.Resources;
                        case "ApptColor":
                            // ApptColor, MeetingStatus, ResponseStatus and SendAsICal are named
                            // ids in the Appointment property set, each typed by propType.
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33300, propType);
                        case "GlobalAppointmentID":
                            // GlobalAppointmentID returns a static definition of this class, as
                            // EntryID does in the mail branch.
                            return GlobalAppointmentIdPropertyDefinition;
                        case "MeetingStatus":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33303, propType);
                        case "ReplyTime":
                            // ReplyTime is the only tag-only definition in this branch.
                            return new ExtendedPropertyDefinition(48, propType); //0x30
                        case "ResponseStatus":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33304, propType);
                        case "SendAsICal":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33280, propType);
                    }
                    break;
                // Contact item fields, the largest branch. Many names differ from the schema
                // member they resolve to, for example FirstName to GivenName, LastName to Surname,
                // FullName to CompleteName and Anniversary to WeddingAnniversary.
                case (int)OutlookItemType.olContactItem:
                    switch (fieldProperties.FieldName)
                    {
                        case "Anniversary":
                            return ContactSchema.WeddingAnniversary;
                        case "AssistantName":
                            return ContactSchema.AssistantName;
                        case "Birthday":
                            return ContactSchema.Birthday;
                        case "BusinessHomePage":
                            // BusinessHomePage and WebPage build identical tag-only String
                            // definitions with the same tag.
                            return new ExtendedPropertyDefinition(0x3A51, MapiPropertyType.String);
                        case "Children":
                            return ContactSchema.Children;
                        case "CompanyName":
                            return ContactSchema.CompanyName;
                        case "Department":
                            return ContactSchema.Department;
                        case "FileAs":
                            return ContactSchema.FileAs;
                        case "FileUnderId":
                            // FileUnderId resolves to the FileAsMapping property, while FileAs
                            // resolves to the FileAs string itself.
                            return ContactSchema.FileAsMapping;
                        case "FirstName":
                            return ContactSchema.GivenName;
                        case "FullName":
                            return ContactSchema.CompleteName;
                        case "HasPicture":
                            return ContactSchema.HasPicture;
                        case "Initials":
                            return ContactSchema.Initials;
                        case "JobTitle":
                            return ContactSchema.JobTitle;
                        case "LastName":
                            return ContactSchema.Surname;
                        case "MiddleName":
                            return ContactSchema.MiddleName;
                        case "NickName":
                            return ContactSchema.NickName;
                        case "OfficeLocation":
                            return ContactSchema.OfficeLocation;
                        case "Profession":
                            return ContactSchema.Profession;
                        case "Spouse":
                            return ContactSchema.SpouseName;
                        case "WebPage":
                            return new ExtendedPropertyDefinition(0x3A51, MapiPropertyType.String);
                        case "SelectedMailingAddress":
                            // SelectedMailingAddress resolves to PostalAddressIndex, the schema
                            // property recording which postal address is selected.
                            return ContactSchema.PostalAddressIndex;
                        case "ContactPicturePathEntry":
                        case "ContactPicturePath":
                            // Two custom properties are addressed by string name in the
                            // PublicStrings set and are always typed String. They are created and
                            // found by these names, so changing either string would stop the
                            // definition from reaching values already stored under the old name.
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, "OutlookSyncDbContactPicturePath", MapiPropertyType.String);
                        case "RefId":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, "OutlookSyncDbRefId", MapiPropertyType.String);
                        case "ContactPicture":
                            // ContactPicture resolves to HasPicture, the same property as the
                            // "HasPicture" field. This definition reaches only that flag, not any
                            // image data.
                            return ContactSchema.HasPicture;
                        case "AssistantTelephoneNumber":
                            return ContactSchema.AssistantPhone;
                        case "Business2TelephoneNumber":
                            return ContactSchema.BusinessPhone2;
                        case "BusinessFaxNumber":
                            return ContactSchema.BusinessFax;
                        case "BusinessTelephoneNumber":
                            return ContactSchema.BusinessPhone;
                        case "CallbackTelephoneNumber":
                            return ContactSchema.Callback;
                        case "CarTelephoneNumber":
                            return ContactSchema.CarPhone;
                        case "CompanyMainTelephoneNumber":
                            return ContactSchema.CompanyMainPhone;
                        case "Home2TelephoneNumber":
                            return ContactSchema.HomePhone2;
                        case "HomeFaxNumber":
                            return ContactSchema.HomeFax;
                        case "HomeTelephoneNumber":
                            return ContactSchema.HomePhone;
                        case "ISDNNumber":
                            return ContactSchema.Isdn;
                        case "MobileTelephoneNumber":
                            return ContactSchema.MobilePhone;
                        case "OtherFaxNumber":
                            return ContactSchema.OtherFax;
                        case "OtherTelephoneNumber":
                            return ContactSchema.OtherTelephone;
                        case "PagerNumber":
                            return ContactSchema.Pager;
                        case "PrimaryTelephoneNumber":
                            return ContactSchema.PrimaryPhone;
                        case "RadioTelephoneNumber":
                            return ContactSchema.RadioPhone;
                        case "TelexNumber":
                            return ContactSchema.Telex;
                        case "TTYTDDTelephoneNumber":
                            return ContactSchema.TtyTddPhone;
                        case "Email1Address":
                        case "Email1DisplayName":
                        case "Email1AddressType":
                            // Each EmailN group of address, display name and address type returns
                            // one EmailAddressN entry, so the definition does not distinguish the
                            // three parts.
                            return ContactSchema.EmailAddress1;
                        case "Email2Address":
                        case "Email2DisplayName":
                        case "Email2AddressType":
                            return ContactSchema.EmailAddress2;
                        case "Email3Address":
                        case "Email3DisplayName":
                        case "Email3AddressType":
                            return ContactSchema.EmailAddress3;
                        // The parts of the business, home and other addresses use ContactSchema
                        // members. The complete addresses use Address-set ids further down.
                        case "BusinessAddressCity":
                            return ContactSchema.BusinessAddressCity;
                        case "BusinessAddressCountry":
                            return ContactSchema.BusinessAddressCountryOrRegion;
                        case "BusinessAddressPostalCode":
                            return ContactSchema.BusinessAddressPostalCode;
                        case "BusinessAddressState":
                            return ContactSchema.BusinessAddressState;
                        case "BusinessAddressStreet":
                            return ContactSchema.BusinessAddressStreet;
                        case "HomeAddressCity":
                            return ContactSchema.HomeAddressCity;
                        case "HomeAddressCountry":
                            return ContactSchema.HomeAddressCountryOrRegion;
                        case "HomeAddressPostalCode":
                            return ContactSchema.HomeAddressPostalCode;
                        case "HomeAddressState":
                            return ContactSchema.HomeAddressState;
                        case "HomeAddressStreet":
                            return ContactSchema.HomeAddressStreet;
                        case "OtherAddressCity":
                            return ContactSchema.OtherAddressCity;
                        case "OtherAddressCountry":
                            return ContactSchema.OtherAddressCountryOrRegion;
                        case "OtherAddressPostalCode":
                            return ContactSchema.OtherAddressPostalCode;
                        case "OtherAddressState":
                            return ContactSchema.OtherAddressState;
                        case "OtherAddressStreet":
                            return ContactSchema.OtherAddressStreet;
                        case "BusinessAddress":
                            // BusinessAddress and BusinessAddressPostOfficeBox are named ids in
                            // the Address property set, typed by propType.
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32795, propType);
                        case "BusinessAddressPostOfficeBox":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32842, propType);
                        case "ComputerNetworkName":
                            // Tag-only contact properties follow. The trailing decimal comments
                            // restate each hex tag.
                            return new ExtendedPropertyDefinition(0x3A49, propType); //14921
                        case "ContactAccount":
                            return new ExtendedPropertyDefinition(0x3A00, propType); //14848
                        case "CustomerID":
                            return new ExtendedPropertyDefinition(0x3A4A, propType); // 14922
                        case "FTPSite":
                            return new ExtendedPropertyDefinition(0x3A4C, propType); // 14924
                        case "Gender":
                            // Gender is fixed to Short whatever the declared type. A field
                            // declared Integer still gets MapiPropertyType.Short here, not
                            // Integer.
                            return new ExtendedPropertyDefinition(0x3A4D, MapiPropertyType.Short);
                        case "GovernmentIDNumber":
                            return new ExtendedPropertyDefinition(0x3A07, propType); // 14855
                        case "Hobby":
                            return new ExtendedPropertyDefinition(0x3A43, propType); // 14915
                        case "HomeAddress":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32794, propType);
                        case "HomeAddressPostOfficeBox":
                            // HomeAddressPostOfficeBox is tag-only, while
                            // BusinessAddressPostOfficeBox above is an Address-set id. The two
                            // post-office-box fields are addressed differently.
                            return new ExtendedPropertyDefinition(0x3A5E, propType); // 14942
                        case "IMAddress":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32866, propType);
                        case "InternetFreeBusyAddress":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32984, propType);
                        case "Journal":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32805, propType);
                        case "Language":
                            return new ExtendedPropertyDefinition(0x3A0C, propType); // 14860
                        // The mailing address and each of its parts are tag-only. This differs
                        // from the business, home and other addresses, whose parts come from
                        // ContactSchema.
                        case "MailingAddress":
                            return new ExtendedPropertyDefinition(0x3A15, propType); // 14869
                        case "MailingAddressCity":
                            return new ExtendedPropertyDefinition(0x3A27, propType); // 14887
                        case "MailingAddressCountry":
                            return new ExtendedPropertyDefinition(0x3A26, propType); // 14886
                        case "MailingAddressPostalCode":
                            return new ExtendedPropertyDefinition(0x3A2A, propType); // 14890
                        case "MailingAddressPostOfficeBox":
                            return new ExtendedPropertyDefinition(0x3A2B, propType); // 14891
                        case "MailingAddressState":
                            return new ExtendedPropertyDefinition(0x3A28, propType); // 14888
                        case "MailingAddressStreet":
                            return new ExtendedPropertyDefinition(0x3A29, propType); // 14889
                        case "ManagerName":
                            return new ExtendedPropertyDefinition(0x3A4E, propType); // 14926
                        case "OrganizationalIDNumber":
                            return new ExtendedPropertyDefinition(0x3A10, propType); // 14864
                        case "OtherAddress":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32796, propType);
                        case "OtherAddressPostOfficeBox":
                            return new ExtendedPropertyDefinition(0x3A64, propType); // 14948
                        case "PersonalHomePage":
                            return new ExtendedPropertyDefinition(0x3A50, propType); // 14928
                        case "ReferredBy":
                            return new ExtendedPropertyDefinition(0x3A47, propType); // 14919
                        case "Suffix":
                            return new ExtendedPropertyDefinition(0x3A05, propType); // 14853
                        case "Title":
                            return new ExtendedPropertyDefinition(0x3A45, propType); // 14917
                        case "User1":
                            // User1 to User4 are consecutive Address-set ids, 32847 to 32850.
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32847, propType);
                        case "User2":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32848, propType);
                        case "User3":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32849, propType);
                        case "User4":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 32850, propType);
                        case "YomiCompanyName":
                            // The three Yomi names are Address-set ids written in hex and typed by
                            // propType.
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x802E, propType);
                        case "YomiFirstName":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x802C, propType);
                        case "YomiLastName":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x802D, propType);
                    }
                    // Reached when no contact field matched. It leads to the throw like the other
                    // branches.
                    break;
                // Task item fields. Most names resolve to TaskSchema members, and the last four
                // are Task-set named ids written in hex.
                case (int)OutlookItemType.olTaskItem:
                    switch (fieldProperties.FieldName)
                    {
                        case "ActualWork":
                            return TaskSchema.ActualWork;
                        case "Complete":
                            return TaskSchema.IsComplete;
                        // ContactNames returns TaskSchema.Contacts here, but a Common-set
                        // StringArray definition in the journal branch.
                        case "ContactNames":
                            return TaskSchema.Contacts;
                        case "DateCompleted":
                            return TaskSchema.CompleteDate;
                        case "DelegationState":
                            return TaskSchema.DelegationState;
                        case "Delegator":
                            return TaskSchema.Delegator;
                        case "DueDate":
                            return TaskSchema.DueDate;
                        // IsRecurring returns TaskSchema.IsRecurring here, while the appointment
                        // branch returns AppointmentSchema.IsRecurring for the same name.
                        case "IsRecurring":
                            return TaskSchema.IsRecurring;
                        case "Owner":
                            return TaskSchema.Owner;
                        case "PercentComplete":
                            return TaskSchema.PercentComplete;
                        case "StartDate":
                            return TaskSchema.StartDate;
                        case "Status":
                            return TaskSchema.Status;
                        case "TeamTask":
                            return TaskSchema.IsTeamTask;
                        case "TotalWork":
                            return TaskSchema.TotalWork;
                        case "Ordinal":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 0x8123, propType);
                        case "Ownership":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 0x8129, propType);
                        case "StatusOnCompletionRecipients":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 0x8119, propType);
                        case "StatusUpdateRecipients":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 0x811B, propType);
                    }
                    break;
                // Note item fields use the note property set from MapiHelpers. None of them has a
                // schema property, so all five take their type from DataType through propType.
                case (int)OutlookItemType.olNoteItem:
                    //35584 0x8B00 Color
                    //35587 0x8B03 Height   
                    //35588 0x8B04 Left
                    //35589 0x8B05 Top
                    //35586 0x8B02 Width
                    switch (fieldProperties.FieldName)
                    {
                        case "Color":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetNote, 0x8B00, propType);
                        case "Height":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetNote, 0x8B03, propType);
                        case "Left":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetNote, 0x8B04, propType);
                        case "Top":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetNote, 0x8B05, propType);
                        case "Width":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetNote, 0x8B02, propType);
                    }
                    break;
                // Journal item fields use the log property set from MapiHelpers. The exception is
                // ContactNames, which is a Common-set id fixed to StringArray.
                case (int)OutlookItemType.olJournalItem:
                    switch (fieldProperties.FieldName)
                    {
                        case "ContactNames":
                            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34106, MapiPropertyType.StringArray);
                        case "DocPosted":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x8711, propType);
                        case "DocPrinted":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x870E, propType);
                        case "DocRouted":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x8710, propType);
                        case "DocSaved":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x870F, propType);
                        // Duration, End and Start here are log-set ids, not the appointment schema
                        // properties the same names reach in the appointment branch.
                        case "Duration":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x8707, propType);
                        case "End":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x8708, propType);
                        case "Start":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x8706, propType);
                        case "Type":
                            return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x8712, propType);
                    }
                    break;
            }
            // Reached for an item type without a branch, or for a field name its branch does not
            // list. The message includes only FieldName, so it does not say which item type was
            // searched. A null FieldName matches no case and formats as an empty name. The
            // reported parameter name is "fieldProperties".
            throw new ArgumentOutOfRangeException("fieldProperties", String.Format("{0} nicht vorhanden!", fieldProperties.FieldName));
        }

        #endregion
    }
}
