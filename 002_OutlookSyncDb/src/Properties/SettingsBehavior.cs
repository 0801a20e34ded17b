using System.Configuration;

namespace OutlookSyncDb.Properties
{
    /// <summary>
    /// Einstellungen zum Verhalten der Einstellungen selbst: ob sie schon aus einer älteren Version
    /// übernommen wurden und ob immer die gemeinsamen Einstellungen (CommonAppSettings.xml) gelten.
    /// </summary>
    internal sealed class SettingsBehavior : ApplicationSettingsBase
    {
        private static readonly SettingsBehavior defaultInstance = (SettingsBehavior)Synchronized(new SettingsBehavior());

        public static SettingsBehavior Default { get { return defaultInstance; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PreviousSettingsUpgraded { get { return (bool)this["PreviousSettingsUpgraded"]; } set { this["PreviousSettingsUpgraded"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseCommonSettings { get { return (bool)this["UseCommonSettings"]; } set { this["UseCommonSettings"] = value; } }
    }
}
