/*
 * Wraps an Exchange Web Services item so the sync engine can handle it through the same interfaces
 * as an Outlook item. The constructor stores the item, profile and connector. For items that
 * already exist on the server it calls loadProperties and, for appointments, resolves the start
 * and end time zones. getPropertySet turns the profile's field mappings into the list of server
 * properties to load, expanding calculated fields into the properties they are built from. Readers
 * such as getValue, IsRead and Subject then read the loaded item and fall back to defaults, null
 * or empty when a value is missing or reading fails.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using DevExpress.XtraRichEdit.Export;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;

namespace OutlookSyncDb.Ews {
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem {
        #region Constants
        /// <summary>
        /// HTML comment markers that delimit an attendee section inside an item body; they are
        /// invisible when the body is rendered, and the section is found by its start and end text.
        /// </summary>
        private const string startCommentForAttendeesInBody = "<!-- #start# attendees from outlook sync db -->";

        private const string endCommentForAttendeesInBody = "<!-- #end# attendees from outlook sync db -->";
        /// <summary>
        /// Start and end markers for the attachment section of a body, used the same way as the
        /// attendee markers above.
        /// </summary>
        private const string startCommentForAttachmentsInBody = "<!-- #start# attachments from outlook sync db -->";
        private const string endCommentForAttachmentsInBody = "<!-- #end# attachments from outlook sync db -->";
        #endregion Constants

        #region Fields

        /// <summary>
        /// Path of a temporary picture file; deleteTempPicture removes the file and resets this to
        /// null.
        /// </summary>
        private string pictureTempPath;
        private bool isRecurring;
        private bool htmlBodyAssigned;
        private bool rtfBodyAssigned;
        /// <summary>
        /// The wrapped EWS item that every property reader and getPropertySet work on.
        /// </summary>
        private Item item;
        private Item itemHtml;
        private Item itemRtf;
        /// <summary>
        /// Supplies the EWS service for the extra time zone Bind and the fallback time zone used
        /// when that Bind fails.
        /// </summary>
        private EwsConnector connector;
        private Profile profile;

        private bool pictureHasLoad;
        private bool hasAttachments;
        private int recurrenceType;
        private bool isDeletedOccurrence;
        private DateTime originalStartFromDeletedOccurrence;
        /// <summary>
        /// Set only in the constructor and only for appointments already saved on the server; new
        /// items and other item types leave both zones null.
        /// </summary>
        private TimeZoneInfo startTimeZone;
        private TimeZoneInfo endTimeZone;
        /// <summary>
        /// Read by IsRead: while this is false, a new item reports itself as unread instead of
        /// asking the EWS object.
        /// </summary>
        private bool isReadIsSet;
        private bool isAttendeesSet;
        private List<WebStoreAttachmentInfo> webStoreAttachmentList;

        private string senderEmailAddress;
        private string senderEmailType;
        private string senderName;
        private string sentOnBehalfOfEmailAddress;
        private string sentOnBehalfOfEmailType;
        private string sentOnBehalfOfName;

        /// <summary>
        /// Initialised to an empty list so it is never null right after construction.
        /// </summary>
        private StringList categoriesList = new StringList();

        /// <summary>
        /// Each updater is bound to one address or email slot of the same item and is created for
        /// every item, new or saved.
        /// </summary>
        private readonly AddressEntryUpdater businessAddressEntryUpdater;
        private readonly AddressEntryUpdater homeAddressEntryUpdater;
        private readonly AddressEntryUpdater otherAddressEntryUpdater;
        private readonly EmailAddressUpdater emailAddress1Updater;
        private readonly EmailAddressUpdater emailAddress2Updater;
        private readonly EmailAddressUpdater emailAddress3Updater;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// RecurrenceMasterId and RecurrenceIndex identify an occurrence of a series; the shorter
        /// constructor passes null for both. item, profile and connector must be assigned before
        /// loadProperties and hasExchange2010OrHigherSchema run, because
        /// hasExchange2010OrHigherSchema reads profile and the time zone path uses connector.
        /// </summary>
        public EwsItem(Item item, Profile profile, EwsConnector connector, Guid? recurrenceMasterId, int? recurrenceIndex) {
            RecurrenceMasterId = recurrenceMasterId;
            RecurrenceIndex = recurrenceIndex;
            this.item = item;
            this.profile = profile;
            this.connector = connector;

            // A new item has no server Id, so there is nothing to load and no time zone to bind.
            if (!item.IsNew) {
                loadProperties();

                if (item is Appointment) {
                    // On Exchange 2010 and later schemas, getPropertySet has already requested
                    // StartTimeZone and EndTimeZone for appointments, so both can be read directly
                    // from the loaded item.
                    if (hasExchange2010OrHigherSchema) {
                        startTimeZone = ((Appointment)item).StartTimeZone;
                        endTimeZone = ((Appointment)item).EndTimeZone;
                    } else {
                        Appointment itemWithTimeZone;

                        try {
                            // Older servers need a separate round trip that binds the appointment
                            // again with only StartTimeZone; any exception falls back to the
                            // connector's time zone.
                            itemWithTimeZone = Appointment.Bind(connector.Service, item.Id, new PropertySet(AppointmentSchema.StartTimeZone));
                            startTimeZone = itemWithTimeZone.StartTimeZone;
                        } catch (Exception) {
                            startTimeZone = connector.TimeZone;
                        }

                        // The Bind can succeed and still return no zone, so null also falls back
                        // to the connector's zone.
                        if (startTimeZone == null) {
                            startTimeZone = connector.TimeZone;
                        }
                        // On older servers only one zone is fetched, so the end zone always equals
                        // the start zone.
                        endTimeZone = startTimeZone;
                    }
                }
            }

            // The updaters are created after loading, for new and existing items alike.
            businessAddressEntryUpdater = new AddressEntryUpdater(item, PhysicalAddressKey.Business);
            homeAddressEntryUpdater = new AddressEntryUpdater(item, PhysicalAddressKey.Home);
            otherAddressEntryUpdater = new AddressEntryUpdater(item, PhysicalAddressKey.Other);
            emailAddress1Updater = new EmailAddressUpdater(item, EmailAddressKey.EmailAddress1);
            emailAddress2Updater = new EmailAddressUpdater(item, EmailAddressKey.EmailAddress2);
            emailAddress3Updater = new EmailAddressUpdater(item, EmailAddressKey.EmailAddress3);
        }

        /// <summary>
        /// Constructor for items that are not occurrences of a series; both recurrence values stay
        /// null.
        /// </summary>
        public EwsItem(Item item, Profile profile, EwsConnector connector)
            : this(item, profile, connector, null, null) {
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Returns this wrapper itself, since it is already the base item.
        /// </summary>
        public IOutlookItem BaseItem {
            get { return this; }
        }

        public Item Item {
            get { return item; }
        }

        /// <summary>
        /// Returns the raw item class only in a mail folder and only when the class does not start
        /// with "IPM.Note". For example, "IPM.Note.SMIME" gives null, while
        /// "IPM.Schedule.Meeting.Request" is returned unchanged. Any exception, for example
        /// ItemClass not loaded, also gives null. getPropertySet loads ItemClass under the same
        /// mail folder condition.
        /// </summary>
        public string ConvertedEMailMessageClass {
            get {
                try {
                    var messageClass = item.ItemClass;
                    if (profile.EwsFolder.DefaultItemType == OutlookItemType.olMailItem && !messageClass.StartsWith("IPM.Note")) {
                        return item.ItemClass;
                    } else {
                        return null;
                    }
                } catch (Exception) {
                    return null;
                }
            }
        }

        /// <summary>
        /// A new item reports false until the read flag has been set. Saved email messages and post
        /// items return their server flag, and getPropertySet loads IsRead only for those two
        /// types. Every other type, and any exception, gives null.
        /// </summary>
        public bool? IsRead {
            get {
                try {
                    if (item.IsNew && !isReadIsSet) {
                        return false;
                    }

                    if (item is EmailMessage) {
                        return ((EmailMessage)item).IsRead;
                    }

                    if (item is PostItem) {
                        return ((PostItem)item).IsRead;
                    }

                    return null;
                } catch (Exception) {
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds a new string definition in the MapiHelpers.PropertySetLog property set on every
        /// access.
        /// </summary>
        public static ExtendedPropertyDefinition JournalTypePropertyDefinition {
            get {
                return new ExtendedPropertyDefinition(
                    MapiHelpers.PropertySetLog,
                    0x8700,
                    MapiPropertyType.String);
            }
        }
        /// <summary>
        /// Binary tagged property that getPropertySet requests unless the profile uses a dummy
        /// entry id.
        /// </summary>
        public static ExtendedPropertyDefinition EntryIDPropertyDefinition {
            get {
                return new ExtendedPropertyDefinition(0x0FFF, MapiPropertyType.Binary);
            }
        }
        /// <summary>
        /// Binary property with id 0x23 in the Meeting property set, built anew on each access.
        /// </summary>
        public static ExtendedPropertyDefinition GlobalAppointmentIdPropertyDefinition {
            get {
                return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Meeting, 0x23, MapiPropertyType.Binary);
            }
        }

        /// <summary>
        /// Delegates to GetEntryID with false as its second argument.
        /// </summary>
        public string EntryID {
            get {
                return GetEntryID(item, false);
            }
        }

        /// <summary>
        /// True for items not yet saved, or without a server Id.
        /// </summary>
        public bool IsNotSaved {
            get {
                return item.IsNew || item.Id == null;
            }
        }
        /// <summary>
        /// The EWS UniqueId of a saved item; every unsaved item returns the same empty string, so
        /// an empty key cannot tell two unsaved items apart.
        /// </summary>
        public string SourceKey {
            get {
                if (!item.IsNew && item.Id != null) {
                    return item.Id.UniqueId;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Unlike SourceKey there is no guard, so callers need a saved item with an Id.
        /// </summary>
        public string ChangeKey {
            get {
                return item.Id.ChangeKey;
            }
        }
        /// <summary>
        /// Any exception while reading, such as the subject missing from the loaded property set,
        /// yields an empty string instead of an error.
        /// </summary>
        public string Subject {
            get {
                var s = string.Empty;
                try {
                    s = item.Subject;
                } catch (Exception) {
                }
                return s;
            }
        }
        #endregion Properties

        /// <summary>
        /// Set only by the constructor; null when the item is not an occurrence of a series.
        /// </summary>
        public Guid? RecurrenceMasterId {
            get;
            private set;
        }

        public int? RecurrenceIndex {
            get;
            private set;
        }

        /// <summary>
        /// True for every server version except BeforeExchange2010. It decides whether time zones
        /// come from the loaded item or from a separate Bind.
        /// </summary>
        private bool hasExchange2010OrHigherSchema {
            get {
                return profile.OutlookConnection.EwsServerVersion != EwsServerVersionEnum.BeforeExchange2010;
            }
        }
        #region Methods

        /// <summary>
        /// Only file attachments are exposed, so item attachments are dropped. The query is
        /// deferred, so each enumeration creates new EwsAttachment wrappers. Attachments must be
        /// loaded, which getPropertySet does when attachment sync is active or a ContactPicture
        /// field is mapped.
        /// </summary>
        public IEnumerable<IAttachment> Attachments {
            get {
                return item.Attachments.Where(x => x is FileAttachment).Cast<FileAttachment>().Select(x => new EwsAttachment(x));
            }
        }
        /// <summary>
        /// Null or empty text gives an empty string. Otherwise the text is encoded with
        /// Encoding.Default, the system ANSI code page, so the hash can differ between machines for
        /// characters outside that page. The 16 MD5 bytes become 32 uppercase hex characters; for
        /// example, the byte 0x0A is appended as "0A".
        /// </summary>
        public static string getMD5Hash(string text) {
            if (string.IsNullOrEmpty(text)) {
                return string.Empty;
            }
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            byte[] bs = x.ComputeHash(System.Text.Encoding.Default.GetBytes(text));
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (byte b in bs) {
                s.Append(b.ToString("X2"));
            }
            return s.ToString();
        }
        /// <summary>
        /// Null or an empty string removes the extended property instead of storing an empty value.
        /// Other strings pass through getValidXmlString before they are set, and non-string values
        /// are set unchanged. The cast needs GetPropertyDefinition to return an extended definition
        /// for this field; a schema property would throw InvalidCastException.
        /// </summary>
        private void setPropertyValueWithExtendedPropertyDefinition(object value, OutlookFieldProperties fieldProperties) {
            if (value == null || (value is string && string.IsNullOrEmpty(value as string))) {
                item.RemoveExtendedProperty((ExtendedPropertyDefinition)GetPropertyDefinition(fieldProperties));
            } else {
                if (value is string) {
                    item.SetExtendedProperty((ExtendedPropertyDefinition)GetPropertyDefinition(fieldProperties), getValidXmlString(value));
                } else {
                    item.SetExtendedProperty((ExtendedPropertyDefinition)GetPropertyDefinition(fieldProperties), value);
                }
            }
        }

        /// <summary>
        /// Builds the property set used to load the item from the server, adding only what the
        /// profile's settings and mapped fields need. The time zone and item-type checks read the
        /// item field and the profile field, while the rest use the profile argument.
        /// </summary>
        private PropertySet getPropertySet(Profile profile) {
            var propertySet = new PropertySet();
            if (!profile.UseDummyEntryId) {
                propertySet.Add(EntryIDPropertyDefinition);
            }

            if (item is Appointment && hasExchange2010OrHigherSchema) {
                propertySet.Add(AppointmentSchema.StartTimeZone);
                propertySet.Add(AppointmentSchema.EndTimeZone);
            }

            // Attachments are loaded only when attachment sync is not inactive; the ContactPicture
            // branch below can add them as well.
            if (profile.AttachmentSettings.SyncType != SyncType.Inactive) {
                propertySet.Add(ItemSchema.Attachments);
            }

            if (profile.EwsFolder.DefaultItemType == OutlookItemType.olMailItem) {
                propertySet.Add(ItemSchema.ItemClass);
            }

            // Matches IsRead, which reads the flag only for email messages and post items.
            if (item is PostItem || item is EmailMessage) {
                propertySet.Add(EmailMessageSchema.IsRead);
            }

            if (item is Appointment) {
                // When Kerio restrictions are on and Duration is mapped, Start and End are loaded
                // as well.
                if (profile.OutlookConnection.EwsKerioRestrictions) {
                    if (profile.AssignedOutlookFieldProperties.Any(x => x.FieldName == "Duration")) {
                        propertySet.Add(AppointmentSchema.Start);
                        propertySet.Add(AppointmentSchema.End);
                    }
                }

                // The meeting workflow needs the user's response, the meeting flag and the
                // organizer of each appointment.
                if (profile.EwsFolder.EwsMeetingWorkflowActive) {
                    propertySet.Add(AppointmentSchema.MyResponseType);
                    propertySet.Add(AppointmentSchema.IsMeeting);
                    propertySet.Add(AppointmentSchema.Organizer);
                }
            }


            var assignedOutlookFieldProperties = profile.AssignedOutlookFieldProperties;
            var assignedUserFieldProperties = profile.AssignedUserFieldProperties;

            // Fields marked IsExtendedProperty here are calculated ones: each is translated into
            // the real properties it is built from. An unknown name throws, so a new calculated
            // field needs a case in the matching switch. Names starting with "DbPreset" are
            // skipped and add nothing to the request.
            foreach (var fieldProperties in assignedOutlookFieldProperties) {
                if (fieldProperties.IsExtendedProperty) {
                    if (fieldProperties.FieldName.StartsWith("DbPreset")) { // DbPreset
                        continue;
                    }

                    // Calculated task fields map to mail-type definitions. Any body field, and the
                    // Body0 to BodyClone3 names, load Body. ReminderTime_Date and
                    // ReminderTime_Time both load ReminderTime.
                    if (fieldProperties.ItemType == OutlookItemType.olTaskItem) {
                        if (fieldProperties.IsBodyField) {
                            propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olMailItem, FieldName = "Body"}));
                            continue;
                        }

                        switch (fieldProperties.FieldName) {
                            case "ReminderTime_Date":
                            case "ReminderTime_Time":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.Date, ItemType = OutlookItemType.olMailItem, FieldName = "ReminderTime"}));
                                break;
                            case "Body0":
                            case "Body1":
                            case "Body2":
                            case "Body3":
                            case "BodyClone1":
                            case "BodyClone2":
                            case "BodyClone3":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olMailItem, FieldName = "Body"}));
                                break;
                            default:
                                throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                        }
                    } else if (fieldProperties.ItemType == OutlookItemType.olAppointmentItem) {
                        // Appointment date and time parts come from the full values. Start_Date
                        // and Start_Time load Start, and End_Date, End_Time and End23h all load
                        // End.
                        switch (fieldProperties.FieldName) {
                            case "Start_Date":
                            case "Start_Time":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.Date, ItemType = OutlookItemType.olAppointmentItem, FieldName = "Start"}));
                                break;
                            case "End_Date":
                            case "End_Time":
                            case "End23h":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.Date, ItemType = OutlookItemType.olAppointmentItem, FieldName = "End"}));
                                break;
                            default:
                                throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                        }
                    } else if (fieldProperties.ItemType == OutlookItemType.olContactItem) {
                        // Contact fields combine or split other fields. NameCombine loads
                        // FirstName and LastName, and EmailCombine loads Email2Address and
                        // Email3Address. Each street-part or address-line name loads its street,
                        // and each country, area or subscriber part loads the full phone or fax
                        // number.
                        switch (fieldProperties.FieldName) {
                            case "LastNameFirstName":
                            case "NameCombine":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "FirstName"}));
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "LastName"}));
                                break;
                            case "EmailCombine":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "Email2Address"}));
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "Email3Address"}));
                                break;
                            case "TelephoneNumberCombine":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "BusinessTelephoneNumber"}));
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "AssistantTelephoneNumber"}));
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "MobileTelephoneNumber"}));
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "HomeTelephoneNumber"}));
                                break;
                            case "Name1":
                            case "Name2":
                            case "NameAssignmentKind":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "CompanyName"}));
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "LastName"}));
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "FirstName"}));
                                break;
                            case "BusinessAddressStreetWithoutHouseNumber":
                            case "BusinessAddressHouseNumber":
                            case "BusinessAddressHouseNumberWithoutExtension":
                            case "BusinessAddressHouseNumberExtension":
                            case "BusinessAddressLine1":
                            case "BusinessAddressLine2":
                            case "BusinessAddressLine3":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "BusinessAddressStreet"}));
                                break;
                            case "HomeAddressStreetWithoutHouseNumber":
                            case "HomeAddressHouseNumber":
                            case "HomeAddressHouseNumberWithoutExtension":
                            case "HomeAddressHouseNumberExtension":
                            case "HomeAddressLine1":
                            case "HomeAddressLine2":
                            case "HomeAddressLine3":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "HomeAddressStreet"}));
                                break;
                            case "OtherAddressStreetWithoutHouseNumber":
                            case "OtherAddressHouseNumber":
                            case "OtherAddressHouseNumberWithoutExtension":
                            case "OtherAddressHouseNumberExtension":
                            case "OtherAddressLine1":
                            case "OtherAddressLine2":
                            case "OtherAddressLine3":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "OtherAddressStreet"}));
                                break;
                            case "MailingAddressLine1":
                            case "MailingAddressLine2":
                            case "MailingAddressLine3":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "MailingAddressStreet"}));
                                break;
                            case "BusinessTelephoneNumberCountryCode":
                            case "BusinessTelephoneNumberAreaCode":
                            case "BusinessTelephoneNumberSubscriberAndExtensionNumber":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "BusinessTelephoneNumber"}));
                                break;
                            case "BusinessFaxNumberCountryCode":
                            case "BusinessFaxNumberAreaCode":
                            case "BusinessFaxNumberSubscriberAndExtensionNumber":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "BusinessFaxNumber"}));
                                break;
                            case "HomeTelephoneNumberCountryCode":
                            case "HomeTelephoneNumberAreaCode":
                            case "HomeTelephoneNumberSubscriberAndExtensionNumber":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "HomeTelephoneNumber"}));
                                break;
                            case "MobileTelephoneNumberCountryCode":
                            case "MobileTelephoneNumberAreaCode":
                            case "MobileTelephoneNumberSubscriberAndExtensionNumber":
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties {DataType = OutlookFieldType.String, ItemType = OutlookItemType.olContactItem, FieldName = "MobileTelephoneNumber"}));
                                break;
                            default:
                                throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                        }
                    } else if (fieldProperties.ItemType == OutlookItemType.olJournalItem) {
                        throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                    } else if (fieldProperties.ItemType == OutlookItemType.olNoteItem) {
                        throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                    } else if (fieldProperties.ItemType == OutlookItemType.olDistributionListItem) {
                        throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                    }
                } else {
                    // The HTML and RTF body fields are never requested through this path. Names
                    // listed in onlyValidForEMailMessagePropertyNames are added only when the item
                    // is an EmailMessage; the companion properties below are added either way.
                    if (fieldProperties.FieldName != "HTMLBody" && fieldProperties.FieldName != "BodyRtfPlain" && fieldProperties.FieldName != "RTFBodyCompressed") {
                        if (item is EmailMessage || !onlyValidForEMailMessagePropertyNames.Any(x => string.Compare(x, fieldProperties.FieldName) == 0)) {
                            propertySet.Add(GetPropertyDefinition(fieldProperties));
                        }

                        // Contact pictures are read from the attachments, so the HasPicture flag
                        // and the attachment list are loaded too.
                        if (fieldProperties.FieldName.StartsWith("ContactPicture")) {
                            propertySet.Add(ContactSchema.HasPicture);
                            propertySet.Add(ItemSchema.Attachments);
                        }

                        // The recurrence info field also needs the all-day flag.
                        if (fieldProperties.FieldName == "DevExpressXmlRecurrenceInfo") {
                            propertySet.Add(AppointmentSchema.IsAllDayEvent);
                        }

                        // A mapped To field also loads the tagged string property 0x0E04.
                        if (fieldProperties.FieldName == "To") {
                            propertySet.Add(new ExtendedPropertyDefinition(0x0E04, MapiPropertyType.String));
                        }

                        // A mapped LinkId also loads binary property 0x8585 from the Common
                        // property set.
                        if (fieldProperties.FieldName == "LinkId") {
                            propertySet.Add(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8585, MapiPropertyType.Binary));
                        }

                        // Each email address field also loads the extended properties that the
                        // updater for that slot defines.
                        if (fieldProperties.FieldName == "Email1Address") {
                            propertySet.AddRange(EmailAddressUpdater.GetExtendedPropertyDefinitions(EmailAddressKey.EmailAddress1));
                        }

                        if (fieldProperties.FieldName == "Email2Address") {
                            propertySet.AddRange(EmailAddressUpdater.GetExtendedPropertyDefinitions(EmailAddressKey.EmailAddress2));
                        }

                        if (fieldProperties.FieldName == "Email3Address") {
                            propertySet.AddRange(EmailAddressUpdater.GetExtendedPropertyDefinitions(EmailAddressKey.EmailAddress3));
                        }

                        // Any attendee email field also loads the user's response type and the
                        // organizer.
                        if (fieldProperties.FieldName == "ResourcesEmail" ||
                            fieldProperties.FieldName == "OptionalAttendeesEmail" || fieldProperties.FieldName == "RequiredAttendeesEmail") {
                            propertySet.Add(AppointmentSchema.MyResponseType);
                            propertySet.Add(AppointmentSchema.Organizer);
                        }
                    }
                }
            }

            // User-defined fields are always added through their extended definitions, without the
            // filtering applied to mapped Outlook fields.
            foreach (var fieldProperties in assignedUserFieldProperties) {
                propertySet.Add(GetExtendedPropertyDefinition(fieldProperties));
            }

            return propertySet;
        }

        /// <summary>
        /// When TryGetProperty fails, for example because the property was not loaded or has no
        /// value, the field's DefaultValue is returned. This keeps getPropertySet and this reader
        /// in step, since only requested properties can be found.
        /// </summary>
        private object getValue(OutlookFieldProperties fieldProperties) {
            object value;
            PropertyDefinitionBase pd = GetPropertyDefinition(fieldProperties);

            if (item.TryGetProperty(pd, out value)) {
                return value;
            } else {
                return fieldProperties.DefaultValue;
            }
        }
        /// <summary>
        /// Null stays null. Any other value goes through Convert.ToDateTime, which throws for
        /// values that are not dates and parses strings using the current culture.
        /// </summary>
        private DateTime? getNullableDate(object value) {
            if (value != null) {
                return Convert.ToDateTime(value);
            } else {
                return null;
            }
        }
        /// <summary>
        /// A null or empty path does nothing. The path is cleared only after a successful delete,
        /// so after a failure it is kept for the next attempt. Exceptions are swallowed so cleanup
        /// never breaks the caller.
        /// </summary>
        private void deleteTempPicture() {
            try {
                if (!string.IsNullOrEmpty(pictureTempPath)) {
                    File.Delete(pictureTempPath);

                    pictureTempPath = null;
                }
            } catch (Exception) {
            }
        }
        #endregion Methods
    }
}
