/*
 * Reads Exchange items through the EWS managed API and converts their bodies, phone numbers and
 * user properties for synchronization. loadProperties loads the main item with a plain-text body,
 * then binds separate HTML and binary-body copies only when the profile's assigned fields ask for
 * them, recording success in htmlBodyAssigned and rtfBodyAssigned. The HTML helpers add or strip
 * attendee and attachment-link blocks, each wrapped in its own start and end marker comment, so a
 * block added earlier can be found and removed by pattern again. The attachment links come from
 * the sync-state database's PagedAttachments rows for this profile and item.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using OutlookSyncDb.Ews.Extensions;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using EwsAttachment = Microsoft.Exchange.WebServices.Data.Attachment;
using EwsCategoryList = Microsoft.Exchange.WebServices.Data.CategoryList;
using EwsAttendeeCollection = Microsoft.Exchange.WebServices.Data.AttendeeCollection;
using EwsAttendeeType = Microsoft.Exchange.WebServices.Data.AttendeeType;

#endregion

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        void loadProperties()
        {
            // The main item is loaded first with the profile's filtered property set and a text
            // body, so text-based fields never depend on the optional loads below.
            var filteredPropertySet = getPropertySet(profile);
            filteredPropertySet.RequestedBodyType = Microsoft.Exchange.WebServices.Data.BodyType.Text;
            item.Load(filteredPropertySet);

            // A failure here is swallowed, so htmlBodyAssigned stays false and the HTML-based
            // getters return null instead of stopping the whole load.
            try
            {
                // The HTML copy is fetched when any HTML-derived field is mapped, or when the
                // profile prefers HTML and any body field is mapped.
                if (profile.AssignedOutlookFieldProperties.Any(x =>
                        x.FieldName == "HTMLBody"
                    || x.FieldName == "BodyRtfPlain"
                    || x.FieldName == "HTMLBodyAttendees"
                    || (profile.BodyFieldSettings.UseHtmlBody && x.IsBodyField)))
                {
                    var propertySetHtml = new Microsoft.Exchange.WebServices.Data.PropertySet(
                        Microsoft.Exchange.WebServices.Data.ItemSchema.Body);
                    propertySetHtml.RequestedBodyType = Microsoft.Exchange.WebServices.Data.BodyType.HTML;

                    // Attendee, organizer, resource and meeting-flag properties are requested only
                    // when the attendee block will be rendered into the HTML body.
                    if (profile.AssignedOutlookFieldProperties.Any(x => x.FieldName == "HTMLBodyAttendees"))
                    {
                        propertySetHtml.Add(Microsoft.Exchange.WebServices.Data.AppointmentSchema.RequiredAttendees);
                        propertySetHtml.Add(Microsoft.Exchange.WebServices.Data.AppointmentSchema.OptionalAttendees);
                        propertySetHtml.Add(Microsoft.Exchange.WebServices.Data.AppointmentSchema.Organizer);
                        propertySetHtml.Add(Microsoft.Exchange.WebServices.Data.AppointmentSchema.Resources);
                        propertySetHtml.Add(Microsoft.Exchange.WebServices.Data.AppointmentSchema.IsMeeting);
                    }

                    // A second bind by the same Id keeps the HTML body apart from item, whose body
                    // stays text.
                    itemHtml = Microsoft.Exchange.WebServices.Data.Item.Bind(item.Service, item.Id, propertySetHtml);
                    htmlBodyAssigned = true;
                }
            }
            catch (Exception)
            {
            }

            // Same pattern as the HTML load: any exception leaves rtfBodyAssigned false and
            // itemRtf unset.
            try
            {
                if (profile.AssignedOutlookFieldProperties.Any(x => x.FieldName == "RTFBodyCompressed"))
                {
                    var propertySetRtf =
                        new Microsoft.Exchange.WebServices.Data.PropertySet(
                            new Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition(
                                0x1009,
                                Microsoft.Exchange.WebServices.Data.MapiPropertyType.Binary));

                    // Only this one binary extended property is requested, in a separate bind, and
                    // only when the RTFBodyCompressed field is mapped.
                    itemRtf = Microsoft.Exchange.WebServices.Data.Item.Bind(item.Service, item.Id, propertySetRtf);
                    rtfBodyAssigned = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private byte[] getBytesFromHex(string hex)
        {
            // Takes characters in pairs starting at each even index and parses each pair as base
            // 16, e.g. "0aff" becomes {0x0a, 0xff}; an odd-length string makes the last Substring
            // throw.
            return Enumerable.Range(0, hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
        }

        public static string ByteArrayToHexString(byte[] ba)
        {
            // A null array gives null, while an empty array falls through and gives an empty
            // string.
            if (ba == null)
            {
                return null;
            }

            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
            {
                // Each byte becomes exactly two lowercase digits, so {0x0a, 0xff} gives "0aff",
                // the inverse of getBytesFromHex.
                hex.AppendFormat("{0:x2}", b);
            }
            return hex.ToString();
        }

        private string getHtmlBodyWithAttendees()
        {
            // Without a successful HTML bind there is nothing to render, so callers get null.
            if (htmlBodyAssigned == false)
            {
                return null;
            }
            else if (((Microsoft.Exchange.WebServices.Data.Appointment)itemHtml).IsMeeting)
            {
                // Starts as null, and C# string concatenation treats null as empty, so it stays
                // null only when no organizer or attendee part was added.
                string attendeesString = null;

                var organizer = ((Microsoft.Exchange.WebServices.Data.Appointment)itemHtml).Organizer;
                if (organizer != null)
                {
                    // Arguments are swapped by index, so this renders as "Organizer: Name
                    // (Address)".
                    attendeesString += String.Format("<p>Organizer: {1} ({0})</p>", organizer.Address, organizer.Name);
                }

                var requredAttendees = ((Microsoft.Exchange.WebServices.Data.Appointment)itemHtml).RequiredAttendees;
                // The null-conditional makes a missing collection compare as not greater than
                // zero, so absent and empty lists are both skipped.
                if (requredAttendees?.Count > 0)
                {
                    attendeesString += String.Format("<p>\r\nRequired: {0}</p>",
                        requredAttendees.ToSemicolonSeparatedNamesAndEMailAddresses());
                }

                var optionalAttendees = ((Microsoft.Exchange.WebServices.Data.Appointment)itemHtml).OptionalAttendees;
                if (optionalAttendees?.Count > 0)
                {
                    attendeesString += String.Format("<p>\r\nOptional: {0}</p>",
                        optionalAttendees.ToSemicolonSeparatedNamesAndEMailAddresses());
                }

                var resourceAttendees = ((Microsoft.Exchange.WebServices.Data.Appointment)itemHtml).Resources;
                if (resourceAttendees?.Count > 0)
                {
                    attendeesString += String.Format("<p>\r\nResources: {0}</p>",
                        resourceAttendees.ToSemicolonSeparatedNamesAndEMailAddresses());
                }

                // Case-sensitive replace inserts the marked block before every "</body>"; a body
                // without that exact tag is returned unchanged.
                if (attendeesString != null && string.IsNullOrEmpty(itemHtml.Body.Text) == false)
                {
                    return itemHtml.Body.Text.Replace("</body>",
                        String.Format("{1}{0}{2}\r\n</body>", attendeesString, startCommentForAttendeesInBody,
                            endCommentForAttendeesInBody));
                }
                else if (attendeesString != null)
                {
                    // With attendees but no body text, a minimal HTML document is built around the
                    // marked block.
                    return String.Format("<html>\r\n<head></head><body>{1}{0}{2}\r\n</body>\r\n</html>", attendeesString,
                        startCommentForAttendeesInBody, endCommentForAttendeesInBody);
                }
                else
                {
                    // A meeting with no organizer and no attendees returns the HTML body as it is.
                    return itemHtml.Body.Text;
                }
            }
            else
            {
                // Non-meetings return the body converted to a string, with no attendee block.
                return (string)itemHtml.Body;
            }
        }

        private string getHtmlBodyWithAttachmentsLinks(IEnumerable<WebStoreAttachmentInfo> webStoreAttachmentInfos,
            string htmlBodyText)
        {
            var htmlAttachmentLinks = string.Empty;
            foreach (var attachmentInfo in webStoreAttachmentInfos)
            {
                // The template receives the link name as {0} and the URI-escaped URL as {1}, and
                // the results are concatenated in enumeration order.
                htmlAttachmentLinks += String.Format(this.profile.AttachmentSettings.WebStoreSettings.AttachmentLinkTemplate, attachmentInfo.LinkName,
                    Uri.EscapeUriString(attachmentInfo.Url));
            }

            // Same three cases as the attendee rendering: insert before "</body>", wrap in a new
            // document, or return the body unchanged when no links were produced.
            if (string.IsNullOrEmpty(htmlAttachmentLinks) == false && string.IsNullOrEmpty(htmlBodyText) == false)
            {
                return htmlBodyText.Replace("</body>",
                    String.Format("{1}{0}{2}\r\n</body>",
                        String.Format(this.profile.AttachmentSettings.WebStoreSettings.AttachmentRegionTemplate, htmlAttachmentLinks),
                        startCommentForAttachmentsInBody, endCommentForAttachmentsInBody));
            }
            else if (string.IsNullOrEmpty(htmlAttachmentLinks) == false)
            {
                return String.Format("<html>\r\n<head></head><body>{1}{0}{2}\r\n</body>\r\n</html>",
                    String.Format(this.profile.AttachmentSettings.WebStoreSettings.AttachmentRegionTemplate, htmlAttachmentLinks),
                    startCommentForAttachmentsInBody, endCommentForAttachmentsInBody);

            }
            else
            {
                return htmlBodyText;
            }
        }

        private string getHtmlBodyWithAttachments(string bodyText)
        {
            // Do not insert attachment links, if this is a new item, that only exists in Outlook
            if (this.item.IsNew == false && this.profile.AttachmentSettings.IsActivated == true && this.profile.AttachmentSettings.WebStoreSettings.TransferFilesToWebStore)
            {
                // The context is disposed at the end of this block, so the query must be fully
                // enumerated inside it.
                using (SyncStateDataContext syncStateDataContext =
                    new SyncStateDataContext(this.profile.SyncStateConnectionProperties))
                {
                    // The profile filter runs in the database, ToArray materializes the rows, and
                    // the source-key match then runs in memory as an exact, case-sensitive
                    // comparison; the final Select is lazy and is enumerated by the link builder
                    // while the context is still open.
                    var filteredWebStoreAttachmentInfos = syncStateDataContext.PagedAttachments
                        .Where(x => x.ProfileId == this.profile.Uid).ToArray()
                        .Where(x => string.Equals(x.OutlookSourceKey, this.item.Id.UniqueId, StringComparison.InvariantCulture))
                        .Select(x => new WebStoreAttachmentInfo
                        {
                            Id = x.KeyText,
                            Url = x.Url,
                            LinkName = x.LinkName
                        });

                    return this.getHtmlBodyWithAttachmentsLinks(filteredWebStoreAttachmentInfos, bodyText);
                }
            }
            else
            {
                // Items marked as new, deactivated attachment handling, or transfer to the web
                // store disabled all leave the body untouched.
                return bodyText;
            }
        }

        private string getHtmlBodyWithoutAttachments(string bodyText)
        {
            if (bodyText != null)
            {
                // Singleline lets the pattern span line breaks, and the greedy match removes
                // everything from the first start marker to the last end marker, markers included.
                return Regex.Replace(bodyText,
                    $"{startCommentForAttachmentsInBody}.*{endCommentForAttachmentsInBody}",
                    String.Empty, RegexOptions.Singleline);
            }
            else
            {
                return null;
            }
        }

        private string getHtmlBodyWithoutAttendees(string bodyText)
        {
            if (bodyText != null)
            {
                // Mirrors the attachment removal for the attendee block, so text written with the
                // attendee markers can be stripped back before comparison or saving.
                return Regex.Replace(bodyText,
                    $"{startCommentForAttendeesInBody}.*{endCommentForAttendeesInBody}",
                    String.Empty, RegexOptions.Singleline);
            }
            else
            {
                return null;
            }
        }

        private string getPhoneNumber(Microsoft.Exchange.WebServices.Data.PhoneNumberKey phoneNumberKey)
        {
            string phoneNumber;
            // The item is cast to a contact, and a key with no entry yields null rather than an
            // empty string.
            if (((Microsoft.Exchange.WebServices.Data.Contact)this.item).PhoneNumbers.TryGetValue(phoneNumberKey,
                out phoneNumber))
            {
                return phoneNumber;
            }
            else
            {
                return null;
            }
        }

        private void setPhoneNumber(Microsoft.Exchange.WebServices.Data.PhoneNumberKey phoneNumberKey, object value)
        {
            string phoneNumber;
            // Convert.ToString turns a null value into an empty string, so null and "" are handled
            // alike below.
            string phoneNumberValue = Convert.ToString(value);
            bool phoneNumberExists = ((Microsoft.Exchange.WebServices.Data.Contact)this.item).PhoneNumbers.TryGetValue(phoneNumberKey,
                out phoneNumber);

            // Writes only on a real change: an existing number that differs, or a missing number
            // with a non-empty new value; e.g. absent with "" does nothing, while existing "123"
            // with "  " clears it.
            if ((phoneNumberExists && phoneNumber != phoneNumberValue)
                || (!phoneNumberExists && !string.IsNullOrEmpty(phoneNumberValue)))
            {
                ((Microsoft.Exchange.WebServices.Data.Contact)this.item).PhoneNumbers[phoneNumberKey] =
                    !string.IsNullOrWhiteSpace(phoneNumberValue) ? phoneNumberValue : null;
            }
        }

        public static Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition GetExtendedPropertyDefinition(
            UserFieldProperties userFieldProperties)
        {
            // Starts as String, which also covers any user property type not listed in the switch.
            Microsoft.Exchange.WebServices.Data.MapiPropertyType mapiPropertyType =
                Microsoft.Exchange.WebServices.Data.MapiPropertyType.String;

            switch (userFieldProperties.Type)
            {
                case UserPropertyType.olText:
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.String;
                    break;

                case UserPropertyType.olNumber:
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.Double;
                    break;

                case UserPropertyType.olDateTime:
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.SystemTime;
                    break;

                case UserPropertyType.olYesNo:
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.Boolean;
                    break;

                case UserPropertyType.olDuration:
                    // Duration and integer both map to Integer, while number and percent both map
                    // to Double.
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer;
                    break;

                case UserPropertyType.olKeywords:
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.StringArray;
                    break;

                case UserPropertyType.olPercent:
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.Double;
                    break;

                case UserPropertyType.olCurrency:
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.Currency;
                    break;

                case UserPropertyType.olInteger:
                    mapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer;
                    break;
            }

            // The property is identified by name within the public-strings set, so the same user
            // field name always maps to the same extended property.
            return new Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition(
                Microsoft.Exchange.WebServices.Data.DefaultExtendedPropertySet.PublicStrings,
                userFieldProperties.Name,
                mapiPropertyType);
        }
    }
}
