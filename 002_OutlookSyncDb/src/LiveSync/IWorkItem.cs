using System;

namespace OutlookSyncDb.LiveSync
{
    /// <summary>
    /// Was der Live-Sync von einem Profil braucht, um es einzureihen und zu sperren.
    /// </summary>
    public interface IWorkItem
    {
        string ProfileName { get; }
        string SyncLockMutexName { get; }
        string LiveSyncLockMutexName { get; }
        Guid Uid { get; }
    }
}
