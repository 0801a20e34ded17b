using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// What a command line or a remote request asks to synchronise.
    /// </summary>
    public interface IProfileSelection
    {
        SelectionCommand Command { get; }
        SelectionKind Kind { get; }
        SyncOption Option { get; }
        Guid Uid { get; }
        string ProfileName { get; }
        string GroupName { get; }
        bool UseCommonAppSettings { get; }
        string DynDataSourceKey { get; }
        string DynDataKey { get; }
        string DbItemKey { get; }
        string FolderName { get; }
    }
}
