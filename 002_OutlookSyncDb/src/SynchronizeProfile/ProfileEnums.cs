/*
 * Enumerations shared by the sync profiles, the analysis and the silent worker. Most have no
 * explicit values, so their first member is 0, and a new field or a zero-initialised setting holds
 * it, for example ResetSyncFlag.None or SelectionCommand.None. The two [Flags] enums give each
 * member its own bit, so values can be combined and tested bit by bit.
 */
using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    public enum SyncConflictResolveMethod { OverrideDb, OverrideOutlook }

    /// <summary>
    /// Reset order kept in the sync-state DB for the next sync; None means a normal sync.
    /// </summary>
    public enum ResetSyncFlag { None, OutlookItems, DbItems, BothSides, WritePkToOutlook }

    public enum HashBehaviour { Both, OnlyDb, OnlyOutlook, OutlookDbTransformerEqual }

    public enum DbConnectionMethod { Database, WebService }

    public enum UserPropertyAddMethod { SetOnlyNamedMapiProperty, AddToFolderFields }

    /// <summary>
    /// Values 0 to 2 can also come from a dynamic placeholder (EwsFolderProperties.DynSensitivityFilter).
    /// </summary>
    public enum SensitivityFilterType { None = 0, OnlyNormal = 1, OnlyPrivate = 2 }

    public enum EwsCategoryFilterType { IncludeSomeone, ExcludeSomeone }

    public enum EwsRecurrencesMethod { AsRecurringSeries, KeepOneOccurrence, AsOneTimeAppointment }

    /// <summary>
    /// Each member is a power of two, so any mix is a distinct sum: PhoneCall | EMail | Fax is 1 +
    /// 2 + 64 = 67, and None (0) means no type is chosen.
    /// </summary>
    [Flags]
    public enum JournalTypeFlag
    {
        None = 0,
        PhoneCall = 1,
        EMail = 2,
        Meeting = 4,
        Task = 8,
        Note = 16,
        Letter = 32,
        Fax = 64,
        Conversation = 128,
        Document = 256
    }

    public enum AppointmentPrivacyType { None, NoBodyText, NoSubjectLocationAndBodyText }

    public enum OffsetMethod { None, Count, PageIndex, Page }

    /// <summary>
    /// The @ prefix lets the C# keywords string, decimal and float serve as member names; ToString
    /// and Enum.Parse use the lower-case names as written.
    /// </summary>
    public enum ValueDataFormat { @string, boolean, integer, number, @decimal, @float, datetime }

    public enum ReaderWriterDataFormat { JSON, XML }

    public enum TransmissionBehaviour { Always, Normal, OnlyNew, Never }

    public enum SyncResult { Success, Warnings, WarningSavedIcs, Error, Aborted }

    public enum SelectionKind { All, Profile, Group, Uid }

    public enum SelectionCommand { None, Sync, ResetIcs }

    public enum SyncOption { None, NotNew, OnlyNew, IgnoreIcs }

    /// <summary>
    /// All is 0 and sets no bit, so HasFlag(All) is true for every value and a test for All must
    /// compare with == instead.
    /// </summary>
    [Flags]
    public enum SelectionIcon
    {
        All = 0,
        Profile = 1,
        Group = 2,
        Parent = 4,
        Child = 8,
        SubFolder = 16,
        Deactivated = 32
    }

    public enum DynamicProfileType { Single, Parent, Child }

    public enum DynamicControlTableType { None, DataSource, ManagedSqlCompact, ManagedSqlite, ManagedSharedSqlite, MultiDataSource, AdGroupSearchResult }

    public enum StdFieldCategory { General, Name, Address, Phone, EMail, Internet, Dates, Business, Personal, Recurrence, Other }

    /// <summary>
    /// The wizard shows the combined fields (IsExtendedProperty, made from other fields) by index 2.
    /// </summary>
    public enum StdFieldMarking { None, Key, Combined, Calculated }

    public enum StdFieldVisibilityLevel { Major, Normal, Legacy }

    public enum FolderResolveMethodEws { DefaultFolder, FolderId, SubFolder, PublicSubFolder }

    public enum FolderResolveMethod { Default, SubFolder, UseSharedFolder, FolderId }

    public enum SearchKind { FromPkToLinkId, FromLinkIdToPk }
}
