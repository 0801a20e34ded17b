/*
 * Presents an RDOAttachment through IAttachment. Every property reads straight through to the
 * wrapped object on each call, with nothing cached, and the content comes from its AsArray bytes.
 */
using System;
using System.IO;
using Redemption;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.Rdo
{
    /// <summary>An attachment of an RDO message, by value.</summary>
    public class RdoAttachment : IAttachment
    {
        private readonly RDOAttachment attachment;

        public RdoAttachment(RDOAttachment attachment)
        {
            this.attachment = attachment;
        }

        public string Name { get { return attachment.FileName; } }
        public int Size { get { return attachment.FileSize; } }
        public DateTime LastModifiedTime { get { return attachment.LastModificationTime; } }
        /// <summary>
        /// Inline is taken to mean the attachment's Hidden flag.
        /// </summary>
        public bool IsInline { get { return attachment.Hidden; } }
        public string ContentId { get { return attachment.ContentID; } }
        public string ContentLocation { get { return attachment.ContentLocation; } }
        public string ContentType { get { return attachment.MimeTag; } }

        public byte[] GetContent()
        {
            return attachment.AsArray;
        }

        public void SaveContent(string path)
        {
            // Null content is written as an empty file, and any existing file at path is
            // overwritten.
            File.WriteAllBytes(path, GetContent() ?? new byte[0]);
        }
    }
}
