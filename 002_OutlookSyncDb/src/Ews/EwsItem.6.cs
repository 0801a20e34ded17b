/*
 * Copies one synchronized field value onto the wrapped EWS item. The code switches first on the
 * item type (contact, appointment, task, note, journal, or any other type), then on the field
 * name. Fields that have a strongly typed EWS property are set directly through a cast of item.
 * Fields without one go through setPropertyValueWithExtendedPropertyDefinition or
 * GetPropertyDefinition. Some values are only staged in shared fields (the e-mail and address
 * updaters, the sender fields, recurrenceType, isRecurring, categoriesList, isAttendeesSet,
 * isReadIsSet, pictureTempPath) for other members of the partial class to use, so the order of
 * calls matters: RecurrenceType must come before DevExpressXmlRecurrenceInfo.
 */
using DevExpress.XtraRichEdit;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        /// <summary>
        /// Each call handles exactly one field. A field name is only recognized inside the branch
        /// for its item type. For example, a contact item has no "Subject" case, so a "Subject"
        /// call on a contact writes nothing. Names that are not listed are ignored silently.
        /// Convert failures throw to the caller; only the two contact picture cases catch
        /// exceptions.
        /// </summary>
        public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value)
        {
            var fieldName = fieldProperties.FieldName;
            var itemType = fieldProperties.ItemType;

            // The item type comes from fieldProperties, not from the runtime type of item. The
            // casts below assume the two agree, and an InvalidCastException follows if they do
            // not.
            switch (itemType)
            {
                case OutlookItemType.olContactItem:
                    switch (fieldName)
                    {
                        // A null or empty RefId removes the extended property instead of storing
                        // an empty string, so clearing the source value also clears it on the
                        // item.
                        case "RefId":
                            var refId = getValidXmlString(value);
                            if (!string.IsNullOrEmpty(refId))
                                item.SetExtendedProperty(GetPropertyDefinition(fieldProperties), refId);
                            else
                                item.RemoveExtendedProperty(GetPropertyDefinition(fieldProperties));
                            break;
                        // The image file at path is loaded and reduced to a thumbnail in a temp
                        // file, and that temp file becomes the contact picture. The extended
                        // property keeps the original path. Any failure, such as a missing file,
                        // an unreadable image or a wrong item type, is logged as a warning and
                        // swallowed, so the remaining fields still get set.
                        case "ContactPicturePath":
                            try
                            {
                                var path = getValidXmlString(value);

                                if (!string.IsNullOrEmpty(path))
                                {
                                    // Path.GetTempFileName creates an empty file on disk and
                                    // returns its name. The thumbnail is then written over it.
                                    // pictureTempPath is a field, so the name outlives this call.
                                    pictureTempPath = Path.GetTempFileName();
                                    // Disposing the Bitmap right after the thumbnail is written
                                    // releases the handle on the source file.
                                    using (var image = new Bitmap(path))
                                    {
                                        FileHelpers.CreateThumbnailBitmap(image, pictureTempPath);
                                    }
                                    // An existing picture is removed first, but only on an item
                                    // that already exists (IsNew false) and for which hasPicture
                                    // reports a picture. A new item has nothing to remove.
                                    if (!item.IsNew && hasPicture(item))
                                        ((Contact) item).RemoveContactPicture();
                                    ((Contact) item).SetContactPicture(pictureTempPath);
                                    item.SetExtendedProperty(GetPropertyDefinition(fieldProperties), path);
                                }
                                else
                                {
                                    // With an empty path, the picture and the path property are
                                    // removed together, and only when the existing item has a
                                    // picture. If it has none, the path property is left as it is.
                                    if (!item.IsNew && hasPicture(item))
                                    {
                                        ((Contact) item).RemoveContactPicture();
                                        item.RemoveExtendedProperty(GetPropertyDefinition(fieldProperties));
                                    }
                                }
                            }
                            catch (Exception pe)
                            {
                                // The exception is logged rather than rethrown, so one bad picture
                                // does not stop the rest of the field synchronization.
                                profile.LogWriter.WriteWithRef(Resources.ImportPictureError, pe, EventIdType.ContactPicturePathWarning);
                            }

                            break;
                        // The same pattern as RefId applies: a non-empty value is stored, and an
                        // empty or null value removes the property.
                        case "ContactPicturePathEntry":
                            var entryPath = getValidXmlString(value);

                            if (!string.IsNullOrEmpty(entryPath))
                                item.SetExtendedProperty(GetPropertyDefinition(fieldProperties), entryPath);
                            else
                                item.RemoveExtendedProperty(GetPropertyDefinition(fieldProperties));
                            break;
                        // The picture arrives as raw bytes rather than as a file path. A value
                        // that is not a byte[] throws InvalidCastException at the cast, and the
                        // catch below logs it.
                        case "ContactPicture":
                            try
                            {
                                if (value != null)
                                {
                                    // The bytes are copied into a MemoryStream because the Bitmap
                                    // constructor used here reads from a stream.
                                    using (var m = new MemoryStream())
                                    {
                                        var imgByte = (byte[]) value;
                                        m.Write(imgByte, 0, imgByte.Length);
                                        // Writing leaves the stream at its end. Resetting Position
                                        // to 0 lets Bitmap read the image from the first byte.
                                        m.Position = 0;
                                        pictureTempPath = Path.GetTempFileName();
                                        using (var image = new Bitmap(m))
                                        {
                                            FileHelpers.CreateThumbnailBitmap(image, pictureTempPath);
                                        }

                                        // The replacement rule is the same as in
                                        // ContactPicturePath, but no path extended property is
                                        // written for raw picture bytes.
                                        if (!item.IsNew && hasPicture(item))
                                            ((Contact) item).RemoveContactPicture();
                                        ((Contact) item).SetContactPicture(pictureTempPath);
                                    }
                                }
                                else
                                {
                                    // A null value removes the picture from an existing contact
                                    // that has one. A new contact is left without a picture.
                                    if (!item.IsNew && hasPicture(item))
                                        ((Contact) item).RemoveContactPicture();
                                }
                            }
                            catch (Exception pe)
                            {
                                profile.LogWriter.WriteWithRef(Resources.ImportPictureError, pe, EventIdType.ContactPicturePathWarning);
                            }

                            break;
                        // getNullableDate turns the incoming value into the nullable date that
                        // WeddingAnniversary expects.
                        case "Anniversary":
                            ((Contact) item).WeddingAnniversary = getNullableDate(value);
                            break;
                        case "AssistantName":
                            ((Contact) item).AssistantName = getValidXmlString(value);
                            break;
                        case "Birthday":
                            ((Contact) item).Birthday = getNullableDate(value);
                            break;
                        // Children must arrive as a string. A non-string, null or empty value
                        // breaks out before the assignment, so the contact keeps whatever children
                        // it already had.
                        case "Children":
                            var childrens = value as string;
                            if (string.IsNullOrEmpty(childrens))
                                break;
                            // create string list with ; separator
                            var childrenList = childrens.Split(';');

                            ((Contact) item).Children = new StringList(childrenList);
                            break;
                        case "CompanyName":
                            ((Contact) item).CompanyName = getValidXmlString(value);
                            break;
                        case "Department":
                            ((Contact) item).Department = getValidXmlString(value);
                            break;
                        case "FileAs":
                            ((Contact) item).FileAs = getValidXmlString(value);
                            break;
                        // The integer is cast straight to FileAsMapping with no range check. A
                        // null value converts to 0.
                        case "FileUnderId":
                            ((Contact) item).FileAsMapping = (FileAsMapping) Convert.ToInt32(value);
                            break;
                        case "FirstName":
                            ((Contact) item).GivenName = getValidXmlString(value);
                            break;
                        case "Initials":
                            ((Contact) item).Initials = getValidXmlString(value);
                            break;
                        case "JobTitle":
                            ((Contact) item).JobTitle = getValidXmlString(value);
                            break;
                        case "LastName":
                            ((Contact) item).Surname = getValidXmlString(value);
                            break;
                        case "MiddleName":
                            ((Contact) item).MiddleName = getValidXmlString(value);
                            break;
                        case "NickName":
                            ((Contact) item).NickName = getValidXmlString(value);
                            break;
                        case "OfficeLocation":
                            ((Contact) item).OfficeLocation = getValidXmlString(value);
                            break;
                        case "Profession":
                            ((Contact) item).Profession = getValidXmlString(value);
                            break;
                        case "SelectedMailingAddress":
                            // The numbers 0 to 3 map to None, Home, Business and Other. Any other
                            // number, such as 4 or -1, sets PostalAddressIndex to null. A null
                            // value converts to 0, which gives None.
                            var physicalAddressIndex = Convert.ToInt32(value);
                            switch (physicalAddressIndex)
                            {
                                case 0:
                                    ((Contact) item).PostalAddressIndex = PhysicalAddressIndex.None;
                                    break;
                                case 1:
                                    ((Contact) item).PostalAddressIndex = PhysicalAddressIndex.Home;
                                    break;
                                case 2:
                                    ((Contact) item).PostalAddressIndex = PhysicalAddressIndex.Business;
                                    break;
                                case 3:
                                    ((Contact) item).PostalAddressIndex = PhysicalAddressIndex.Other;
                                    break;
                                default:
                                    ((Contact) item).PostalAddressIndex = null;
                                    break;
                            }
                            break;
                        case "Spouse":
                            ((Contact) item).SpouseName = getValidXmlString(value);
                            break;
                        // The e-mail parts for one slot (address, routing type, display name)
                        // arrive in separate calls. They are staged in that slot's updater instead
                        // of being written to the contact. value?.ToString() passes null through
                        // rather than turning it into an empty string.
                        case "Email1Address":
                            emailAddress1Updater.SetAddress(value?.ToString());
                            break;
                        case "Email1AddressType":
                            emailAddress1Updater.SetRoutingType(value?.ToString());
                            break;
                        case "Email1DisplayName":
                            emailAddress1Updater.SetName(value?.ToString());
                            break;
                        case "Email2Address":
                            emailAddress2Updater.SetAddress(value?.ToString());
                            break;
                        case "Email2AddressType":
                            emailAddress2Updater.SetRoutingType(value?.ToString());
                            break;
                        case "Email2DisplayName":
                            emailAddress2Updater.SetName(value?.ToString());
                            break;
                        case "Email3Address":
                            emailAddress3Updater.SetAddress(value?.ToString());
                            break;
                        case "Email3AddressType":
                            emailAddress3Updater.SetRoutingType(value?.ToString());
                            break;
                        case "Email3DisplayName":
                            emailAddress3Updater.SetName(value?.ToString());
                            break;
                        // Each phone field is routed to setPhoneNumber together with its
                        // PhoneNumberKey slot. The value is passed on unconverted.
                        case "AssistantTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.AssistantPhone, value);
                            break;
                        case "Business2TelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.BusinessPhone2, value);
                            break;
                        case "BusinessFaxNumber":
                            setPhoneNumber(PhoneNumberKey.BusinessFax, value);
                            break;
                        case "BusinessTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.BusinessPhone, value);
                            break;
                        case "CallbackTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.Callback, value);
                            break;
                        case "CarTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.CarPhone, value);
                            break;
                        case "CompanyMainTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.CompanyMainPhone, value);
                            break;
                        case "Home2TelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.HomePhone2, value);
                            break;
                        case "HomeFaxNumber":
                            setPhoneNumber(PhoneNumberKey.HomeFax, value);
                            break;
                        case "HomeTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.HomePhone, value);
                            break;
                        case "ISDNNumber":
                            setPhoneNumber(PhoneNumberKey.Isdn, value);
                            break;
                        case "OtherFaxNumber":
                            setPhoneNumber(PhoneNumberKey.OtherFax, value);
                            break;
                        case "OtherTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.OtherTelephone, value);
                            break;
                        case "MobileTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.MobilePhone, value);
                            break;
                        case "PagerNumber":
                            setPhoneNumber(PhoneNumberKey.Pager, value);
                            break;
                        case "PrimaryTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.PrimaryPhone, value);
                            break;
                        case "RadioTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.RadioPhone, value);
                            break;
                        case "TelexNumber":
                            setPhoneNumber(PhoneNumberKey.Telex, value);
                            break;
                        case "TTYTDDTelephoneNumber":
                            setPhoneNumber(PhoneNumberKey.TtyTddPhone, value);
                            break;
                        // Address parts are staged per address kind (business, home, other) in
                        // their entry updaters, one component per call, with the same null
                        // pass-through as the e-mail fields.
                        case "BusinessAddressCity":
                            businessAddressEntryUpdater.SetCity(value?.ToString());
                            break;
                        case "BusinessAddressCountry":
                            businessAddressEntryUpdater.SetCountryOrRegion(value?.ToString());
                            break;
                        case "BusinessAddressPostalCode":
                            businessAddressEntryUpdater.SetPostalCode(value?.ToString());
                            break;
                        case "BusinessAddressState":
                            businessAddressEntryUpdater.SetState(value?.ToString());
                            break;
                        case "BusinessAddressStreet":
                            businessAddressEntryUpdater.SetStreet(value?.ToString());
                            break;
                        case "HomeAddressCity":
                            homeAddressEntryUpdater.SetCity(value?.ToString());
                            break;
                        case "HomeAddressCountry":
                            homeAddressEntryUpdater.SetCountryOrRegion(value?.ToString());
                            break;
                        case "HomeAddressPostalCode":
                            homeAddressEntryUpdater.SetPostalCode(value?.ToString());
                            break;
                        case "HomeAddressState":
                            homeAddressEntryUpdater.SetState(value?.ToString());
                            break;
                        case "HomeAddressStreet":
                            homeAddressEntryUpdater.SetStreet(value?.ToString());
                            break;
                        case "OtherAddressCity":
                            otherAddressEntryUpdater.SetCity(value?.ToString());
                            break;
                        case "OtherAddressCountry":
                            otherAddressEntryUpdater.SetCountryOrRegion(value?.ToString());
                            break;
                        case "OtherAddressPostalCode":
                            otherAddressEntryUpdater.SetPostalCode(value?.ToString());
                            break;
                        case "OtherAddressState":
                            otherAddressEntryUpdater.SetState(value?.ToString());
                            break;
                        case "OtherAddressStreet":
                            otherAddressEntryUpdater.SetStreet(value?.ToString());
                            break;
                        // These contact fields have no typed EWS property. The definition in
                        // fieldProperties decides how each one is written as an extended property,
                        // and that includes all the mailing-address and post-office-box parts.
                        case "BusinessAddress":
                        case "HomeAddress":
                        case "MailingAddress":
                        case "MailingAddressCity":
                        case "MailingAddressCountry":
                        case "MailingAddressPostalCode":
                        case "MailingAddressPostOfficeBox":
                        case "MailingAddressState":
                        case "MailingAddressStreet":
                        case "OtherAddress":
                        case "BusinessAddressPostOfficeBox":
                        case "ComputerNetworkName":
                        case "ContactAccount":
                        case "CustomerID":
                        case "FTPSite":
                        case "Gender":
                        case "GovernmentIDNumber":
                        case "Hobby":
                        case "HomeAddressPostOfficeBox":
                        case "IMAddress":
                        case "InternetFreeBusyAddress":
                        case "Journal":
                        case "Language":
                        case "ManagerName":
                        case "OrganizationalIDNumber":
                        case "OtherAddressPostOfficeBox":
                        case "Suffix":
                        case "Title":
                        case "ReferredBy":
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
                            setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
                            break;
                    }

                    // This ends the contact branch. Fields that only the default branch handles
                    // are not reached for contacts.
                    break;
                case OutlookItemType.olAppointmentItem:
                    switch (fieldName)
                    {
                        // The attendee list is synchronized only when the profile's meeting
                        // workflow is active and the item is new, is not a meeting, or the current
                        // user is the organizer. Otherwise the attendee list stays untouched. The
                        // sync adds the missing addresses and then removes those not in the new
                        // list, comparing case-insensitively.
                        case "RequiredAttendeesEmail":
                            if (profile.EwsFolder.EwsMeetingWorkflowActive && ((item.IsNew) || !((Appointment)item).IsMeeting || ((Appointment)item).MyResponseType == MeetingResponseType.Organizer))
                            { 
                            var requiredAttendees = ((Appointment)item).RequiredAttendees;
                            var requiredEmails = Convert.ToString(value).Split(';')
                                                    .Where(x => !string.IsNullOrWhiteSpace(x) && string.Compare(x, ((Appointment)item).Organizer?.Address, true) != 0).ToArray();
                            // isAttendeesSet is raised only when at least one address remains.
                            // Emptying the list does not set it.
                            if (requiredEmails.Length > 0)
                                        isAttendeesSet = true;

                            foreach (var attendee in requiredEmails)
                            {
                                if (!requiredAttendees.Select(x => x.Address).Any(x => string.Compare(x, attendee, true) == 0))
                                {
                                    ((Appointment)item).RequiredAttendees.Add(attendee);
                                }
                            }

                            // The loop walks backwards so that RemoveAt does not shift the indexes
                            // still to be visited. The organizer's own entry is never removed,
                            // even though it is absent from requiredEmails.
                            for (int i = requiredAttendees.Count - 1; i >= 0; i--)
                            {
                                if (!requiredEmails.Any(x => string.Compare(x, requiredAttendees[i].Address, true) == 0)
                                    && string.Compare(requiredAttendees[i].Address, ((Appointment)item).Organizer?.Address, true) != 0)
                                {
                                    requiredAttendees.RemoveAt(i);
                                }
                            }
                            }
                            break;
                        // Optional attendees use the same add-then-prune sync. Unlike required
                        // attendees, the organizer's address is neither filtered from the input
                        // nor protected from removal.
                        case "OptionalAttendeesEmail":
                            if (profile.EwsFolder.EwsMeetingWorkflowActive && ((item.IsNew) || !((Appointment)item).IsMeeting || ((Appointment)item).MyResponseType == MeetingResponseType.Organizer))
                            {
                                var optionalAttendees = ((Appointment)item).OptionalAttendees;
                            var optionalEmails = Convert.ToString(value).Split(';')
                                                    .Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
                            if (optionalEmails.Length > 0)
                                        isAttendeesSet = true;

                            foreach (var attendee in optionalEmails)
                            {
                                if (!optionalAttendees.Select(x => x.Address).Any(x => string.Compare(x, attendee, true) == 0))
                                {
                                    ((Appointment)item).OptionalAttendees.Add(attendee);
                                }
                            }

                            // A reverse walk again keeps indexes valid while entries are removed.
                            for (int i = optionalAttendees.Count - 1; i >= 0; i--)
                            {
                                if (!optionalEmails.Any(x => string.Compare(x, optionalAttendees[i].Address, true) == 0))
                                {
                                    optionalAttendees.RemoveAt(i);
                                }
                            }
                            }
                            break;
                        // Resources follow the same gate and sync as optional attendees, with no
                        // special handling for the organizer.
                        case "ResourcesEmail":
                            if (profile.EwsFolder.EwsMeetingWorkflowActive && ((item.IsNew) || !((Appointment)item).IsMeeting || ((Appointment)item).MyResponseType == MeetingResponseType.Organizer))
                            {
                                var resourcesAttendees = ((Appointment)item).Resources;
                            var resourceEmails = Convert.ToString(value).Split(';')
                                                                        .Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
                            if (resourceEmails.Length > 0)
                                        isAttendeesSet = true;

                            foreach (var attendee in resourceEmails)
                            {
                                if (!resourcesAttendees.Select(x => x.Address).Any(x => string.Compare(x, attendee, true) == 0))
                                {
                                    ((Appointment)item).Resources.Add(attendee);
                                }
                            }

                            for (int i = resourcesAttendees.Count - 1; i >= 0; i--)
                            {
                                if (!resourceEmails.Any(x => string.Compare(x, resourcesAttendees[i].Address, true) == 0))
                                {
                                    resourcesAttendees.RemoveAt(i);
                                }
                            }
                            }
                            break;
                        // The HTML body is passed through getHtmlBodyWithoutAttendees before it is
                        // stored as an HTML MessageBody.
                        case "HTMLBodyAttendees":
                            item.Body = new MessageBody(BodyType.HTML, getHtmlBodyWithoutAttendees(getValidXmlString(value)));
                            break;
                        // The XML pattern is applied only when recurrenceType, staged by an
                        // earlier RecurrenceType call, equals Master. If RecurrenceType has not
                        // arrived yet, or names any other kind, the pattern is skipped.
                        case "DevExpressXmlRecurrenceInfo":
                            if (recurrenceType != (int)OlRecurrenceType.Master)
                                break;
                            DevExpressXmlConvert.SetRecurrencePatternFromXml(Convert.ToString(value), item);
                            break;
                        case "AllDayEvent":
                            ((Appointment)item).IsAllDayEvent = Convert.ToBoolean(value);
                            break;
                        // The number is cast directly to LegacyFreeBusyStatus without a range
                        // check.
                        case "BusyStatus":
                            ((Appointment)item).LegacyFreeBusyStatus = (LegacyFreeBusyStatus) Convert.ToInt32(value);
                            break;
                        // A null value converts to DateTime.MinValue. A new item takes the value
                        // unchanged.
                        case "End":
                            var endDate = Convert.ToDateTime(value);
                            if (item.IsNew)
                            {
                                ((Appointment) item).End = endDate;
                            }
                            else
                            {
                                // On schemas older than Exchange 2010, StartTimeZone is assigned
                                // before the time is written.
                                if (!hasExchange2010OrHigherSchema) ((Appointment)item).StartTimeZone = startTimeZone;

                                // The end time is converted from the connector's zone into the
                                // item's end zone. With connector.TimeZone at UTC and endTimeZone
                                // at UTC+02:00 without daylight saving, 10:00 becomes 12:00.
                                if (endTimeZone != connector.TimeZone)
                                    ((Appointment) item).End = TimeZoneInfo.ConvertTime(endDate, connector.TimeZone,
                                        endTimeZone);
                                else
                                    ((Appointment) item).End = endDate;
                            }

                            break;
                        case "IsRecurring":
                            // isRecurring is only staged in a field. Nothing is written to the
                            // item here.
                            isRecurring = Convert.ToBoolean(value);
                            break;
                        case "Location":
                            ((Appointment)item).Location = getValidXmlString(value);
                            break;
                        case "ReminderMinutesBeforeStart":
                            // A null value converts to 0 minutes.
                            item.ReminderMinutesBeforeStart = Convert.ToInt32(value);
                            break;
                        // This mirrors End: a new item takes the value unchanged, while an
                        // existing item is converted from connector.TimeZone into startTimeZone
                        // when the two zones differ.
                        case "Start":
                            var startDate = Convert.ToDateTime(value);
                            if (item.IsNew)
                            {
                                ((Appointment) item).Start = startDate;
                            }
                            else
                            {
                                if (!hasExchange2010OrHigherSchema) ((Appointment)item).StartTimeZone = startTimeZone;

                                if (startTimeZone != connector.TimeZone)
                                    ((Appointment) item).Start = TimeZoneInfo.ConvertTime(startDate, connector.TimeZone,
                                        startTimeZone);
                                else
                                    ((Appointment) item).Start = startDate;
                            }

                            break;
                        case "RecurrenceType":
                            // recurrenceType is staged here and read by the
                            // DevExpressXmlRecurrenceInfo case, so this field has to be set first.
                            recurrenceType = Convert.ToInt32(value);
                            break;
                        // These appointment fields have no typed EWS property and are written
                        // through their extended property definitions.
                        case "MeetingStatus":
                        case "ApptColor":
                        case "ReplyTime":
                        case "SendAsICal":
                            setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
                            break;
                    }

                    break;
                case OutlookItemType.olTaskItem:
                    switch (fieldName)
                    {
                        case "ActualWork":
                            ((Microsoft.Exchange.WebServices.Data.Task) item).ActualWork = Convert.ToInt32(value);
                            break;
                        case "DateCompleted":
                            ((Microsoft.Exchange.WebServices.Data.Task) item).CompleteDate = getNullableDate(value);
                            break;
                        case "DueDate":
                            ((Microsoft.Exchange.WebServices.Data.Task) item).DueDate = getNullableDate(value);
                            break;
                        case "PercentComplete":
                            ((Microsoft.Exchange.WebServices.Data.Task) item).PercentComplete = Convert.ToInt32(value);
                            break;
                        case "StartDate":
                            ((Microsoft.Exchange.WebServices.Data.Task) item).StartDate = getNullableDate(value);
                            break;
                        case "Status":
                            ((Microsoft.Exchange.WebServices.Data.Task) item).Status = (TaskStatus) Convert.ToInt32(value);
                            break;
                        case "TotalWork":
                            ((Microsoft.Exchange.WebServices.Data.Task) item).TotalWork = Convert.ToInt32(value);
                            break;
                        // Ordinal and StatusOnCompletionRecipients have no typed Task property and
                        // go through the extended property path.
                        case "Ordinal":
                        case "StatusOnCompletionRecipients":
                            setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
                            break;
                    }

                    break;
                case OutlookItemType.olNoteItem:
                    // This switch reads fieldProperties.FieldName again, which is the same value
                    // as fieldName.
                    switch (fieldProperties.FieldName)
                    {
                        // Every note field listed is stored as an extended property, since the EWS
                        // Item model has no typed property for any of them.
                        case "Color":
                        case "Height":
                        case "Left":
                        case "Top":
                        case "Width":
                            setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
                            break;
                    }

                    break;
                case OutlookItemType.olJournalItem:
                    switch (fieldName)
                    {
                        // These journal fields are stored only as extended properties.
                        case "DocPosted":
                        case "DocPrinted":
                        case "DocRouted":
                        case "DocSaved":
                        case "Duration":
                        case "End":
                        case "Start":
                            setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
                            break;
                        // The text is parsed into a JournalType. LogType is written only when it
                        // is non-empty, and the icon index only when it has a value. Neither is
                        // removed when absent, so earlier values stay. The description is then
                        // stored through this field's own definition.
                        case "Type":
                            var jt = new JournalType(getValidXmlString(value));
                            if (!string.IsNullOrEmpty(jt.LogType))
                                item.SetExtendedProperty(JournalTypePropertyDefinition, jt.LogType);
                            if (jt.IconIndex != null)
                                item.SetExtendedProperty(
                                    new ExtendedPropertyDefinition(0x1080, MapiPropertyType.Integer),
                                    jt.IconIndex.Value);
                            setPropertyValueWithExtendedPropertyDefinition(jt.LogTypeDesc, fieldProperties);
                            break;
                    }

                    break;
                // This branch handles every item type not matched above. Type checks on item limit
                // the recipient and read-state cases to the message types they apply to.
                default:
                    switch (fieldName)
                    {
                        // DevExpress RichEditDocumentServer converts the RTF to HTML, and the
                        // result is stored as an HTML body. A null value stores an empty
                        // plain-text body. The server is disposed as soon as the HTML is read.
                        case "BodyRtfPlain":
                            if (value != null)
                            {
                                using (var doc = new RichEditDocumentServer())
                                {
                                    doc.RtfText = getValidXmlString(value);
                                    item.Body = new MessageBody(BodyType.HTML, doc.HtmlText);
                                }
                            }
                            else
                            {
                                item.Body = new MessageBody(BodyType.Text, string.Empty);
                            }
                            break;
                        // The link id is resolved through profile.ContactLinkSettings to an
                        // analysis item. That item is bound on the server by its OutlookSourceKey
                        // to read its entry ID and subject. Item.Bind is not guarded here, so a
                        // failed bind throws to the caller.
                        case "LinkId":
                            if (value != null)
                            {
                                var analysisItem = profile.ContactLinkSettings.GetAnalysisItemFromLinkId(value.ToString());
                                // An unknown link id changes nothing. The existing link properties
                                // stay as they are.
                                if (analysisItem == null)
                                    break;

                                var psetLookup = new PropertySet { EntryIDPropertyDefinition, ItemSchema.Subject };
                                var lookupItem = Item.Bind(connector.Service, new ItemId(analysisItem.OutlookSourceKey), psetLookup);
                                // If either property is missing, the method returns instead of
                                // breaking. Because this is the last step of the switch, the
                                // effect is the same: nothing further is written.
                                if (!lookupItem.TryGetProperty(EntryIDPropertyDefinition, out byte[] entryId)) return;
                                if (!lookupItem.TryGetProperty(ItemSchema.Subject, out string subject)) return;
                                // The subject is stored both through this field's definition and
                                // as a one-element string array in the common property set.
                                setPropertyValueWithExtendedPropertyDefinition(subject, fieldProperties);
                                item.SetExtendedProperty(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x853A, MapiPropertyType.StringArray), new[] { Convert.ToString(subject) });
                                // positionOffset is the number of zero bytes needed to bring the
                                // entry ID up to a multiple of 4. For a length of 70, 70 % 4 = 2
                                // gives an offset of 2. For a length of 72, the result 4 is reset
                                // to 0 below.
                                var positionOffset = 4 - entryId.Length % 4;
                                if (positionOffset == 4) positionOffset = 0;
                                var padding = string.Empty;
                                // Each byte of padding adds "00", so an offset of 2 gives "0000",
                                // which getBytesFromHex later turns into two zero bytes.
                                for (var i = 0; i < positionOffset; i++)
                                {
                                    padding += "00";
                                }
                                // The binary value is built in order: the integer 1, a length, a
                                // second length, a fixed 32-byte constant, the entry ID length as
                                // UInt32, the entry ID itself, and the padding. BitConverter
                                // writes in the machine's byte order.
                                var byteList = new List<byte>();
                                byteList.AddRange(BitConverter.GetBytes(1));
                                // The blob totals 4+4+4+32+4 = 48 bytes plus the entry ID plus the
                                // padding. This value, 40 + length + offset, equals the bytes that
                                // follow the first two integers. For a 70-byte ID it is 40+70+2 =
                                // 112.
                                byteList.AddRange(BitConverter.GetBytes(40 + entryId.Length + positionOffset));
                                // This count leaves out the padding. For a 70-byte ID it is 105.
                                byteList.AddRange(BitConverter.GetBytes(35 + entryId.Length));
                                byteList.AddRange(getBytesFromHex("00000000FE42AA0A18C71A10E8850B651C240000030000000400000000000000"));
                                byteList.AddRange(BitConverter.GetBytes(Convert.ToUInt32(entryId.Length)));
                                byteList.AddRange(entryId);
                                if (!string.IsNullOrEmpty(padding))
                                    byteList.AddRange(getBytesFromHex(padding));
                                item.SetExtendedProperty(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8585, MapiPropertyType.Binary),
                                    byteList.ToArray());
                            }
                            else
                            {
                                // A null link id clears the field's own property and removes both
                                // extra link properties, so no partial link data is left behind.
                                setPropertyValueWithExtendedPropertyDefinition(null, fieldProperties);
                                item.RemoveExtendedProperty(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x853A, MapiPropertyType.StringArray));
                                item.RemoveExtendedProperty(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8585, MapiPropertyType.Binary));
                            }
                            break;
                        case "ToRecipientEmailAddress":
                            var tomatch = Regex.Match(getValidXmlString(value), @"[!#$%&'*+./0-9=?_`a-z{|}~^-]+@[.0-9a-z-]+\.[a-z]{2,6}", RegexOptions.IgnoreCase);
                            if (tomatch.Success && item is EmailMessage)
                            {
                                // The first To recipient is removed and the new one is appended at
                                // the end. Recipients [a, b] therefore become [b, new].
                                if (((EmailMessage)item).ToRecipients.Count > 0)
                                    ((EmailMessage)item).ToRecipients.RemoveAt(0);
                                ((EmailMessage)item).ToRecipients.Add(tomatch.Value);
                            }
                            break;
                        case "ToEmailAddresses":
                            if (item is EmailMessage)
                            {
                                var addText = getValidXmlString(value).Split(';');
                                ((EmailMessage)item).ToRecipients.Clear();
                                foreach (var eml in addText)
                                {
                                    var vmatch = Regex.Match(eml, @"[!#$%&'*+./0-9=?_`a-z{|}~^-]+@[.0-9a-z-]+\.[a-z]{2,6}", RegexOptions.IgnoreCase);
                                    if (vmatch.Success)
                                    {
                                        ((EmailMessage)item).ToRecipients.Add(vmatch.Value);
                                    }
                                }
                            }
                            break;
                        // Cc recipients follow the same clear-then-match rule as ToEmailAddresses.
                        case "CcEmailAddresses":
                            if (item is EmailMessage)
                            {
                                var addText = getValidXmlString(value).Split(';');
                                ((EmailMessage)item).CcRecipients.Clear();
                                foreach (var eml in addText)
                                {
                                    var vmatch = Regex.Match(eml, @"[!#$%&'*+./0-9=?_`a-z{|}~^-]+@[.0-9a-z-]+\.[a-z]{2,6}", RegexOptions.IgnoreCase);
                                    if (vmatch.Success)
                                    {
                                        ((EmailMessage)item).CcRecipients.Add(vmatch.Value);
                                    }
                                }
                            }
                            break;
                        // Bcc recipients follow the same clear-then-match rule as
                        // ToEmailAddresses.
                        case "BccEmailAddresses":
                            if (item is EmailMessage)
                            {
                                var addText = getValidXmlString(value).Split(';');
                                ((EmailMessage)item).BccRecipients.Clear();
                                foreach (var eml in addText)
                                {
                                    var vmatch = Regex.Match(eml, @"[!#$%&'*+./0-9=?_`a-z{|}~^-]+@[.0-9a-z-]+\.[a-z]{2,6}", RegexOptions.IgnoreCase);
                                    if (vmatch.Success)
                                    {
                                        ((EmailMessage)item).BccRecipients.Add(vmatch.Value);
                                    }
                                }
                            }
                            break;
                        case "Body":
                            // This replaces any existing body, HTML included, with plain text.
                            item.Body = new MessageBody(BodyType.Text, getValidXmlString(value));
                            break;
                        case "HTMLBody":
                            // The HTML is passed through getHtmlBodyWithAttachments before it is
                            // stored.
                            item.Body = new MessageBody(BodyType.HTML, getHtmlBodyWithAttachments(getValidXmlString(value)));
                            break;
                        // categoriesList is a shared field. Each call appends the names not
                        // already present, compared case-insensitively, and then assigns the whole
                        // list to the item, so Categories and Categories2 merge into one set. An
                        // empty value still assigns the current list unchanged.
                        case "Categories":
                            var categoriesText = value as string;
                            if (!string.IsNullOrEmpty(categoriesText))
                            {
                                // create string list with ; or , separator
                                var categories = categoriesText.Split(';', ',').Where(x => !categoriesList.Any(y => string.Compare(x, y, true) == 0));
                                categoriesList.AddRange(categories);
                            }

                            item.Categories = categoriesList;
                            break;
                        // Categories2 merges into the same categoriesList, so its names join those
                        // from Categories rather than replacing them.
                        case "Categories2":
                            var categoriesText2 = value as string;
                            if (!string.IsNullOrEmpty(categoriesText2))
                            {
                                // create string list with ; or , separator
                                var categories = categoriesText2.Split(';', ',').Where(x => !categoriesList.Any(y => string.Compare(x, y, true) == 0));
                                categoriesList.AddRange(categories);
                            }

                            item.Categories = categoriesList;
                            break;
                        case "Importance":
                            // The number is cast directly to Importance without a range check.
                            item.Importance = (Importance) Convert.ToInt32(value);
                            break;
                        // For an existing item, the class changes only if the old and new classes
                        // share the same "IPM.<x>." prefix, compared case-insensitively.
                        // "IPM.Note.A" to "IPM.Note.B" is applied, while "IPM.Note.A" to
                        // "IPM.Post.B" is skipped.
                        case "MessageClass":
                            var messageClass = getValidXmlString(value);
                            if (!item.IsNew)
                            {
                                var itemClassMessage = Regex.Match(item.ItemClass, @"IPM\..+?(?<=\.)", RegexOptions.IgnoreCase);
                                var messageClassMessage = Regex.Match(messageClass, @"IPM\..+?(?<=\.)", RegexOptions.IgnoreCase);
                                if (string.Compare(itemClassMessage.Value, messageClassMessage.Value, true) != 0)
                                    break;
                            }

                            // An EmailMessage accepts only classes that start with "IPM.Note", and
                            // this check is case-sensitive.
                            if (item is EmailMessage && !messageClass.StartsWith("IPM.Note"))
                                break;

                            item.ItemClass = Convert.ToString(messageClass);
                            break;
                        case "ReminderSet":
                            item.IsReminderSet = Convert.ToBoolean(value);
                            break;
                        // A null value leaves the reminder time unchanged. For an existing
                        // appointment the time is converted like Start, from connector.TimeZone
                        // into startTimeZone. Every other item takes the value as given.
                        case "ReminderTime":
                            if (value == null)
                                break;
                            if (item is Appointment && !item.IsNew)
                            {
                                // As with Start, older schemas get StartTimeZone assigned before
                                // the reminder time is written.
                                if (!hasExchange2010OrHigherSchema) ((Appointment)item).StartTimeZone = startTimeZone;

                                if (startTimeZone != connector.TimeZone)
                                    item.ReminderDueBy = TimeZoneInfo.ConvertTime(Convert.ToDateTime(value), connector.TimeZone, startTimeZone);
                                else
                                    item.ReminderDueBy = Convert.ToDateTime(value);
                            }
                            else
                                item.ReminderDueBy = Convert.ToDateTime(value);
                            break;
                        case "Sensitivity":
                            // The number is cast directly to Sensitivity without a range check.
                            item.Sensitivity = (Sensitivity) Convert.ToInt32(value);
                            break;
                        case "Subject":
                            item.Subject = getValidXmlString(value);
                            break;
                        // The text is split on ";" into a string array stored as an extended
                        // property. An empty or non-string value removes the property.
                        case "Companies":
                            var companiesText = value as string;
                            if (!string.IsNullOrEmpty(companiesText))
                            {
                                // create string list with ; separator
                                var companiesArray = companiesText.Split(';');
                                item.SetExtendedProperty(GetPropertyDefinition(fieldProperties), companiesArray);
                            }
                            else
                            {
                                item.RemoveExtendedProperty(GetPropertyDefinition(fieldProperties));
                            }

                            break;
                        case "UnRead":
                            // isReadIsSet is raised for every item type. Only EmailMessage and
                            // PostItem actually receive the inverted value.
                            isReadIsSet = true;
                            switch (item)
                            {
                                case EmailMessage _:
                                    ((EmailMessage)item).IsRead  = !Convert.ToBoolean(value);
                                    break;
                                case PostItem _:
                                    ((PostItem)item).IsRead  = !Convert.ToBoolean(value);
                                    break;
                            }

                            break;
                        case "SenderEmailAddress":
                            // The sender and sent-on-behalf-of values are only staged in fields
                            // here. Nothing is written to the item in this method.
                            senderEmailAddress = getValidXmlString(value);
                            break;
                        case "SenderEmailType":
                            senderEmailType = getValidXmlString(value);
                            break;
                        case "SenderName":
                            senderName = getValidXmlString(value);
                            break;
                        case "SentOnBehalfOfEmailType":
                            sentOnBehalfOfEmailType = getValidXmlString(value);
                            break;
                        case "SentOnBehalfOfName":
                            sentOnBehalfOfName = getValidXmlString(value);
                            break;
                        case "SentOnBehalfOfEmailAddress":
                            sentOnBehalfOfEmailAddress = getValidXmlString(value);
                            break;
                        // These message fields have no typed EWS property and are written through
                        // the definitions in fieldProperties.
                        case "RTFBodyCompressed":
                        case "AlternateRecipientAllowed":
                        case "AutoForwarded":
                        case "BillingInformation":
                        case "DeferredDeliveryTime":
                        case "DeleteAfterSubmit":
                        case "ExpiryTime":
                        case "FlagDueBy":
                        case "FlagIcon":
                        case "FlagRequest":
                        case "FlagStatus":
                        case "HidePaperClip":
                        case "InternetCodepage":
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
                        case "SenderSmtpAddress":
                            setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
                            break;
                    }

                    break;
            }
        }
    }
}
