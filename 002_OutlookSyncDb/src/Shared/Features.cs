using System;

namespace OutlookSyncDb.Shared
{
    /// <summary>
    /// Durch die Lizenz freigeschaltete Funktionen.
    /// </summary>
    [Flags]
    public enum Features
    {
        NoFeature = 0,
        DynProfiles = 1,
        PublicFolder = 2,
        Enterprise = DynProfiles | PublicFolder | 4
    }
}
