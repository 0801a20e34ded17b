/*
 * Supplies a PropertyGrid description looked up in the localized description resources under the
 * key given to the attribute; when no entry exists, the description is an empty string rather than
 * null.
 */
using System.ComponentModel;

namespace OutlookSyncDb.Localization
{
    /// <summary>
    /// Beschreibung im PropertyGrid aus DescriptionResource; ohne Eintrag bleibt sie leer.
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// The attribute keeps only the resource key, so each read of Description repeats the
        /// lookup.
        /// </summary>
        private readonly string descriptionResource;

        public LocalizedDescriptionAttribute(string descriptionResource)
        {
            this.descriptionResource = descriptionResource;
        }

        public override string Description
        {
            get { return ResourceManagers.LocalizedDescriptionResourceManager.GetString(descriptionResource) ?? string.Empty; }
        }
    }
}
