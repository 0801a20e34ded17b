namespace OutlookSyncDb.Oem
{
    /// <summary>
    /// Art der partnerspezifischen Felder eines Profils (OemFields).
    /// </summary>
    public enum OemFieldsType
    {
        Default,
        Wice,
        Wice2
    }
}
