/*
 * Wraps one Redemption RDOMail so the synchronizer can read and write Outlook fields by name,
 * whether the message is a contact, appointment, task, note, journal entry or plain mail item.
 * GetPropertyValue and SetPropertyValue pick a branch from the field's configured ItemType, after
 * MapiHelpers.ModifiyTypeIfNeeded may adjust it from the stored message class, then switch on the
 * field name and cast the message to the matching RDO type. Several setters also record state in
 * private fields: the address flags, the recurrence flag and the file-under choice. Later
 * SetPropertyValue calls or Save read that state, so the order of writes matters. Save derives
 * composite contact addresses and the FileAs text from it before committing. The attachment and
 * user-property helpers take their settings from the connector's profile.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Linq;
using Redemption;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Data;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.Log;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.Rdo {
    /// <summary>
    /// Implements both IOutlookItem and IOutlookErrorItem over a single RDOMail, and every accessor
    /// reads from or writes to that one message. The instance also keeps per-item sync state in its
    /// fields. No member ever clears that state, so flags raised during one series of
    /// SetPropertyValue calls still count in any later Save on the same instance.
    /// </summary>
    public class RdoItem : IOutlookItem,  IOutlookErrorItem {

        /// <summary>
        /// Each of these becomes true when the whole business, home or other address string is
        /// written directly through SetPropertyValue. Save checks them so that it does not
        /// overwrite an address the caller supplied in full.
        /// </summary>
        private bool homeAddressIsSet;
        private bool businessAddressIsSet;
        private bool otherAddressIsSet;

        /// <summary>
        /// Each of these becomes true when a component of the matching address is written: city,
        /// country, postal code, state or street. Save rebuilds the full address string only when
        /// the component flag is true and the full-address flag is still false. Writing the post
        /// office box does not set it.
        /// </summary>
        private bool homeAddressFieldIsSet;
        private bool businessAddressFieldIsSet;
        private bool otherAddressFieldIsSet;

        private bool mailingAddressIsSet;
        /// <summary>
        /// Set only by the appointment field IsRecurring and read only when
        /// DevExpressBlobRecurrenceInfo is written. The flag itself is never written to the RDO
        /// item.
        /// </summary>
        private bool isRecurring;

        /// <summary>
        /// Holds the number last written to the contact field FileUnderIdReplacement, and stays 0
        /// until that field is written. Save recomputes FileAs only when it is 4 or 5.
        /// </summary>
        int fileUnderIdReplacement;

        string firstName;
        string lastName;

        /// <summary>
        /// The wrapped message that every member reads or writes. The DevExpress recurrence and
        /// reminder setters receive it by ref, so those helpers can replace the reference this
        /// instance uses from then on.
        /// </summary>
        private RDOMail item;
        /// <summary>
        /// Supplies the profile (attachment settings, contact link settings, log writer) and the
        /// MAPI helper that formats binary keys. It also holds the session that is reused when a
        /// linked item has to be opened for LinkId.
        /// </summary>
        private RdoConnector connector;

        /// <summary>
        /// Per-occurrence access is not offered by this wrapper. This member and the next two throw
        /// NotSupportedException on every call, so recurrence occurrences cannot be read or deleted
        /// through an RdoItem.
        /// </summary>
        public IOutlookItem GetOccurrenceItem(int index) {
            throw new NotSupportedException();
        }

        public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart) {
            throw new NotSupportedException();
        }

        public void DeleteRecurrences() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only stores the message and the connector. No property of the message is read until a
        /// member asks for it.
        /// </summary>
        public RdoItem(RDOMail item, RdoConnector connector)
        {
            this.item = item;
            this.connector = connector;
        }

        #region IOutlookItem Members

        /// <summary>
        /// Always null, so this wrapper never reports a converted message class.
        /// </summary>
        public string ConvertedEMailMessageClass {
            get {
                return null;
            }
        }

        /// <summary>
        /// Returns the wrapper itself. SetPropertyValue depends on this when it resolves a LinkId:
        /// it tests link.BaseItem is RdoItem to reach the other instance's RDOMail.
        /// </summary>
        public IOutlookItem BaseItem {
            get {
                return this;
            }
        }

        /// <summary>
        /// Is this mail a read mail?
        /// </summary>
        public bool? IsRead {
            // Although the type is bool?, this getter never yields null. It inverts the item's
            // UnRead flag, so an unread message gives false and a read one gives true.
            get {
                return !item.UnRead;
            }
        }

        /// <summary>
        /// Retrieve the entry id from repository
        /// </summary>
        public string EntryID {
            get {
                return item.EntryID;
            }
        }

        /// <summary>
        /// Retrieve the subject from repository
        /// </summary>
        public string Subject {
            get {
                return item.Subject;
            }
        }

        /// <summary>
        /// Retrieve the source key from repository
        /// </summary>
        public string SourceKey {
            get {
                // Looks up the raw tag constant on the item. When the lookup yields null the
                // getter returns an empty string, so a caller cannot tell a missing key from an
                // empty one.
                object sourceKey = item[MAPITags.PR_SOURCE_KEY];
                if (sourceKey != null) {
                    // The connector's MAPI helper turns the binary key into a string, so it can be
                    // stored and compared as text.
                    return this.connector.MapiUtils.HrArrayToString(sourceKey);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Retrieve the change key from repository
        /// </summary>
        public string ChangeKey {
            get {
                // Follows the SourceKey pattern: null becomes an empty string, and any other value
                // is converted by the connector's helper.
                object changekey = item[MAPITags.PR_CHANGE_KEY];
                if (changekey != null) {
                    return this.connector.MapiUtils.HrArrayToString(changekey);
                }
                return string.Empty;
            }
        }


        public IEnumerable<IAttachment> Attachments {
            // Exposes only attachments stored by value and filters out every other attachment
            // type. The query is lazy, so each enumeration walks item.Attachments again and builds
            // fresh RdoAttachment wrappers.
            get { return item.Attachments.Cast<RDOAttachment>().Where(x => x.Type == rdoAttachmentType.olByValue).Select(x => new RdoAttachment(x)); }
        }

        /// <summary>
        /// Replaces the item's attachments with one attachment per table row. The profile's
        /// attachment settings decide where each row's content comes from and which optional
        /// columns are mapped onto the new attachment.
        /// </summary>
        public void SetAttachments(DataTable dataTable) {
            AttachmentSyncSettings attachmentSettings = this.connector.Profile.AttachmentSettings;
            // Removes every existing attachment first, including the kinds the Attachments
            // property hides, so the table becomes the complete new set. An empty table leaves the
            // item with no attachments at all.
            item.Attachments.Clear();
            // Rows are handled in table order. A row that throws ends the loop, and the
            // attachments from earlier rows stay on the item.
            foreach (DataRow row in dataTable.Rows) {
                RDOAttachment attach = null;
                // Db passes the column value as stored. ToLocalDbStore first decodes a Base64 text
                // column into bytes. FileSystem passes the path the settings build from the row.
                // For any other SyncType nothing is added, attach stays null, and the null check
                // below skips the rest of the row.
                switch (attachmentSettings.SyncType) {
                    case SyncType.Db:
                        attach = item.Attachments.Add(row[attachmentSettings.DataField], Type.Missing, Type.Missing, Type.Missing);
                        break;
                    case SyncType.ToLocalDbStore:
                        attach = item.Attachments.Add(Convert.FromBase64String(row[attachmentSettings.DataField].ToString()), Type.Missing, Type.Missing, Type.Missing);
                        break;
                    case SyncType.FileSystem:
                        attach = item.Attachments.Add(attachmentSettings.GetFileName(row), Type.Missing, Type.Missing, Type.Missing);
                        break;
                }
                if (attach == null) continue;
                // Each optional column is applied only when the settings mark it as set. The
                // inline flag sets Hidden and must hold a value Convert.ToBoolean accepts; a
                // DBNull there throws. The string columns accept DBNull, which Convert.ToString
                // turns into an empty string.
                if (attachmentSettings.IsInlineFieldIsSet) {
                    attach.Hidden = Convert.ToBoolean(row[attachmentSettings.IsInlineField]);
                }
                if (attachmentSettings.NameFieldIsSet) {
                    attach.FileName = Convert.ToString(row[attachmentSettings.NameField]);
                }
                if (attachmentSettings.ContentIdFieldIsSet) {
                    attach.ContentID = Convert.ToString(row[attachmentSettings.ContentIdField]);
                }
                if (attachmentSettings.ContentLocationFieldIsSet) {
                    attach.ContentLocation = Convert.ToString(row[attachmentSettings.ContentLocationField]);
                }
                if (attachmentSettings.ContentTypeFieldIsSet) {
                    attach.MimeTag = Convert.ToString(row[attachmentSettings.ContentTypeField]);
                }

            }
        }

        /// <summary>
        /// Builds a fingerprint of the by-value attachments from metadata alone, without reading
        /// their content. A content change that keeps the same name, size and minute-level
        /// modification time therefore gives the same value.
        /// </summary>
        public int GetAttachmentsHashCode() {
            // Starts at 0, so an item without by-value attachments always hashes to 0.
            int result = 0;
            // Combines the name, size and time hashes of each by-value attachment with XOR, so the
            // result does not depend on attachment order. Equal values cancel each other out: two
            // identical attachments together contribute 0, the same as having neither.
            foreach (RDOAttachment attachment in item.Attachments) {
                if (attachment.Type == rdoAttachmentType.olByValue) {
                    result ^= attachment.FileName.GetHashCode();
                    result ^= attachment.FileSize.GetHashCode();
                    // The time is formatted to whole minutes with a two-digit year. A change
                    // within the same minute leaves the hash unchanged; for example 14:05:10 and
                    // 14:05:50 both format to the same text.
                    result ^= attachment.LastModificationTime.ToString("dd.MM.yy HH:mm").GetHashCode();
                }
            }
            return result;

        }

        /// <summary>
        /// Retrieve a userfield property
        /// </summary>
        /// <param name="userfieldProperties"></param>
        /// <returns></returns>
        public object GetUserPropertyValue(UserFieldProperties userfieldProperties) {
            // The doubled braces are string.Format escapes and become single braces, so the path
            // holds the braced GUID followed by the user field name as given. RefId and
            // ContactPicturePath use the same namespace, so a user field with one of those
            // internal names would read the same value.
            return item[string.Format("http://schemas.microsoft.com/mapi/string/{{00020329-0000-0000-C000-000000000046}}/{0}", userfieldProperties.Name)];
        }

        /// <summary>
        /// Sets a userfield property
        /// </summary>
        /// <param name="userfieldProperties"></param>
        /// <param name="value"></param>
        /// <param name="method"></param>
        public void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method) {
            // SetOnlyNamedMapiProperty writes a raw named MAPI property and bypasses the
            // UserProperties collection. Every other method goes through UserProperties.Add and
            // passes true for its third argument only for AddToFolderFields. That path casts
            // UserPropertyType to rdoUserPropertyType by number, so the two enums must agree
            // numerically.
            if (method == UserPropertyAddMethod.SetOnlyNamedMapiProperty) {
                // Resolves the user field name in the same namespace GetUserPropertyValue reads to
                // a property tag. The type code chosen below is then combined into that tag.
                int id = item.GetIDsFromNames(@"{00020329-0000-0000-C000-000000000046}", userfieldProperties.Name);
                // low order 12 bits of ulType for PtypString8 = 30, PtypLong = 3, PtypBoolean = 11, PtypBinary = 258, PtypTime = 64
                int type = 0;
                // Some Outlook types share a code here: olNumber and olPercent both map to 5, and
                // olDuration and olInteger both map to 3. A type not listed keeps 0, so the tag is
                // used exactly as GetIDsFromNames returned it.
                switch (userfieldProperties.Type) {
                    case UserPropertyType.olText:
                        type = 30; // PtypString8
                        break;
                    case UserPropertyType.olNumber:
                        type = 5; // PtypDouble
                        break;
                    case UserPropertyType.olDateTime:
                        type = 64; // PtypTime
                        break;
                    case UserPropertyType.olYesNo:
                        type = 11; // PtypBoolean
                        break;
                    case UserPropertyType.olDuration:
                        type = 3; // PtypLong
                        break;
                    case UserPropertyType.olKeywords:
                        type = 4126; // PtypMultiValueString8
                        break;
                    case UserPropertyType.olPercent:
                        type = 5; // PtypDouble
                        break;
                    case UserPropertyType.olCurrency:
                        type = 6; // PtypCurrency
                        break;
                    case UserPropertyType.olInteger:
                        type = 3; // PtypLong
                        break;
                    default:
                        break;
                }

                // The bitwise OR places the type code in the tag's low bits. For example, a tag
                // whose low bits are clear, combined with 30 for olText, ends in 30, and the value
                // is then written under that combined tag.
                int ulType = id | type;
                // The value is written as given. No conversion to the chosen MAPI type happens
                // here, so the caller must pass a value that fits it.
                item[ulType] = value;
            } else {
                ((IRDOUserProperties)this.item.UserProperties).Add(userfieldProperties.Name,
                    (rdoUserPropertyType)userfieldProperties.Type,
                    method == UserPropertyAddMethod.AddToFolderFields, userfieldProperties.DisplayFormat).Value = value;
            }
        }

        public void Delete(DeleteFlag flag) {
            // Starts as a soft delete, so a DeleteFlag not matched below still soft-deletes
            // instead of throwing.
            redDeleteFlags flags = redDeleteFlags.dfSoftDelete;
            switch (flag) {
                case DeleteFlag.SoftDelete:
                    flags = redDeleteFlags.dfSoftDelete;
                    break;
                case DeleteFlag.MoveToDeletedItem:
                    flags = redDeleteFlags.dfMoveToDeletedItems;
                    break;
                case DeleteFlag.HardDelete:
                    flags = redDeleteFlags.dfHardDelete;
                    break;
                default:
                    break;
            }
            item.Delete(flags);
        }

        /// <summary>
        /// Commit all changes to the repository. If an error occurs then call Refresh
        /// </summary>
        public void Save() {
                // Contact post-processing runs only when the message class starts with IPM.Contact
                // and the object really is an RDOContactItem. The type test guards the cast below.
                // A class that merely extends the prefix passes the prefix test as well.
                if (item.MessageClass != null && item.MessageClass.StartsWith("IPM.Contact") && item is RDOContactItem) {
                    RDOContactItem contact = (RDOContactItem)item;
                    // Rebuilds each full address from its components only when a component was
                    // written and the full address was not. For example, a sync that sets
                    // BusinessAddressCity and BusinessAddressStreet but not BusinessAddress gets a
                    // new BusinessAddress from ContactFieldsHelper. A sync that also sets
                    // BusinessAddress keeps the text it supplied.
                    if (!businessAddressIsSet && businessAddressFieldIsSet) {
                        contact.BusinessAddress = ContactFieldsHelper.GetAddressString(contact, AddressKind.Business);
                    }
                    if (!homeAddressIsSet && homeAddressFieldIsSet) {
                        contact.HomeAddress = ContactFieldsHelper.GetAddressString(contact, AddressKind.Home);
                    }
                    if (!otherAddressIsSet && otherAddressFieldIsSet) {
                        contact.OtherAddress = ContactFieldsHelper.GetAddressString(contact, AddressKind.Other);
                    }
                    // FileAs is rebuilt from the contact's current name fields only for file-under
                    // values 4 and 5; any other value leaves FileAs untouched. This runs after the
                    // address step and before item.Save, so the computed text is saved together
                    // with everything else.
                    if (fileUnderIdReplacement == 4 || fileUnderIdReplacement == 5) {
                        string fileAsId = string.Empty;
                        if (fileUnderIdReplacement == 4) {
                            // Layout for 4: last name, then a comma and a space, then the first
                            // name joined directly to the middle name, then CR LF and the company.
                            // With Last, First, Mid and Co this gives Last, FirstMid followed by
                            // CR LF and Co.
                            fileAsId = string.Format("{0}, {1}{2}\r\n{3}", contact.LastName, contact.FirstName, contact.MiddleName, contact.CompanyName);
                        } else if (fileUnderIdReplacement == 5) {
                            // Layout for 5 puts the company first, followed by a space and CR LF,
                            // then the name part laid out as for 4: Co, a space, CR LF, and Last,
                            // FirstMid.
                            fileAsId = string.Format("{3} \r\n{0}, {1}{2}", contact.LastName, contact.FirstName, contact.MiddleName, contact.CompanyName);
                        }
                        // Trim strips spaces, commas and line-break characters only at the two
                        // ends. Empty parts at the edges vanish, but separators in the middle
                        // stay. For 5 with no company the result is Last, FirstMid. For 4 with no
                        // last name the result is First, then CR LF and Co. All parts empty gives
                        // an empty FileAs.
                        fileAsId = fileAsId.Trim(new char[] { ' ', ',', '\r', '\n' });
                        contact.FileAs = fileAsId;
                    }

                }

            item.Save();
        }

        /// <summary>
        /// Reads one mapped field. The message is cast to the RDO type of the chosen branch, and
        /// the cast throws InvalidCastException if the object is of another kind. A field name not
        /// handled in its branch falls through to the final return null, so an unknown mapping
        /// reads as null instead of failing.
        /// </summary>
        public object GetPropertyValue(OutlookFieldProperties fieldProperties) {
            string fieldName = fieldProperties.FieldName;
            int itemType = (int)fieldProperties.ItemType;
            // Passed by ref so the helper can replace the configured type with one derived from
            // the message class before the switch runs.
            MapiHelpers.ModifiyTypeIfNeeded(item.MessageClass, ref itemType);

            switch (itemType) {
                case (int)OlObjectClass.olContact: // Contacts
                    RDOContactItem contact = (RDOContactItem)item;
                    // Most contact names read the RDOContactItem member of the same name. Only the
                    // cases noted below do more than that.
                    switch (fieldName) {
                        // RefId and ContactPicturePath are kept in named string properties of the
                        // contact instead of built-in fields. The as-cast yields null for a
                        // missing value or one that is not a string.
                        case "RefId":
                            return item["http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/OutlookSyncDbRefId"] as string;
                        // Returns picture bytes only when the contact reports HasPicture and has
                        // an attachment whose file name starts with ContactPicture followed by a
                        // dot. The first such attachment wins. In every other case the code breaks
                        // out of the switch and the method returns null.
                        case "ContactPicture":
                            if (contact.HasPicture) {
                                RDOAttachment attachment = null;
                                foreach (RDOAttachment attach in contact.Attachments) {
                                    if (attach.FileName.StartsWith("ContactPicture.")) {
                                        attachment = attach;
                                        break;
                                    }
                                }
                                if (attachment != null) {
                                    return attachment.AsArray;
                                }
                            }
                            break;
                        case "ContactPicturePath":
                            return item["http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/OutlookSyncDbContactPicturePath"] as string;
                        case "Anniversary":
                            return contact.Anniversary;
                        case "AssistantName":
                            return contact.AssistantName;
                        case "AssistantTelephoneNumber":
                            return contact.AssistantTelephoneNumber;
                        case "Birthday":
                            return contact.Birthday;
                        case "Business2TelephoneNumber":
                            return contact.Business2TelephoneNumber;
                        case "BusinessAddress":
                            return contact.BusinessAddress;
                        case "BusinessAddressCity":
                            return contact.BusinessAddressCity;
                        case "BusinessAddressCountry":
                            return contact.BusinessAddressCountry;
                        case "BusinessAddressPostalCode":
                            return contact.BusinessAddressPostalCode;
                        case "BusinessAddressPostOfficeBox":
                            return contact.BusinessAddressPostOfficeBox;
                        case "BusinessAddressState":
                            return contact.BusinessAddressState;
                        case "BusinessAddressStreet":
                            return contact.BusinessAddressStreet;
                        case "BusinessFaxNumber":
                            return contact.BusinessFaxNumber;
                        case "BusinessHomePage":
                            return contact.BusinessHomePage;
                        case "BusinessTelephoneNumber":
                            return contact.BusinessTelephoneNumber;
                        case "CallbackTelephoneNumber":
                            return contact.CallbackTelephoneNumber;
                        case "CarTelephoneNumber":
                            return contact.CarTelephoneNumber;
                        case "Children":
                            return contact.Children;
                        case "CompanyAndFullName":
                            return contact.CompanyAndFullName;
                        case "CompanyLastFirstNoSpace":
                            return contact.CompanyLastFirstNoSpace;
                        case "CompanyLastFirstSpaceOnly":
                            return contact.CompanyLastFirstSpaceOnly;
                        case "CompanyMainTelephoneNumber":
                            return contact.CompanyMainTelephoneNumber;
                        case "CompanyName":
                            return contact.CompanyName;
                        case "ComputerNetworkName":
                            return contact.ComputerNetworkName;
                        case "ContactAccount":
                            return contact.ContactAccount;
                        case "CustomerID":
                            return contact.CustomerID;
                        case "Department":
                            return contact.Department;
                        case "Email1Address":
                            return contact.Email1Address;
                        case "Email1AddressType":
                            return contact.Email1AddressType;
                        case "Email1DisplayName":
                            return contact.Email1DisplayName;
                        case "Email1EntryID":
                            return contact.Email1EntryID;
                        case "Email2Address":
                            return contact.Email2Address;
                        case "Email2AddressType":
                            return contact.Email2AddressType;
                        case "Email2DisplayName":
                            return contact.Email2DisplayName;
                        case "Email2EntryID":
                            return contact.Email2EntryID;
                        case "Email3Address":
                            return contact.Email3Address;
                        case "Email3AddressType":
                            return contact.Email3AddressType;
                        case "Email3DisplayName":
                            return contact.Email3DisplayName;
                        case "Email3EntryID":
                            return contact.Email3EntryID;
                        case "FileAs":
                            return contact.FileAs;
                        // Both names read the contact's stored FileUnderId. Reading
                        // FileUnderIdReplacement therefore returns the enum value on the contact,
                        // not the number last written to the private field.
                        case "FileUnderId":
                        case "FileUnderIdReplacement":
                            return contact.FileUnderId;
                        case "FirstName":
                            return contact.FirstName;
                        case "FTPSite":
                            return contact.FTPSite;
                        case "FullName":
                            return contact.FullName;
                        case "FullNameAndCompany":
                            return contact.FullNameAndCompany;
                        case "Gender":
                            return contact.Gender;
                        case "GovernmentIDNumber":
                            return contact.GovernmentIDNumber;
                        case "HasPicture":
                            return contact.HasPicture;
                        case "Hobby":
                            return contact.Hobby;
                        case "Home2TelephoneNumber":
                            return contact.Home2TelephoneNumber;
                        case "HomeAddress":
                            return contact.HomeAddress;
                        case "HomeAddressCity":
                            return contact.HomeAddressCity;
                        case "HomeAddressCountry":
                            return contact.HomeAddressCountry;
                        case "HomeAddressPostalCode":
                            return contact.HomeAddressPostalCode;
                        case "HomeAddressPostOfficeBox":
                            return contact.HomeAddressPostOfficeBox;
                        case "HomeAddressState":
                            return contact.HomeAddressState;
                        case "HomeAddressStreet":
                            return contact.HomeAddressStreet;
                        case "HomeFaxNumber":
                            return contact.HomeFaxNumber;
                        case "HomeTelephoneNumber":
                            return contact.HomeTelephoneNumber;
                        case "IMAddress":
                            return contact.IMAddress;
                        case "Initials":
                            return contact.Initials;
                        case "InternetFreeBusyAddress":
                            return contact.InternetFreeBusyAddress;
                        case "ISDNNumber":
                            return contact.ISDNNumber;
                        case "JobTitle":
                            return contact.JobTitle;
                        case "Journal":
                            return contact.Journal;
                        case "Language":
                            return contact.Language;
                        case "LastFirstAndSuffix":
                            return contact.LastFirstAndSuffix;
                        case "LastFirstNoSpace":
                            return contact.LastFirstNoSpace;
                        case "LastFirstNoSpaceAndSuffix":
                            return contact.LastFirstNoSpaceAndSuffix;
                        case "LastFirstNoSpaceCompany":
                            return contact.LastFirstNoSpaceCompany;
                        case "LastFirstSpaceOnly":
                            return contact.LastFirstSpaceOnly;
                        case "LastFirstSpaceOnlyCompany":
                            return contact.LastFirstSpaceOnlyCompany;
                        case "LastName":
                            return contact.LastName;
                        case "LastNameAndFirstName":
                            return contact.LastNameAndFirstName;
                        case "MailingAddress":
                            return contact.MailingAddress;
                        case "MailingAddressCity":
                            return contact.MailingAddressCity;
                        case "MailingAddressCountry":
                            return contact.MailingAddressCountry;
                        case "MailingAddressPostalCode":
                            return contact.MailingAddressPostalCode;
                        case "MailingAddressPostOfficeBox":
                            return contact.MailingAddressPostOfficeBox;
                        case "MailingAddressState":
                            return contact.MailingAddressState;
                        case "MailingAddressStreet":
                            return contact.MailingAddressStreet;
                        case "ManagerName":
                            return contact.ManagerName;
                        case "MiddleName":
                            return contact.MiddleName;
                        case "MobileTelephoneNumber":
                            return contact.MobileTelephoneNumber;
                        case "NetMeetingAlias":
                            return contact.NetMeetingAlias;
                        case "NetMeetingServer":
                            return contact.NetMeetingServer;
                        case "NickName":
                            return contact.NickName;
                        case "OfficeLocation":
                            return contact.OfficeLocation;
                        case "OrganizationalIDNumber":
                            return contact.OrganizationalIDNumber;
                        case "OtherAddress":
                            return contact.OtherAddress;
                        case "OtherAddressCity":
                            return contact.OtherAddressCity;
                        case "OtherAddressCountry":
                            return contact.OtherAddressCountry;
                        case "OtherAddressPostalCode":
                            return contact.OtherAddressPostalCode;
                        case "OtherAddressPostOfficeBox":
                            return contact.OtherAddressPostOfficeBox;
                        case "OtherAddressState":
                            return contact.OtherAddressState;
                        case "OtherAddressStreet":
                            return contact.OtherAddressStreet;
                        case "OtherFaxNumber":
                            return contact.OtherFaxNumber;
                        case "OtherTelephoneNumber":
                            return contact.OtherTelephoneNumber;
                        case "PagerNumber":
                            return contact.PagerNumber;
                        case "PersonalHomePage":
                            return contact.PersonalHomePage;
                        case "PrimaryTelephoneNumber":
                            return contact.PrimaryTelephoneNumber;
                        case "Profession":
                            return contact.Profession;
                        case "RadioTelephoneNumber":
                            return contact.RadioTelephoneNumber;
                        case "ReferredBy":
                            return contact.ReferredBy;
                        case "SelectedMailingAddress":
                            return contact.SelectedMailingAddress;
                        case "Spouse":
                            return contact.Spouse;
                        case "Suffix":
                            return contact.Suffix;
                        case "TelexNumber":
                            return contact.TelexNumber;
                        case "Title":
                            return contact.Title;
                        case "TTYTDDTelephoneNumber":
                            return contact.TTYTDDTelephoneNumber;
                        case "User1":
                            return contact.User1;
                        case "User2":
                            return contact.User2;
                        case "User3":
                            return contact.User3;
                        case "User4":
                            return contact.User4;
                        case "WebPage":
                            return contact.WebPage;
                        case "YomiCompanyName":
                            return contact.YomiCompanyName;
                        case "YomiFirstName":
                            return contact.YomiFirstName;
                        case "YomiLastName":
                            return contact.YomiLastName;
                    }
                    break;
                // For appointments, the three DevExpress-named fields are produced by the
                // converter classes from the appointment's recurrence pattern and reminder data
                // instead of from a single member.
                case (int)OlObjectClass.olAppointment: // Appointment
                    RDOAppointmentItem appointment = (RDOAppointmentItem)item;
                    switch (fieldName) {
                        case "DevExpressBlobRecurrenceInfo":
                            return DevExpressBlobConvert.ConvertRecurrencePatternToBlob(appointment);
                        case "DevExpressXmlRecurrenceInfo":
                            return DevExpressXmlConvert.ConvertRecurrencePatternToXml(appointment);
                        case "DevExpressXmlReminder":
                            return DevExpressXmlConvert.ConvertReminderPropertiesToXml(appointment);
                        case "DevExpressBinSchedulerOptions":
                            // Packs two flags into an int whose bit 2 is always set: bit 1 marks
                            // an all-day event and bit 4 a set reminder. An all-day appointment
                            // with a reminder gives 7, one with neither gives 2. SetPropertyValue
                            // reads back only bits 1 and 4.
                            int value1 = 2;
                            if (appointment.AllDayEvent == true) value1 = value1 | 1;
                            if (appointment.ReminderSet == true) value1 = value1 | 4;
                            return value1;
                        case "ApptColor":
                            // Read through a named property path by id instead of a typed member.
                            // The value comes back in whatever type the store holds, without a
                            // cast.
                            return item["http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82140003"];
                        case "Organizer":
                            return appointment.Organizer;
                        case "RequiredAttendees":
                            return appointment.RequiredAttendees;
                        case "OptionalAttendees":
                            return appointment.OptionalAttendees;
                        case "Resources":
                            return appointment.Resources;

                        case "AllDayEvent":
                            return appointment.AllDayEvent;
                        case "BusyStatus":
                            return appointment.BusyStatus;
                        case "Duration":
                            return appointment.Duration;
                        case "End":
                            return appointment.End;
                        case "EndInEndTimeZone":
                            return appointment.EndInEndTimeZone;
                        case "EndUTC":
                            return appointment.EndUTC;
                        case "GlobalAppointmentID":
                            return appointment.GlobalAppointmentID;
                        case "IsOnlineMeeting":
                            return appointment.IsOnlineMeeting;
                        case "IsRecurring":
                            return appointment.IsRecurring;
                        case "Location":
                            return appointment.Location;
                        case "MeetingStatus":
                            return appointment.MeetingStatus;
                        case "MeetingWorkspaceURL":
                            return appointment.MeetingWorkspaceURL;
                        case "NetMeetingAutoStart":
                            return appointment.NetMeetingAutoStart;
                        case "NetMeetingDocPathName":
                            return appointment.NetMeetingDocPathName;
                        case "NetMeetingOrganizerAlias":
                            return appointment.NetMeetingOrganizerAlias;
                        case "NetMeetingServer":
                            return appointment.NetMeetingServer;
                        case "NetMeetingType":
                            return appointment.NetMeetingType;
                        case "NetShowURL":
                            return appointment.NetShowURL;
                        case "RecurrenceState":
                            return appointment.RecurrenceState;
                        case "ReminderMinutesBeforeStart":
                            return appointment.ReminderMinutesBeforeStart;
                        case "ReplyTime":
                            return appointment.ReplyTime;
                        case "ResponseRequested":
                            return appointment.ResponseRequested;
                        case "ResponseStatus":
                            return appointment.ResponseStatus;
                        case "SendAsICal":
                            return appointment.SendAsICal;
                        case "Start":
                            return appointment.Start;
                        case "StartInStartTimeZone":
                            return appointment.StartInStartTimeZone;
                        case "StartUTC":
                            return appointment.StartUTC;
                        default:
                            break;
                    }
                    break;
                // Task fields map one to one onto RDOTaskItem members. Ownership reads the member
                // named Ownership_.
                case (int)OlObjectClass.olTask: // Task
                    RDOTaskItem task = (RDOTaskItem)item;
                    switch (fieldName) {
                        case "ActualWork":
                            return task.ActualWork;
                        case "CardData":
                            return task.CardData;
                        case "Complete":
                            return task.Complete;
                        case "ContactNames":
                            return task.ContactNames;
                        case "DateCompleted":
                            return task.DateCompleted;
                        case "DelegationState":
                            return task.DelegationState;
                        case "Delegator":
                            return task.Delegator;
                        case "DueDate":
                            return task.DueDate;
                        case "IsRecurring":
                            return task.IsRecurring;
                        case "Ordinal":
                            return task.Ordinal;
                        case "Owner":
                            return task.Owner;
                        case "Ownership":
                            return task.Ownership_;
                        case "PercentComplete":
                            return task.PercentComplete;
                        case "RecurrenceState":
                            return task.RecurrenceState;
                        case "Role":
                            return task.Role;
                        case "SchedulePlusPriority":
                            return task.SchedulePlusPriority;
                        case "StartDate":
                            return task.StartDate;
                        case "Status":
                            return task.Status;
                        case "StatusOnCompletionRecipients":
                            return task.StatusOnCompletionRecipients;
                        case "StatusUpdateRecipients":
                            return task.StatusUpdateRecipients;
                        case "TeamTask":
                            return task.TeamTask;
                        case "TotalWork":
                            return task.TotalWork;
                        default:
                            break;
                    }
                    break;
                // Note color, size and position are returned exactly as RDONoteItem reports them.
                case (int)OlObjectClass.olNote: // Notes
                    RDONoteItem note = (RDONoteItem)item;
                    switch (fieldName) {
                        case "Color":
                            return note.Color;
                        case "Height":
                            return note.Height;
                        case "Left":
                            return note.Left;
                        case "Top":
                            return note.Top;
                        case "Width":
                            return note.Width;
                        default:
                            break;
                    }
                    break;
                case (int)OlObjectClass.olJournal: // Journal entry
                    RDOJournalItem journal = (RDOJournalItem)item;
                    switch (fieldName) {
                        case "ContactNames":
                            return journal.ContactNames;
                        case "DocPosted":
                            return journal.DocPosted;
                        case "DocPrinted":
                            return journal.DocPrinted;
                        case "DocRouted":
                            return journal.DocRouted;
                        case "DocSaved":
                            return journal.DocSaved;
                        case "Duration":
                            return journal.Duration;
                        case "End":
                            return journal.End;
                        case "Start":
                            return journal.Start;
                        case "Type":
                            // The journal Type comes from a named property. SetPropertyValue
                            // writes the JournalType description to this same path, so the two
                            // sides round-trip through it.
                            return item["http://schemas.microsoft.com/mapi/id/{0006200A-0000-0000-C000-000000000046}/8712001F"];
                        default:
                            break;
                    }
                    break;
                // Every item type not matched above, including mail and any unrecognized type,
                // uses RDOMail members directly without a cast.
                default: // MailItem
                    switch (fieldName) {
                        case "HasAttachments":
                            // Counts all attachments, not only the by-value ones the Attachments
                            // property exposes. An item that holds only other kinds of attachments
                            // still reports true.
                            return item.Attachments.Count > 0;
                        case "LinkId":
                            // Uses only the first link, because collections here are indexed from
                            // 1. The profile's link settings translate that link's EntryID into
                            // the link id stored for sync. With no links the code breaks out and
                            // the method returns null.
                            if (item.Links.Count > 0) {
                                string entryId = item.Links.Item(1).EntryID;
                                return this.connector.Profile.ContactLinkSettings.GetLinkIdFromEntryId(entryId);
                            }
                            break;
                        case "ToEmailAddresses":
                        case "CcEmailAddresses":
                        case "BccEmailAddresses":
                            int addrType;
                            // Maps the field name to a recipient type. The default label shares
                            // the To case, but the outer case labels only let the three
                            // address-list names reach this switch.
                            switch (fieldName) {
                                case "ToEmailAddresses":
                                default:
                                    addrType = (int)RecipType.olTo;
                                    break;
                                case "CcEmailAddresses":
                                    addrType = (int)RecipType.olCC;
                                    break;
                                case "BccEmailAddresses":
                                    addrType = (int)RecipType.olBCC;
                                    break;
                            }
                            RDORecipients recipients = item.Recipients;
                            string stringValue = null;
                            // Joins the addresses of all recipients of that type with semicolons.
                            // Appending to a null string starts from empty, and the trailing
                            // semicolon is cut afterwards. For recipients To a, Cc b, To c,
                            // ToEmailAddresses gives a;c. With no recipients, or none of that
                            // type, the result stays null.
                            if (recipients != null && recipients.Count > 0) {
                                foreach (RDORecipient recipient in recipients) {
                                    if (recipient.Type == addrType) {
                                        stringValue += recipient.Address + ";";
                                    }
                                }
                                if (stringValue != null && stringValue.EndsWith(";")) {
                                    stringValue = stringValue.Substring(0, stringValue.Length - 1);
                                }
                            }
                            return stringValue;
                        case "ToRecipientEmailAddress":
                            // Returns the address of recipient 1 whatever its type. An item
                            // without recipients breaks out and gets null from the final return.
                            if (item != null && item.Recipients != null && item.Recipients.Count > 0) {
                                return item.Recipients[1].Address;
                            }
                            break;
                        case "RTFBodyCompressed":
                            // The compressed RTF body is read through a raw property tag path and
                            // arrives as an object array of boxed bytes. Each element is unboxed
                            // into a byte array, and an element that is not a boxed byte makes the
                            // unboxing throw. A missing value or any non-array gives null.
                            object[] data = item["http://schemas.microsoft.com/mapi/proptag/0x10090102"] as object[];
                            if (data != null) {
                                return data.Select(x => (byte)x).ToArray();
                            }
                            return null;
                        case "AlternateRecipientAllowed":
                            return item.AlternateRecipientAllowed;
                        case "AutoForwarded":
                            return item.AutoForwarded;
                        case "BCC":
                            return item.BCC;
                        case "BillingInformation":
                            return item.BillingInformation;
                        case "Body":
                            return item.Body;
                        case "BodyFormat":
                            return item.BodyFormat;
                        case "Categories":
                            return item.Categories;
                        case "CC":
                            return item.CC;
                        case "Companies":
                            return item.Companies;
                        case "ConversationIndex":
                            return item.ConversationIndex;
                        case "ConversationTopic":
                            return item.ConversationTopic;
                        case "CreationTime":
                            return item.CreationTime;
                        case "DeferredDeliveryTime":
                            return item.DeferredDeliveryTime;
                        case "DeleteAfterSubmit":
                            return item.DeleteAfterSubmit;
                        case "EntryID":
                            return item.EntryID;
                        case "ExpiryTime":
                            return item.ExpiryTime;
                        case "FlagDueBy":
                            return item.FlagDueBy;
                        case "FlagIcon":
                            return item.FlagIcon;
                        case "FlagRequest":
                            return item.FlagRequest;
                        case "FlagStatus":
                            return item.FlagStatus;
                        case "HidePaperClip":
                            return item.HidePaperClip;
                        case "HTMLBody":
                            return item.HTMLBody;
                        case "Importance":
                            return item.Importance;
                        case "InternetCodepage":
                            return item.InternetCodepage;
                        case "LastModificationTime":
                            return item.LastModificationTime;
                        case "LastModifierName":
                            // LastModifierName has no typed member in this mapping, so it is read
                            // through a property tag path.
                            return item["http://schemas.microsoft.com/mapi/proptag/0x3FFA001F"];
                        case "MessageClass":
                            return item.MessageClass;
                        case "Mileage":
                            return item.Mileage;
                        case "NoAging":
                            return item.NoAging;
                        case "OriginatorDeliveryReportRequested":
                            return item.OriginatorDeliveryReportRequested;
                        case "OutlookInternalVersion":
                            return item.OutlookInternalVersion;
                        case "OutlookVersion":
                            return item.OutlookVersion;
                        case "ReadReceiptRequested":
                            return item.ReadReceiptRequested;
                        case "ReceivedByEntryID":
                            return item.ReceivedByEntryID;
                        case "ReceivedByName":
                            return item.ReceivedByName;
                        case "ReceivedOnBehalfOfEntryID":
                            return item.ReceivedOnBehalfOfEntryID;
                        case "ReceivedOnBehalfOfName":
                            return item.ReceivedOnBehalfOfName;
                        case "ReceivedTime":
                            return item.ReceivedTime;
                        case "RecipientReassignmentProhibited":
                            return item.RecipientReassignmentProhibited;
                        case "ReminderOverrideDefault":
                            return item.ReminderOverrideDefault;
                        case "ReminderPlaySound":
                            return item.ReminderPlaySound;
                        case "ReminderSet":
                            return item.ReminderSet;
                        case "ReminderSoundFile":
                            return item.ReminderSoundFile;
                        case "ReminderTime":
                            return item.ReminderTime;
                        case "ReplyRecipientNames":
                            return item.ReplyRecipientNames;
                        case "RTFBody":
                            return item.RTFBody;
                        case "SenderEmailAddress":
                            return item.SenderEmailAddress;
                        case "SenderEmailType":
                            return item.SenderEmailType;
                        case "SenderEntryID":
                            return item.SenderEntryID;
                        case "SenderName":
                            return item.SenderName;
                        case "Sensitivity":
                            return item.Sensitivity;
                        case "Sent":
                            return item.Sent;
                        case "SentOn":
                            return item.SentOn;
                        case "SentOnBehalfOfEmailAddress":
                            return item.SentOnBehalfOfEmailAddress;
                        case "SentOnBehalfOfEmailType":
                            return item.SentOnBehalfOfEmailType;
                        case "SentOnBehalfOfEntryID":
                            return item.SentOnBehalfOfEntryID;
                        case "SentOnBehalfOfName":
                            return item.SentOnBehalfOfName;
                        case "Size":
                            return item.Size;
                        case "Subject":
                            return item.Subject;
                        case "Submitted":
                            return item.Submitted;
                        case "To":
                            return item.To;
                        case "UnRead":
                            return item.UnRead;
                        case "VotingOptions":
                            return item.VotingOptions;
                        default:
                            break;
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Writes one mapped field and chooses the branch the same way GetPropertyValue does.
        /// Values pass through Convert, so null becomes an empty string, 0 or false. For a DateTime
        /// member null becomes DateTime.MinValue unless the case substitutes its fixed date. Names
        /// without a case in their branch are ignored without error, and some readable fields, such
        /// as Organizer or a task's IsRecurring, have no case here.
        /// </summary>
        public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value) {
            string fieldName = fieldProperties.FieldName;
            int itemType = (int)fieldProperties.ItemType;
            MapiHelpers.ModifiyTypeIfNeeded(item.MessageClass, ref itemType);
            // Unlike GetPropertyValue, each case casts item on its own, so a field name without a
            // case never touches the item and cannot fail the cast.
            switch (itemType) {
                case (int)OlObjectClass.olContact: // Contact
                    switch (fieldName) {
                        // Stored as text in the same named property that GetPropertyValue reads
                        // for RefId.
                        case "RefId":
                            string refIdAsString = Convert.ToString(value);
                            item["http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/OutlookSyncDbRefId"] = refIdAsString;
                            break;
                        // Keeps the number for Save and also writes it to FileUnderId through an
                        // enum cast. For 4 or 5, Save replaces FileAs with text built from the
                        // name fields, so those fields must already be set on the contact when
                        // Save runs.
                        case "FileUnderIdReplacement":
                            fileUnderIdReplacement = Convert.ToInt32(value);
                            ((RDOContactItem)item).FileUnderId = (rdoFileUnderId)fileUnderIdReplacement;
                            break;
                        case "ContactPicturePath":
                            // Wraps the whole picture import so that any failure, such as a
                            // missing file, an unreadable image or a store error, is logged as a
                            // contact picture warning. The sync of the other fields then
                            // continues.
                            try {
                                string picturePath = Convert.ToString(value);
                                // A null value becomes an empty string through Convert.ToString,
                                // so both null and an empty path remove the contact's picture
                                // instead of loading one.
                                if (!string.IsNullOrEmpty(picturePath)) {
                                    // GetTempFileName creates an empty file, which is deleted at
                                    // once. Only its unique name is reused, with a .jpg extension,
                                    // as the path for the thumbnail.
                                    string tempfile = System.IO.Path.GetTempFileName();
                                    System.IO.File.Delete(tempfile);
                                    string thumbnailFile = System.IO.Path.ChangeExtension(tempfile, ".jpg");
                                    // The bitmap loaded from the source path is disposed before
                                    // AddPicture runs, so the source image is no longer held open
                                    // while the thumbnail is attached.
                                    using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(picturePath)) {
                                        FileHelpers.CreateThumbnailBitmap(bitmap, thumbnailFile);
                                    }
                                    ((RDOContactItem)item).AddPicture(thumbnailFile);
                                    // Records the caller's original path, not the thumbnail path,
                                    // so reading ContactPicturePath later returns the value the
                                    // caller supplied.
                                    item["http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/OutlookSyncDbContactPicturePath"] = picturePath;
                                    // The thumbnail file is removed right after AddPicture, so the
                                    // picture must already be stored on the contact by this point.
                                    System.IO.File.Delete(thumbnailFile);
                                } else {
                                    ((RDOContactItem)item).RemovePicture();
                                }
                            } catch (Exception e) {
                                this.connector.Profile.LogWriter.WriteWithRef(Properties.Resources.ImportPictureError, e, EventIdType.ContactPicturePathWarning);
                            }
                            break;
                        // Records the path text only. No image is loaded, and the current picture
                        // stays as it is.
                        case "ContactPicturePathEntry":
                            string contactPicturePathEntry = Convert.ToString(value);
                            item["http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/OutlookSyncDbContactPicturePath"] = contactPicturePathEntry;
                            break;
                        case "ContactPicture":
                            try {
                                // A null value removes the picture. Otherwise the value must be a
                                // byte array; any other type makes the cast throw, and the catch
                                // below logs it. Unlike ContactPicturePath, this case records no
                                // path property.
                                if (value != null) {
                                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                                        byte[] array = (byte[])value;
                                        stream.Write(array, 0, array.Length);
                                        // Uses the same temp-name approach as ContactPicturePath:
                                        // the code only needs a fresh .jpg path, not the empty
                                        // file GetTempFileName creates.
                                        string filename = System.IO.Path.GetTempFileName();
                                        System.IO.File.Delete(filename);
                                        string thumbnailFile = System.IO.Path.ChangeExtension(filename, ".jpg");

                                        // Decodes the image from the in-memory copy of the bytes.
                                        // FileHelpers.CreateThumbnailBitmap then writes a scaled
                                        // version to the temp path that AddPicture reads.
                                        using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(stream)) {
                                            FileHelpers.CreateThumbnailBitmap(bitmap, thumbnailFile);
                                        }
                                        ((RDOContactItem)item).AddPicture(thumbnailFile);
                                        System.IO.File.Delete(thumbnailFile);
                                    }
                                } else {
                                    ((RDOContactItem)item).RemovePicture();
                                }
                            } catch (Exception e) {
                                this.connector.Profile.LogWriter.WriteWithRef(Properties.Resources.ImportPictureError, e, EventIdType.ContactPicturePathWarning);
                            }
                            break;
                        case "Anniversary":
                            // Null is replaced by the fixed far-future date from the else branch
                            // instead of going through Convert.ToDateTime, which would give
                            // DateTime.MinValue. Birthday and the null-checked appointment, task
                            // and mail dates below follow the same rule.
                            if (value != null) {
                                ((RDOContactItem)item).Anniversary = Convert.ToDateTime(value);
                            } else {
                                ((RDOContactItem)item).Anniversary = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "AssistantName":
                            ((RDOContactItem)item).AssistantName = Convert.ToString(value);
                            break;
                        case "AssistantTelephoneNumber":
                            ((RDOContactItem)item).AssistantTelephoneNumber = Convert.ToString(value);
                            break;
                        case "Birthday":
                            if (value != null) {
                                ((RDOContactItem)item).Birthday = Convert.ToDateTime(value);
                            } else {
                                ((RDOContactItem)item).Birthday = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "Business2TelephoneNumber":
                            ((RDOContactItem)item).Business2TelephoneNumber = Convert.ToString(value);
                            break;
                        // Writing the full address marks it as supplied, so Save will not replace
                        // it with text rebuilt from the components.
                        case "BusinessAddress":
                            ((RDOContactItem)item).BusinessAddress = Convert.ToString(value);
                            businessAddressIsSet = true;
                            break;
                        // Each business address component case marks the business address as
                        // having component data. Save then rebuilds BusinessAddress if the full
                        // string itself was not written.
                        case "BusinessAddressCity":
                            ((RDOContactItem)item).BusinessAddressCity = Convert.ToString(value);
                            businessAddressFieldIsSet = true;
                            break;
                        case "BusinessAddressCountry":
                            ((RDOContactItem)item).BusinessAddressCountry = Convert.ToString(value);
                            businessAddressFieldIsSet = true;
                            break;
                        case "BusinessAddressPostalCode":
                            ((RDOContactItem)item).BusinessAddressPostalCode = Convert.ToString(value);
                            businessAddressFieldIsSet = true;
                            break;
                        // Writes the post office box but sets no flag. Changing only this field
                        // does not trigger the address rebuild in Save.
                        case "BusinessAddressPostOfficeBox":
                            ((RDOContactItem)item).BusinessAddressPostOfficeBox = Convert.ToString(value);
                            break;
                        case "BusinessAddressState":
                            ((RDOContactItem)item).BusinessAddressState = Convert.ToString(value);
                            businessAddressFieldIsSet = true;
                            break;
                        case "BusinessAddressStreet":
                            ((RDOContactItem)item).BusinessAddressStreet = Convert.ToString(value);
                            businessAddressFieldIsSet = true;
                            break;
                        case "BusinessFaxNumber":
                            ((RDOContactItem)item).BusinessFaxNumber = Convert.ToString(value);
                            break;
                        // BusinessHomePage and WebPage are written together both here and in the
                        // WebPage case, so afterwards both hold the same text. When both fields
                        // are mapped, whichever is applied last wins.
                        case "BusinessHomePage":
                            ((RDOContactItem)item).BusinessHomePage = Convert.ToString(value);
                            ((RDOContactItem)item).WebPage = Convert.ToString(value);
                            break;
                        case "BusinessTelephoneNumber":
                            ((RDOContactItem)item).BusinessTelephoneNumber = Convert.ToString(value);
                            break;
                        case "CallbackTelephoneNumber":
                            ((RDOContactItem)item).CallbackTelephoneNumber = Convert.ToString(value);
                            break;
                        case "CarTelephoneNumber":
                            ((RDOContactItem)item).CarTelephoneNumber = Convert.ToString(value);
                            break;
                        case "Children":
                            ((RDOContactItem)item).Children = Convert.ToString(value);
                            break;
                        case "CompanyMainTelephoneNumber":
                            ((RDOContactItem)item).CompanyMainTelephoneNumber = Convert.ToString(value);
                            break;
                        case "CompanyName":
                            ((RDOContactItem)item).CompanyName = Convert.ToString(value);
                            break;
                        case "ComputerNetworkName":
                            ((RDOContactItem)item).ComputerNetworkName = Convert.ToString(value);
                            break;
                        case "ContactAccount":
                            ((RDOContactItem)item).ContactAccount = Convert.ToString(value);
                            break;
                        case "CustomerID":
                            ((RDOContactItem)item).CustomerID = Convert.ToString(value);
                            break;
                        case "Department":
                            ((RDOContactItem)item).Department = Convert.ToString(value);
                            break;
                        case "Email1Address":
                            ((RDOContactItem)item).Email1Address = Convert.ToString(value);
                            break;
                        case "Email1AddressType":
                            ((RDOContactItem)item).Email1AddressType = Convert.ToString(value);
                            break;
                        case "Email1DisplayName":
                            ((RDOContactItem)item).Email1DisplayName = Convert.ToString(value);
                            break;
                        case "Email1EntryID":
                            ((RDOContactItem)item).Email1EntryID = Convert.ToString(value);
                            break;
                        case "Email2Address":
                            ((RDOContactItem)item).Email2Address = Convert.ToString(value);
                            break;
                        case "Email2AddressType":
                            ((RDOContactItem)item).Email2AddressType = Convert.ToString(value);
                            break;
                        case "Email2DisplayName":
                            ((RDOContactItem)item).Email2DisplayName = Convert.ToString(value);
                            break;
                        case "Email2EntryID":
                            ((RDOContactItem)item).Email2EntryID = Convert.ToString(value);
                            break;
                        case "Email3Address":
                            ((RDOContactItem)item).Email3Address = Convert.ToString(value);
                            break;
                        case "Email3AddressType":
                            ((RDOContactItem)item).Email3AddressType = Convert.ToString(value);
                            break;
                        case "Email3DisplayName":
                            ((RDOContactItem)item).Email3DisplayName = Convert.ToString(value);
                            break;
                        case "Email3EntryID":
                            ((RDOContactItem)item).Email3EntryID = Convert.ToString(value);
                            break;
                        case "FileAs":
                            ((RDOContactItem)item).FileAs = Convert.ToString(value);
                            break;
                        // Plain FileUnderId sets the enum but leaves the replacement state
                        // unchanged, so it never triggers the FileAs rebuild in Save.
                        case "FileUnderId":
                            ((RDOContactItem)item).FileUnderId = (rdoFileUnderId)Convert.ToInt32(value);
                            break;
                        case "FirstName":
                            ((RDOContactItem)item).FirstName = Convert.ToString(value);
                            firstName = Convert.ToString(value);
                            break;
                        case "FTPSite":
                            ((RDOContactItem)item).FTPSite = Convert.ToString(value);
                            break;
                        case "FullName":
                            ((RDOContactItem)item).FullName = Convert.ToString(value);
                            break;
                        // Enum members such as Gender, SelectedMailingAddress, BusyStatus and the
                        // task Status are cast straight from the integer. A C# enum cast accepts
                        // any number, so out-of-range values reach the RDO setter as given.
                        case "Gender":
                            ((RDOContactItem)item).Gender = (rdoGender)Convert.ToInt32(value);
                            break;
                        case "GovernmentIDNumber":
                            ((RDOContactItem)item).GovernmentIDNumber = Convert.ToString(value);
                            break;
                        case "Hobby":
                            ((RDOContactItem)item).Hobby = Convert.ToString(value);
                            break;
                        case "Home2TelephoneNumber":
                            ((RDOContactItem)item).Home2TelephoneNumber = Convert.ToString(value);
                            break;
                        // Like BusinessAddress, the full home address marks itself as supplied.
                        // The home component cases below set the component flag that Save checks.
                        case "HomeAddress":
                            ((RDOContactItem)item).HomeAddress = Convert.ToString(value);
                            homeAddressIsSet = true;
                            break;
                        case "HomeAddressCity":
                            ((RDOContactItem)item).HomeAddressCity = Convert.ToString(value);
                            homeAddressFieldIsSet = true;
                            break;
                        case "HomeAddressCountry":
                            ((RDOContactItem)item).HomeAddressCountry = Convert.ToString(value);
                            homeAddressFieldIsSet = true;
                            break;
                        case "HomeAddressPostalCode":
                            ((RDOContactItem)item).HomeAddressPostalCode = Convert.ToString(value);
                            homeAddressFieldIsSet = true;
                            break;
                        // As with the business address, the home post office box is written
                        // without setting the component flag.
                        case "HomeAddressPostOfficeBox":
                            ((RDOContactItem)item).HomeAddressPostOfficeBox = Convert.ToString(value);
                            break;
                        case "HomeAddressState":
                            ((RDOContactItem)item).HomeAddressState = Convert.ToString(value);
                            homeAddressFieldIsSet = true;
                            break;
                        case "HomeAddressStreet":
                            ((RDOContactItem)item).HomeAddressStreet = Convert.ToString(value);
                            homeAddressFieldIsSet = true;
                            break;
                        case "HomeFaxNumber":
                            ((RDOContactItem)item).HomeFaxNumber = Convert.ToString(value);
                            break;
                        case "HomeTelephoneNumber":
                            ((RDOContactItem)item).HomeTelephoneNumber = Convert.ToString(value);
                            break;
                        case "IMAddress":
                            ((RDOContactItem)item).IMAddress = Convert.ToString(value);
                            break;
                        case "Initials":
                            ((RDOContactItem)item).Initials = Convert.ToString(value);
                            break;
                        case "InternetFreeBusyAddress":
                            ((RDOContactItem)item).InternetFreeBusyAddress = Convert.ToString(value);
                            break;
                        case "ISDNNumber":
                            ((RDOContactItem)item).ISDNNumber = Convert.ToString(value);
                            break;
                        case "JobTitle":
                            ((RDOContactItem)item).JobTitle = Convert.ToString(value);
                            break;
                        case "Journal":
                            ((RDOContactItem)item).Journal = Convert.ToBoolean(value);
                            break;
                        case "Language":
                            ((RDOContactItem)item).Language = Convert.ToString(value);
                            break;
                        case "LastName":
                            ((RDOContactItem)item).LastName = Convert.ToString(value);
                            lastName = Convert.ToString(value);
                            break;
                        case "MailingAddress":
                            ((RDOContactItem)item).MailingAddress = Convert.ToString(value);
                            mailingAddressIsSet = true;
                            break;
                        case "MailingAddressCity":
                            ((RDOContactItem)item).MailingAddressCity = Convert.ToString(value);
                            break;
                        case "MailingAddressCountry":
                            ((RDOContactItem)item).MailingAddressCountry = Convert.ToString(value);
                            break;
                        case "MailingAddressPostalCode":
                            ((RDOContactItem)item).MailingAddressPostalCode = Convert.ToString(value);
                            break;
                        case "MailingAddressPostOfficeBox":
                            ((RDOContactItem)item).MailingAddressPostOfficeBox = Convert.ToString(value);
                            break;
                        case "MailingAddressState":
                            ((RDOContactItem)item).MailingAddressState = Convert.ToString(value);
                            break;
                        case "MailingAddressStreet":
                            ((RDOContactItem)item).MailingAddressStreet = Convert.ToString(value);
                            break;
                        case "ManagerName":
                            ((RDOContactItem)item).ManagerName = Convert.ToString(value);
                            break;
                        case "MiddleName":
                            ((RDOContactItem)item).MiddleName = Convert.ToString(value);
                            break;
                        case "MobileTelephoneNumber":
                            ((RDOContactItem)item).MobileTelephoneNumber = Convert.ToString(value);
                            break;
                        case "NetMeetingAlias":
                            ((RDOContactItem)item).NetMeetingAlias = Convert.ToString(value);
                            break;
                        case "NetMeetingServer":
                            ((RDOContactItem)item).NetMeetingServer = Convert.ToString(value);
                            break;
                        case "NickName":
                            ((RDOContactItem)item).NickName = Convert.ToString(value);
                            break;
                        case "OfficeLocation":
                            ((RDOContactItem)item).OfficeLocation = Convert.ToString(value);
                            break;
                        case "OrganizationalIDNumber":
                            ((RDOContactItem)item).OrganizationalIDNumber = Convert.ToString(value);
                            break;
                        // The full other address marks itself as supplied. Its component cases
                        // below raise the matching component flag, except the post office box.
                        case "OtherAddress":
                            ((RDOContactItem)item).OtherAddress = Convert.ToString(value);
                            otherAddressIsSet = true;
                            break;
                        case "OtherAddressCity":
                            ((RDOContactItem)item).OtherAddressCity = Convert.ToString(value);
                            otherAddressFieldIsSet = true;
                            break;
                        case "OtherAddressCountry":
                            ((RDOContactItem)item).OtherAddressCountry = Convert.ToString(value);
                            otherAddressFieldIsSet = true;
                            break;
                        case "OtherAddressPostalCode":
                            ((RDOContactItem)item).OtherAddressPostalCode = Convert.ToString(value);
                            otherAddressFieldIsSet = true;
                            break;
                        case "OtherAddressPostOfficeBox":
                            ((RDOContactItem)item).OtherAddressPostOfficeBox = Convert.ToString(value);
                            break;
                        case "OtherAddressState":
                            ((RDOContactItem)item).OtherAddressState = Convert.ToString(value);
                            otherAddressFieldIsSet = true;
                            break;
                        case "OtherAddressStreet":
                            ((RDOContactItem)item).OtherAddressStreet = Convert.ToString(value);
                            otherAddressFieldIsSet = true;
                            break;
                        case "OtherFaxNumber":
                            ((RDOContactItem)item).OtherFaxNumber = Convert.ToString(value);
                            break;
                        case "OtherTelephoneNumber":
                            ((RDOContactItem)item).OtherTelephoneNumber = Convert.ToString(value);
                            break;
                        case "PagerNumber":
                            ((RDOContactItem)item).PagerNumber = Convert.ToString(value);
                            break;
                        case "PersonalHomePage":
                            ((RDOContactItem)item).PersonalHomePage = Convert.ToString(value);
                            break;
                        case "PrimaryTelephoneNumber":
                            ((RDOContactItem)item).PrimaryTelephoneNumber = Convert.ToString(value);
                            break;
                        case "Profession":
                            ((RDOContactItem)item).Profession = Convert.ToString(value);
                            break;
                        case "RadioTelephoneNumber":
                            ((RDOContactItem)item).RadioTelephoneNumber = Convert.ToString(value);
                            break;
                        case "ReferredBy":
                            ((RDOContactItem)item).ReferredBy = Convert.ToString(value);
                            break;
                        case "SelectedMailingAddress":
                            ((RDOContactItem)item).SelectedMailingAddress = (rdoMailingAddress)Convert.ToInt32(value);
                            break;
                        case "Spouse":
                            ((RDOContactItem)item).Spouse = Convert.ToString(value);
                            break;
                        case "Suffix":
                            ((RDOContactItem)item).Suffix = Convert.ToString(value);
                            break;
                        case "TelexNumber":
                            ((RDOContactItem)item).TelexNumber = Convert.ToString(value);
                            break;
                        case "Title":
                            ((RDOContactItem)item).Title = Convert.ToString(value);
                            break;
                        case "TTYTDDTelephoneNumber":
                            ((RDOContactItem)item).TTYTDDTelephoneNumber = Convert.ToString(value);
                            break;
                        case "User1":
                            ((RDOContactItem)item).User1 = Convert.ToString(value);
                            break;
                        case "User2":
                            ((RDOContactItem)item).User2 = Convert.ToString(value);
                            break;
                        case "User3":
                            ((RDOContactItem)item).User3 = Convert.ToString(value);
                            break;
                        case "User4":
                            ((RDOContactItem)item).User4 = Convert.ToString(value);
                            break;
                        // Mirrors the value into BusinessHomePage, the counterpart of the
                        // BusinessHomePage case, so the two fields always end up equal.
                        case "WebPage":
                            ((RDOContactItem)item).WebPage = Convert.ToString(value);
                            ((RDOContactItem)item).BusinessHomePage = Convert.ToString(value);
                            break;
                        case "YomiCompanyName":
                            ((RDOContactItem)item).YomiCompanyName = Convert.ToString(value);
                            break;
                        case "YomiFirstName":
                            ((RDOContactItem)item).YomiFirstName = Convert.ToString(value);
                            break;
                        case "YomiLastName":
                            ((RDOContactItem)item).YomiLastName = Convert.ToString(value);
                            break;
                    }
                    break;
                case (int)OlObjectClass.olAppointment: // Appointment
                    switch (fieldName) {
                        // Order matters here. The blob is applied only if the IsRecurring field
                        // was already written as true on this instance. If the blob arrives first,
                        // or IsRecurring is false or never written, the recurrence pattern is
                        // cleared instead. The helper takes item by ref and may replace it.
                        case "DevExpressBlobRecurrenceInfo":
                            if (isRecurring)
                                DevExpressBlobConvert.SetRecurrencePatternFromBlob((byte[])value, ref item);
                            else
                                ((RDOAppointmentItem)item).ClearRecurrencePattern();
                            break;
                        case "DevExpressXmlRecurrenceInfo":
                            // The XML recurrence form does not consult isRecurring, so it is
                            // applied whatever order the fields arrive in.
                            DevExpressXmlConvert.SetRecurrencePatternFromXml(Convert.ToString(value), ref item);
                            break;
                        case "DevExpressXmlReminder":
                            DevExpressXmlConvert.SetReminderFromXml(Convert.ToString(value), ref item);
                            break;
                        // Reads bit 1 for AllDayEvent and bit 4 for ReminderSet and ignores all
                        // other bits. For example, 7 or 5 sets both flags and 2 clears both,
                        // matching the values GetPropertyValue produces.
                        case "DevExpressBinSchedulerOptions":
                            ((RDOAppointmentItem)item).AllDayEvent = (Convert.ToInt32(value) & 1) == 1;
                            ((RDOAppointmentItem)item).ReminderSet = (Convert.ToInt32(value) & 4) == 4;
                            break;
                        case "ApptColor":
                            // The color is written as an int to the same named property that
                            // GetPropertyValue reads for ApptColor.
                            item["http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82140003"] = Convert.ToInt32(value);
                            break;
                        case "AllDayEvent":
                            ((RDOAppointmentItem)item).AllDayEvent = Convert.ToBoolean(value);
                            break;
                        case "BusyStatus":
                            ((RDOAppointmentItem)item).BusyStatus = (rdoBusyStatus)Convert.ToInt32(value);
                            break;
                        case "Duration":
                            ((RDOAppointmentItem)item).Duration = Convert.ToInt32(value);
                            break;
                        case "End":
                            ((RDOAppointmentItem)item).End = Convert.ToDateTime(value);
                            break;
                        case "EndInEndTimeZone":
                            ((RDOAppointmentItem)item).EndInEndTimeZone = Convert.ToDateTime(value);
                            break;
                        case "EndUTC":
                            ((RDOAppointmentItem)item).EndUTC = Convert.ToDateTime(value);
                            break;
                        // ForceUpdateToAllAttendees can be written here but has no case in
                        // GetPropertyValue, so it reads back as null.
                        case "ForceUpdateToAllAttendees":
                            ((RDOAppointmentItem)item).ForceUpdateToAllAttendees = Convert.ToBoolean(value);
                            break;
                        case "IsOnlineMeeting":
                            ((RDOAppointmentItem)item).IsOnlineMeeting = Convert.ToBoolean(value);
                            break;
                        // Only records the flag for the blob case above. The appointment's
                        // recurrence is not changed by this case.
                        case "IsRecurring":
                            isRecurring = Convert.ToBoolean(value);
                            break;
                        case "Location":
                            ((RDOAppointmentItem)item).Location = Convert.ToString(value);
                            break;
                        case "MeetingStatus":
                            ((RDOAppointmentItem)item).MeetingStatus = (rdoMeetingStatus)Convert.ToInt32(value);
                            break;
                        case "MeetingWorkspaceURL":
                            ((RDOAppointmentItem)item).MeetingWorkspaceURL = Convert.ToString(value);
                            break;
                        case "NetMeetingAutoStart":
                            ((RDOAppointmentItem)item).NetMeetingAutoStart = Convert.ToBoolean(value);
                            break;
                        case "NetMeetingDocPathName":
                            ((RDOAppointmentItem)item).NetMeetingDocPathName = Convert.ToString(value);
                            break;
                        case "NetMeetingOrganizerAlias":
                            ((RDOAppointmentItem)item).NetMeetingOrganizerAlias = Convert.ToString(value);
                            break;
                        case "NetMeetingServer":
                            ((RDOAppointmentItem)item).NetMeetingServer = Convert.ToString(value);
                            break;
                        case "NetMeetingType":
                            ((RDOAppointmentItem)item).NetMeetingType = (rdoNetMeetingType)Convert.ToInt32(value);
                            break;
                        case "NetShowURL":
                            ((RDOAppointmentItem)item).NetShowURL = Convert.ToString(value);
                            break;
                        case "OptionalAttendees":
                            ((RDOAppointmentItem)item).OptionalAttendees = Convert.ToString(value);
                            break;
                        case "ReminderMinutesBeforeStart":
                            ((RDOAppointmentItem)item).ReminderMinutesBeforeStart = Convert.ToInt32(value);
                            break;
                        // A null reply time is replaced by the fixed far-future date instead of
                        // DateTime.MinValue.
                        case "ReplyTime":
                            if (value != null) {
                                ((RDOAppointmentItem)item).ReplyTime = Convert.ToDateTime(value);
                            } else {
                                ((RDOAppointmentItem)item).ReplyTime = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "RequiredAttendees":
                            ((RDOAppointmentItem)item).RequiredAttendees = Convert.ToString(value);
                            break;
                        case "Resources":
                            ((RDOAppointmentItem)item).Resources = Convert.ToString(value);
                            break;
                        case "ResponseRequested":
                            ((RDOAppointmentItem)item).ResponseRequested = Convert.ToBoolean(value);
                            break;
                        case "SendAsICal":
                            ((RDOAppointmentItem)item).SendAsICal = Convert.ToBoolean(value);
                            break;
                        case "Start":
                            ((RDOAppointmentItem)item).Start = Convert.ToDateTime(value);
                            break;
                        case "StartInStartTimeZone":
                            ((RDOAppointmentItem)item).StartInStartTimeZone = Convert.ToDateTime(value);
                            break;
                        case "StartUTC":
                            ((RDOAppointmentItem)item).StartUTC = Convert.ToDateTime(value);
                            break;
                    }
                    break;
                // Task writes. DateCompleted, DueDate and StartDate substitute the fixed date for
                // null, like the contact dates.
                case (int)OlObjectClass.olTask: // Task
                    switch (fieldName) {
                        case "ActualWork":
                            ((RDOTaskItem)item).ActualWork = Convert.ToInt32(value);
                            break;
                        case "CardData":
                            ((RDOTaskItem)item).CardData = Convert.ToString(value);
                            break;
                        case "Complete":
                            ((RDOTaskItem)item).Complete = Convert.ToBoolean(value);
                            break;
                        case "DateCompleted":
                            if (value != null) {
                                ((RDOTaskItem)item).DateCompleted = Convert.ToDateTime(value);
                            } else {
                                ((RDOTaskItem)item).DateCompleted = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "DueDate":
                            if (value != null) {
                                ((RDOTaskItem)item).DueDate = Convert.ToDateTime(value);
                            } else {
                                ((RDOTaskItem)item).DueDate = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "Ordinal":
                            ((RDOTaskItem)item).Ordinal = Convert.ToInt32(value);
                            break;
                        case "Owner":
                            ((RDOTaskItem)item).Owner = Convert.ToString(value);
                            break;
                        case "PercentComplete":
                            ((RDOTaskItem)item).PercentComplete = Convert.ToInt32(value);
                            break;
                        case "Role":
                            ((RDOTaskItem)item).Role = Convert.ToString(value);
                            break;
                        case "SchedulePlusPriority":
                            ((RDOTaskItem)item).SchedulePlusPriority = Convert.ToString(value);
                            break;
                        case "StartDate":
                            if (value != null) {
                                ((RDOTaskItem)item).StartDate = Convert.ToDateTime(value);
                            } else {
                                ((RDOTaskItem)item).StartDate = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "Status":
                            ((RDOTaskItem)item).Status = (rdoTaskStatus)Convert.ToInt32(value);
                            break;
                        case "StatusOnCompletionRecipients":
                            ((RDOTaskItem)item).StatusOnCompletionRecipients = Convert.ToString(value);
                            break;
                        case "TeamTask":
                            ((RDOTaskItem)item).TeamTask = Convert.ToBoolean(value);
                            break;
                        case "TotalWork":
                            ((RDOTaskItem)item).TotalWork = Convert.ToInt32(value);
                            break;
                    }
                    break;
                // The note color is cast to its enum, and the size and position values are
                // converted to integers.
                case (int)OlObjectClass.olNote: // Notes
                    switch (fieldName) {
                        case "Color":
                            ((RDONoteItem)item).Color = (rdoNoteColor)Convert.ToInt32(value);
                            break;
                        case "Height":
                            ((RDONoteItem)item).Height = Convert.ToInt32(value);
                            break;
                        case "Left":
                            ((RDONoteItem)item).Left = Convert.ToInt32(value);
                            break;
                        case "Top":
                            ((RDONoteItem)item).Top = Convert.ToInt32(value);
                            break;
                        case "Width":
                            ((RDONoteItem)item).Width = Convert.ToInt32(value);
                            break;
                    }
                    break;
                // Journal writes. ContactNames can be read in GetPropertyValue but has no case
                // here, so writing it does nothing.
                case (int)OlObjectClass.olJournal: // Journal entry
                    switch (fieldName) {
                        case "DocPosted":
                            ((RDOJournalItem)item).DocPosted = Convert.ToBoolean(value);
                            break;
                        case "DocPrinted":
                            ((RDOJournalItem)item).DocPrinted = Convert.ToBoolean(value);
                            break;
                        case "DocRouted":
                            ((RDOJournalItem)item).DocRouted = Convert.ToBoolean(value);
                            break;
                        case "DocSaved":
                            ((RDOJournalItem)item).DocSaved = Convert.ToBoolean(value);
                            break;
                        case "Duration":
                            ((RDOJournalItem)item).Duration = Convert.ToInt32(value);
                            break;
                        case "End":
                            ((RDOJournalItem)item).End = Convert.ToDateTime(value);
                            break;
                        case "Start":
                            ((RDOJournalItem)item).Start = Convert.ToDateTime(value);
                            break;
                        case "Type":
                            // JournalType splits the single text value into a description, an
                            // optional log type and an optional icon index. The description is
                            // written on every call. The log type is written only when non-empty
                            // and the icon index only when it has a value; otherwise the previous
                            // values stay on the item.
                            string valueAsString = Convert.ToString(value);
                            JournalType journalType = new JournalType(valueAsString);
                            item["http://schemas.microsoft.com/mapi/id/{0006200A-0000-0000-C000-000000000046}/8712001F"] = journalType.LogTypeDesc;
                            if (!string.IsNullOrEmpty(journalType.LogType)) {
                                item["http://schemas.microsoft.com/mapi/id/{0006200A-0000-0000-C000-000000000046}/8700001F"] = journalType.LogType;
                            }
                            if (journalType.IconIndex != null) {
                                item["http://schemas.microsoft.com/mapi/proptag/0x10800003"] = journalType.IconIndex.Value;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default: // MailItem
                    switch (fieldName) {
                        // A null id clears all links. Otherwise the id is resolved through the
                        // profile's link settings, and when it resolves to nothing the existing
                        // links stay. An entry without a linked contact profile only logs a
                        // warning.
                        case "LinkId":
                            if (value != null) {
                                ContactLinkAnalysisItem linkedItem = this.connector.Profile.ContactLinkSettings.GetAnalysisItemFromLinkId(value.ToString());
                                if (linkedItem != null) {
                                    Profile linkedProfile = linkedItem.LinkedContactProfile;
                                    if (linkedProfile != null) {
                                        // Builds a second connector for the linked profile over
                                        // this connector's session, so the linked item is looked
                                        // up with that profile's settings.
                                        RdoConnector linkedConnector = new RdoConnector(linkedProfile, connector.Session);
                                        IOutlookItem link = linkedConnector.GetOutlookItem(linkedItem);
                                        if (link != null) {
                                            // Only an item whose BaseItem is an RdoItem can be
                                            // linked, because that instance's RDOMail is passed to
                                            // Links.Add. Existing links are cleared first, so the
                                            // item ends up with only the new link.
                                            if (link.BaseItem is RdoItem) {
                                                RdoItem linkedRdoItem = (RdoItem)link.BaseItem;
                                                item.Links.Clear();
                                                item.Links.Add(linkedRdoItem.item);
                                            }
                                        }
                                    } else {
                                        this.connector.Profile.LogWriter.WriteWithRef(Properties.Resources.NoLinkedContactProfile, EventIdType.ContactLinkWarning);
                                    }
                                }
                            } else {
                                item.Links.Clear();
                            }
                            break;
                        case "ToEmailAddresses":
                        case "CcEmailAddresses":
                        case "BccEmailAddresses":
                            int addrType;
                            switch (fieldName) {
                                case "ToEmailAddresses":
                                default:
                                    addrType = (int)RecipType.olTo;
                                    break;
                                case "CcEmailAddresses":
                                    addrType = (int)RecipType.olCC;
                                    break;
                                case "BccEmailAddresses":
                                    addrType = (int)RecipType.olBCC;
                                    break;
                            }

                            // Splits the value on semicolons. Null becomes an empty string and
                            // yields a single empty piece, so the call removes every recipient of
                            // that type and adds none.
                            string[] addrsPerRow = Convert.ToString(value).Split(new char[] { ';' });
                            // Removes the existing recipients of this type, walking from the last
                            // index down to 1 so that each removal cannot shift indexes still to
                            // be visited. Walking upward would skip the recipient after each
                            // removed one. Recipients of other types are kept.
                            for (int i = item.Recipients.Count; i >= 1; i--) {
                                if (item.Recipients[i].Type == addrType) {
                                    item.Recipients.Remove(i);
                                }
                            }
                            foreach (string addr in addrsPerRow) {
                                // Each piece must contain text shaped like an address; the first
                                // match becomes the address and the whole untrimmed piece becomes
                                // the display name. A piece holding a name plus an address in
                                // angle brackets keeps all of it as the display name and only the
                                // matched part as the address. Pieces without a match, such as the
                                // empty piece after a trailing semicolon, are skipped.
                                Match mailMatch = Regex.Match(addr, @"[!#$%&'*+./0-9=?_`a-z{|}~^-]+@[.0-9a-z-]+\.[a-z]{2,6}", RegexOptions.IgnoreCase);
                                if (mailMatch.Success) {
                                    item.Recipients.AddEx(addr, mailMatch.Value, "SMTP", addrType);
                                }
                            }
                            break;
                        case "ToRecipientEmailAddress":
                            // Replaces recipient 1, whatever its type, with only the matched
                            // address. When the value contains nothing shaped like an address, the
                            // recipients stay unchanged.
                            Match m = Regex.Match(Convert.ToString(value), @"[!#$%&'*+./0-9=?_`a-z{|}~^-]+@[.0-9a-z-]+\.[a-z]{2,6}", RegexOptions.IgnoreCase);
                            if (m.Success) {
                                if (item.Recipients.Count >= 1) {
                                    item.Recipients.Remove(1);
                                }
                                item.Recipients.Add(m.Value);
                            }
                            break;
                        case "RTFBodyCompressed":
                            // The as-cast turns any value that is not a byte array, including
                            // null, into null before it is written.
                            item["http://schemas.microsoft.com/mapi/proptag/0x10090102"] = value as byte[];
                            break;
                        case "AlternateRecipientAllowed":
                            item.AlternateRecipientAllowed = Convert.ToBoolean(value);
                            break;
                        case "AutoForwarded":
                            item.AutoForwarded = Convert.ToBoolean(value);
                            break;
                        case "BCC":
                            item.BCC = Convert.ToString(value);
                            break;
                        case "BillingInformation":
                            item.BillingInformation = Convert.ToString(value);
                            break;
                        case "Body":
                            item.Body = Convert.ToString(value);
                            break;
                        case "BodyFormat":
                            item.BodyFormat = Convert.ToInt32(value);
                            break;
                        case "Categories":
                            item.Categories = Convert.ToString(value);
                            break;
                        case "CC":
                            item.CC = Convert.ToString(value);
                            break;
                        case "Companies":
                            item.Companies = Convert.ToString(value);
                            break;
                        case "ConversationIndex":
                            item.ConversationIndex = Convert.ToString(value);
                            break;
                        case "DeferredDeliveryTime":
                            // Null becomes the fixed far-future date, and ExpiryTime, FlagDueBy
                            // and ReminderTime below do the same. ReceivedTime and SentOn have no
                            // null check and get DateTime.MinValue from Convert.ToDateTime.
                            if (value != null) {
                                item.DeferredDeliveryTime = Convert.ToDateTime(value);
                            } else {
                                item.DeferredDeliveryTime = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "DeleteAfterSubmit":
                            item.DeleteAfterSubmit = Convert.ToBoolean(value);
                            break;
                        case "ExpiryTime":
                            if (value != null) {
                                item.ExpiryTime = Convert.ToDateTime(value);
                            } else {
                                item.ExpiryTime = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "FlagDueBy":
                            if (value != null) {
                                item.FlagDueBy = Convert.ToDateTime(value);
                            } else {
                                item.FlagDueBy = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "FlagIcon":
                            item.FlagIcon = Convert.ToInt32(value);
                            break;
                        case "FlagRequest":
                            item.FlagRequest = Convert.ToString(value);
                            break;
                        case "FlagStatus":
                            item.FlagStatus = Convert.ToInt32(value);
                            break;
                        case "HidePaperClip":
                            item.HidePaperClip = Convert.ToBoolean(value);
                            break;
                        case "HTMLBody":
                            item.HTMLBody = Convert.ToString(value);
                            break;
                        case "Importance":
                            item.Importance = Convert.ToInt32(value);
                            break;
                        case "InternetCodepage":
                            item.InternetCodepage = Convert.ToInt32(value);
                            break;
                        // Changing MessageClass affects later calls on this instance.
                        // GetPropertyValue and SetPropertyValue pass item.MessageClass to
                        // ModifiyTypeIfNeeded, and Save tests its prefix before the contact
                        // post-processing.
                        case "MessageClass":
                            item.MessageClass = Convert.ToString(value);
                            break;
                        case "Mileage":
                            item.Mileage = Convert.ToString(value);
                            break;
                        case "NoAging":
                            item.NoAging = Convert.ToBoolean(value);
                            break;
                        case "OriginatorDeliveryReportRequested":
                            item.OriginatorDeliveryReportRequested = Convert.ToBoolean(value);
                            break;
                        case "ReadReceiptRequested":
                            item.ReadReceiptRequested = Convert.ToBoolean(value);
                            break;
                        case "ReceivedByEntryID":
                            item.ReceivedByEntryID = Convert.ToString(value);
                            break;
                        case "ReceivedByName":
                            item.ReceivedByName = Convert.ToString(value);
                            break;
                        case "ReceivedOnBehalfOfEntryID":
                            item.ReceivedOnBehalfOfEntryID = Convert.ToString(value);
                            break;
                        case "ReceivedOnBehalfOfName":
                            item.ReceivedOnBehalfOfName = Convert.ToString(value);
                            break;
                        case "ReceivedTime":
                            item.ReceivedTime = Convert.ToDateTime(value);
                            break;
                        case "RecipientReassignmentProhibited":
                            item.RecipientReassignmentProhibited = Convert.ToBoolean(value);
                            break;
                        case "ReminderOverrideDefault":
                            item.ReminderOverrideDefault = Convert.ToBoolean(value);
                            break;
                        case "ReminderPlaySound":
                            item.ReminderPlaySound = Convert.ToBoolean(value);
                            break;
                        case "ReminderSet":
                            item.ReminderSet = Convert.ToBoolean(value);
                            break;
                        case "ReminderSoundFile":
                            item.ReminderSoundFile = Convert.ToString(value);
                            break;
                        case "ReminderTime":
                            if (value != null) {
                                item.ReminderTime = Convert.ToDateTime(value);
                            } else {
                                item.ReminderTime = new DateTime(4501, 1, 1);
                            }
                            break;
                        case "RTFBody":
                            item.RTFBody = Convert.ToString(value);
                            break;
                        case "SenderEmailAddress":
                            item.SenderEmailAddress = Convert.ToString(value);
                            break;
                        case "SenderEmailType":
                            item.SenderEmailType = Convert.ToString(value);
                            break;
                        case "SenderEntryID":
                            item.SenderEntryID = Convert.ToString(value);
                            break;
                        case "SenderName":
                            item.SenderName = Convert.ToString(value);
                            break;
                        case "Sensitivity":
                            item.Sensitivity = Convert.ToInt32(value);
                            break;
                        case "SentOn":
                            item.SentOn = Convert.ToDateTime(value);
                            break;
                        case "SentOnBehalfOfEmailAddress":
                            item.SentOnBehalfOfEmailAddress = Convert.ToString(value);
                            break;
                        case "SentOnBehalfOfEmailType":
                            item.SentOnBehalfOfEmailType = Convert.ToString(value);
                            break;
                        case "SentOnBehalfOfEntryID":
                            item.SentOnBehalfOfEntryID = Convert.ToString(value);
                            break;
                        case "SentOnBehalfOfName":
                            item.SentOnBehalfOfName = Convert.ToString(value);
                            break;
                        case "Subject":
                            item.Subject = Convert.ToString(value);
                            break;
                        case "To":
                            item.To = Convert.ToString(value);
                            break;
                        case "UnRead":
                            item.UnRead = Convert.ToBoolean(value);
                            break;
                        case "VotingOptions":
                            item.VotingOptions = Convert.ToString(value);
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }

        #endregion

    }
}
