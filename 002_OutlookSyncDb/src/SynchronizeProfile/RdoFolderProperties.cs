/*
 * Holds how a profile locates its Outlook folder: a resolve method, store and entry ids, a path, a
 * default folder type, a shared mailbox name, a subfolder name and an item filter. Profile is
 * excluded from XML serialization, so it has to be assigned after loading before any Resolved
 * property is read. Those properties pass the raw text to Profile.GetResolvedValue.
 * DefaultItemType and IsSet derive their answers from FolderMethod.
 */
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class RdoFolderProperties
    {
        private OutlookItemType defaultItemType;

        [System.Xml.Serialization.XmlIgnore()]
        public Profile Profile { get; set; }

        [LocalizedDescription("OutlookSessionProperties_ExchangeMailboxShared")]
        public string ExchangeMailboxShared { get; set; }

        public string ExchangeMailboxSharedResolved { get { return this.Profile.GetResolvedValue(this.ExchangeMailboxShared); } }

        /// <summary>
        /// For Default, SubFolder and UseSharedFolder the item type follows from DefaultFolder and
        /// the stored value is ignored; for other methods the stored value is returned. The setter
        /// always stores.
        /// </summary>
        public OutlookItemType DefaultItemType
        {
            get
            {
                if (this.FolderMethod == FolderResolveMethod.Default
                    || this.FolderMethod == FolderResolveMethod.SubFolder
                    || this.FolderMethod == FolderResolveMethod.UseSharedFolder)
                    return DefaultFolderTypeHelpers.GetDefaultItemType(this.DefaultFolder);
                else
                    return this.defaultItemType;
            }
            set { this.defaultItemType = value; }
        }
        public string EntryId { get; set; }
        [LocalizedDescription("FolderProperties_SubFolderName")]
        public string SubFolderName { get; set; }

        public string SubFolderNameResolved { get { return this.Profile.GetResolvedValue(this.SubFolderName); } }

        [LocalizedDescription("FolderProperties_FolderMethod")]
        public FolderResolveMethod FolderMethod { get; set; }
        public StoreKind StoreKind { get; set; }
        public string StoreId { get; set; }

        [LocalizedDescription("RdoFolderProperties_FolderPath")]
        public string FolderPath { get; set; }

        [LocalizedDescription("RdoFolderProperties_FilterText")]
        public string FilterText { get; set; }
        public string SourceKey { get; set; }
        public bool UseDefaultFolder { get; set; }

        [LocalizedDescription("RdoFolderProperties_DefaultFolder")]
        public DefaultFolderType DefaultFolder { get; set; }

        /// <summary>
        /// Resets the item type to mail and empties the folder identifiers. FolderMethod,
        /// DefaultFolder, SubFolderName, FilterText and the shared mailbox keep their values.
        /// </summary>
        public void Clear()
        {
            this.defaultItemType = OutlookItemType.olMailItem;
            this.EntryId = string.Empty;
            this.FolderPath = string.Empty;
            this.StoreId = string.Empty;
            this.SourceKey = string.Empty;
        }

        /// <summary>
        /// FolderId counts as set only with a non-empty EntryId; Default, UseSharedFolder and
        /// SubFolder count as set without further data, and any other method does not.
        /// </summary>
        public bool IsSet
        {
            get
            {
                return this.FolderMethod == FolderResolveMethod.Default
                    || this.FolderMethod == FolderResolveMethod.UseSharedFolder
                    || (this.FolderMethod == FolderResolveMethod.FolderId && !string.IsNullOrEmpty(EntryId))
                    || this.FolderMethod == FolderResolveMethod.SubFolder;
            }
        }

        /// <summary>
        /// Replaces each case-sensitive "%now%" with the current local date formatted yyyy-MM-dd; a
        /// null or empty filter is returned unchanged.
        /// </summary>
        public string GetFilterText()
        {
            if (!string.IsNullOrEmpty(this.FilterText))
                return this.FilterText.Replace("%now%", string.Format("{0:yyyy-MM-dd}", System.DateTime.Now));
            else
                return this.FilterText;
        }
    }
}
