/*
 * Writes synchronized data back to an Exchange Web Services item (appointment, contact or email
 * message): attachments, recurrence, extended user properties, deletion and the final save.
 * SetAttachments fills webStoreAttachmentList and sets hasAttachments, and Save reads both later,
 * so SetAttachments has to run before Save for uploaded links to be recorded and for the
 * Drafts-first path to apply. Save first applies the pending sender and on-behalf-of fields and
 * the contact updaters, then creates the item in the connector folder or updates it in place. For
 * new items it then stores the web-store links in the sync-state database. GetAttachmentsHashCode
 * and GetEntryID derive plain values from the attachments and the item id.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Xml;
using System.Xml.Linq;

namespace OutlookSyncDb.Ews
{
  public partial class EwsItem: IOutlookItem, IOutlookErrorItem
  {
    /// <summary>
    /// Casts to Appointment, so any other item kind throws InvalidCastException. Removing the
    /// recurrence is written to the server at once, overwriting server-side changes, and no
    /// attendee is notified.
    /// </summary>
    public void DeleteRecurrences()
    {
      ((Appointment)item).Recurrence = null;
      ((Appointment)item).Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToNone);
    }

    public IOutlookItem GetOccurrenceItem(int index)
    {
      // Binds the occurrence by its position in the series of the master item; the new wrapper
      // keeps the master id and the index.
      return new OutlookItem(Appointment.BindToOccurrence(connector.Service, item.Id, index), profile, connector, RecurrenceMasterId, index);
    }

    public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart)
    {
      // A deleted occurrence cannot be bound, so the master item itself is wrapped and flagged as
      // deleted, and the given original start is kept as the only data about that occurrence.
      var occurrence = new OutlookItem(item, profile, connector, RecurrenceMasterId, index);
      ((EwsItem)occurrence.BaseItem).isDeletedOccurrence = true;
      ((EwsItem)occurrence.BaseItem).originalStartFromDeletedOccurrence = originalStart;
      return occurrence;
    }

    /// <summary>
    /// Each row becomes either an Exchange file attachment or, for new items with web-store
    /// transfer on, an upload whose returned link is appended to the body. Size limits, inline
    /// detection and field mappings all come from the profile's attachment settings.
    /// </summary>
    public void SetAttachments(DataTable dataTable)
    {
      AttachmentSyncSettings settings = profile.AttachmentSettings;
      // Existing attachments and the pending link list are reset, so a second call replaces rather
      // than adds.
      item.Attachments.Clear();
      webStoreAttachmentList = new List<WebStoreAttachmentInfo>();
      long totalSize = 0;

      foreach (DataRow row in dataTable.Rows)
      {
        hasAttachments = true;
        // Example: a row with content type "image/png" and a non-empty ContentId counts as inline
        // even without an IsInline field. Inline rows always take the attachment path, never the
        // web store.
        bool insertToBody = (settings.IsInlineFieldIsSet && Convert.ToBoolean(row[settings.IsInlineField])) ||
                            (settings.ContentTypeFieldIsSet && !string.IsNullOrEmpty(Convert.ToString(row[settings.ContentTypeField])) &&
                            Convert.ToString(row[settings.ContentTypeField]).StartsWith("image/", StringComparison.InvariantCultureIgnoreCase) &&
                              ((settings.ContentIdFieldIsSet && !string.IsNullOrEmpty(Convert.ToString(row[settings.ContentIdField]))) ||
                               (settings.ContentLocationFieldIsSet && !string.IsNullOrEmpty(Convert.ToString(row[settings.ContentLocationField])))));
        if (settings.WebStoreSettings.TransferFilesToWebStore && !insertToBody)
        {
          // Only new items upload to the web store; for an existing item these rows add nothing.
          if (item.IsNew)
          {
            try
            {
              // The key has the form "ItemKey:Number", e.g. "4711:2", and is later saved as
              // KeyText in the sync-state table.
              string id = string.Format("{0}:{1}", row[settings.ItemKeyField], row[settings.NumberField]);
              var client = new WebClient();
              var credentials = new NameValueCollection();
              credentials.Add(settings.WebStoreSettings.IdParameter, id);
              credentials.Add(settings.WebStoreSettings.FileNameParameter, HttpUtility.UrlEncode(string.Format("{0}", row[settings.NameField])));

              byte[] data = (byte[])row[settings.DataField];

              if (!string.IsNullOrWhiteSpace(settings.WebStoreSettings.UserName))
              {
                client.Credentials = new NetworkCredential(settings.WebStoreSettings.UserName, settings.WebStoreSettings.Password);
              }

              // ---------- comunicating with web-service, create/update link to attachment -------------
              NetHelper.SetSslCertificateValidation(settings.WebStoreSettings.CertificateCheckMethod);
              // Posts the id and the URL-encoded file name as form fields to the configured attach
              // URL.
              var response = client.UploadValues(profile.AttachmentSettings.WebStoreSettings.AttachFileUrl, credentials);
              //transform a JSON string into an XML
              var rdr = JsonReaderWriterFactory.CreateJsonReader(response, new XmlDictionaryReaderQuotas());
              // The JSON reader exposes top-level properties as child elements of the root, so
              // Elements(name) finds them. First() throws when a field is missing, which the catch
              // below logs.
              var doc = XElement.Load(rdr);

              XElement urlElement = doc.Elements(settings.WebStoreSettings.UrlField).First();
              XElement linkNameElement = doc.Elements(settings.WebStoreSettings.LinkNameField).First();

              var ai = new WebStoreAttachmentInfo
              {
                Url = urlElement.Value,
                LinkName = linkNameElement.Value,
                Id = id
              };

              webStoreAttachmentList.Add(ai);
            }
            catch (Exception error)
            {
              // Logging then rethrowing aborts the whole method; attachments added for earlier
              // rows stay on the item.
              profile.LogWriter.WriteWithRef("Fehler beim Übermitteln der Anlage an den Webservice!", error, EventIdType.AttachmentWebStoreError);
              throw;
            }
          }
        }
        else
        {
          FileAttachment att = null;


          switch (settings.SyncType)
          {
            case SyncType.Db:
              // totalSize is cumulative over all rows, including rows already skipped. With a 1024
              // KB limit (1,048,576 bytes), rows of 600 KB and 500 KB give 614,400 then 1,126,400
              // bytes, so the second is skipped, and any later row is skipped as well. A limit of
              // zero or less means no limit.
              totalSize += ((byte[])row[settings.DataField]).Length;
              if (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb <= 0 || totalSize <= (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb * 1024))
              {
                att = item.Attachments.AddFileAttachment(row[settings.NameField].ToString(), (byte[])row[settings.DataField]);
              }
              break;
            case SyncType.ToLocalDbStore:
              // This store keeps the data as Base64 text, so the decoded byte count is what counts
              // toward the limit.
              byte[] decoded = Convert.FromBase64String(row[settings.DataField].ToString());
              totalSize += decoded.Length;
              if (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb <= 0 || totalSize <= (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb * 1024))
              {
                att = item.Attachments.AddFileAttachment(row[settings.NameField].ToString(), decoded);
              }
              break;
            case SyncType.FileSystem:
              string file = settings.GetFileName(row);
              // A missing file aborts the whole method instead of skipping that row.
              if (!File.Exists(file))
                throw new FileNotFoundException(string.Format(Resources.AttachmentFileNotFound, file));

              var info = new FileInfo(file);
              totalSize += info.Length;
              if (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb <= 0 || totalSize <= (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb * 1024))
              {
                att = item.Attachments.AddFileAttachment(file);
              }
              break;
          }

          // att stays null when the size limit was exceeded or the sync type is none of the three
          // cases, and the metadata below is then skipped.
          if (att != null)
          {
            if (settings.IsInlineFieldIsSet)
              att.IsInline = Convert.ToBoolean(row[settings.IsInlineField]);

            // Overrides the name given to AddFileAttachment, which for the file-system case is
            // taken from the path.
            if (settings.NameFieldIsSet)
              att.Name = Convert.ToString(row[settings.NameField]);

            if (settings.ContentIdFieldIsSet)
              att.ContentId = Convert.ToString(row[settings.ContentIdField]);

            if (settings.ContentLocationFieldIsSet)
              att.ContentLocation = Convert.ToString(row[settings.ContentLocationField]);

            if (settings.ContentTypeFieldIsSet)
              att.ContentType = Convert.ToString(row[settings.ContentTypeField]);
          }
        }
      }

      // The body is replaced by HTML with the links appended, even if it was plain text before.
      if (webStoreAttachmentList.Count > 0)
      {
        // Append links to message body
        item.Body = new MessageBody(BodyType.HTML, getHtmlBodyWithAttachmentsLinks(webStoreAttachmentList, item.Body.Text));
      }
    }

    /// <summary>
    /// XOR makes the result independent of attachment order, but two attachments with equal values
    /// cancel out (x ^ x = 0). Only file attachments count.
    /// </summary>
    public int GetAttachmentsHashCode()
    {
      Int32 hash = 0;
      foreach (var at in item.Attachments)
      {
        if (at is FileAttachment)
        {
          var att = at as FileAttachment;
          if (att.Name != null)
          {
            hash ^= att.Name.GetHashCode();
          }
          // On Exchange2007_SP1 only the name contributes. Otherwise size and modification time
          // count too, with the time cut to minutes so differences in seconds do not change the
          // hash.
          if (profile.OutlookConnection.EwsServerVersion != ExchangeVersion.Exchange2007_SP1)
          {
            hash ^= att.Size.GetHashCode();
            hash ^= att.LastModifiedTime.ToString("dd.MM.yy HH:mm").GetHashCode();
          }
        }
      }

      return hash;
    }

    /// <summary>
    /// Returns PR_ENTRYID as upper-case hex without dashes, e.g. bytes 0x00 0xAB give "00AB". With
    /// resolveDummyId set, no server call is made and "NA#" plus an MD5 hash of the EWS unique id
    /// is returned.
    /// </summary>
    public static string GetEntryID(Item item, bool resolveDummyId)
    {
      if (resolveDummyId)
      {
        return "NA#" + getMD5Hash(item.Id.UniqueId);
      }

      object entryId;
      if (item.TryGetProperty(EntryIDPropertyDefinition, out entryId))
      {
        return BitConverter.ToString(entryId as byte[]).Replace("-", string.Empty);
      }

      // The property was not loaded, so one extra server round trip asks for it alone.
      Item entryIdItem = Item.Bind(item.Service, item.Id, new PropertySet(EntryIDPropertyDefinition));
      if (entryIdItem.TryGetProperty(EntryIDPropertyDefinition, out entryId))
      {
        return BitConverter.ToString(entryId as byte[]).Replace("-", string.Empty);
      }

      // Same form as the resolveDummyId result, used when the server has no entry id either.
      return "NA#" + getMD5Hash(item.Id.UniqueId);
    }

    public void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method)
    {
      // Null values and empty strings are skipped, so they leave any existing value in place
      // instead of clearing it.
      if (value != null && ((!(value is string) || !string.IsNullOrEmpty(value as string))))
        item.SetExtendedProperty(GetExtendedPropertyDefinition(userfieldProperties), value);
    }

    public object GetUserPropertyValue(UserFieldProperties userfieldProperties)
    {
      object val;
      var def = GetExtendedPropertyDefinition(userfieldProperties);
      // Null means the property is unset or was not loaded with the item.
      return item.TryGetProperty(def, out val) ? val : null;
    }

    public void Delete(DeleteFlag flag)
    {
      // SoftDelete stays as the default for any flag not handled below.
      var mode = DeleteMode.SoftDelete;
      switch (flag)
      {
        case DeleteFlag.SoftDelete:
          mode = DeleteMode.SoftDelete;
          break;
        case DeleteFlag.MoveToDeletedItem:
          mode = DeleteMode.MoveToDeletedItems;
          break;
        case DeleteFlag.HardDelete:
          mode = DeleteMode.HardDelete;
          break;
      }

      // Appointments are deleted without sending cancellations to attendees.
      if (item is Appointment)
        ((Appointment)item).Delete(mode, SendCancellationsMode.SendToNone);
      else
        item.Delete(mode);
    }

    /// <summary>
    /// Builds e.g. "Anna Maria Schmidt " from mapped, non-empty name parts, with a trailing space
    /// that callers trim. Returns null when no part applies; an exception keeps whatever was built
    /// so far.
    /// </summary>
    private string getContactSubject()
    {
      string temp = null;
      try
      {
        if (profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "FirstName") &&
                !string.IsNullOrEmpty(((Contact)item).GivenName))
          temp = temp + ((Contact)item).GivenName + " ";

        if (profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "MiddleName") &&
                !string.IsNullOrEmpty(((Contact)item).MiddleName))
          temp = temp + ((Contact)item).MiddleName + " ";

        if (profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "LastName") &&
                !string.IsNullOrEmpty(((Contact)item).Surname))
          temp = temp + ((Contact)item).Surname + " ";
      }
      catch
      {
        // ignored
      }

      return temp;
    }

    /// <summary>
    /// True only with the meeting workflow active, and then either attendees were set on this
    /// wrapper or the item is an existing meeting organized by this mailbox.
    /// </summary>
    private bool mustSendMeetingRequest(Appointment appointment)
    {
      if (profile.EwsFolder.EwsMeetingWorkflowActive)
      {
        if (isAttendeesSet || (!appointment.IsNew && appointment.IsMeeting && appointment.MyResponseType == MeetingResponseType.Organizer))
          return true;

        return false;
      }

      return false;
    }


    /// <summary>
    /// The sender fields are applied before the contact and save logic, and only take effect on
    /// email messages.
    /// </summary>
    public void Save()
    {
      if (!string.IsNullOrEmpty(senderEmailAddress))
      {
        var mailAddress = new EmailAddress(senderEmailAddress);
        if (!string.IsNullOrEmpty(senderEmailType))
        {
          mailAddress.RoutingType = senderEmailType;
        }

        if (!string.IsNullOrEmpty(senderName))
        {
          mailAddress.Name = senderName;
        }

        if (item is EmailMessage message)
          message.Sender = mailAddress;
      }

      if (!string.IsNullOrEmpty(sentOnBehalfOfEmailAddress))
      {
        var mailAddress = new EmailAddress(sentOnBehalfOfEmailAddress);
        if (!string.IsNullOrEmpty(sentOnBehalfOfEmailType))
        {
          mailAddress.RoutingType = sentOnBehalfOfEmailType;
        }

        if (!string.IsNullOrEmpty(sentOnBehalfOfName))
        {
          mailAddress.Name = sentOnBehalfOfName;
        }

        if (item is EmailMessage message)
          message.From = mailAddress;
      }

      if (item is Contact)
      {
        string cs = getContactSubject();
        // The non-short-circuit | makes all three e-mail updaters run even when an earlier one
        // reports a change.
        bool updatedValues = emailAddress1Updater.UpdateIfNeeded(item, cs)
            | emailAddress2Updater.UpdateIfNeeded(item, cs)
            | emailAddress3Updater.UpdateIfNeeded(item, cs);
        businessAddressEntryUpdater.UpdateIfNeeded(item);
        homeAddressEntryUpdater.UpdateIfNeeded(item);
        otherAddressEntryUpdater.UpdateIfNeeded(item);

        if (updatedValues)
        {
          // The subject is derived from the name only when no mapping writes Subject itself.
          if (!profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "Subject") &&
              !string.IsNullOrEmpty(cs))
            item.Subject = cs.Trim();
        }

        // LastCommaFirst is forced unless both FileUnderId and FileAs are mapped.
        if (!profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "FileUnderId") ||
            !profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "FileAs"))
        {
          ((Contact)item).FileAsMapping = FileAsMapping.LastCommaFirst;
        }
      }

      // bind new item to the target folder
      if (item.IsNew)
      {
        // save the item
        if (item is Appointment appointment)
        {
          // Invitations go out and a copy is saved only when the meeting rule applies; otherwise
          // the appointment is saved silently.
          if (mustSendMeetingRequest(appointment))
          {
            appointment.Save(connector.FolderId, SendInvitationsMode.SendToAllAndSaveCopy);
          }
          else
          {
            appointment.Save(connector.FolderId, SendInvitationsMode.SendToNone);
          }
        }
        else if (item is EmailMessage message)
        {
          // Set PR_MESSAGE_FLAGS
          item.SetExtendedProperty(new ExtendedPropertyDefinition(0x0E07, MapiPropertyType.Integer), "1");

          // if has attachments not allowed to send (and save) directly into public folders
          if (hasAttachments && !profile.EwsFolder.IsPublicFolder)
          {
            // Messages with attachments are saved in Drafts first and then moved. If that save
            // fails, a soft delete of the partial item is tried and the original error is
            // rethrown.
            try
            {
              item.Save(WellKnownFolderName.Drafts);
            }
            catch (Exception)
            {
              try
              {
                item.Delete(DeleteMode.SoftDelete);
              }
              catch (Exception)
              {
                // ignored
              }
              throw;
            }
            // Move returns the item in its new folder; reassigning keeps item.Id, used for the
            // links below, pointing at the moved copy.
            item = item.Move(connector.FolderId);
          }
          else
          {
            item.Save(connector.FolderId);
          }
        }
        else
        {
          item.Save(connector.FolderId);
        }

        // ---------- comunicating with web-service, create/update link to attachment -------------
        if (webStoreAttachmentList != null && webStoreAttachmentList.Count > 0)
        {
          // -------------- we create or update links in BATCH when items saved successfully -----------
          using (var SyncState = new SyncStateDataContext(profile.SyncStateConnectionProperties))
          {
            // Runs only after a successful save, so item.Id exists and each link row refers to the
            // new item.
            foreach (var ai in webStoreAttachmentList)
            {
              SyncState.PagedAttachments.Add(new PagedAttachment
              {
                ProfileId = profile.Uid,
                KeyText = ai.Id,
                OutlookSourceKey = item.Id.UniqueId,
                LinkName = ai.LinkName,
                Url = ai.Url
              });
            }
            // All link rows of this item are written in one SaveChanges call.
            SyncState.SaveChanges();
          }
        }
      }
      //  we've got an modified existing item so save it
      else
      {
        // save the changes of an appointment and inform attendees
        if (item is Appointment appointment)
        {
          // For existing items the server copy is overwritten, and attendees are notified only
          // under the same meeting rule as for new items.
          if (mustSendMeetingRequest(appointment))
          {
            appointment.Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToAllAndSaveCopy);
          }
          else
          {
            appointment.Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToNone);
          }
        }
        else
        {
          // save the changes of an item
          item.Update(ConflictResolutionMode.AlwaysOverwrite);
        }
      }
      // Reached only when every step above succeeded; an exception skips the cleanup.
      deleteTempPicture();
    }



  }
}
