/*
 * Holds the two resource managers that the localized attribute classes read from, one over the
 * display-name table and one over the description table, both embedded in this assembly.
 */
using System.Resources;
using System.Reflection;

namespace TelteZa.TelFix.Localization
{
    internal static class ResourceManagers
    {
        /// <summary>
        /// Each is built once at type initialization. Its base name must match the embedded
        /// resource name, or lookups through it fail when an attribute is read.
        /// </summary>
        private static ResourceManager displayNameResourceMgr = new ResourceManager("TelteZa.TelFix.Localization.Resources.DisplayNameResource", Assembly.GetExecutingAssembly());
        private static ResourceManager descriptionResourceMgr = new ResourceManager("TelteZa.TelFix.Localization.Resources.DescriptionResource", Assembly.GetExecutingAssembly());

        public static ResourceManager LocalizedDescriptionResourceManager
        {
            get { return descriptionResourceMgr; }
        }
        public static ResourceManager LocalizedDisplayNameResourceManager
        {
            get { return displayNameResourceMgr; }
        }

    }
}
