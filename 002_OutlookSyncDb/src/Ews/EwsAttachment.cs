/*
 * Wraps an EWS file attachment behind IAttachment: the metadata is read straight from the wrapped
 * attachment, while the content is fetched from the server at most once, on the first GetContent,
 * and SaveContent writes that content to a file.
 */
using System;
using System.IO;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.Ews
{
    /// <summary>A file attachment of an EWS item; its content is loaded when first asked for.</summary>
    public class EwsAttachment : IAttachment
    {
        private readonly FileAttachment attachment;
        /// <summary>
        /// Set after the first Load, so a load that still leaves Content null is not repeated.
        /// </summary>
        private bool loaded;

        public EwsAttachment(FileAttachment attachment)
        {
            this.attachment = attachment;
        }

        public string Name { get { return attachment.Name; } }
        public int Size { get { return attachment.Size; } }
        public DateTime LastModifiedTime { get { return attachment.LastModifiedTime; } }
        public bool IsInline { get { return attachment.IsInline; } }
        public string ContentId { get { return attachment.ContentId; } }
        public string ContentLocation { get { return attachment.ContentLocation; } }
        public string ContentType { get { return attachment.ContentType; } }

        public byte[] GetContent()
        {
            // Content that is already present is returned without a server call.
            if (!loaded && attachment.Content == null)
            {
                attachment.Load();
                loaded = true;
            }
            return attachment.Content;
        }

        public void SaveContent(string path)
        {
            // A null content yields an empty file; File.WriteAllBytes overwrites a file that
            // already exists at the path.
            File.WriteAllBytes(path, GetContent() ?? new byte[0]);
        }
    }
}
