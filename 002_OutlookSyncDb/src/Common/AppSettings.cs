/*
 * Keeps the application settings in one lazily created instance and moves them between stores. The
 * ISettings values go either to Settings.Default or to a shared CommonAppSettings XML file, while
 * service and category settings always use their own XML files in the common application-data
 * folder. UseCommonSettings selects the store for Load, Save and Reload, and
 * copySettingsProperties does the copying in both directions. Every load ends in
 * initPropertiesIfNull, which fills missing values with defaults and, in shared mode, moves
 * profile paths with per-user placeholders to the shared profile folder.
 */
using System;
using OutlookSyncDb.Log;
using System.IO;
using OutlookSyncDb.Shared;
using TelteZa.Shared;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Properties;
using TelteZa.TelFix;


namespace OutlookSyncDb.Common
{
    public class AppSettings : ISettings
    {
        #region Singleton

        /// <summary>
        /// Private, so Default is the only instance. Because it loads at once, UseCommonSettings
        /// must be set before Default is first read, or Load or Reload must be called again
        /// afterwards.
        /// </summary>
        AppSettings()
        {
            this.Load();
        }

        public static AppSettings Default
        {
            get { return SingletonCreator.instance; }
        }
        /// <summary>
        /// The explicit static constructor makes the CLR create the instance lazily on the first
        /// access to Default, and only once, even under concurrent access.
        /// </summary>
        private class SingletonCreator
        {
            static SingletonCreator() { }

            internal static readonly AppSettings instance = new AppSettings();
        }
        #endregion

        private static bool useCommonSettings;
        /// <summary>
        /// True if either SettingsBehavior.Default.UseCommonSettings or the static field is set.
        /// The setter only writes the field, so assigning false cannot turn off the
        /// SettingsBehavior flag.
        /// </summary>
        public static bool UseCommonSettings
        {
            get
            {
                if (SettingsBehavior.Default.UseCommonSettings)
                {
                    return true;
                }
                else
                {
                    return useCommonSettings;
                }
            }
            set { useCommonSettings = value; }
        }
        /// <summary>
        /// These paths do not depend on UseCommonSettings, so service and category settings always
        /// use the same files.
        /// </summary>
        public string ServiceSettingsFilePath
        {
            get { return Path.Combine(SharedConstants.CommonAppDataFolder, "ServiceSettings.xml"); }
        }

        public string CategoriesSyncSettingsFilePath
        {
            get { return Path.Combine(SharedConstants.CommonAppDataFolder, "CategoriesSyncSettings.xml"); }
        }

        public string CommonAppSettingsFilePath
        {
            get { return Path.Combine(SharedConstants.CommonAppDataFolder, "CommonAppSettings.xml"); }
        }

