/*
 * Holds one FieldBinding for each attachment property: number, content id and location, content
 * type, name, size, last-modified time and the content itself. Every property starts null until
 * assigned, and the class has no behavior of its own.
 */
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Outlook.UniDimensional;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.SynchronizeProfile.Attachments
{
    public class AttachmentFields
    {
        public AttachmentFields()
        {
        }
        public FieldBinding Number { get; set; }
        public FieldBinding ContentId { get; set; }
        public FieldBinding ContentLocation { get; set; }
        public FieldBinding ContentType { get; set; }
        public FieldBinding Name { get; set; }
        public FieldBinding Size { get; set; }
        public FieldBinding LastModifiedTime { get; set; }
        public FieldBinding Content { get; set; }
    }
}
