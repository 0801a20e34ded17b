/*
 * Holds the name, id, parent id and folder class of one subfolder, all set by the constructor and
 * changeable later. ToString returns the name, so any text formatting of the object shows the
 * folder name.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile.DynamicProfile
{
    public class SubFolderProperties
    {
        public SubFolderProperties(string folderName, string folderId, string parentId, string folderClass)
        {
            FolderName = folderName;
            FolderId = folderId;
            ParentId = parentId;
            FolderClass = folderClass;
        }

        public string FolderName { get; set; }
        public string FolderId { get; set; }
        public string ParentId { get; set; }
        public string FolderClass { get; set; }

        public override string ToString()
        {
            return FolderName;
        }
    }
}
