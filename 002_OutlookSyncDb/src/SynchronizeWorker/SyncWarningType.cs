namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Art der Warnungen eines Synchronisationslaufs.
    /// </summary>
    public enum SyncWarningType
    {
        None,
        Warnings,
        WarningSavedIcs
    }
}
