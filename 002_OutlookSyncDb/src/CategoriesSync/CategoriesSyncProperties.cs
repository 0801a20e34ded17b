using System.Collections.Generic;

namespace OutlookSyncDb.CategoriesSync
{
    /// <summary>
    /// Die Kategoriegruppen, deren Kategorien mit den Outlook-Sitzungen abgeglichen werden
    /// (gespeichert in CategoriesSyncSettings.xml).
    /// </summary>
    public class CategoriesSyncProperties
    {
        public List<CategoryGroup> CategoryGroups { get; set; } = new List<CategoryGroup>();
    }

    public class CategoryGroup
    {
        public int Index { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
