/*
 * Per-profile synchronization settings: direction, conflict handling, ICS use, delete behavior,
 * user property handling, and six flags that block inserts, updates or deletes toward Outlook or
 * toward the database. Most properties carry a LocalizedDescription key. The constructor gives
 * ToDeleteConvertedMessageClasses an empty list, so a new instance starts without null there.
 */
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;
using System.Collections.Generic;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class SynchronizeProperties
    {
        public SynchronizeProperties()
            : base()
        {
            this.ToDeleteConvertedMessageClasses = new List<ConvertedMessageClass>();
        }

        /// <summary>
        /// Defaults to -1 instead of the int default 0.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_CategorySyncGroupIndex")]
        public int CategorySyncGroupIndex { get; set; } = -1;

        public bool LoadEntryIdForEws { get; set; }

        [LocalizedDescription("SynchronizeProperties_Direction")]
        public SyncDirection Direction { get; set; }

        [LocalizedDescription("SynchronizeProperties_ConflictResolveMethod")]
        public SyncConflictResolveMethod ConflictResolveMethod { get; set; }

        [LocalizedDescription("SynchronizeProperties_OverrideDestinationChanges")]
        public bool OverrideDestinationChanges { get; set; }

        [LocalizedDescription("SynchronizeProperties_UseICS")]
        public bool UseICS { get; set; }

        [LocalizedDescription("SynchronizeProperties_KeepNewItemsOnDestination")]
        public bool KeepNewItemsOnDestination { get; set; }

        [LocalizedDescription("SynchronizeProperties_MicrosoftCrmAdditionalUpdateSynchronization")]
        public bool MicrosoftCrmAdditionalUpdateSynchronization { get; set; }

        [LocalizedDescription("SynchronizeProperties_OutlookDeleteFlag")]
        public DeleteFlag OutlookDeleteFlag { get; set; }

        [LocalizedDescription("SynchronizeProperties_UserPropertyAddMethod")]
        public UserPropertyAddMethod UserPropertyAddMethod { get; set; }

        [LocalizedDescription("SynchronizeProperties_SyncDeleteConvertedMessageClasses")]
        public List<ConvertedMessageClass> ToDeleteConvertedMessageClasses { get; set; }

        /// <summary>
        /// Six independent flags, one for each operation and direction.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_SuppressInsertToOutlook")]
        public bool SuppressInsertToOutlook { get; set; }

        [LocalizedDescription("SynchronizeProperties_SuppressUpdateToOutlook")]
        public bool SuppressUpdateToOutlook { get; set; }

        [LocalizedDescription("SynchronizeProperties_SuppressDeleteToOutlook")]
        public bool SuppressDeleteToOutlook { get; set; }

        [LocalizedDescription("SynchronizeProperties_SuppressInsertToDb")]
        public bool SuppressInsertToDb { get; set; }

        [LocalizedDescription("SynchronizeProperties_SuppressUpdateToDb")]
        public bool SuppressUpdateToDb { get; set; }

        [LocalizedDescription("SynchronizeProperties_SuppressDeleteToDb")]
        public bool SuppressDeleteToDb { get; set; }
    }
}
