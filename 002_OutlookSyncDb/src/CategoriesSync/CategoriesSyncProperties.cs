using System.Collections.Generic;
using System.Linq;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.CategoriesSync
{
    /// <summary>
    /// Die Kategoriegruppen, deren Kategorien mit den Outlook-Sitzungen abgeglichen werden
    /// (gespeichert in CategoriesSyncSettings.xml).
    /// </summary>
    public class CategoriesSyncProperties
    {
        public List<CategoryGroup> CategoryGroups { get; set; } = new List<CategoryGroup>();

        /// <summary>
        /// Die Kategorien der Gruppe mit dem angegebenen Index aus den Einstellungen (leer, wenn es sie nicht gibt).
        /// </summary>
        public static List<Category> GetCategoryListFromIndex(int index)
        {
            return AppSettings.Default.CategoriesSyncProperties?.CategoryGroups.FirstOrDefault(x => x.Index == index)?.Categories ?? new List<Category>();
        }
    }

    public class CategoryGroup
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public List<Category> Categories { get; set; } = new List<Category>();

        public override string ToString()
        {
            return Name;
        }
    }
}
