/*
 * Gives typed access to per-user settings on top of ApplicationSettingsBase. Every property reads
 * and writes the base indexer under its own name, and converts the DefaultSettingValue text when
 * nothing has been saved. All of them are shared through one static instance. Loading first passes
 * through OnSettingsLoaded, which gives every still-default value its default text as serialized
 * value before the base raises SettingsLoaded. The class also implements ISettings, letting other
 * code read the same values through that interface.
 */
using System.Configuration;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.Properties
{
    /// <summary>
    /// Die Benutzereinstellungen des Programms (user.config; Vorgaben in app.config). Ohne /commonsettings
    /// liest AppSettings sie über ISettings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase, ISettings
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized by a
        /// lock; the static field is built once, when the class is first used.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// All callers share this object, so a value set in one place is read in every other.
        /// </summary>
        public static Settings Default { get { return defaultInstance; } }

        /// <summary>
        /// Mono's LocalFileSettingsProvider writes every setting on Save(), one still at its default as an
        /// empty value that reads back as "" (ParameterPrefix "" instead of "p"); such a value gets its
        /// default's text as its serialized value, so that text is written instead.
        /// </summary>
        protected override void OnSettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            // Only values still at their default that deserialized to non-null are touched; a
            // value the user changed keeps its own serialized text.
            foreach (SettingsPropertyValue value in PropertyValues)
                if (value.PropertyValue != null && value.UsingDefaultValue)
                    value.SerializedValue = value.Property.DefaultValue;
            // Called last so that SettingsLoaded handlers already see the adjusted values.
            base.OnSettingsLoaded(sender, e);
        }

        /// <summary>
        /// Each indexer key has to equal the property name, since the base looks settings up by
        /// that name, and a mismatch throws SettingsPropertyNotFoundException. The default text
        /// "10" is parsed to the int 10 when no value is saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int AnalyseValidPastTimeThreshold { get { return (int)this["AnalyseValidPastTimeThreshold"]; } set { this["AnalyseValidPastTimeThreshold"] = value; } }

        /// <summary>
        /// This class stores and returns the text unchanged; no encryption or decryption happens
        /// here.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CommonSyncStateConnectionStringEncrypted { get { return (string)this["CommonSyncStateConnectionStringEncrypted"]; } set { this["CommonSyncStateConnectionStringEncrypted"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Culture { get { return (string)this["Culture"]; } set { this["Culture"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public int DbCommandTimeout { get { return (int)this["DbCommandTimeout"]; } set { this["DbCommandTimeout"] = value; } }

        /// <summary>
        /// Serialized with XmlSerializer rather than as a converted string, and given no
        /// DefaultSettingValue; the type has to be one XmlSerializer can write, with a public
        /// parameterless constructor.
        /// </summary>
        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public global::OutlookSyncDb.SynchronizeProfile.TextSubstitutions GlobalTextSubstitutions { get { return (global::OutlookSyncDb.SynchronizeProfile.TextSubstitutions)this["GlobalTextSubstitutions"]; } set { this["GlobalTextSubstitutions"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("60")]
        public int LicenseCheckTimeout { get { return (int)this["LicenseCheckTimeout"]; } set { this["LicenseCheckTimeout"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LicenseUrl { get { return (string)this["LicenseUrl"]; } set { this["LicenseUrl"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LogDbItem { get { return (string)this["LogDbItem"]; } set { this["LogDbItem"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int LogLevel { get { return (int)this["LogLevel"]; } set { this["LogLevel"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LogOutlookItem { get { return (string)this["LogOutlookItem"]; } set { this["LogOutlookItem"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int MaxConcurrentProcessesAll { get { return (int)this["MaxConcurrentProcessesAll"]; } set { this["MaxConcurrentProcessesAll"] = value; } }

        /// <summary>
        /// The getter unboxes with (long), which only works because the declared type is long too;
        /// changing the property to int without changing this cast throws InvalidCastException on
        /// read.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public long MaxTotalRamUsageInMb { get { return (long)this["MaxTotalRamUsageInMb"]; } set { this["MaxTotalRamUsageInMb"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MdfFilePath { get { return (string)this["MdfFilePath"]; } set { this["MdfFilePath"] = value; } }

        /// <summary>
        /// Bool defaults are given as "False" or "True" text and parsed by the bool converter.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool NoProfileUnlockWarning { get { return (bool)this["NoProfileUnlockWarning"]; } set { this["NoProfileUnlockWarning"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool OverrideSslCertificateValidationToNoCheck { get { return (bool)this["OverrideSslCertificateValidationToNoCheck"]; } set { this["OverrideSslCertificateValidationToNoCheck"] = value; } }

        /// <summary>
        /// The default text is returned as is; no part of it is expanded in this class.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("|MyDocuments|OutlookSyncDb")]
        public string ProfilesPath { get { return (string)this["ProfilesPath"]; } set { this["ProfilesPath"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyCredentialPassword { get { return (string)this["ProxyCredentialPassword"]; } set { this["ProxyCredentialPassword"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyCredentialUsername { get { return (string)this["ProxyCredentialUsername"]; } set { this["ProxyCredentialUsername"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyHost { get { return (string)this["ProxyHost"]; } set { this["ProxyHost"] = value; } }

        /// <summary>
        /// The default text "80" becomes the int 80 when no port has been saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("80")]
        public int ProxyPort { get { return (int)this["ProxyPort"]; } set { this["ProxyPort"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SmtpFromMailAddress { get { return (string)this["SmtpFromMailAddress"]; } set { this["SmtpFromMailAddress"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SmtpOption { get { return (int)this["SmtpOption"]; } set { this["SmtpOption"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SmtpPassword { get { return (string)this["SmtpPassword"]; } set { this["SmtpPassword"] = value; } }

        /// <summary>
        /// Unlike the other SMTP texts, this one has a non-empty default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("OutlookSyncDb")]
        public string SmtpSenderName { get { return (string)this["SmtpSenderName"]; } set { this["SmtpSenderName"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SmtpServer { get { return (string)this["SmtpServer"]; } set { this["SmtpServer"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SmtpToMailAddress { get { return (string)this["SmtpToMailAddress"]; } set { this["SmtpToMailAddress"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SmtpUser { get { return (string)this["SmtpUser"]; } set { this["SmtpUser"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SyncStateConnectionStringEncrypted { get { return (string)this["SyncStateConnectionStringEncrypted"]; } set { this["SyncStateConnectionStringEncrypted"] = value; } }

        /// <summary>
        /// Written as XML like GlobalTextSubstitutions, so ParseSettings has to stay serializable
        /// by XmlSerializer for saved values to load.
        /// </summary>
        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public global::TelteZa.TelFix.ParseSettings TelFixParseSettings { get { return (global::TelteZa.TelFix.ParseSettings)this["TelFixParseSettings"]; } set { this["TelFixParseSettings"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool TraceEws { get { return (bool)this["TraceEws"]; } set { this["TraceEws"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UpdateCheck { get { return (bool)this["UpdateCheck"]; } set { this["UpdateCheck"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UpdateHintVersion { get { return (string)this["UpdateHintVersion"]; } set { this["UpdateHintVersion"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("7")]
        public int UpdateInterval { get { return (int)this["UpdateInterval"]; } set { this["UpdateInterval"] = value; } }

        /// <summary>
        /// A bool defaulting to False, stored apart from CommonSyncStateConnectionStringEncrypted;
        /// this class never checks one against the other.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseCommonSyncStateDb { get { return (bool)this["UseCommonSyncStateDb"]; } set { this["UseCommonSyncStateDb"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseMdfForSyncState { get { return (bool)this["UseMdfForSyncState"]; } set { this["UseMdfForSyncState"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseProxy { get { return (bool)this["UseProxy"]; } set { this["UseProxy"] = value; } }

        /// <summary>
        /// With no SettingsSerializeAs, the default text is turned into a TimePartBase by the
        /// type's TypeConverter, so that text has to stay in a form TimePartBase converts from.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("D01011900")]
        public global::OutlookSyncDb.Common.TimePartBase TimePartBaseDate { get { return (global::OutlookSyncDb.Common.TimePartBase)this["TimePartBaseDate"]; } set { this["TimePartBaseDate"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ShowLegacyOutlookFields { get { return (bool)this["ShowLegacyOutlookFields"]; } set { this["ShowLegacyOutlookFields"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PreviousSettingsUpgraded { get { return (bool)this["PreviousSettingsUpgraded"]; } set { this["PreviousSettingsUpgraded"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("p")]
        public string ParameterPrefix { get { return (string)this["ParameterPrefix"]; } set { this["ParameterPrefix"] = value; } }

        /// <summary>
        /// Like ParameterPrefix, this default is non-empty text and so depends on OnSettingsLoaded
        /// to be saved as written rather than emptied.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("_pk")]
        public string PkParameterSuffix { get { return (string)this["PkParameterSuffix"]; } set { this["PkParameterSuffix"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("OSDB_TEMP")]
        public string TempMark { get { return (string)this["TempMark"]; } set { this["TempMark"] = value; } }

        /// <summary>
        /// The name is kept exactly as written because it is also the storage key; renaming the
        /// property loses values already saved under the old name.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int RecurrenceFindMonthChuckCount { get { return (int)this["RecurrenceFindMonthChuckCount"]; } set { this["RecurrenceFindMonthChuckCount"] = value; } }

        /// <summary>
        /// Default 96, the same as MaxContactPictureWidth.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("96")]
        public int MaxContactPictureHeight { get { return (int)this["MaxContactPictureHeight"]; } set { this["MaxContactPictureHeight"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("96")]
        public int MaxContactPictureWidth { get { return (int)this["MaxContactPictureWidth"]; } set { this["MaxContactPictureWidth"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoSkin { get { return (bool)this["AutoSkin"]; } set { this["AutoSkin"] = value; } }

        [UserScopedSetting]
        [DefaultSettingValue("Office 2016 Colorful")]
        public string SkinName { get { return (string)this["SkinName"]; } set { this["SkinName"] = value; } }

        /// <summary>
        /// A bool kept per user like the two skin settings before it, False until changed.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DisableTitleBarSkin { get { return (bool)this["DisableTitleBarSkin"]; } set { this["DisableTitleBarSkin"] = value; } }
    }
}
