namespace OutlookSyncDb.Ews
{
    /// <summary>Which items EwsConnector.GetItemsToDelete finds: by the profile's category filter, by the profile uid stored in the item, or later copies of duplicate appointments.</summary>
    public enum RemoveEwsItemsMethod { ByCategory, ByUid, Duplicates }
}
