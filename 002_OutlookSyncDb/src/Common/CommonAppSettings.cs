/*
 * Carries the ISettings values as a plain object for the shared settings file used when common
 * settings are on. A new instance supplies the defaults AppSettings.Load uses when that file does
 * not exist, which is why some properties have initializers: a DbCommandTimeout of 30, an
 * UpdateInterval of 7, ProxyPort 80 and UpdateCheck true. All other properties start as null, zero
 * or false.
 */
using System;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.TelFix;


namespace OutlookSyncDb.Common
{
    public class CommonAppSettings : ISettings
    {
        public int AnalyseValidPastTimeThreshold { get; set; } = 10;
        /// <summary>
        /// Not part of ISettings, so copySettingsProperties never fills or reads it; AppSettings
        /// keeps categories in a separate file instead.
        /// </summary>
        public CategoriesSyncProperties CategoriesSyncLists { get; set; }
        public string CommonSyncStateConnectionStringEncrypted { get; set; }
        public string Culture { get; set; }
        public int DbCommandTimeout { get; set; } = 30;
        public TextSubstitutions GlobalTextSubstitutions { get; set; }
        /// <summary>
        /// Also outside ISettings, so AppSettings neither reads nor writes it.
        /// </summary>
        public DateTime LastUpdateDate { get; set; }
        public int LicenseCheckTimeout { get; set; } = 60;
        public string LicenseUrl { get; set; }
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
        public int ProxyPort { get; set; } = 80;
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
        public bool UpdateCheck { get; set; } = true;
        public string UpdateHintVersion { get; set; }
        public int UpdateInterval { get; set; } = 7;
        public bool UseCommonSyncStateDb { get; set; }
        public bool UseMdfForSyncState { get; set; }
        public bool UseProxy { get; set; }
        public TimePartBase TimePartBaseDate { get; set; }
        public bool ShowLegacyOutlookFields { get; set; }
    }
}
