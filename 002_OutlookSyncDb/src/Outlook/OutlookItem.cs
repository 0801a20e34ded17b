/*
 * Wraps an EWS, RDO or other IOutlookItem and turns the made-up "extended" field names used by
 * synchronization profiles into reads and writes of the item's real Outlook properties.
 * GetPropertyValue and SetPropertyValue first check IsExtendedProperty. Plain fields go straight
 * to the wrapped item. Extended ones are dispatched first by item type (contact, appointment, task
 * and others, or mail/journal/note) and then by field name. Reads compute derived values on
 * demand, such as a house number split from a street or a time moved onto a fixed base date.
 * Writes that need several fields, such as street plus house number, date plus time, the parts of
 * a phone number or the four body parts, are held in per-instance buffers and written only once
 * the set is complete. For that reason one wrapper must receive all parts of one item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.TelFix;
using OutlookSyncDb.Data;
using OutlookSyncDb.Common;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Ews;
using Redemption;
using OutlookSyncDb.Rdo;
using System.Web;
using OutlookSyncDb.Log;
using OutlookSyncDb.Oem;

namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// Implements both IOutlookItem and IOutlookErrorItem, so the same wrapper can be passed to
    /// code that takes either interface. Apart from the static TelFix settings, all state below
    /// belongs to one instance and so to one wrapped item.
    /// </summary>
    public class OutlookItem : IOutlookItem, IOutlookErrorItem
    {
        #region Private Fields

        /// <summary>
        /// The wrapped item, set once by a constructor. Every read and write ends here, either
        /// directly or after the extended-field mapping below.
        /// </summary>
        private IOutlookItem item;

        /// <summary>
        /// Parsed phone numbers, created on the first read of any part of that number and reused
        /// for its other parts, so one parse answers country code, area code and subscriber number.
        /// The write path replaces each one with the number parsed from the newly written text.
        /// </summary>
        private PhoneNumber businessTelephoneNumber;
        private PhoneNumber homeTelephoneNumber;
        private PhoneNumber mobileTelephoneNumber;
        private PhoneNumber businessFaxNumber;

        /// <summary>
        /// Text built from the parts written for each phone number. Each part write appends its
        /// value. The subscriber-and-extension write appends last, parses the whole text and stores
        /// it. The fields start null, and string concatenation treats null as empty, so the first
        /// part becomes the whole text.
        /// </summary>
        private string businessTelephoneNumberText;
        private string homeTelephoneNumberText;
        private string mobileTelephoneNumberText;
        private string businessFaxNumberText;

        /// <summary>
        /// Buffers for date and time halves that arrive in separate writes. The matching Outlook
        /// date property is written only in the call after which the combine reports IsCompleteSet.
        /// </summary>
        private DateTimeCombine appointmentStart = new DateTimeCombine();
        private DateTimeCombine appointmentEnd = new DateTimeCombine();
        private DateTimeCombine reminderTime = new DateTimeCombine();
        /// <summary>
        /// Collects Name1, Name2 and NameAssignmentKind across three writes and hands them to the
        /// item through SetProperties once IsCompleteSet is true.
        /// </summary>
        private NameCombine names = new NameCombine();

        /// <summary>
        /// Street plus house number buffers, filled by the ...StreetWithoutHouseNumber and
        /// ...HouseNumber writes and written into the matching street property when complete.
        /// </summary>
        private StreetHouseNumberCombine homeAddressStreet = new StreetHouseNumberCombine();
        private StreetHouseNumberCombine businessAddressStreet = new StreetHouseNumberCombine();
        private StreetHouseNumberCombine otherAddressStreet = new StreetHouseNumberCombine();

        /// <summary>
        /// Street, house number and extension buffers. The street comes from the same
        /// ...StreetWithoutHouseNumber write that feeds the plain combines above.
        /// </summary>
        private StreetHouseNumberExtensionCombine homeAddressStreetEx = new StreetHouseNumberExtensionCombine();
        private StreetHouseNumberExtensionCombine businessAddressStreetEx = new StreetHouseNumberExtensionCombine();
        private StreetHouseNumberExtensionCombine otherAddressStreetEx = new StreetHouseNumberExtensionCombine();

        /// <summary>
        /// Three-line address buffers. Each one is joined into its street property; the mailing
        /// lines go into MailingAddressStreet.
        /// </summary>
        private AdressLineCombine homeAddressLines = new AdressLineCombine();
        private AdressLineCombine businessAddressLines = new AdressLineCombine();
        private AdressLineCombine otherAddressLines = new AdressLineCombine();
        private AdressLineCombine mailingAddressLines = new AdressLineCombine();

        /// <summary>
        /// Body0 to Body2 as last written. They are held here until Body3 arrives and the four
        /// parts are joined into HTMLBody.
        /// </summary>
        private string body0;
        private string body1;
        private string body2;
        /// <summary>
        /// Current values of the numbered body fields, with slot i-1 holding "BodyFieldi". They
        /// persist across writes, so each rebuild of the body template includes every field already
        /// written on this instance. Slots never written are null and render as empty text.
        /// </summary>
        private string[] namedBodyFields = new string[BodyFieldSettings.BodyFieldMaxCount];

        /// <summary>
        /// Synchronization profile. It supplies the body field settings (template, WriteOnly,
        /// UseHtmlBody) and the UseDummyEntryId switch.
        /// </summary>
        private Profile profile;

        #region TelFix

        /// <summary>
        /// Evaluated once, when the type is first used, and shared by all instances. The OEM TelFix
        /// settings win when they are present; otherwise the application default is used. Later
        /// changes to either setting are not picked up by this field.
        /// </summary>
        private static IParseSettings telFixParseSettings =
            OemHelpers.Settings.TelFixSettings == null ?
                AppSettings.Default.TelFixParseSettings : OemHelpers.Settings.TelFixSettings;

        #endregion //TelFixParseSettings

        #region Private Safe Methods

        /// <summary>
        /// Takes the number after the "BodyField" prefix, so "BodyField3" gives 3. Both callers
        /// check the prefix first. A suffix that is empty or not an integer makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        private int getBodyFieldIndex(string fieldName)
        {
            return Convert.ToInt32(fieldName.Substring("BodyField".Length));
        }

        /// <summary>
        /// Reads the whole body (HTMLBody or Body, per UseHtmlBody) and returns the trimmed text
        /// between the first pair of #n# markers, where n is this field's number. With field 2 and
        /// body "x #2# Ann #2# y", the result is "Ann". Returns null when the body is null or no
        /// marker pair is found. That is also the case after a WriteOnly write, because that mode
        /// leaves no markers behind.
        /// </summary>
        private string getBodyField(string fieldName)
        {
            string body = getBasePropertyValue(profile.BodyFieldSettings.UseHtmlBody ? "HTMLBody" : "Body", 0, OutlookFieldType.String) as string;
            if (body != null)
            {
                int index = getBodyFieldIndex(fieldName);
                // The lookarounds keep the markers out of the match, and the lazy .*? stops at the
                // first closing marker. Without RegexOptions.Singleline, '.' does not match a line
                // break, so a value that spans lines is not matched and null is returned.
                Match match = Regex.Match(body, string.Format("(?<=#{0}#).*?(?=#{1}#)", index, index));
                if (match.Success)
                {
                    // Match.Value is never null on a successful match, so the value is only
                    // trimmed here; " Ann " becomes "Ann".
                    return match.Value?.Trim();
                }
            }
            return null;

        }

        /// <summary>
        /// Stores the value in its slot, then rebuilds the entire body from the profile template
        /// instead of editing the existing body, so any body text not produced by the template is
        /// replaced. The field number must lie between 1 and BodyFieldMaxCount. A 0 or a larger
        /// number indexes outside namedBodyFields and throws IndexOutOfRangeException.
        /// </summary>
        private void setBody(object value, string fieldName)
        {
            namedBodyFields[getBodyFieldIndex(fieldName) - 1] = Convert.ToString(value);

            string template = profile.BodyFieldSettings.TemplateText;
            for (int i = 1; i <= BodyFieldSettings.BodyFieldMaxCount; i++)
            {
                // Every placeholder #i# is replaced. In WriteOnly mode only the value remains.
                // Otherwise the value is wrapped in its markers: template "Name: #1#" with field 1
                // set to "Ann" becomes "Name: #1# Ann #1#", which getBodyField can read back
                // later. A placeholder #1# is not found inside #10#, because the 1 there is
                // followed by 0 rather than #.
                if (profile.BodyFieldSettings.WriteOnly)
                    template = template.Replace(string.Format("#{0}#", i), string.Format("{0}", namedBodyFields[i - 1]));
                else
                    template = template.Replace(string.Format("#{0}#", i), string.Format("#{0}# {1} #{2}#", i, namedBodyFields[i - 1], i));
            }
            // Written with item type 0, the same type getBodyField reads with, into HTMLBody or
            // Body according to UseHtmlBody.
            item.SetPropertyValue(
                new OutlookFieldProperties()
                {
                    FieldName = profile.BodyFieldSettings.UseHtmlBody ? "HTMLBody" : "Body",
                    ItemType = 0,
                    DataType = OutlookFieldType.String
                },
                template);
        }

        /// <summary>
        /// Reads a real property straight from the wrapped item and bypasses the extended-field
        /// mapping, so the computed reads in GetPropertyValue never call back into themselves.
        /// </summary>
        private object getBasePropertyValue(string fieldName, OutlookItemType type, OutlookFieldType dataType)
        {
            // A fresh OutlookFieldProperties is built per call. The result is typed object, and
            // callers cast it with "as", so a value of an unexpected type turns into null rather
            // than throwing.
            return item.GetPropertyValue(
                new OutlookFieldProperties()
                {
                   FieldName = fieldName,
                   ItemType = type,
                   DataType = dataType
                });
        }

        /// <summary>
        /// Returns the date that time-only values are placed on, chosen by
        /// AppSettings.TimePartBaseDate. Read paths add a time of day to it; write paths use only
        /// TimeOfDay, so the base date never reaches the item.
        /// </summary>
        private DateTime getTimeBaseDate()
        {
            switch (AppSettings.Default.TimePartBaseDate)
            {
                case TimePartBase.D01011753:
                    return new DateTime(1753, 1, 1);
                case TimePartBase.D01011754:
                    return new DateTime(1754, 1, 1);
                case TimePartBase.D01011900:
                    return new DateTime(1900, 1, 1);
                case TimePartBase.D01011970:
                    return new DateTime(1970, 1, 1);
                case TimePartBase.D01010001:
                // D01010001 and any enum value not listed fall back to DateTime.MinValue, the
                // first day DateTime can hold.
                default:
                    return DateTime.MinValue;
            }
        }

        #endregion //Private Safe Methods

        #region User Fields

        /// <summary>
        /// Text user property holding the whole TelephoneNumberCombine value as last written. It is
        /// stored next to the four split numbers and passed back in on read. Values already stored
        /// on items are found only while this name stays unchanged.
        /// </summary>
        private UserFieldProperties telephoneNrCombineUserProbs =
            new UserFieldProperties() { Name = "OutlookSyncDbPhoneCombine", Type = UserPropertyType.olText };

        /// <summary>
        /// Text user property holding the whole EmailCombine value as last written, with the same
        /// role as the phone user property above. Its name is used exactly as written on both the
        /// read and write paths.
        /// </summary>
        private UserFieldProperties emailCombineUserProbs =
            new UserFieldProperties() { Name = "OutlookSynDbEmailCombine", Type = UserPropertyType.olText };

        #endregion

        #endregion //Private Fields

        #region Creation

        /// <summary>
        /// Wraps an EWS item. The recurrence master id and index are passed unchanged to EwsItem
        /// together with the profile and connector.
        /// </summary>
        public OutlookItem(Item item, Profile profile, EwsConnector connector, Guid? recurrenceMasterId, int? recurrenceIndex)
        {
            this.profile = profile;
            this.item = new EwsItem(item, profile, connector, recurrenceMasterId, recurrenceIndex);
        }

        /// <summary>
        /// Wraps an EWS item without recurrence information.
        /// </summary>
        public OutlookItem(Item item, Profile profile, EwsConnector connector)
        {
            this.profile = profile;
            this.item = new EwsItem(item, profile, connector);
        }

        /// <summary>
        /// Wraps an RDO mail item. The profile is kept only in this wrapper, since RdoItem receives
        /// just the item and the connector.
        /// </summary>
        public OutlookItem(RDOMail item, Profile profile, RdoConnector connector)
        {
            this.profile = profile;
            this.item = new RdoItem(item, connector);
        }

        /// <summary>
        /// Wraps an IOutlookItem that has already been built. The reference is stored as is, and no
        /// copy is made.
        /// </summary>
        public OutlookItem(IOutlookItem item, Profile profile)
        {
            this.profile = profile;
            this.item = item;
        }

        #endregion //Creation

        #region IOutlookItem Members

        #region Properties

        /// <summary>
        /// Delegated unchanged to the wrapped item.
        /// </summary>
        public string ConvertedEMailMessageClass
        {
            get
            {
                return item.ConvertedEMailMessageClass;
            }
        }

        /// <summary>
        /// Exposes the wrapped item. Calls made on it skip the extended-field mapping and do not
        /// see or update this wrapper's buffered combine state.
        /// </summary>
        public IOutlookItem BaseItem
        {
            get
            {
                return item;
            }
        }

        /// <summary>
        /// Attachment handling is delegated entirely; this wrapper adds no mapping of its own.
        /// </summary>
        public void SetAttachments(DataTable dataTable)
        {
            item.SetAttachments(dataTable);
        }

        public IEnumerable<IAttachment> Attachments
        {
            get
            {
                return item.Attachments;
            }
        }

        /// <summary>
        /// Delegated as is, so the hash depends only on the wrapped item's attachments.
        /// </summary>
        public int GetAttachmentsHashCode()
        {
            return item.GetAttachmentsHashCode();
        }

        public bool? IsRead
        {
            get
            {
                return item.IsRead;
            }
        }

        /// <summary>
        /// For EWS items the id is built by EwsItem.GetEntryID from the underlying EWS item and
        /// honours the profile's UseDummyEntryId switch. Any other wrapped item supplies its own
        /// EntryID.
        /// </summary>
        public string EntryID
        {
            get
            {
                if (item is EwsItem)
                {
                    // The cast cannot fail here, because the "is" check above has already
                    // confirmed the type.
                    return EwsItem.GetEntryID(((EwsItem)item).Item, profile.UseDummyEntryId);
                }
                return item.EntryID;
            }
        }

        public string SourceKey
        {
            get
            {
                return item.SourceKey;
            }
        }

        public string ChangeKey
        {
            get
            {
                return item.ChangeKey;
            }
        }

        public string Subject
        {
            get
            {
                return item.Subject;
            }
        }
        #endregion //Properties

        #region Methods

        /// <summary>
        /// Plain fields are passed to the wrapped item at the end. Extended fields are computed
        /// from real properties, and every extended branch returns before that pass-through. An
        /// extended name that is not known for the item type gives null and is never sent to the
        /// wrapped item.
        /// </summary>
        public object GetPropertyValue(OutlookFieldProperties fieldProperties)
        {
            if (fieldProperties.IsExtendedProperty)
            {
                string field = fieldProperties.FieldName;
                OutlookItemType type = fieldProperties.ItemType;

                // Dispatch by item type comes first because the same extended name means different
                // things per type; for example, the body fields are handled only for tasks and
                // other types.
                switch (type)
                {
                    case OutlookItemType.olContactItem:

                        switch (field)
                        {
                            #region Extended persons fields:

                            // Joined from FirstName and LastName by NameCombineConvert. The write
                            // path splits the value back with GetName, where index 0 is the first
                            // name and index 1 the last name.
                            case ("NameCombine"):

                                return NameCombineConvert.GetCombineValue(
                                            getBasePropertyValue("FirstName", type, OutlookFieldType.String) as string,
                                            getBasePropertyValue("LastName", type, OutlookFieldType.String) as string);

                            // Built from the second and third e-mail addresses plus the combined
                            // value last stored in the user property. The write path splits it
                            // with index 0 into Email2Address and index 1 into Email3Address.
                            case ("EmailCombine"):

                                return EmailCombineConvert.GetCombineValue(
                                            getBasePropertyValue("Email2Address", type, OutlookFieldType.String) as string,
                                            getBasePropertyValue("Email3Address", type, OutlookFieldType.String) as string,
                                            GetUserPropertyValue(emailCombineUserProbs) as string);

                            // Combines four numbers in the order Business, Assistant, Mobile,
                            // Home, plus the stored user property. The write path uses indexes 0
                            // to 3 in that same order, so the two lists must stay aligned.
                            case ("TelephoneNumberCombine"):

                                return TelephoneNumberCombineConvert.GetCombineVale(
                                            getBasePropertyValue("BusinessTelephoneNumber", type, OutlookFieldType.String) as string,
                                            getBasePropertyValue("AssistantTelephoneNumber", type, OutlookFieldType.String) as string,
                                            getBasePropertyValue("MobileTelephoneNumber", type, OutlookFieldType.String) as string,
                                            getBasePropertyValue("HomeTelephoneNumber", type, OutlookFieldType.String) as string,
                                            GetUserPropertyValue(telephoneNrCombineUserProbs) as string);

                            // A contact with a company name counts as a company: Name1 is the
                            // company, Name2 is null and the kind is Company. When the company
                            // name is null or empty, Name1 is the last name, Name2 the first name
                            // and the kind is Person.
                            case ("Name1"):

                                if (string.IsNullOrEmpty(getBasePropertyValue("CompanyName", type, OutlookFieldType.String) as string))
                                {
                                    return getBasePropertyValue("LastName", type, OutlookFieldType.String) as string;
                                }
                                return getBasePropertyValue("CompanyName", type, OutlookFieldType.String) as string;

                            case ("Name2"):

                                if (string.IsNullOrEmpty(getBasePropertyValue("CompanyName", type, OutlookFieldType.String) as string))
                                {
                                    return getBasePropertyValue("FirstName", type, OutlookFieldType.String) as string;
                                }
                                return null;

                            // Returned as the enum's int value, which matches the Convert.ToInt32
                            // used when this field is written back.
                            case ("NameAssignmentKind"):

                                if (string.IsNullOrEmpty(getBasePropertyValue("CompanyName", type, OutlookFieldType.String) as string))
                                {
                                    return (int)IdentityAssignmentKind.Person;
                                }
                                return (int)IdentityAssignmentKind.Company;

                            #endregion
                            #region Last name, first name

                            case ("LastNameFirstName"):

                                // Formats the name as "Last, First". With FirstName "Ann" and
                                // LastName "Brown" this gives "Brown, Ann". A missing part formats
                                // as empty, so a contact without names yields ", ".
                                return string.Format("{1}, {0}", 
                                    getBasePropertyValue("FirstName", type, OutlookFieldType.String), 
                                    getBasePropertyValue("LastName", type, OutlookFieldType.String));
         
                            #endregion
                            #region Street/Address:

                            // Street parts are parsed from the single stored street property on
                            // every read. Nothing is cached here, unlike the phone numbers.
                            case ("BusinessAddressStreetWithoutHouseNumber"):

                                return StreetHouseNumberCombine.GetStreetWithoutHouseNumber(getBasePropertyValue("BusinessAddressStreet", type, OutlookFieldType.String) as string);

                            case ("BusinessAddressHouseNumber"):

                                return StreetHouseNumberCombine.GetHouseNumber(getBasePropertyValue("BusinessAddressStreet", type, OutlookFieldType.String) as string);

                            case ("HomeAddressStreetWithoutHouseNumber"):

                                return StreetHouseNumberCombine.GetStreetWithoutHouseNumber(getBasePropertyValue("HomeAddressStreet", type, OutlookFieldType.String) as string);

                            case ("HomeAddressHouseNumber"):

                                return StreetHouseNumberCombine.GetHouseNumber(getBasePropertyValue("HomeAddressStreet", type, OutlookFieldType.String) as string);

                            case ("OtherAddressStreetWithoutHouseNumber"):

                                return StreetHouseNumberCombine.GetStreetWithoutHouseNumber(getBasePropertyValue("OtherAddressStreet", type, OutlookFieldType.String) as string);

                            case ("OtherAddressHouseNumber"):

                                return StreetHouseNumberCombine.GetHouseNumber(getBasePropertyValue("OtherAddressStreet", type, OutlookFieldType.String) as string);

                            // The extension fields split the same street property, but with
                            // StreetHouseNumberExtensionCombine instead of
                            // StreetHouseNumberCombine.
                            case ("BusinessAddressHouseNumberWithoutExtension"):

                                return StreetHouseNumberExtensionCombine.GetHouseNumber(getBasePropertyValue("BusinessAddressStreet", type, OutlookFieldType.String) as string);

                            case ("BusinessAddressHouseNumberExtension"):

                                return StreetHouseNumberExtensionCombine.GetExtension(getBasePropertyValue("BusinessAddressStreet", type, OutlookFieldType.String) as string);

                            case ("HomeAddressHouseNumberWithoutExtension"):

                                return StreetHouseNumberExtensionCombine.GetHouseNumber(getBasePropertyValue("HomeAddressStreet", type, OutlookFieldType.String) as string);

                            case ("HomeAddressHouseNumberExtension"):

                                return StreetHouseNumberExtensionCombine.GetExtension(getBasePropertyValue("HomeAddressStreet", type, OutlookFieldType.String) as string);

                            case ("OtherAddressHouseNumberWithoutExtension"):

                                return StreetHouseNumberExtensionCombine.GetHouseNumber(getBasePropertyValue("OtherAddressStreet", type, OutlookFieldType.String) as string);

                            case ("OtherAddressHouseNumberExtension"):

                                return StreetHouseNumberExtensionCombine.GetExtension(getBasePropertyValue("OtherAddressStreet", type, OutlookFieldType.String) as string);

                            // Each address line is taken by AdressLineCombine from the one stored
                            // street property. The Mailing lines read MailingAddressStreet
                            // instead.
                            case ("BusinessAddressLine1"):

                                return AdressLineCombine.GetLine1(getBasePropertyValue("BusinessAddressStreet", type, OutlookFieldType.String) as string);

                            case ("BusinessAddressLine2"):

                                return AdressLineCombine.GetLine2(getBasePropertyValue("BusinessAddressStreet", type, OutlookFieldType.String) as string);

                            case ("BusinessAddressLine3"):

                                return AdressLineCombine.GetLine3(getBasePropertyValue("BusinessAddressStreet", type, OutlookFieldType.String) as string);

                            case ("HomeAddressLine1"):

                                return AdressLineCombine.GetLine1(getBasePropertyValue("HomeAddressStreet", type, OutlookFieldType.String) as string);

                            case ("HomeAddressLine2"):

                                return AdressLineCombine.GetLine2(getBasePropertyValue("HomeAddressStreet", type, OutlookFieldType.String) as string);

                            case ("HomeAddressLine3"):

                                return AdressLineCombine.GetLine3(getBasePropertyValue("HomeAddressStreet", type, OutlookFieldType.String) as string);

                            case ("OtherAddressLine1"):

                                return AdressLineCombine.GetLine1(getBasePropertyValue("OtherAddressStreet", type, OutlookFieldType.String) as string);

                            case ("OtherAddressLine2"):

                                return AdressLineCombine.GetLine2(getBasePropertyValue("OtherAddressStreet", type, OutlookFieldType.String) as string);

                            case ("OtherAddressLine3"):

                                return AdressLineCombine.GetLine3(getBasePropertyValue("OtherAddressStreet", type, OutlookFieldType.String) as string);

                            case ("MailingAddressLine1"):

                                return AdressLineCombine.GetLine1(getBasePropertyValue("MailingAddressStreet", type, OutlookFieldType.String) as string);

                            case ("MailingAddressLine2"):

                                return AdressLineCombine.GetLine2(getBasePropertyValue("MailingAddressStreet", type, OutlookFieldType.String) as string);

                            case ("MailingAddressLine3"):

                                return AdressLineCombine.GetLine3(getBasePropertyValue("MailingAddressStreet", type, OutlookFieldType.String) as string);

                            #endregion
                            #region Telephone Numbers:

                            // The number is parsed once per wrapper on first use, and the cached
                            // result answers all three parts. Later changes to the item's
                            // BusinessTelephoneNumber are not seen by this wrapper unless they are
                            // written through SetPropertyValue, which replaces the cached parse.
                            case ("BusinessTelephoneNumberCountryCode"):

                                if (businessTelephoneNumber == null)
                                {
                                    businessTelephoneNumber = new PhoneNumber(getBasePropertyValue("BusinessTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                return businessTelephoneNumber.CountryCode;

                            case ("BusinessTelephoneNumberAreaCode"):

                                if (businessTelephoneNumber == null)
                                {
                                    businessTelephoneNumber = new PhoneNumber(getBasePropertyValue("BusinessTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                return businessTelephoneNumber.AreaCode;

                            // After a successful parse, the subscriber number is returned, joined
                            // to a non-empty extension by a hyphen: subscriber "123456" with
                            // extension "78" gives "123456-78". If TelFix reports an error, the
                            // raw stored number is returned instead, so the value is kept; the
                            // country and area codes are then whatever the failed parse provides.
                            case ("BusinessTelephoneNumberSubscriberAndExtensionNumber"):

                                if (businessTelephoneNumber == null)
                                {
                                    businessTelephoneNumber = new PhoneNumber(getBasePropertyValue("BusinessTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                if (!businessTelephoneNumber.HasError)
                                {
                                    if (businessTelephoneNumber == null)
                                    {
                                        businessTelephoneNumber = new PhoneNumber(getBasePropertyValue("BusinessTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                    }
                                    if (!string.IsNullOrEmpty(businessTelephoneNumber.ExtensionNumber))
                                    {
                                        return string.Format("{0}-{1}", businessTelephoneNumber.SubscriberNumber,
                                            businessTelephoneNumber.ExtensionNumber);
                                    }
                                    return businessTelephoneNumber.SubscriberNumber;
                                }
                                return getBasePropertyValue("BusinessTelephoneNumber", type, OutlookFieldType.String) as string;

                            // The fax number follows the same lazy parse and fallback as the
                            // business telephone number, with its own cache so the two parses
                            // never mix.
                            case ("BusinessFaxNumberCountryCode"):

                                if (businessFaxNumber == null)
                                {
                                    businessFaxNumber = new PhoneNumber(getBasePropertyValue("BusinessFaxNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                return businessFaxNumber.CountryCode;

                            case ("BusinessFaxNumberAreaCode"):

                                if (businessFaxNumber == null)
                                {
                                    businessFaxNumber = new PhoneNumber(getBasePropertyValue("BusinessFaxNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                return businessFaxNumber.AreaCode;

                            case ("BusinessFaxNumberSubscriberAndExtensionNumber"):

                                if (businessFaxNumber == null)
                                {
                                    businessFaxNumber = new PhoneNumber(getBasePropertyValue("BusinessFaxNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                if (!businessFaxNumber.HasError)
                                {
                                    if (businessFaxNumber == null)
                                    {
                                        businessFaxNumber = new PhoneNumber(getBasePropertyValue("BusinessFaxNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                    }
                                    if (!string.IsNullOrEmpty(businessFaxNumber.ExtensionNumber))
                                    {
                                        return string.Format("{0}-{1}", businessFaxNumber.SubscriberNumber,
                                            businessFaxNumber.ExtensionNumber);
                                    }
                                    return businessFaxNumber.SubscriberNumber;
                                }
                                return getBasePropertyValue("BusinessFaxNumber", type, OutlookFieldType.String) as string;

                            // The home number follows the same scheme, cached in
                            // homeTelephoneNumber.
                            case ("HomeTelephoneNumberCountryCode"):

                                if (homeTelephoneNumber == null)
                                {
                                    homeTelephoneNumber = new PhoneNumber(getBasePropertyValue("HomeTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                return homeTelephoneNumber.CountryCode;

                            case ("HomeTelephoneNumberAreaCode"):

                                if (homeTelephoneNumber == null)
                                {
                                    homeTelephoneNumber = new PhoneNumber(getBasePropertyValue("HomeTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                return homeTelephoneNumber.AreaCode;

                            case ("HomeTelephoneNumberSubscriberAndExtensionNumber"):
                                if (homeTelephoneNumber == null)
                                {
                                    homeTelephoneNumber = new PhoneNumber(getBasePropertyValue("HomeTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                if (!homeTelephoneNumber.HasError)
                                {
                                    if (homeTelephoneNumber == null)
                                    {
                                        homeTelephoneNumber = new PhoneNumber(getBasePropertyValue("HomeTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                    }
                                    if (!string.IsNullOrEmpty(homeTelephoneNumber.ExtensionNumber))
                                    {
                                        return string.Format("{0}-{1}", homeTelephoneNumber.SubscriberNumber,
                                            homeTelephoneNumber.ExtensionNumber);
                                    }
                                    return homeTelephoneNumber.SubscriberNumber;
                                }
                                return getBasePropertyValue("HomeTelephoneNumber", type, OutlookFieldType.String) as string;

                            // The mobile number follows the same scheme, cached in
                            // mobileTelephoneNumber.
                            case ("MobileTelephoneNumberCountryCode"):

                                if (mobileTelephoneNumber == null)
                                {
                                    mobileTelephoneNumber = new PhoneNumber(getBasePropertyValue("MobileTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                return mobileTelephoneNumber.CountryCode;

                            case ("MobileTelephoneNumberAreaCode"):

                                if (mobileTelephoneNumber == null)
                                {
                                    mobileTelephoneNumber = new PhoneNumber(getBasePropertyValue("MobileTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                return mobileTelephoneNumber.AreaCode;

                            case ("MobileTelephoneNumberSubscriberAndExtensionNumber"):

                                if (mobileTelephoneNumber == null)
                                {
                                    mobileTelephoneNumber = new PhoneNumber(getBasePropertyValue("MobileTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                }
                                if (!mobileTelephoneNumber.HasError)
                                {
                                    if (mobileTelephoneNumber == null)
                                    {
                                        mobileTelephoneNumber = new PhoneNumber(getBasePropertyValue("MobileTelephoneNumber", type, OutlookFieldType.String) as string, telFixParseSettings);
                                    }
                                    if (!string.IsNullOrEmpty(mobileTelephoneNumber.ExtensionNumber))
                                    {
                                        return string.Format("{0}-{1}", mobileTelephoneNumber.SubscriberNumber,
                                            mobileTelephoneNumber.ExtensionNumber);
                                    }
                                    return mobileTelephoneNumber.SubscriberNumber;
                                }
                                return getBasePropertyValue("MobileTelephoneNumber", type, OutlookFieldType.String) as string;

                            #endregion

                            default:
                                return null;
                        }

                    case OutlookItemType.olAppointmentItem:

                        switch (field)
                        {
                            #region Time combine fields

                            // Moves an end of exactly 0:00 back one hour, to 23:00 of the previous
                            // day; seconds are not checked. Any other end, and a missing one, is
                            // returned unchanged. The write path does the reverse for 23:00, so an
                            // end at midnight passes through the external side as 23:00.
                            case ("End23h"):

                                DateTime? end = getBasePropertyValue("End", type, OutlookFieldType.Date) as DateTime?;
                                if (end.HasValue)
                                {
                                    if (end.Value.Hour == 0 && end.Value.Minute == 0)
                                    {
                                        return end.Value.AddHours(-1);
                                    }
                                }
                                return end;
                            
                            // Only the date part, with the time set to midnight. The time of day
                            // is exposed separately by Start_Time.
                            case ("Start_Date"):

                                DateTime? start = getBasePropertyValue("Start", type, OutlookFieldType.Date) as DateTime?;
                                if (!start.HasValue) return null;
                                return start.Value.Date;

                            // Keeps only the time of day and places it on the configured base
                            // date, so a start at 14:30 becomes 14:30 on the date from
                            // getTimeBaseDate.
                            case ("Start_Time"):

                                DateTime? begin = getBasePropertyValue("Start", type, OutlookFieldType.Date) as DateTime?;
                                if (!begin.HasValue) return null;
                                return getTimeBaseDate().Add(begin.Value.TimeOfDay);

                            // End_Date and End_Time split End the same way as Start_Date and
                            // Start_Time split Start, and a missing End gives null.
                            case ("End_Date"):

                                DateTime? im = getBasePropertyValue("End", type, OutlookFieldType.Date) as DateTime?;
                                if (!im.HasValue) return null;
                                return im.Value.Date;

                            case ("End_Time"):

                                DateTime? ime = getBasePropertyValue("End", type, OutlookFieldType.Date) as DateTime?;
                                if (!ime.HasValue) return null;
                                return getTimeBaseDate().Add(ime.Value.TimeOfDay);

                            #endregion
                            default:
                                return null;
                        }

                    // Mail, journal and note items have no extended fields, so any extended read
                    // on them returns null.
                    case OutlookItemType.olMailItem:
                    case OutlookItemType.olJournalItem:
                    case OutlookItemType.olNoteItem:
                        return null;

                    // Tasks and any unknown folder type share this branch. Reminder parts return
                    // null when no reminder is set. ReminderTime and Body are read as fields
                    // every item has (olMailItem).
                    case OutlookItemType.olTaskItem:
                    default:
                        switch (field)
                        {
                            #region TimeCombine
                            
                            case ("ReminderTime_Date"):

                                DateTime? remDate = getBasePropertyValue("ReminderTime", OutlookItemType.olMailItem, OutlookFieldType.Date) as DateTime?;
                                if (remDate.HasValue)
                                {
                                    return remDate.Value.Date;
                                }
                                break;

                            // A reminder at 09:15 comes back as 09:15 on the base date, in the
                            // same format as Start_Time.
                            case ("ReminderTime_Time"):

                                DateTime? remTime = getBasePropertyValue("ReminderTime", OutlookItemType.olMailItem, OutlookFieldType.Date) as DateTime?;
                                if (remTime.HasValue)
                                {
                                    return getTimeBaseDate().Add(remTime.Value.TimeOfDay);
                                }
                                break;

                            #endregion
                            #region Body Clones
                            // Each clone returns the full plain Body, so the same text can be
                            // mapped to several target fields. The write path has no case for
                            // clones: writing one reaches its default branch and is dropped.
                            case ("BodyClone1"):
                            case ("BodyClone2"):
                            case ("BodyClone3"):
                                return getBasePropertyValue("Body", OutlookItemType.olMailItem, OutlookFieldType.String);
                            #endregion
                            #region  Body parts

                            // Every part returns the whole plain Body, not a slice of it. Only the
                            // write path spreads the text across Body0 to Body3.
                            case ("Body0"):
                            case ("Body1"):
                            case ("Body2"):
                            case ("Body3"):
                                return getBasePropertyValue("Body", OutlookItemType.olMailItem, OutlookFieldType.String);

                            #endregion

                            default:
                                // Any other name starting with "BodyField" is read from the
                                // marker-delimited body. Other unknown names return null.
                                if (field.StartsWith("BodyField"))
                                {
                                    return getBodyField(field);
                                }
                                return null;
                        }
                        // Reached only when a reminder case found no reminder and ended with
                        // break.
                        return null;
                }
            }

            // Plain, non-extended fields are read directly from the wrapped item.
            return item.GetPropertyValue(fieldProperties);
        }
       
        public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value)
        {
            SetPropertyValue(fieldProperties, value, 0);
        }

        /// <summary>
        /// Plain fields go to the wrapped item at the end. Extended fields are split, buffered or
        /// recombined by item type and field name, and every extended branch returns before that
        /// final write, so an unknown extended field is dropped without notice. Several cases write
        /// nothing until all related parts have arrived on this same instance.
        /// </summary>
        public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value, int bodyFieldCount)
        {
            if (fieldProperties.IsExtendedProperty)
            {
                string field = fieldProperties.FieldName;
                OutlookItemType type = fieldProperties.ItemType;

                switch (type)
                {
                    #region Unknown types:

                    // Extended writes for mail, journal and note items are ignored.
                    case OutlookItemType.olMailItem:

                        return;

                    case OutlookItemType.olJournalItem:

                        return;

                    case OutlookItemType.olNoteItem:

                        return;

                    #endregion

                    #region Contact:

                    case OutlookItemType.olContactItem:

                        switch (field)
                        {
                            #region Extended persons fields:

                            // Splits the combined value into the first name (index 0) and the last
                            // name (index 1) and writes both. Convert.ToString turns a null value
                            // into an empty string before splitting.
                            case ("NameCombine"):

                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "FirstName",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    NameCombineConvert.GetName(0, Convert.ToString(value)));

                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "LastName",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    NameCombineConvert.GetName(1, Convert.ToString(value)));

                                break;

                            case ("EmailCombine"):

                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "Email2Address",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    EmailCombineConvert.GetEmailAddress(0, Convert.ToString(value)));

                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "Email3Address",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    EmailCombineConvert.GetEmailAddress(1, Convert.ToString(value)));

                                // Besides the two split addresses, the whole combined value is
                                // kept as a named MAPI user property. The read path passes it back
                                // to EmailCombineConvert.
                                item.SetUserPropertyValue(emailCombineUserProbs, value, UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                                break;

                            case ("TelephoneNumberCombine"):

                                // Indexes 0 to 3 map to Business, Assistant, Mobile and Home,
                                // matching the argument order of the read path.
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "BusinessTelephoneNumber",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    TelephoneNumberCombineConvert.GetNrFromCombine(0, Convert.ToString(value)));
                                
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "AssistantTelephoneNumber",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    TelephoneNumberCombineConvert.GetNrFromCombine(1, Convert.ToString(value)));
                                
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "MobileTelephoneNumber",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    TelephoneNumberCombineConvert.GetNrFromCombine(2, Convert.ToString(value)));

                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "HomeTelephoneNumber",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    TelephoneNumberCombineConvert.GetNrFromCombine(3, Convert.ToString(value)));
                                
                                // The full combined value is also stored as a user property,
                                // because the read path feeds it back into the combine.
                                item.SetUserPropertyValue(telephoneNrCombineUserProbs, value, UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                                break;

                            // Name1, Name2 and NameAssignmentKind are collected in names. Only the
                            // call that completes the set writes anything, and names.SetProperties
                            // decides which item properties receive each part.
                            case ("Name1"):
                                    names.Name1 = Convert.ToString(value);
                                    if (!names.IsCompleteSet)
                                        return;
                                    names.SetProperties(item);
                                    break;

                            case ("Name2"):
                                    names.Name2 = Convert.ToString(value);
                                    if (!names.IsCompleteSet)
                                        return;
                                    names.SetProperties(item);
                                    break;

                            case ("NameAssignmentKind"):
                                    // Convert.ToInt32 throws for a value that is not numeric. The
                                    // read path supplies the enum's int value, so a round trip
                                    // converts cleanly.
                                    names.NameAssignmentKind = Convert.ToInt32(value);
                                    if (!names.IsCompleteSet)
                                        return;
                                    names.SetProperties(item);
                                    break;

                            #endregion
                            #region Last name / first name

                            // Splits at the first comma: "Brown, Ann" gives last name "Brown" and
                            // first name "Ann", while "Brown, Ann, B" gives first name "Ann, B".
                            // Without a comma, the whole trimmed text becomes the last name and
                            // the first name is written as empty. Both properties are written in
                            // either case, so an existing first name is cleared when there is no
                            // comma.
                            case ("LastNameFirstName"):

                                string last = string.Empty;
                                string firstName = string.Empty;

                                string lastFirstName = Convert.ToString(value);
                                int tempIndex = lastFirstName.IndexOf(',');
                                if (tempIndex >= 0)
                                {
                                    firstName = lastFirstName.Substring(tempIndex + 1).Trim();
                                }
                                else
                                {
                                    // Pointing the index at the end makes the Substring below take
                                    // the whole string as the last name.
                                    tempIndex = lastFirstName.Length;
                                }
                                last = lastFirstName.Substring(0, tempIndex).Trim();

                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "LastName",
                                        ItemType = OutlookItemType.olContactItem
                                    },
                                    last);

                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "FirstName",
                                        ItemType = OutlookItemType.olContactItem
                                    },
                                    firstName);

                                break;

                            #endregion
                            #region Street/Address:

                            #region Business adr.

                            // Street, house number and extension are collected in the extension
                            // combine, and BusinessAddressStreet is written once IsCompleteSet is
                            // true.
                            case ("BusinessAddressHouseNumberWithoutExtension"):
                                    businessAddressStreetEx.HouseNumber = Convert.ToString(value);
                                    if (!businessAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessAddressStreetEx.Value);
                                break;

                            case ("BusinessAddressHouseNumberExtension"):
                                    businessAddressStreetEx.Extension = Convert.ToString(value);
                                    if (!businessAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessAddressStreetEx.Value);
                                break;

                            #endregion
                            #region Home adr.

                            // Home address, extension form: same collection as the business
                            // address, written to HomeAddressStreet.
                            case ("HomeAddressHouseNumberWithoutExtension"):
                                    homeAddressStreetEx.HouseNumber = Convert.ToString(value);
                                    if (!homeAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "HomeAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        homeAddressStreetEx.Value);
                                break;

                            case ("HomeAddressHouseNumberExtension"):
                                    homeAddressStreetEx.Extension = Convert.ToString(value);
                                    if (!homeAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "HomeAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        homeAddressStreetEx.Value);
                                break;

                            #endregion
                            #region Other adr.

                            // Other address, extension form: same collection, written to
                            // OtherAddressStreet.
                            case ("OtherAddressHouseNumberWithoutExtension"):
                                    otherAddressStreetEx.HouseNumber = Convert.ToString(value);
                                    if (!otherAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "OtherAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        otherAddressStreetEx.Value);
                                break;

                            case ("OtherAddressHouseNumberExtension"):
                                    otherAddressStreetEx.Extension = Convert.ToString(value);
                                    if (!otherAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "OtherAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        otherAddressStreetEx.Value);
                                break;

                            #endregion

                            #region Business adr.

                            // The street without house number feeds both combines, the plain one
                            // (street plus number) and the extension one (street, number,
                            // extension). Each writes BusinessAddressStreet once its own set is
                            // complete, so the property may be written twice in one call, with the
                            // extension form written last.
                            case ("BusinessAddressStreetWithoutHouseNumber"):
                                    businessAddressStreet.Street = Convert.ToString(value);
                                    if (businessAddressStreet.IsCompleteSet)
                                    {
                                        item.SetPropertyValue(
                                            new OutlookFieldProperties()
                                            {
                                                FieldName = "BusinessAddressStreet",
                                                ItemType = type,
                                                DataType = OutlookFieldType.String
                                            },
                                            businessAddressStreet.Value);
                                    }
                                    businessAddressStreetEx.Street = Convert.ToString(value);
                                    if (!businessAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessAddressStreetEx.Value);
                                break;

                            // The plain house number completes only the street-plus-number
                            // combine. The extension combine takes its number from
                            // ...HouseNumberWithoutExtension instead.
                            case ("BusinessAddressHouseNumber"):
                                    businessAddressStreet.HouseNumber = Convert.ToString(value);
                                    if (!businessAddressStreet.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessAddressStreet.Value);
                                break;

                            #endregion
                            #region Home adr.

                            // The home street feeds both combines in the same way as the business
                            // street.
                            case ("HomeAddressStreetWithoutHouseNumber"):
                                    homeAddressStreet.Street = Convert.ToString(value);
                                    if (homeAddressStreet.IsCompleteSet)
                                    {
                                        item.SetPropertyValue(
                                            new OutlookFieldProperties()
                                            {
                                                FieldName = "HomeAddressStreet",
                                                ItemType = type,
                                                DataType = OutlookFieldType.String
                                            },
                                            homeAddressStreet.Value);
                                    }
                                    homeAddressStreetEx.Street = Convert.ToString(value);
                                    if (!homeAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "HomeAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        homeAddressStreetEx.Value);
                                break;

                            case ("HomeAddressHouseNumber"):
                                    homeAddressStreet.HouseNumber = Convert.ToString(value);
                                    if (!homeAddressStreet.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "HomeAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        homeAddressStreet.Value);
                                break;

                            #endregion
                            #region Other adr.

                            // The other-address street feeds both combines in the same way as the
                            // business street.
                            case ("OtherAddressStreetWithoutHouseNumber"):
                                    otherAddressStreet.Street = Convert.ToString(value);
                                    if (otherAddressStreet.IsCompleteSet)
                                    {
                                        item.SetPropertyValue(
                                            new OutlookFieldProperties()
                                            {
                                                FieldName = "OtherAddressStreet",
                                                ItemType = type,
                                                DataType = OutlookFieldType.String
                                            },
                                            otherAddressStreet.Value);
                                    }
                                    otherAddressStreetEx.Street = Convert.ToString(value);
                                    if (!otherAddressStreetEx.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "OtherAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        otherAddressStreetEx.Value);
                                break;

                            case ("OtherAddressHouseNumber"):
                                    otherAddressStreet.HouseNumber = Convert.ToString(value);
                                    if (!otherAddressStreet.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "OtherAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        otherAddressStreet.Value);
                                break;

                            #endregion

                            // Address lines are collected per address and, once complete, joined
                            // by AdressLineCombine into the street property. They share that
                            // property with the street and house-number fields above, so when a
                            // profile maps both kinds, whichever write comes later is the one that
                            // remains.
                            case ("BusinessAddressLine1"):
                                    businessAddressLines.Line1 = Convert.ToString(value);
                                    if (!businessAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessAddressLines.Value);
                                break;

                            case ("BusinessAddressLine2"):
                                    businessAddressLines.Line2 = Convert.ToString(value);
                                    if (!businessAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessAddressLines.Value);
                                break;

                            case ("BusinessAddressLine3"):
                                    businessAddressLines.Line3 = Convert.ToString(value);
                                    if (!businessAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessAddressLines.Value);
                                break;

                            case ("HomeAddressLine1"):
                                    homeAddressLines.Line1 = Convert.ToString(value);
                                    if (!homeAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "HomeAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        homeAddressLines.Value);
                                break;

                            case ("HomeAddressLine2"):
                                    homeAddressLines.Line2 = Convert.ToString(value);
                                    if (!homeAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "HomeAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        homeAddressLines.Value);
                                break;

                            case ("HomeAddressLine3"):
                                    homeAddressLines.Line3 = Convert.ToString(value);
                                    if (!homeAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "HomeAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        homeAddressLines.Value);
                                break;

                            case ("OtherAddressLine1"):
                                    otherAddressLines.Line1 = Convert.ToString(value);
                                    if (!otherAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "OtherAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        otherAddressLines.Value);
                                break;

                            case ("OtherAddressLine2"):
                                    otherAddressLines.Line2 = Convert.ToString(value);
                                    if (!otherAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "OtherAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        otherAddressLines.Value);
                                break;

                            case ("OtherAddressLine3"):
                                    otherAddressLines.Line3 = Convert.ToString(value);
                                    if (!otherAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "OtherAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        otherAddressLines.Value);
                                break;

                            // The mailing lines are the only lines that write
                            // MailingAddressStreet.
                            case ("MailingAddressLine1"):
                                    mailingAddressLines.Line1 = Convert.ToString(value);
                                    if (!mailingAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "MailingAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        mailingAddressLines.Value);
                                break;

                            case ("MailingAddressLine2"):
                                    mailingAddressLines.Line2 = Convert.ToString(value);
                                    if (!mailingAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "MailingAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        mailingAddressLines.Value);
                                break;

                            case ("MailingAddressLine3"):
                                    mailingAddressLines.Line3 = Convert.ToString(value);
                                    if (!mailingAddressLines.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "MailingAddressStreet",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        mailingAddressLines.Value);
                                break;

                            #endregion
                            #region Phone Normalization:

                            // Country and area code writes only append to the pending text;
                            // nothing reaches the item until the subscriber part arrives. The text
                            // is assembled in call order, so the parts must come as country code,
                            // area code, then subscriber: "+1", "555" and "0100" make "+15550100"
                            // before parsing.
                            case ("BusinessTelephoneNumberCountryCode"):
                                    businessTelephoneNumberText += Convert.ToString(value);
                                break;

                            case ("BusinessTelephoneNumberAreaCode"):
                                    businessTelephoneNumberText += Convert.ToString(value);
                                break;

                            case ("BusinessTelephoneNumberSubscriberAndExtensionNumber"):
                                    businessTelephoneNumberText += Convert.ToString(value);
                                // Parsing the full text replaces the cached parse used by the read
                                // path. A number that TelFix accepts is stored in its canonical
                                // form. A text it rejects is stored exactly as assembled, so the
                                // input is not lost.
                                businessTelephoneNumber = new PhoneNumber(businessTelephoneNumberText, telFixParseSettings);
                                if (!businessTelephoneNumber.HasError)
                                {
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessTelephoneNumber",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessTelephoneNumber.CanonicalPhoneNumber);
                                    break;
                                }
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "BusinessTelephoneNumber",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    businessTelephoneNumberText);
                                break;

                            // The fax number is assembled the same way, in its own text field.
                            case ("BusinessFaxNumberCountryCode"):
                                businessFaxNumberText += Convert.ToString(value);
                                break;

                            case ("BusinessFaxNumberAreaCode"):
                                businessFaxNumberText += Convert.ToString(value);
                                break;

                            case ("BusinessFaxNumberSubscriberAndExtensionNumber"):
                                businessFaxNumberText += Convert.ToString(value);
                                businessFaxNumber = new PhoneNumber(businessFaxNumberText, telFixParseSettings);
                                if (!businessFaxNumber.HasError)
                                {
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "BusinessFaxNumber",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        businessFaxNumber.CanonicalPhoneNumber);
                                    break;
                                }
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "BusinessFaxNumber",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    businessFaxNumberText);
                                break;

                            // The home number is assembled the same way, in
                            // homeTelephoneNumberText.
                            case ("HomeTelephoneNumberCountryCode"):
                                    homeTelephoneNumberText += Convert.ToString(value);
                                break;

                            case ("HomeTelephoneNumberAreaCode"):
                                    homeTelephoneNumberText += Convert.ToString(value);
                                break;

                            case ("HomeTelephoneNumberSubscriberAndExtensionNumber"):
                                    homeTelephoneNumberText += Convert.ToString(value);
                                homeTelephoneNumber = new PhoneNumber(homeTelephoneNumberText, telFixParseSettings);
                                if (!homeTelephoneNumber.HasError)
                                {
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "HomeTelephoneNumber",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        homeTelephoneNumber.CanonicalPhoneNumber);
                                    break;
                                }
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "HomeTelephoneNumber",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    homeTelephoneNumberText);
                                break;

                            // The mobile number is assembled the same way, in
                            // mobileTelephoneNumberText.
                            case ("MobileTelephoneNumberCountryCode"):
                                    mobileTelephoneNumberText += Convert.ToString(value);
                                break;

                            case ("MobileTelephoneNumberAreaCode"):
                                    mobileTelephoneNumberText += Convert.ToString(value);
                                break;

                            case ("MobileTelephoneNumberSubscriberAndExtensionNumber"):
                                    mobileTelephoneNumberText += Convert.ToString(value);
                                mobileTelephoneNumber = new PhoneNumber(mobileTelephoneNumberText, telFixParseSettings);
                                if (!mobileTelephoneNumber.HasError)
                                {
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "MobileTelephoneNumber",
                                            ItemType = type,
                                            DataType = OutlookFieldType.String
                                        },
                                        mobileTelephoneNumber.CanonicalPhoneNumber);
                                    break;
                                }
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "MobileTelephoneNumber",
                                        ItemType = type,
                                        DataType = OutlookFieldType.String
                                    },
                                    mobileTelephoneNumberText);
                                break;

                            #endregion
                            default:
                                return;
                        }
                        // Extended contact fields never reach the pass-through write at the end of
                        // the method.
                        return;
                    #endregion

                    #region Calendar:

                    case OutlookItemType.olAppointmentItem:

                        switch (field)
                        {
                            #region Time combine fields

                            // An end at 23:00 (hour and minute checked, seconds ignored) is moved
                            // forward one hour, to 0:00 of the next day, before End is written;
                            // this reverses the read mapping. Other times are written unchanged.
                            // Convert.ToDateTime throws for a value it cannot convert.
                            case ("End23h"):
                                DateTime end = Convert.ToDateTime(value);
                                if (end.Hour == 23 && end.Minute == 0)
                                {
                                    end = end.AddHours(1);
                                }
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "End",
                                        ItemType = type,
                                        DataType = OutlookFieldType.Date
                                    },
                                    end);
                                break;
                            
                            // The date and time halves are collected in appointmentStart, and
                            // Start is written from appointmentStart.Value in whichever of the two
                            // calls completes the set.
                            case ("Start_Date"):
                                appointmentStart.Date = Convert.ToDateTime(value).Date;
                                if (!appointmentStart.IsCompleteSet)
                                    return;
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "Start",
                                        ItemType = type,
                                        DataType = OutlookFieldType.Date
                                    },
                                    appointmentStart.Value);
                                break;

                            case ("Start_Time"):
                                // Only TimeOfDay is kept, so the base date added by the read path
                                // is dropped again; 14:30 on the base date contributes just 14:30.
                                appointmentStart.Time = Convert.ToDateTime(value).TimeOfDay;
                                if (!appointmentStart.IsCompleteSet)
                                    return;
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "Start",
                                        ItemType = type,
                                        DataType = OutlookFieldType.Date
                                    },
                                    appointmentStart.Value);
                                break;

                            // End is collected and written in the same way, through
                            // appointmentEnd.
                            case ("End_Date"):
                                appointmentEnd.Date = Convert.ToDateTime(value).Date;
                                if (!appointmentEnd.IsCompleteSet)
                                    return;
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "End",
                                        ItemType = type,
                                        DataType = OutlookFieldType.Date
                                    },
                                    appointmentEnd.Value);
                                break;

                            case ("End_Time"):
                                appointmentEnd.Time = Convert.ToDateTime(value).TimeOfDay;
                                if (!appointmentEnd.IsCompleteSet)
                                    return;
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "End",
                                        ItemType = type,
                                        DataType = OutlookFieldType.Date
                                    },
                                    appointmentEnd.Value);
                                break;
                            #endregion
                            default:

                                return;
                        }
                        // Extended appointment fields never fall through to the pass-through
                        // write.
                        return;
                    #endregion

                    #region Task and others:

                    default:

                        switch (field)
                        {
                           #region TimeCombine
                            
                            // The reminder halves are collected like the appointment start and
                            // written to ReminderTime as a mail-type field once the set is
                            // complete.
                            case ("ReminderTime_Date"):
                                    reminderTime.Date = Convert.ToDateTime(value).Date;
                                    if (!reminderTime.IsCompleteSet)
                                        return;
                                    item.SetPropertyValue(
                                        new OutlookFieldProperties()
                                        {
                                            FieldName = "ReminderTime",
                                            ItemType = OutlookItemType.olMailItem,
                                            DataType = OutlookFieldType.Date
                                        },
                                        reminderTime.Value);
                                break;

                            case ("ReminderTime_Time"):
                                    reminderTime.Time = Convert.ToDateTime(value).TimeOfDay;
                                    if (reminderTime.IsCompleteSet)
                                    {
                                        item.SetPropertyValue(
                                            new OutlookFieldProperties()
                                            {
                                                FieldName = "ReminderTime",
                                                ItemType = OutlookItemType.olMailItem,
                                                DataType = OutlookFieldType.Date
                                            },
                                            reminderTime.Value);
                                    }
                                break;

                            #endregion

                            #region Bodies

                            // Body0 to Body2 are only held here; nothing is written until Body3
                            // arrives. Body3 must therefore be written last, after the other parts
                            // on this instance.
                            case ("Body0"):
                                body0 = Convert.ToString(value);
                                break;

                            case ("Body1"):
                                body1 = Convert.ToString(value);
                                break;

                            case ("Body2"):
                                body2 = Convert.ToString(value);
                                break;

                            case ("Body3"):
                                // Joins the three held parts and Body3 without separators,
                                // HTML-encodes the text so that < becomes &lt;, turns each \n into
                                // <br> and writes the result as HTMLBody. A part never written
                                // counts as empty. For example, parts "a", "b\n", "" and "c" give
                                // <html><body>ab<br>c</body></html>. In a \r\n pair, the \r stays
                                // in front of the <br>.
                                string Html =  
                                    "<html><body>" + 
                                    HttpUtility.HtmlEncode(string.Format("{0}{1}{2}{3}", 
                                        body0, body1, body2, value)).Replace("\n", "<br>") + 
                                    "</body></html>";
                                item.SetPropertyValue(
                                    new OutlookFieldProperties()
                                    {
                                        FieldName = "HTMLBody",
                                        ItemType = OutlookItemType.olMailItem,
                                        DataType = OutlookFieldType.String
                                    },
                                    Html);
                                break;
                           #endregion
                            
                            default:
                                // Names starting with BodyField rebuild the body from the
                                // template. Any other unknown name is dropped.
                                if (field.StartsWith("BodyField"))
                                {
                                    setBody(value, field);
                                    break;
                                }
                                return;
                        }
                        return;
                    #endregion
                }
            }

            // Plain, non-extended fields are written directly to the wrapped item.
            item.SetPropertyValue(fieldProperties, value);
        }

        /// <summary>
        /// Forwards to the wrapped item. The EmailCombine and TelephoneNumberCombine reads also go
        /// through here.
        /// </summary>
        public object GetUserPropertyValue(UserFieldProperties userfieldProperties)
        {
            return item.GetUserPropertyValue(userfieldProperties);
        }

        public void Delete(DeleteFlag flag)
        {
            item.Delete(flag);
        }

        /// <summary>
        /// Only values already passed to the wrapped item are affected. Buffered parts whose set
        /// never completed are not flushed by this call.
        /// </summary>
        public void Save()
        {
            item.Save();
        }

        /// <summary>
        /// Writes straight to the wrapped item, without the combine handling that SetPropertyValue
        /// applies.
        /// </summary>
        public void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method)
        {
            item.SetUserPropertyValue(userfieldProperties, value, method);
        }

        /// <summary>
        /// Recurrence handling is left entirely to the wrapped item.
        /// </summary>
        public void DeleteRecurrences()
        {
            item.DeleteRecurrences();
        }

        /// <summary>
        /// The occurrence comes back as the wrapped item returns it. This method does not wrap it
        /// in OutlookItem, so extended fields read on the result are not mapped by this class.
        /// </summary>
        public IOutlookItem GetOccurrenceItem(int index)
        {
            return item.GetOccurrenceItem(index);
        }

        /// <summary>
        /// As with GetOccurrenceItem, the result is returned without an OutlookItem wrapper.
        /// </summary>
        public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart)
        {
            return item.GetDeletedOccurrenceItem(index, originalStart);
        }

        #endregion //Methods

        #endregion
    }
}
