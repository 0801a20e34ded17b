using Redemption;

using System.Linq;

using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Rdo
{
    /// <summary>Rdo (-=Redemption=-) category properties</summary>
    public class CategoryProperties
    {
        /// <summary>Gets or sets the category name</summary>
        public string CategoryName { get; set; }
        /// <summary>Gets or sets the category color</summary>
        public uint Color { get; set; }
        /// <summary>Gets or sets the category shortcut-key</summary>
        public rdoCategoryShortcutKey ShortcutKey { get; set; }

        /// <summary>Adds the category to the session</summary>
        /// <param name="sessionProperties">The <see cref="OutlookSessionProperties"/> used to get the <see cref="RDOSession"/></param>
        public void AddCategoryToSession(OutlookSessionProperties sessionProperties)
        {
            RDOSession session = RdoConnector.GetSession(sessionProperties);
            session.Categories.Add(CategoryName, Color, ShortcutKey);
        }

        /// <summary>Removes the category from the session</summary>
        /// <param name="sessionProperties">The <see cref="OutlookSessionProperties"/> used to get the <see cref="RDOSession"/></param>
        public void RemoveCategoryFromSession(OutlookSessionProperties sessionProperties)
        {
            RDOSession session = RdoConnector.GetSession(sessionProperties);
            // The category collection is a non-generic COM enumerable, so Cast is needed before
            // LINQ can query it. Names are compared with ==, which is case-sensitive, and only the
            // first match is deleted.
            RDOCategory categoryToDelete = session.Categories.Cast<RDOCategory>().FirstOrDefault(x => x.Name == CategoryName);
            // A missing category is not an error; removing a name that is absent does nothing.
            if (categoryToDelete != null)
                categoryToDelete.Delete();
        }
    }
}
