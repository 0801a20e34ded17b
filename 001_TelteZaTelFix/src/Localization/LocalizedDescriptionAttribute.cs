/*
 * Supplies a component-model description fetched from the description resource table on each read,
 * using the key given to the constructor.
 */
using System.Text;

namespace TelteZa.TelFix.Localization
{
    internal class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private string descriptionResource;

        public LocalizedDescriptionAttribute(string descriptionResource)
        {
            this.descriptionResource = descriptionResource;
        }

        public override string Description
        {
            get
            {
                // No fallback: a key missing from the table gives back null.
                return ResourceManagers.LocalizedDescriptionResourceManager.GetString(descriptionResource);
            }
        }
    }
}
