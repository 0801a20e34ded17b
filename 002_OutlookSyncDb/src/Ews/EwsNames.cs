using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Ews
{
    /// <summary>Which items EwsConnector.GetItemsToDelete finds: by the profile's category filter, by the profile uid stored in the item, or later copies of duplicate appointments.</summary>
    public enum RemoveEwsItemsMethod { ByCategory, ByUid, Duplicates }

    /// <summary>The EWS connector's names for the values of the profile's category filter type.</summary>
    public static class CategoryFilterType
    {
        public const EwsCategoryFilterType InCategoryList = EwsCategoryFilterType.IncludeSomeone;
        public const EwsCategoryFilterType NotInCategoryList = EwsCategoryFilterType.ExcludeSomeone;
    }
}
