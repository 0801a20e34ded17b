/*
 * Supplies a component-model display name read from the display-name resource table by the key
 * passed to the constructor, and falls back to the base display name when that lookup yields
 * nothing.
 */
using System;
using System.Text;

namespace TelteZa.TelFix.Localization
{
    internal class LocalizedDisplayNameAttribute: System.ComponentModel.DisplayNameAttribute
    {
        private string descriptionResource;

        public LocalizedDisplayNameAttribute(string descriptionResource)
        {
            this.descriptionResource = descriptionResource;
        }

        public override string DisplayName
        {
            get
            {
                var ret = ResourceManagers.LocalizedDisplayNameResourceManager.GetString(descriptionResource);
                // Both a null result (key not in the table) and an empty entry drop through to
                // base.DisplayName.
                if (!String.IsNullOrEmpty(ret))
                    return ret;
                else
                    return base.DisplayName;
            }
        }
    }
}
