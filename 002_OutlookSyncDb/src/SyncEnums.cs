namespace OutlookSyncDb
{
    /// <summary>
    /// Richtung einer Synchronisation.
    /// </summary>
    public enum SyncDirection
    {
        Both,
        FromOutlookToDb,
        FromDbToOutlook,
        OnlyCategoriesSync
    }

    /// <summary>
    /// Datentyp eines Outlook-Feldes, bestimmt die Umwandlung zwischen Outlook- und DB-Wert.
    /// </summary>
    public enum OutlookFieldType
    {
        Var,
        String,
        Boolean,
        Integer,
        Long,
        Decimal,
        Double,
        Date,
        DateOnly,
        Time,
        Binary,
        DevExpressXML,
        DevExpressBlob
    }
}
