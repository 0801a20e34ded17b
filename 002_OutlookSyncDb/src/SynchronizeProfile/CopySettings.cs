/*
 * Holds seven independent boolean flags, one per group of settings to copy, and reports whether
 * any is set.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    class CopySettings
    {
        public bool GroupName { get; set; }
        public bool OutlookFilter { get; set; }
        public bool TableFilterOrSelectCommand { get; set; }
        public bool StandardFieldsRelations { get; set; }
        public bool UserDefinedFieldsRelations { get; set; }
        public bool SyncOptions { get; set; }
        public bool UserDefinedSqlCommands { get; set; }

        /// <summary>
        /// True if at least one flag is set; a new instance has all seven false, so this returns
        /// false until something is chosen.
        /// </summary>
        public bool IsAnyOptionSelected => GroupName || OutlookFilter || TableFilterOrSelectCommand || StandardFieldsRelations ||
                                           UserDefinedFieldsRelations || SyncOptions || UserDefinedSqlCommands;
    }
}