        public int AnalyseValidPastTimeThreshold { get; set; }
        public CategoriesSyncProperties CategoriesSyncProperties { get; set; }
        public string CommonSyncStateConnectionStringEncrypted { get; set; }
        public string Culture { get; set; }
        public int DbCommandTimeout { get; set; }
        public TextSubstitutions GlobalTextSubstitutions { get; set; }
        public int LicenseCheckTimeout { get; set; }
        public string LicenseUrl { get; set; }
        public ServiceSettings ServiceSettings { get; set; }
        public string LogDbItem { get; set; }
        public int LogLevel { get; set; }
        public string LogOutlookItem { get; set; }
        public int MaxConcurrentProcessesAll { get; set; }
        public long MaxTotalRamUsageInMb { get; set; }
        public string MdfFilePath { get; set; }
        public bool NoProfileUnlockWarning { get; set; }
        public bool OverrideSslCertificateValidationToNoCheck { get; set; }
        public string ProfilesPath { get; set; }
        public string ProxyCredentialPassword { get; set; }
        public string ProxyCredentialUsername { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public string SmtpFromMailAddress { get; set; }
        public int SmtpOption { get; set; }
        public string SmtpPassword { get; set; }
        public string SmtpSenderName { get; set; }
        public string SmtpServer { get; set; }
        public string SmtpToMailAddress { get; set; }
        public string SmtpUser { get; set; }
        public string SyncStateConnectionStringEncrypted { get; set; }
        public ParseSettings TelFixParseSettings { get; set; }
        public bool TraceEws { get; set; }
        public bool UpdateCheck { get; set; }
        public string UpdateHintVersion { get; set; }
        public int UpdateInterval { get; set; }
        public bool UseCommonSyncStateDb { get; set; }
        public bool UseMdfForSyncState { get; set; }
        public bool UseProxy { get; set; }

        private void initPropertiesIfNull()
        {
            // Handled first, so ProfilesPath is never null or empty when the prefix checks at the
            // end test it.
            if (string.IsNullOrEmpty(this.ProfilesPath))
            {
                this.ProfilesPath = OutlookSyncDb.Common.Constants.InitialProfileFolder;
            }

            if (this.TelFixParseSettings == null)
            {
                this.TelFixParseSettings = new ParseSettings
                {
                    ChangeSwissAreaCode1To44 = true,
                    HyphenWithSpace = true,
                    ReturnDialingControlChars = true
                };
            }

            if (this.CategoriesSyncProperties == null)
            {
                this.CategoriesSyncProperties = new CategoriesSyncProperties();
                // Creates 30 groups with Index 0 to 29 and names numbered from 1, so index 0 is
                // named Gruppe 1 and index 29 is named Gruppe 30.
                for (int i = 0; i < 30; i++)
                {
                    this.CategoriesSyncProperties.CategoryGroups.Add(new CategoryGroup{Index = i, Name = string.Format("Gruppe {0}", (i+1))});
                }
            }

            if (this.ServiceSettings == null)
            {
                this.ServiceSettings = new ServiceSettings();
            }

            if (AppSettings.UseCommonSettings)
            {
                // In shared mode, a path starting with any of these three placeholder prefixes is
                // replaced by Profile.SharedProfileFolder, and other paths are kept. For example,
                // an empty path first becomes the initial value, which starts with |MyDocuments|,
                // and then becomes the shared folder.
                if (this.ProfilesPath.StartsWith("|MyDocuments|") ||
                    this.ProfilesPath.StartsWith("|LocalApplicationData|") ||
                    this.ProfilesPath.StartsWith("|AppPathUserSid|"))
                {
                    this.ProfilesPath = Profile.SharedProfileFolder;
                }
            }
        }

        public TimePartBase TimePartBaseDate { get; set; }
        public BodyFieldSettings BodyFieldSettings { get; set; }
        public bool ShowLegacyOutlookFields { get; set; }

        /// <summary>
        /// The ISettings values come from the shared file, or from a new CommonAppSettings with its
        /// initializer defaults when that file is missing, or from Settings.Default in per-user
        /// mode. A missing service or category file keeps the current object, which on the first
        /// load is null and is then replaced by initPropertiesIfNull.
        /// </summary>
        public void Load()
        {
            //Lade CommonAppSettings, falls die aktuelle Instanz eingestellt hat UseCommonsSettings zu verwenden.
            if (AppSettings.UseCommonSettings)
            {
                if (File.Exists(this.CommonAppSettingsFilePath))
                {
                    copySettingsProperties(Serializer.Load<CommonAppSettings>(this.CommonAppSettingsFilePath), this);
                }
                else
                {
                    copySettingsProperties(new CommonAppSettings(), this);
                }
            }
            else
            {
                copySettingsProperties(Settings.Default, this);
            }

            if (File.Exists(this.ServiceSettingsFilePath))
            {
                this.ServiceSettings = Serializer.Load<ServiceSettings>(this.ServiceSettingsFilePath);
            }

            if (File.Exists(this.CategoriesSyncSettingsFilePath))
            {
                this.CategoriesSyncProperties = Serializer.Load<CategoriesSyncProperties>(this.CategoriesSyncSettingsFilePath);
            }

            this.initPropertiesIfNull();
        }

        /// <summary>
        /// Writes the ISettings values to the store selected by UseCommonSettings and always
        /// rewrites the service and category files. In shared mode a new CommonAppSettings is
        /// filled from this instance, so only ISettings members reach the shared file.
        /// </summary>
        public void Save()
        {
            if (AppSettings.UseCommonSettings)
            {
                CommonAppSettings c = new CommonAppSettings();
                copySettingsProperties(this, c);

                Serializer.Save(c, this.CommonAppSettingsFilePath);
            }
            else
            {
                copySettingsProperties(this, Settings.Default);

                Settings.Default.Save();
            }

            Serializer.Save<ServiceSettings>(this.ServiceSettings, this.ServiceSettingsFilePath);
            Serializer.Save<CategoriesSyncProperties>(this.CategoriesSyncProperties, this.CategoriesSyncSettingsFilePath);
        }

        /// <summary>
        /// Unlike Load, it first discards unsaved changes in Settings.Default. In shared mode with
        /// no shared file, it falls back to Settings.Default instead of the CommonAppSettings
        /// defaults.
        /// </summary>
        public void Reload()
        {
            Settings.Default.Reload();

            //Lade CommonAppSettings, falls die aktuelle Instanz eingestellt hat UseCommonsSettings zu verwenden.
            if (AppSettings.UseCommonSettings && File.Exists(this.CommonAppSettingsFilePath))
            {
                var cas = Serializer.Load<CommonAppSettings>(this.CommonAppSettingsFilePath);
                copySettingsProperties(cas, this);
            }
            else
            {
                copySettingsProperties(Settings.Default, this);
            }

            if (File.Exists(this.ServiceSettingsFilePath))
            {
                this.ServiceSettings = Serializer.Load<ServiceSettings>(this.ServiceSettingsFilePath);
            }

            if (File.Exists(this.CategoriesSyncSettingsFilePath))
            {
                this.CategoriesSyncProperties = Serializer.Load<CategoriesSyncProperties>(this.CategoriesSyncSettingsFilePath);
            }

            this.initPropertiesIfNull();
        }

        /// <summary>
        /// Copies each ISettings member by assignment, so a member added to ISettings must be added
        /// here too or it is never loaded or saved. CategoriesSyncProperties and ServiceSettings
        /// are not part of ISettings and move only through their own files.
        /// </summary>
        private void copySettingsProperties(ISettings fromSettings, ISettings toSettings)
        {
            toSettings.AnalyseValidPastTimeThreshold = fromSettings.AnalyseValidPastTimeThreshold;
            toSettings.CommonSyncStateConnectionStringEncrypted = fromSettings.CommonSyncStateConnectionStringEncrypted;
            toSettings.Culture = fromSettings.Culture;
            toSettings.DbCommandTimeout = fromSettings.DbCommandTimeout;
            toSettings.GlobalTextSubstitutions = fromSettings.GlobalTextSubstitutions;
            toSettings.LicenseCheckTimeout = fromSettings.LicenseCheckTimeout;
            toSettings.LicenseUrl = fromSettings.LicenseUrl;
            toSettings.LogDbItem = fromSettings.LogDbItem;
            toSettings.LogLevel = fromSettings.LogLevel;
            toSettings.LogOutlookItem = fromSettings.LogOutlookItem;
            toSettings.MaxConcurrentProcessesAll = fromSettings.MaxConcurrentProcessesAll;
            toSettings.MaxTotalRamUsageInMb = fromSettings.MaxTotalRamUsageInMb;
            toSettings.MdfFilePath = fromSettings.MdfFilePath;
            toSettings.NoProfileUnlockWarning = fromSettings.NoProfileUnlockWarning;
            toSettings.OverrideSslCertificateValidationToNoCheck = fromSettings.OverrideSslCertificateValidationToNoCheck;
            toSettings.ProfilesPath = fromSettings.ProfilesPath;
            toSettings.ProxyCredentialPassword = fromSettings.ProxyCredentialPassword;
            toSettings.ProxyCredentialUsername = fromSettings.ProxyCredentialUsername;
            toSettings.ProxyHost = fromSettings.ProxyHost;
            toSettings.ProxyPort = fromSettings.ProxyPort;
            toSettings.SmtpFromMailAddress = fromSettings.SmtpFromMailAddress;
            toSettings.SmtpOption = fromSettings.SmtpOption;
            toSettings.SmtpPassword = fromSettings.SmtpPassword;
            toSettings.SmtpSenderName = fromSettings.SmtpSenderName;
            toSettings.SmtpServer = fromSettings.SmtpServer;
            toSettings.SmtpToMailAddress = fromSettings.SmtpToMailAddress;
            toSettings.SmtpUser = fromSettings.SmtpUser;
            toSettings.SyncStateConnectionStringEncrypted = fromSettings.SyncStateConnectionStringEncrypted;
            toSettings.TelFixParseSettings = fromSettings.TelFixParseSettings;
            toSettings.TraceEws = fromSettings.TraceEws;
            toSettings.UpdateCheck = fromSettings.UpdateCheck;
            toSettings.UpdateHintVersion = fromSettings.UpdateHintVersion;
            toSettings.UpdateInterval = fromSettings.UpdateInterval;
            toSettings.UseCommonSyncStateDb = fromSettings.UseCommonSyncStateDb;
            toSettings.UseMdfForSyncState = fromSettings.UseMdfForSyncState;
            toSettings.UseProxy = fromSettings.UseProxy;
            toSettings.TimePartBaseDate = fromSettings.TimePartBaseDate;
            toSettings.ShowLegacyOutlookFields = fromSettings.ShowLegacyOutlookFields;
        }
    }
}
