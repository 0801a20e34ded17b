namespace OutlookSyncDb.Common
{
    /// <summary>
    /// Datum, auf das reine Uhrzeiten gelegt werden (D01011900 = 01.01.1900).
    /// </summary>
    public enum TimePartBase
    {
        D01011900,
        D01011753,
        D01011754,
        D01011970,
        D01010001
    }
}
