/*
 * Creates, once per process, the resource managers for descriptions, syntax texts, field
 * categories and the per-item-type field names and descriptions. The per-type managers sit in
 * six-element arrays built by createList, one per item-type index. The properties hand out these
 * shared instances directly.
 */
using System.Reflection;
using System.Resources;

namespace OutlookSyncDb.Localization
{
    /// <summary>
    /// Die ResourceManager der Beschreibungen, Feldnamen und Kategorien; einmal erzeugt und von
    /// allen Attributen geteilt. Listenindex = Outlook-Itemtyp (0 Mail, 1 Termin, 2 Kontakt, 3 Aufgabe, 4 Journal, 5 Notiz).
    /// </summary>
    public static class ResourceManagers
    {
        private const string baseName = "OutlookSyncDb.Localization.Resources.";
        /// <summary>
        /// Must be declared before the manager fields, because static initializers run in textual
        /// order and those fields read assembly.
        /// </summary>
        private static readonly Assembly assembly = typeof(ResourceManagers).Assembly;

        private static readonly ResourceManager descriptionResourceMgr = new ResourceManager(baseName + "DescriptionResource", assembly);
        private static readonly ResourceManager syntaxResourceMgr = new ResourceManager(baseName + "SyntaxResource", assembly);
        private static readonly ResourceManager fieldCategoryResourceMgr = new ResourceManager(baseName + "FieldCategory", assembly);
        /// <summary>
        /// Index i uses the resource "OutlookSyncDb.Localization.Resources.OutlookStdFieldName" +
        /// i, so index 3 reads OutlookStdFieldName3.
        /// </summary>
        private static readonly ResourceManager[] fieldNameResourceMgrList = createList("OutlookStdFieldName");
        private static readonly ResourceManager[] fieldDescriptionResourceMgrList = createList("OutlookStdFieldDescription");

        private static ResourceManager[] createList(string name)
        {
            // Fixed at six managers, one for each index 0 to 5.
            var list = new ResourceManager[6];
            for (int i = 0; i < list.Length; i++)
                list[i] = new ResourceManager(baseName + name + i, assembly);
            return list;
        }

        public static ResourceManager LocalizedDescriptionResourceManager { get { return descriptionResourceMgr; } }
        /// <summary>
        /// This property and the next return the same manager as descriptions, so display names and
        /// enum texts are looked up in DescriptionResource.
        /// </summary>
        public static ResourceManager LocalizedDisplayNameResourceManager { get { return descriptionResourceMgr; } }
        public static ResourceManager LocalizedEnumsResourceManager { get { return descriptionResourceMgr; } }
        public static ResourceManager SyntaxResourceMgr { get { return syntaxResourceMgr; } }
        public static ResourceManager FieldCategoryResourceMgr { get { return fieldCategoryResourceMgr; } }
        /// <summary>
        /// Returns the shared array itself, so replacing an element changes it for every caller.
        /// </summary>
        public static ResourceManager[] FieldNameResourceMgrList { get { return fieldNameResourceMgrList; } }
        public static ResourceManager[] FieldDescriptionResourceMgrList { get { return fieldDescriptionResourceMgrList; } }
    }
}
