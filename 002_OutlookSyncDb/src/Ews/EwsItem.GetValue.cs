/*
 * Maps a field, given by name and Outlook item type in an OutlookFieldProperties, to a value read
 * from the EWS item this EwsItem wraps. GetPropertyValue branches first on the item type and then
 * on the field name. Each name is answered in one of three ways: from a typed EWS property,
 * through the EmailAddressUpdater, AddressEntryUpdater and getPhoneNumber helpers, or through the
 * generic getValue lookup. Several answers depend on instance state: the item itself, flags saying
 * whether HTML, RTF and picture data are present, deleted-occurrence data, and the profile's
 * privacy and connection settings. A field that is unmatched, yields nothing, or whose property
 * the server object lacks ends in fieldProperties.DefaultValue.
 */
using System;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Data;
using OutlookSyncDb.Ews.Extensions;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using DevExpress.XtraRichEdit;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem
    {
        #region Public Methods
        /// <summary>
        /// Returns one field's value, or fieldProperties.DefaultValue when the name is not handled
        /// for the item type, the chosen case breaks, or ServiceObjectPropertyException is thrown.
        /// Each item-type case casts item to its EWS class, so item must really be a Contact,
        /// Appointment or Task when itemType says so. A mismatched cast throws
        /// InvalidCastException, which is not caught here. Names are matched by an exact,
        /// case-sensitive switch, so "subject" does not match "Subject".
        /// </summary>
        public object GetPropertyValue(OutlookFieldProperties fieldProperties)
        {
            // These two inputs drive the whole lookup: itemType picks the outer case and fieldName
            // the inner one.
            string fieldName = fieldProperties.FieldName;
            OutlookItemType itemType = fieldProperties.ItemType;
            try
            {
                // Each item type sees only the names in its own case. A contact asked for
                // "Subject", or an appointment asked for "Body", never reaches the shared default
                // list and returns DefaultValue. The default list serves only item types with no
                // case of their own. The olNoteItem case is written after default, but C# matching
                // does not depend on case order, so notes still get their own case.
                switch (itemType)
                {
                    case OutlookItemType.olContactItem:
                        {
                            switch (fieldName)
                            {
                                case "ContactPicture":
                                    // The picture attachment is fetched only when hasPicture
                                    // reports one; otherwise the break leads to DefaultValue.
                                    if (hasPicture(item))
                                    {
                                        try
                                        {
                                            var contactPictureAttachment = ((Contact)item).GetContactPictureAttachment();
                                            // pictureHasLoad makes Load run at most once per
                                            // instance while it succeeds; later calls skip Load
                                            // and read Content directly. The flag is set only
                                            // after Load returns, so a failed load is tried again
                                            // on the next call.
                                            if(!pictureHasLoad)
                                            {
                                                contactPictureAttachment.Load();
                                                pictureHasLoad = true;
                                            }
                                            return contactPictureAttachment.Content;
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure while getting or loading the picture is
                                            // logged with a picture warning event id and does not
                                            // propagate. Execution then reaches the break and
                                            // returns DefaultValue.
                                            profile.LogWriter.WriteWithRef(Resources.ContactPhotoError, ex,
                                                EventIdType.ContactPicturePathWarning);
                                        }
                                    }
                                    break;
                                case "Anniversary":
                                    // Simple contact fields return the EWS property unchanged,
                                    // with no formatting or conversion. Anniversary is read from
                                    // WeddingAnniversary.
                                    return ((Contact)item).WeddingAnniversary;
                                case "AssistantName":
                                    return ((Contact)item).AssistantName;
                                case "Birthday":
                                    return ((Contact)item).Birthday;
                                case "Children":
                                    // The children collection is joined by
                                    // ToSemicolonSeparatedString. A null collection gives null,
                                    // not an empty string and not DefaultValue.
                                    var children = ((Contact)item).Children;
                                    if (children != null)
                                    {
                                        return children.ToSemicolonSeparatedString();
                                    }
                                    return null;
                                case "CompanyName":
                                    return ((Contact)item).CompanyName;
                                case "Department":
                                    return ((Contact)item).Department;
                                case "FileAs":
                                    return ((Contact)item).FileAs;
                                case "FileUnderId":
                                    // FileAsMapping is an enum, and the cast returns its numeric
                                    // value rather than its name.
                                    return (int)((Contact)item).FileAsMapping;
                                // Several Outlook field names differ from the EWS names: FirstName
                                // reads GivenName, LastName reads Surname and Spouse reads
                                // SpouseName.
                                case "FirstName":
                                    return ((Contact)item).GivenName;
                                case "FullName":
                                    // CompleteName is a composite object, and only its FullName
                                    // string is returned. A missing CompleteName yields null.
                                    var fullName = ((Contact)item).CompleteName;
                                    if (fullName != null)
                                    {
                                        return fullName.FullName;
                                    }
                                    return null;
                                case "HasPicture":
                                    // HasPicture returns the hasPicture result directly, without
                                    // loading any attachment content.
                                    return hasPicture(item);
                                case "Initials":
                                    return ((Contact)item).Initials;
                                case "JobTitle":
                                    return ((Contact)item).JobTitle;
                                case "LastName":
                                    return ((Contact)item).Surname;
                                case "MiddleName":
                                    return ((Contact)item).MiddleName;
                                case "NickName":
                                    return ((Contact)item).NickName;
                                case "OfficeLocation":
                                    return ((Contact)item).OfficeLocation;
                                case "Profession":
                                    return ((Contact)item).Profession;
                                case "Spouse":
                                    return ((Contact)item).SpouseName;
                                case "SelectedMailingAddress":
                                    // Maps the contact's selected postal address to a number: Home
                                    // gives 1, Business 2 and Other 3. With no index set, or a
                                    // value outside those three, the result is 0. For example, a
                                    // contact whose PostalAddressIndex is Business returns 2.
                                    var addressIndex = ((Contact)item).PostalAddressIndex;
                                    if (addressIndex.HasValue)
                                    {
                                        addressIndex = ((Contact)item).PostalAddressIndex;
                                        switch (addressIndex.Value)
                                        {
                                            case PhysicalAddressIndex.Home:
                                                return 1;
                                            case PhysicalAddressIndex.Business:
                                                return 2;
                                            case PhysicalAddressIndex.Other:
                                                return 3;
                                        }
                                    }
                                    return 0;
                                // The three e-mail slots are read through EmailAddressUpdater with
                                // a slot key and a fragment, so each slot exposes address, routing
                                // type and display name separately. For example, Email2DisplayName
                                // asks for the Name fragment of EmailAddress2.
                                case "Email1Address":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress1,
                                        EmailAddressFragment.Address);
                                case "Email1AddressType":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress1,
                                        EmailAddressFragment.RoutingType);
                                case "Email1DisplayName":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress1,
                                        EmailAddressFragment.Name);
                                case "Email2Address":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress2,
                                        EmailAddressFragment.Address);
                                case "Email2AddressType":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress2,
                                        EmailAddressFragment.RoutingType);
                                case "Email2DisplayName":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress2,
                                        EmailAddressFragment.Name);
                                case "Email3Address":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress3,
                                        EmailAddressFragment.Address);
                                case "Email3AddressType":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress3,
                                        EmailAddressFragment.RoutingType);
                                case "Email3DisplayName":
                                    return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress3,
                                        EmailAddressFragment.Name);
                                // Physical addresses are read the same way through
                                // AddressEntryUpdater. The key picks the Business, Home or Other
                                // entry, and the fragment picks city, country or region, postal
                                // code, state or street.
                                case "BusinessAddressCity":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business,
                                        AddressFragment.City);
                                case "BusinessAddressCountry":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business,
                                        AddressFragment.CountryOrRegion);
                                case "BusinessAddressPostalCode":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business,
                                        AddressFragment.PostalCode);
                                case "BusinessAddressState":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business,
                                        AddressFragment.State);
                                case "BusinessAddressStreet":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business,
                                        AddressFragment.Street);
                                case "HomeAddressCity":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home,
                                        AddressFragment.City);
                                case "HomeAddressCountry":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home,
                                        AddressFragment.CountryOrRegion);
                                case "HomeAddressPostalCode":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home,
                                        AddressFragment.PostalCode);
                                case "HomeAddressState":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home,
                                        AddressFragment.State);
                                case "HomeAddressStreet":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home,
                                        AddressFragment.Street);
                                case "OtherAddressCity":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other,
                                        AddressFragment.City);
                                case "OtherAddressCountry":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other,
                                        AddressFragment.CountryOrRegion);
                                case "OtherAddressPostalCode":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other,
                                        AddressFragment.PostalCode);
                                case "OtherAddressState":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other,
                                        AddressFragment.State);
                                case "OtherAddressStreet":
                                    return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other,
                                        AddressFragment.Street);
                                // The mailing-address fields have no typed Contact mapping here;
                                // they go to getValue with the full fieldProperties.
                                case "MailingAddress":
                                case "MailingAddressPostOfficeBox":
                                case "MailingAddressCity":
                                case "MailingAddressCountry":
                                case "MailingAddressPostalCode":
                                case "MailingAddressState":
                                case "MailingAddressStreet":
                                    return getValue(fieldProperties);
                                // Each phone field maps to exactly one PhoneNumberKey read through
                                // getPhoneNumber. For example, "PagerNumber" asks for
                                // PhoneNumberKey.Pager and "ISDNNumber" asks for
                                // PhoneNumberKey.Isdn.
                                case "AssistantTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.AssistantPhone);
                                case "Business2TelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.BusinessPhone2);
                                case "BusinessFaxNumber":
                                    return getPhoneNumber(PhoneNumberKey.BusinessFax);
                                case "BusinessTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.BusinessPhone);
                                case "CallbackTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.Callback);
                                case "CarTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.CarPhone);
                                case "CompanyMainTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.CompanyMainPhone);
                                case "Home2TelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.HomePhone2);
                                case "HomeFaxNumber":
                                    return getPhoneNumber(PhoneNumberKey.HomeFax);
                                case "HomeTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.HomePhone);
                                case "ISDNNumber":
                                    return getPhoneNumber(PhoneNumberKey.Isdn);
                                case "OtherFaxNumber":
                                    return getPhoneNumber(PhoneNumberKey.OtherFax);
                                case "OtherTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.OtherTelephone);
                                case "MobileTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.MobilePhone);
                                case "PagerNumber":
                                    return getPhoneNumber(PhoneNumberKey.Pager);
                                case "PrimaryTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.PrimaryPhone);
                                case "RadioTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.RadioPhone);
                                case "TelexNumber":
                                    return getPhoneNumber(PhoneNumberKey.Telex);
                                case "TTYTDDTelephoneNumber":
                                    return getPhoneNumber(PhoneNumberKey.TtyTddPhone);
                                // These contact fields have no typed mapping and are all passed to
                                // getValue. A contact field name absent from every list in this
                                // case ends in DefaultValue.
                                case "BusinessAddress":
                                case "BusinessAddressPostOfficeBox":
                                case "ContactPicturePath":
                                case "RefId":
                                case "ComputerNetworkName":
                                case "ContactAccount":
                                case "CustomerID":
                                case "FTPSite":
                                case "Gender":
                                case "GovernmentIDNumber":
                                case "Hobby":
                                case "HomeAddress":
                                case "HomeAddressPostOfficeBox":
                                case "IMAddress":
                                case "InternetFreeBusyAddress":
                                case "Journal":
                                case "Language":
                                case "ManagerName":
                                case "OrganizationalIDNumber":
                                case "OtherAddress":
                                case "OtherAddressPostOfficeBox":
                                case "ReferredBy":
                                case "Suffix":
                                case "Title":
                                case "User1":
                                case "User2":
                                case "User3":
                                case "User4":
                                case "YomiCompanyName":
                                case "YomiFirstName":
                                case "YomiLastName":
                                case "BusinessHomePage":
                                case "PersonalHomePage":
                                case "WebPage":
                                    return getValue(fieldProperties);
                            }
                            break;
                        }
                    case OutlookItemType.olAppointmentItem:
                        {
                            switch (fieldName)
                            {
                                // The order of checks matters. A deleted occurrence reports
                                // Deleted before anything else is read. A new item returns the
                                // recurrenceType field instead of reading AppointmentType. Only an
                                // existing, non-deleted item has its AppointmentType read.
                                case "RecurrenceType":
                                    if (isDeletedOccurrence) { return OlRecurrenceType.Deleted; }
                                    if (item.IsNew) { return recurrenceType; }
                                    var appointmentType = ((Appointment)item).AppointmentType;
                                    // Exceptions are reported the same way as plain occurrences,
                                    // recurring masters as Master, and every other appointment
                                    // type as None.
                                    switch (appointmentType)
                                    {
                                        case AppointmentType.Occurrence:
                                        case AppointmentType.Exception:
                                            return OlRecurrenceType.Occurrence;
                                        case AppointmentType.RecurringMaster:
                                            return OlRecurrenceType.Master;
                                        default:
                                            return OlRecurrenceType.None;
                                    }
                                case "HTMLBodyAttendees":
                                    // The body with attendees comes from getHtmlBodyWithAttendees.
                                    // No privacy substitution is applied in this case, unlike Body
                                    // and HTMLBody in the shared list.
                                    return getHtmlBodyWithAttendees();
                                case "OrganizerEmail":
                                    // The names ending in Email return addresses; Organizer,
                                    // RequiredAttendees, OptionalAttendees and Resources return
                                    // display names from the same values. In every one of these
                                    // cases a null source gives null.
                                    var orgAddress = ((Appointment)item).Organizer;
                                    if (orgAddress != null)
                                    {
                                        return orgAddress.Address;
                                    }
                                    return null;
                                case "RequiredAttendeesEmail":
                                    var reqAttendees1 = ((Appointment)item).RequiredAttendees;
                                    if (reqAttendees1 != null)
                                    {
                                        // Attendee collections are joined by
                                        // ToSemicolonSeparatedEmails. The matching name cases
                                        // below use ToSemicolonSeparatedNames on the same
                                        // collections.
                                        return reqAttendees1.ToSemicolonSeparatedEmails();
                                    }
                                    return null;
                                case "OptionalAttendeesEmail":
                                    var optionalAttendees1 = ((Appointment)item).OptionalAttendees;
                                    if (optionalAttendees1 != null)
                                    {
                                        return optionalAttendees1.ToSemicolonSeparatedEmails();
                                    }
                                    return null;
                                case "ResourcesEmail":
                                    var resources1 = ((Appointment)item).Resources;
                                    if (resources1 != null)
                                    {
                                        return resources1.ToSemicolonSeparatedEmails();
                                    }
                                    return null;
                                case "Organizer":
                                    var organizerName = ((Appointment)item).Organizer;
                                    if (organizerName != null)
                                    {
                                        return organizerName.Name;
                                    }
                                    return null;
                                case "RequiredAttendees":
                                    var reqAttendees = ((Appointment)item).RequiredAttendees;
                                    if (reqAttendees != null)
                                    {
                                        return reqAttendees.ToSemicolonSeparatedNames();
                                    }
                                    return null;
                                case "OptionalAttendees":
                                    var optionalAttendees = ((Appointment)item).OptionalAttendees;
                                    if (optionalAttendees != null)
                                    {
                                        return optionalAttendees.ToSemicolonSeparatedNames();
                                    }
                                    return null;
                                case "Resources":
                                    var resources = ((Appointment)item).Resources;
                                    if (resources != null)
                                    {
                                        return resources.ToSemicolonSeparatedNames();
                                    }
                                    return null;
                                case "DevExpressXmlRecurrenceInfo":
                                    // When RecurrenceIndex has a value, a short element is
                                    // returned with the master id and RecurrenceIndex minus one.
                                    // For example, index 3 with master id M gives <RecurrenceInfo
                                    // Id="M" Index="2" />. Otherwise the appointment's whole
                                    // recurrence pattern is converted by DevExpressXmlConvert.
                                    if (RecurrenceIndex.HasValue)
                                    {
                                        return string.Format("<RecurrenceInfo Id=\"{0}\" Index=\"{1}\" />", RecurrenceMasterId, RecurrenceIndex - 1);
                                    }
                                    return DevExpressXmlConvert.ConvertRecurrencePatternToXml((Appointment)item, RecurrenceMasterId);
                                case "AllDayEvent":
                                    return ((Appointment)item).IsAllDayEvent;
                                case "BusyStatus":
                                    // LegacyFreeBusyStatus is returned as the enum value itself,
                                    // not cast to int as Importance is in the shared list.
                                    return ((Appointment)item).LegacyFreeBusyStatus;
                                case "Duration":
                                    // With EwsKerioRestrictions set, the duration is computed as
                                    // End minus Start rather than read from the Duration property.
                                    // Either way the result is TotalMinutes, a double: 09:00 to
                                    // 10:30 gives 90.0.
                                    if (profile.OutlookConnection.EwsKerioRestrictions)
                                    {
                                        return ((Appointment)item).End.Subtract(((Appointment)item).Start).TotalMinutes;
                                    }
                                    return ((Appointment)item).Duration.TotalMinutes;
                                case "End":
                                    // For a deleted occurrence, the end is
                                    // originalStartFromDeletedOccurrence plus the item's own
                                    // length. With an original start of 14:00 and an item running
                                    // 09:00 to 10:30, the result is 15:30.
                                    return isDeletedOccurrence ? originalStartFromDeletedOccurrence.Add(((Appointment)item).End.Subtract(((Appointment)item).Start)) : ((Appointment)item).End;
                                case "IsOnlineMeeting":
                                    return ((Appointment)item).IsOnlineMeeting;
                                case "IsRecurring":
                                    return ((Appointment)item).IsRecurring;
                                case "Location":
                                    // Only the NoSubjectLocationAndBodyText privacy mode replaces
                                    // the location with the folder's
                                    // AlternativeAppointmentLocation; NoBodyText keeps the real
                                    // location.
                                    if (profile.EwsFolder.AppointmentPrivacyResolved == SynchronizeProfile.AppointmentPrivacyType.NoSubjectLocationAndBodyText)
                                    {
                                        return profile.EwsFolder.AlternativeAppointmentLocation;
                                    }
                                    return ((Appointment)item).Location;
                                case "MeetingWorkspaceURL":
                                    return ((Appointment)item).MeetingWorkspaceUrl;
                                case "ReminderMinutesBeforeStart":
                                    return ((Appointment)item).ReminderMinutesBeforeStart;
                                case "ResponseRequested":
                                    return ((Appointment)item).IsResponseRequested;
                                case "Start":
                                    // A deleted occurrence reports its original start, which pairs
                                    // with the End computed above so the interval keeps the item's
                                    // length.
                                    return isDeletedOccurrence ? originalStartFromDeletedOccurrence : ((Appointment)item).Start;
                                case "GlobalAppointmentID":
                                    {
                                        // The raw value from getValue is cast to byte[] and handed
                                        // to ByteArrayToHexString.
                                        var value = (byte[])getValue(fieldProperties);
                                        return ByteArrayToHexString(value);
                                    }
                                case "MyResponseType":
                                    {
                                        // Convert.ToInt32 turns the stored value into an int, and
                                        // a null from getValue becomes 0.
                                        return Convert.ToInt32(getValue(fieldProperties));
                                    }
                                // These appointment fields have no typed mapping and use getValue
                                // directly.
                                case "MeetingStatus":
                                case "ApptColor":
                                case "ReplyTime":
                                case "ResponseStatus":
                                case "SendAsICal":
                                    return getValue(fieldProperties);
                            }
                            break;
                        }
                    case OutlookItemType.olTaskItem:
                        // Task fields return the Task properties unchanged, so Status and
                        // DelegationState come back as enum values. ContactNames returns the
                        // Contacts collection object itself, not a joined string as the journal
                        // case does.
                        switch (fieldName)
                        {
                            case "ActualWork":
                                return ((Task)item).ActualWork;
                            case "Complete":
                                return ((Task)item).IsComplete;
                            case "ContactNames":
                                return ((Task)item).Contacts;
                            case "DateCompleted":
                                return ((Task)item).CompleteDate;
                            case "DelegationState":
                                return ((Task)item).DelegationState;
                            case "Delegator":
                                return ((Task)item).Delegator;
                            case "DueDate":
                                return ((Task)item).DueDate;
                            case "IsRecurring":
                                return ((Task)item).IsRecurring;
                            case "Owner":
                                return ((Task)item).Owner;
                            case "PercentComplete":
                                return ((Task)item).PercentComplete;
                            case "StartDate":
                                return ((Task)item).StartDate;
                            case "Status":
                                return ((Task)item).Status;
                            case "TeamTask":
                                return ((Task)item).IsTeamTask;
                            case "TotalWork":
                                return ((Task)item).TotalWork;
                            // These task fields have no typed mapping and go to getValue.
                            case "Ordinal":
                            case "Ownership":
                            case "StatusOnCompletionRecipients":
                            case "StatusUpdateRecipients":
                                return getValue(fieldProperties);
                        }
                        break;
                    case OutlookItemType.olJournalItem:
                        {
                            switch (fieldName)
                            {
                                case "ContactNames":
                                    // Journal contact names come from getValue, and only a
                                    // string[] result is joined with semicolons. Any other type,
                                    // or null, gives null here.
                                    var contactNames = getValue(fieldProperties) as string[];
                                    if (contactNames != null)
                                    {
                                        return contactNames.ToSemicolonSeparatedString();
                                    }
                                    return null;
                                // The remaining journal fields are passed to getValue unchanged.
                                case "DocPosted":
                                case "DocPrinted":
                                case "DocRouted":
                                case "DocSaved":
                                case "Duration":
                                case "End":
                                case "Start":
                                case "Type":
                                    return getValue(fieldProperties);
                            }
                            break;
                        }
                    default:
                        // This is the shared field list for every item type that has no case of
                        // its own. Several entries first check that item is an EmailMessage; for
                        // any other item they break to DefaultValue.
                        switch (fieldName)
                        {
                            case "HasAttachments":
                                return item.HasAttachments;
                            case "MimeContent":
                                // MimeContent returns the raw content and MimeContentCharacterSet
                                // returns its character set, both from the same MimeContent object
                                // on the item.
                                return item.MimeContent.Content;
                            case "MimeContentCharacterSet":
                                return item.MimeContent.CharacterSet;
                            // Converts the HTML body to RTF by loading the HTML into a DevExpress
                            // RichEditDocumentServer and reading back RtfText. When
                            // htmlBodyAssigned is false, nothing is converted and the break yields
                            // DefaultValue. The using block disposes the server on both paths.
                            case "BodyRtfPlain":
                            {
                                using (var server = new RichEditDocumentServer())
                                {
                                    if (htmlBodyAssigned)
                                    {
                                        server.HtmlText = itemHtml.Body.Text;
                                        return server.RtfText;
                                    }
                                }
                            }
                                break;
                            // Reads a binary extended property from the common property set and
                            // cuts an embedded entry id out of it. The 4-byte integer at offset 44
                            // gives the id's length, and that many bytes from offset 48 are
                            // copied. For example, a length of 20 copies bytes 48 through 67. The
                            // id, as hex, is mapped to a link id by ContactLinkSettings. If the
                            // property is absent, the break yields DefaultValue.
                            case "LinkId":
                                byte[] linkValue;
                                if (item.TryGetProperty(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8585, MapiPropertyType.Binary), out linkValue))
                                {
                                    var len = BitConverter.ToInt32(linkValue, 44);
                                    var bEntryID = new byte[len];

                                    Array.Copy(linkValue, 48, bEntryID, 0, len);
                                    var entryID = ByteArrayToHexString(bEntryID);

                                    return profile.ContactLinkSettings.GetLinkIdFromEntryId(entryID);
                                }
                                break;
                            case "ToRecipientEmailAddress":
                                // Only the first To recipient's address is returned. A non-message
                                // item or an empty recipient list breaks to DefaultValue.
                                if (this.item is EmailMessage)
                                {
                                    var toRecipients = ((EmailMessage)item).ToRecipients;
                                    if (toRecipients != null && toRecipients.Count > 0)
                                    {
                                        return toRecipients[0].Address;
                                    }
                                }
                                break;
                            case "ToEmailAddresses":
                                // Each address is appended with a trailing semicolon, and the
                                // final semicolon is then cut. For example, a@x and b@y give
                                // "a@x;b@y;" and then "a@x;b@y". A null or empty list returns
                                // null, while a non-message item breaks to DefaultValue.
                                if (this.item is EmailMessage)
                                {
                                    var toRecipients = ((EmailMessage)item).ToRecipients;
                                    string emails = null;
                                    if (toRecipients != null && toRecipients.Count > 0)
                                    {
                                        foreach (var emailAddress in toRecipients)
                                        {
                                            emails += emailAddress.Address + ";";
                                        }
                                        if (emails.EndsWith(";"))
                                        {
                                            emails = emails.Substring(0, emails.Length - 1);
                                        }
                                    }
                                    return emails;
                                }
                                break;
                            case "CcEmailAddresses":
                                if (this.item is EmailMessage)
                                {
                                    // Cc addresses use the same join and trim as ToEmailAddresses;
                                    // an empty list returns null.
                                    var ccRecipients = ((EmailMessage)item).CcRecipients;
                                    string emails = null;
                                    if (ccRecipients != null && ccRecipients.Count > 0)
                                    {
                                        foreach (var emailAddress in ccRecipients)
                                        {
                                            emails += emailAddress.Address + ";";
                                        }
                                        if (emails.EndsWith(";"))
                                        {
                                            emails = emails.Substring(0, emails.Length - 1);
                                        }
                                    }
                                    return emails;
                                }
                                break;
                            case "BccEmailAddresses":
                                if (this.item is EmailMessage)
                                {
                                    // Bcc addresses follow the same pattern, so a message without
                                    // Bcc recipients returns null rather than DefaultValue.
                                    var bccRecipients = ((EmailMessage)item).BccRecipients;
                                    string emails = null;
                                    if (bccRecipients != null && bccRecipients.Count > 0)
                                    {
                                        foreach (var emailAddress in bccRecipients)
                                        {
                                            emails += emailAddress.Address + ";";
                                        }
                                        if (emails.EndsWith(";"))
                                        {
                                            emails = emails.Substring(0, emails.Length - 1);
                                        }
                                    }
                                    return emails;
                                }
                                break;
                            case "Body":
                                // The body becomes the folder's AlternativeAppointmentBody when
                                // privacy hides body text (NoSubjectLocationAndBodyText or
                                // NoBodyText) and the folder's default item type is appointment.
                                // The test uses the folder settings, not itemType, so it applies
                                // to any item reaching this case in such a folder.
                                if (profile.EwsFolder.AppointmentPrivacyResolved == SynchronizeProfile.AppointmentPrivacyType.NoSubjectLocationAndBodyText ||
                                    profile.EwsFolder.AppointmentPrivacyResolved == SynchronizeProfile.AppointmentPrivacyType.NoBodyText)
                                {
                                    if (profile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                                    {
                                        return profile.EwsFolder.AlternativeAppointmentBody;
                                    }
                                }
                                return item.Body.Text;
                            case "HTMLBody":
                                // An HTML body is returned only when htmlBodyAssigned is set;
                                // otherwise the break yields DefaultValue. The same privacy rule
                                // as Body is applied first. getHtmlBodyWithoutAttachments receives
                                // null when itemHtml or its Body is null, because of the
                                // null-conditional operators.
                                if (htmlBodyAssigned)
                                {
                                    if (profile.EwsFolder.AppointmentPrivacyResolved == SynchronizeProfile.AppointmentPrivacyType.NoSubjectLocationAndBodyText ||
                                        profile.EwsFolder.AppointmentPrivacyResolved == SynchronizeProfile.AppointmentPrivacyType.NoBodyText)
                                    {
                                        if (profile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                                        {
                                            return profile.EwsFolder.AlternativeAppointmentBody;
                                        }
                                    }
                                    return getHtmlBodyWithoutAttachments(itemHtml?.Body?.Text);
                                }
                                break;
                            case "RTFBodyCompressed":
                                // The compressed RTF is read from itemRtf rather than item, and
                                // only when rtfBodyAssigned is set. The value is returned exactly
                                // as read. A missing property breaks to DefaultValue.
                                if (rtfBodyAssigned)
                                {
                                    object value;
                                    if (itemRtf.TryGetProperty(new ExtendedPropertyDefinition(0x1009, MapiPropertyType.Binary), out value))
                                    {
                                        return value;
                                    }
                                }
                                break;
                            case "Categories":
                            case "Categories2":
                                // Both category names read the same Categories collection, joined
                                // with semicolons; null gives null.
                                var cat = item.Categories;
                                if (cat != null)
                                {
                                    return cat.ToSemicolonSeparatedString();
                                }
                                return null;
                            case "CC":
                                // CC and To return the item's display strings, unlike
                                // CcEmailAddresses and ToEmailAddresses, which build lists of
                                // addresses.
                                return item.DisplayCc;
                            case "CreationTime":
                                return item.DateTimeCreated;
                            case "Importance":
                                // Importance is returned as its enum number.
                                return (int)item.Importance;
                            case "MessageClass":
                                return item.ItemClass;
                            case "ReminderSet":
                                return item.IsReminderSet;
                            case "ReminderTime":
                                return item.ReminderDueBy;
                            case "Sensitivity":
                                // Sensitivity is returned as the enum value itself, not as a
                                // number like Importance.
                                return item.Sensitivity;
                            case "Size":
                                return item.Size;
                            case "Subject":
                                // Subject is replaced only in the strictest mode,
                                // NoSubjectLocationAndBodyText, and only in folders whose default
                                // item type is appointment. NoBodyText leaves the subject as it
                                // is.
                                if (profile.EwsFolder.AppointmentPrivacyResolved == SynchronizeProfile.AppointmentPrivacyType.NoSubjectLocationAndBodyText &&
                                    profile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                                {
                                    return profile.EwsFolder.AlternativeAppointmentSubject;
                                }
                                return item.Subject;
                            case "Submitted":
                                return item.IsSubmitted;
                            case "To":
                                return item.DisplayTo;
                            case "UnRead":
                                // UnRead is the inverse of IsRead for e-mail messages and post
                                // items. Any other item returns false, meaning it is reported as
                                // read.
                                if (this.item is EmailMessage)
                                {
                                    return !Convert.ToBoolean(((EmailMessage)item).IsRead);
                                }
                                else if(this.item is PostItem)
                                {
                                    return !Convert.ToBoolean(((PostItem)item).IsRead);
                                }
                                return false;
                            case "ConversationIndex":
                            case "EntryID":
                            case "ReceivedByEntryID":
                            case "ReceivedOnBehalfOfEntryID":
                            case "SenderEntryID":
                            case "SentOnBehalfOfEntryID":
                                {
                                    // Binary ids are returned as uppercase hex without separators.
                                    // For the bytes 0x0A and 0xFF, BitConverter.ToString gives
                                    // "0A-FF", and removing the dashes leaves "0AFF". A null or
                                    // non-byte[] value breaks to DefaultValue.
                                    var value = getValue(fieldProperties) as byte[];
                                    if (value != null)
                                    {
                                        return BitConverter.ToString(value).Replace("-", string.Empty);
                                    }
                                }
                                break;
                            case "Companies":
                                // Only a string[] result is joined. Unlike the journal
                                // ContactNames case, any other result breaks to DefaultValue
                                // instead of returning null.
                                var companies = getValue(fieldProperties) as string[];
                                if (companies != null)
                                {
                                    return companies.ToSemicolonSeparatedString();
                                }
                                break;
                            case "SenderEmailAddress":
                                // The three Sender fields read the message's Sender, while the
                                // SentOnBehalfOf fields below read From. A non-message item or a
                                // missing address object breaks to DefaultValue.
                                if (this.item is EmailMessage)
                                {
                                    var sender = ((EmailMessage)item).Sender;
                                    if (sender != null)
                                    {
                                        return sender.Address;
                                    }
                                }
                                break;
                            case "SenderEmailType":
                                if (this.item is EmailMessage)
                                {
                                    var sender = ((EmailMessage)item).Sender;
                                    if (sender != null)
                                    {
                                        return sender.RoutingType;
                                    }
                                }
                                break;
                            case "SenderName":
                                if (this.item is EmailMessage)
                                {
                                    var sender = ((EmailMessage)item).Sender;
                                    if (sender != null)
                                    {
                                        return sender.Name;
                                    }
                                }
                                break;
                            case "SentOnBehalfOfEmailAddress":
                                if (this.item is EmailMessage)
                                {
                                    var from = ((EmailMessage)item).From;
                                    if (from != null)
                                    {
                                        return from.Address;
                                    }
                                }
                                break;
                            case "SentOnBehalfOfEmailType":
                                if (this.item is EmailMessage)
                                {
                                    var from = ((EmailMessage)item).From;
                                    if (from != null)
                                    {
                                        return from.RoutingType;
                                    }
                                }
                                break;
                            case "SentOnBehalfOfName":
                                if (this.item is EmailMessage)
                                {
                                    var from = ((EmailMessage)item).From;
                                    if (from != null)
                                    {
                                        return from.Name;
                                    }
                                }
                                break;
                            case "Sent":
                                // Sent reports the same IsSubmitted flag as Submitted.
                                return item.IsSubmitted;
                            case "SentOn":
                                return item.DateTimeSent;
                            // These shared fields have no typed mapping and are passed to getValue
                            // unchanged.
                            case "AlternateRecipientAllowed":
                            case "AutoForwarded":
                            case "BCC":
                            case "BillingInformation":
                            case "BodyFormat":
                            case "ConversationTopic":
                            case "DeferredDeliveryTime":
                            case "DeleteAfterSubmit":
                            case "ExpiryTime":
                            case "FlagDueBy":
                            case "FlagIcon":
                            case "FlagRequest":
                            case "FlagStatus":
                            case "HidePaperClip":
                            case "InternetCodepage":
                            case "LastModificationTime":
                            case "LastModifierName":
                            case "Mileage":
                            case "NoAging":
                            case "OriginatorDeliveryReportRequested":
                            case "ReadReceiptRequested":
                            case "ReceivedByName":
                            case "ReceivedTime":
                            case "ReceivedOnBehalfOfName":
                            case "RecipientReassignmentProhibited":
                            case "ReminderOverrideDefault":
                            case "ReminderPlaySound":
                            case "ReminderSoundFile":
                            case "ReplyRecipientNames":
                            case "SenderSmtpAddress":
                                return getValue(fieldProperties);
                        }
                        break;
                    case OutlookItemType.olNoteItem:
                        // Note items answer only these colour and geometry fields, all through
                        // getValue. Any other name, including shared ones such as Subject, returns
                        // DefaultValue.
                        switch (fieldName)
                        {
                            case "Color":
                            case "Height":
                            case "Left":
                            case "Top":
                            case "Width":
                                return getValue(fieldProperties);
                        }
                        break;
                }
            }
            catch (ServiceObjectPropertyException)
            { // Az objektum nem támogatja a megadott Property-t.
            }
            // This is reached after any break, after any unmatched field name or item type, and
            // after a caught ServiceObjectPropertyException. Other exceptions are not caught here
            // and reach the caller. Because this is the single fallback, DefaultValue decides what
            // a missing value looks like to every caller.
            return fieldProperties.DefaultValue;
        }
        #endregion
    }
}
