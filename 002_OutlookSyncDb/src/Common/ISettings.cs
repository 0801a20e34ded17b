/*
 * Lists the settings that AppSettings, CommonAppSettings and Settings.Default all expose, which
 * lets copySettingsProperties copy them in either direction between the live instance and the two
 * stores. A member added here must be implemented by all three and copied explicitly in
 * copySettingsProperties, otherwise it is never loaded or saved.
 */
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.TelFix;


namespace OutlookSyncDb.Common
{
    /// <summary>
    /// Service and category settings are outside this contract because AppSettings stores them in
    /// their own files.
    /// </summary>
    public interface ISettings
    {
        int AnalyseValidPastTimeThreshold { get; set; }
        string CommonSyncStateConnectionStringEncrypted { get; set; }
        string Culture { get; set; }
        int DbCommandTimeout { get; set; }
        TextSubstitutions GlobalTextSubstitutions { get; set; }
        int LicenseCheckTimeout { get; set; }
        string LicenseUrl { get; set; }
        string LogDbItem { get; set; }
        int LogLevel { get; set; }
        string LogOutlookItem { get; set; }
        int MaxConcurrentProcessesAll { get; set; }
        long MaxTotalRamUsageInMb { get; set; }
        string MdfFilePath { get; set; }
        bool NoProfileUnlockWarning { get; set; }
        bool OverrideSslCertificateValidationToNoCheck { get; set; }
        string ProfilesPath { get; set; }
        string ProxyCredentialPassword { get; set; }
        string ProxyCredentialUsername { get; set; }
        string ProxyHost { get; set; }
        int ProxyPort { get; set; }
        string SmtpFromMailAddress { get; set; }
        int SmtpOption { get; set; }
        string SmtpPassword { get; set; }
        string SmtpSenderName { get; set; }
        string SmtpServer { get; set; }
        string SmtpToMailAddress { get; set; }
        string SmtpUser { get; set; }
        string SyncStateConnectionStringEncrypted { get; set; }
        ParseSettings TelFixParseSettings { get; set; }
        bool TraceEws { get; set; }
        bool UpdateCheck { get; set; }
        string UpdateHintVersion { get; set; }
        int UpdateInterval { get; set; }
        bool UseCommonSyncStateDb { get; set; }
        bool UseMdfForSyncState { get; set; }
        bool UseProxy { get; set; }
        TimePartBase TimePartBaseDate { get; set; }
        bool ShowLegacyOutlookFields { get; set; }
    }
}
