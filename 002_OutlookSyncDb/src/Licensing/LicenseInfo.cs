/*
 * Decides which license governs the application and exposes its details to the rest of the program
 * through one lazily created shared instance. On construction it loads an authenticated license
 * from the provider, falls back to a legacy license if none is installed, and otherwise relies on
 * a registry evaluation monitor. Every public property first re-derives the current state through
 * GetState, then answers from the evaluation, legacy or authenticated source, in that order.
 * Install, activate, remove and reauthenticate operations change the same fields (license,
 * legacyLicenseInfo, useLegacyLicense, hasInternalError) that GetState reads, so their effect
 * shows on the next property access.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Infralution.Licensing.Forms;
using OutlookSyncDb.Licensing.Legacy;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;

#endregion

namespace OutlookSyncDb.Licensing
{
    public class LicenseInfo
    {
        /// <summary>
        /// Mailbox limit reported by MailboxCount while the evaluation state is active.
        /// </summary>
        private const int evaluationMailboxCount = 5;
        /// <summary>
        /// Days of use allowed before getEvalState reports EvaluationExpired; day 30 still counts
        /// as evaluation, day 31 does not.
        /// </summary>
        private const int evaluationMaxUseDays = 30;
        private const string evalMonitorPassword = "EVAL_MONITOR_PASSWORD";

        /// <summary>
        /// Reference date passed to IsValidForVersion both at startup and after installing through
        /// the dialog; a license not valid for it is treated as invalid.
        /// </summary>
        public static DateTime VersionValidationDate = new DateTime(2017, 1, 1);
        private readonly EvaluationMonitor evaluationMonitor;
        private readonly AuthenticatedLicenseProvider licenseProvider;
        /// <summary>
        /// Set when loading or background reauthentication fails; while true GetState returns
        /// Invalid regardless of any installed license, and only a successful install or legacy
        /// activation clears it.
        /// </summary>
        private bool hasInternalError;
        private AuthenticatedLicense license;

        private LicenseInfoV1 legacyLicenseInfo;
        /// <summary>
        /// True only when no authenticated license was found and a usable legacy license was, or
        /// after a legacy activation; properties check it before falling back to licenseData.
        /// </summary>
        private bool useLegacyLicense;

        /// <summary>
        /// Private so that the only instance comes from SingletonCreator.
        /// </summary>
        private LicenseInfo()
        {
            try
            {
                evaluationMonitor = new RegistryEvaluationMonitor(evalMonitorPassword);
                licenseProvider = new AuthenticatedLicenseProvider
                    (
                    SharedConstants.LicenseParameters,
                    SharedConstants.LicensePath
                    );
                // Subscribed before loading so that failures of later background reauthentication
                // reach the handler below.
                licenseProvider.BackgroundReauthenticationFailed += LicenseProvider_BackgroundReauthenticationFailed;
                license = licenseProvider.GetLicense(false, true);
                if (license != null)
                    licenseProvider.ValidateLicense(license);
                // An installed authenticated license, valid or not, takes precedence; the legacy
                // license is only looked up when none is installed.
                if (license != null)
                    useLegacyLicense = false;
                else
                {
                    LicenseInfoV1 liv1;
                    if (tryGetValidLegacyLicense(out liv1))
                    {
                        useLegacyLicense = true;
                        legacyLicenseInfo = liv1;
                    }
                }
                string stateText = null;
                // Computed here only to log why the startup state is neither valid nor evaluation.
                var state = GetState(out stateText);
                if (state != LicenseState.Valid && state != LicenseState.Evaluation)
                    LogWriter.Write($"Keine gültige Lizenz gefunden. Grund: {stateText}",
                        EventIdType.ErrorReadLicense);
            }
            catch (Exception ex)
            {
                // Any exception leaves the instance in the internal-error state instead of
                // propagating out of the singleton's static initializer.
                hasInternalError = true;
                LogWriter.Write("Fehler beim Lesen der Lizenzinformationen", ex, EventIdType.ErrorReadLicense);
            }
        }

        /// <summary>
        /// Recomputed on every read, so properties that test it more than once call GetState more
        /// than once.
        /// </summary>
        private LicenseState state
        {
            get
            {
                string reason = null;
                return GetState(out reason);
            }
        }


        /// <summary>
        /// Checks in a fixed order: internal error, then an installed authenticated license, then a
        /// legacy license, then the evaluation monitor. An installed license that is not Valid, or
        /// that fails the version check, yields Invalid with a reason and never falls through to
        /// evaluation.
        /// </summary>
        public LicenseState GetState(out string invalidReason)
        {
            invalidReason = null;
            if (hasInternalError)
            {
                invalidReason =
                    "Die Lizenz ist ungültig, da die Verarbeitung einen Fehler verursachte. Weitere Infos finden Sie im Ereignisprotokoll.";
                return LicenseState.Invalid;
            }
            if (license != null)
            {
                if (license.Status == AuthenticatedLicenseStatus.Valid)
                {
                    if(licenseData.IsValidForVersion(VersionValidationDate))
                        return LicenseState.Valid;
                    invalidReason = "Die Lizenz ist für diese Version nicht gültig bzw. Software Assurance ist abgelaufen!";
                    return LicenseState.Invalid;
                }
                invalidReason = licenseProvider.GetLicenseStatusText(license);
                return LicenseState.Invalid;
            }
            if (useLegacyLicense)
                return LicenseState.Valid;
            return getEvalState(ref invalidReason);
        }


        /// <summary>
        /// A tampered evaluation record yields Invalid; otherwise the day count decides between
        /// Evaluation and EvaluationExpired.
        /// </summary>
        private LicenseState getEvalState(ref string invalidReason)
        {
            if (!evaluationMonitor.Invalid)
            {
                if (evaluationMonitor.DaysInUse <= evaluationMaxUseDays)
                    return LicenseState.Evaluation;
                invalidReason = "Evaluierungszeitram abgelaufen!";
                return LicenseState.EvaluationExpired;
            }
            invalidReason = "Manipulation der Evaluierungsdaten erkannt!";
            return LicenseState.Invalid;
        }


        /// <summary>
        /// Evaluation unlocks Enterprise features. Legacy licenses map Enterprise edition to
        /// Enterprise, Plus edition to DynProfiles and anything else to NoFeature. All other
        /// states, including expired evaluation with no license, take the features from
        /// licenseData, which falls back to InvalidLicenseData.
        /// </summary>
        public Features LicensedFeatures
        {
            get
            {
                if (state == LicenseState.Evaluation)
                    return Features.Enterprise;
                if (useLegacyLicense)
                {
                    if (legacyLicenseInfo.IsEnterpriseEdition)
                        return Features.Enterprise;
                    return legacyLicenseInfo.IsPlusEdition ? Features.DynProfiles : Features.NoFeature;
                }
                    
                return licenseData.GetFeatures();
            }
        }

        /// <summary>
        /// Order matters: evaluation text wins, then the legacy edition, then the authenticated
        /// license only if the state is Valid.
        /// </summary>
        public string Edition
        {
            get
            {
                if(state==LicenseState.Evaluation)
                    return Resources.EvalVersion;
                if(useLegacyLicense)
                    return legacyLicenseInfo.Edition;
                if (state == LicenseState.Valid)
                {
                    if (licenseData.Edition == "Enterprise")
                    {
                        // A mailbox count of short.MaxValue is shown as unlimited; any lower
                        // value, such as 25, is formatted into the Enterprise edition text.
                        if (licenseData.MailboxCount < short.MaxValue)
                            return string.Format(Resources.EditionEnterprise,licenseData.MailboxCount);
                        return Resources.EnterpriseUnlimited;
                    }
                    return licenseData.Edition;
                }
                return "Lizenz ungültig!";
            }
        }

        public bool HasSoftwareAssurance
        {
            get
            {
                if(state==LicenseState.Evaluation)
                    return false;
                if(useLegacyLicense)
                    return legacyLicenseInfo.HasSubscription;
                return licenseData.SoftwareAssuranceYears > 0;
            }
        }
        /// <summary>
        /// During or after evaluation shows days used against the limit, for example 12 of 30; an
        /// authenticated license with an expiry date prefixes that date to its note.
        /// </summary>
        public string Note
        {
            get
            {
                if (state == LicenseState.Evaluation || state == LicenseState.EvaluationExpired)
                    return $"Nutzungstage {evaluationMonitor.DaysInUse} von {evaluationMaxUseDays}";
                    if (useLegacyLicense)
                    return legacyLicenseInfo.LicNote;
                if (license?.ExpiryDate.HasValue == true)
                    return $"Ablaufdatum: {license.ExpiryDate:d}\r\n\r\n{licenseData.Note}";
                return licenseData.Note;
            }
        }

        public bool IsEnterpriseEdition
        {
            get
            {
                if(state==LicenseState.Evaluation)
                    return true;
                if(useLegacyLicense)
                    return legacyLicenseInfo.IsEnterpriseEdition;
                return licenseData.Edition == "Enterprise";
            }
        }

        public bool IsEvaluation => state == LicenseState.Evaluation;

        public string LicensedTo
        {
            get
            {
                if(state==LicenseState.Evaluation)
                    return "-";
                if(useLegacyLicense)
                    return legacyLicenseInfo.LicName;
                return licenseData.LicensedTo;
            }
        }

        /// <summary>
        /// The prefix distinguishes legacy keys (L-) from authenticated serial numbers (A-).
        /// </summary>
        public string LicenseKey
        {
            get
            {
                if(state==LicenseState.Evaluation)
                    return "-";
                if(useLegacyLicense)
                    return $"L-{legacyLicenseInfo.CurrentCryptoLicense.ID}";
                if (license != null)
                    return $"A-717{license.SerialNo}";
                return "Keine Lizenz installiert";
            }
        }

        /// <summary>
        /// Unlike the other properties this ignores the evaluation state and asks the provider for
        /// the status text of license even when it is null.
        /// </summary>
        public string LicenseStateText
        {
            get
            {
                if(useLegacyLicense)
                    return $"Lizenz installiert - Software Assurcance gültig bis {legacyLicenseInfo.SubscriptionValidDate:d}";
                return licenseProvider.GetLicenseStatusText(license);
            }
        }
        /// <summary>
        /// Legacy licenses take their count from the crypto license; otherwise licenseData supplies
        /// it, including the invalid fallback data when no license exists.
        /// </summary>
        public short MailboxCount
        {
            get
            {
                if(state==LicenseState.Evaluation)
                    return evaluationMailboxCount;
                if(useLegacyLicense)
                    return legacyLicenseInfo.CurrentCryptoLicense.NumberOfMailboxes;
                return licenseData.MailboxCount;
            }
        }

        /// <summary>
        /// For authenticated licenses the end of software assurance is VersionBaseDate plus
        /// SoftwareAssuranceYears, for example three years after the base date when the value is 3;
        /// zero years yields null.
        /// </summary>
        public DateTime? SubscriptionValidDate
        {
            get
            {
                if(state==LicenseState.Evaluation)
                    return null;
                if(useLegacyLicense)
                    return legacyLicenseInfo.SubscriptionValidDate;
                if (licenseData.SoftwareAssuranceYears > 0)
                    return licenseData.VersionBaseDate.AddYears(licenseData.SoftwareAssuranceYears);
                return null;
            }
        }

        /// <summary>
        /// Reading this first runs SingletonCreator's static initializer, which constructs the one
        /// instance.
        /// </summary>
        public static LicenseInfo UniqueInstance => SingletonCreator.instance;

        /// <summary>
        /// Supplies InvalidLicenseData when no license is installed so callers can read fields
        /// without null checks.
        /// </summary>
        private LicenseData licenseData
        {
            get
            {
                if(license!=null)
                    return license.GetAuthenticationData();
                return LicenseData.InvalidLicenseData;
            }
        }

        /// <summary>
        /// The dialog works against the current license and returns the resulting one. A returned
        /// license that fails the version check is removed again: deauthentication errors are
        /// ignored so that uninstalling still happens.
        /// </summary>
        public void ShowLicenseInstallForm()
        {
            var installer = new AuthenticatedLicenseInstallForm();
            var license = installer.ShowDialog(licenseProvider, this.license, Common.Constants.AppName);
            if (license != null && !license.GetAuthenticationData().IsValidForVersion(VersionValidationDate))
            {
                XtraMessageBox.Show("Die Lizenz ist für diese Version nicht gültig bzw.Software Assurance ist abgelaufen!\r\nDie Lizenz wird deinstalliert!","Fehler!",MessageBoxButtons.OK,MessageBoxIcon.Error);
                try
                {
                    licenseProvider.DeauthenticateLicense(license);
                }
                catch (Exception)
                {
                }
                licenseProvider.UninstallLicense();
                this.license = null;
                return;
            }
            // The dialog's result replaces the stored license, and the internal-error flag is
            // cleared so GetState evaluates the new license.
            this.license = license;
            hasInternalError = false;
        }

        /// <summary>
        /// Throws with a reason when the key is not valid, not valid for this version, or an
        /// evaluation key; only on success does the legacy license become active and the
        /// internal-error flag clear.
        /// </summary>
        private void activateLegacyLicense(string licenseKey)
        {
            var liv1 = new LicenseInfoV1();
            var crypt = liv1.ActivateLicense(licenseKey);
            if (crypt.Status == LogicNP.CryptoLicensing.LicenseStatus.Valid)
            {
                if (!LicenseInfoV1.IsValidForCurrentVersion(crypt))
                    throw new Exception("Die Lizenz ist für diese Version ungültig!");
                if (crypt.IsEvaluationLicense())
                    throw new Exception("Evaluierungslizenzen in diesem Lizenzschlüssel-Format können nicht installiert werden.");

                legacyLicenseInfo = liv1;
                useLegacyLicense = true;
                hasInternalError = false;
            }
            else
                throw new Exception($"Lizenzschlüssel ungültig. Grund: {LicenseInfoV1.GetLicenseErrorReason(crypt.Status)}.");
        }

        /// <summary>
        /// Runs activation on a thread pool thread; exceptions from activateLegacyLicense surface
        /// to the awaiting caller.
        /// </summary>
        public async Task ActiveLegacyLicenseAsync(string licenseKey)
        {
            await Task.Run(() => { activateLegacyLicense(licenseKey); });
        }

        /// <summary>
        /// Normalizes case and surrounding whitespace before hashing so that, for example, " User@X
        /// " and "user@x" give the same value; null gives 0.
        /// </summary>
        private int getHash(string text)
        {
            return text?.ToLower().Trim().GetHashCode() ?? 0;
        }

        /// <summary>
        /// An exception from the provider removes the license, so later reads fall back to legacy
        /// or evaluation; a failure without an exception instead marks an internal error.
        /// </summary>
        private void LicenseProvider_BackgroundReauthenticationFailed(object sender,
            BackgroundReauthenticationFailedEventArgs e)
        {
            if (e.Exception != null)
            {
                LogWriter.Write($"Fehler bei Reauthentifizierung, die Lizenz wird entfernt.\r\nFehlerdetails: {e.Exception?.Message}", EventIdType.ErrorReadLicense);
                licenseProvider.UninstallLicense();
                license = null;
            }
            else
            {
                hasInternalError = true;
                LogWriter.Write($"Fehler bei Reauthentifizierung\r\nFehlerdetails: {e.Exception?.Message}", EventIdType.ErrorReadLicense);
            }
        }

        /// <summary>
        /// Compares what the profiles use against the license and only logs warnings; nothing is
        /// blocked here. The limit is the licensed mailbox count for Enterprise and 1 otherwise.
        /// </summary>
        public void LogNotsufficentLicense(List<Profile> list)
        {
            short mailboxCount;
            if (IsEnterpriseEdition)
                mailboxCount = MailboxCount;
            else
                mailboxCount = 1;
            int publicFolderCount = 0;
            try
            {
                // Public folders reached through a mailbox logon are counted once per distinct
                // folder entry id.
                publicFolderCount =
                    list.Where(
                        x =>
                            x.OutlookConnection.Logon == LogonMethod.ExchangeMailboxLogon &&
                            x.RdoFolder.StoreKind == StoreKind.skPublicFolders)
                        .Select(x => x.RdoFolder.EntryId)
                        .Distinct()
                        .Count();

                // EWS public folders are counted per distinct UniqueId and resolved subfolder
                // pair; anonymous types compare by value, so Distinct removes repeats. An
                // exception leaves whatever had been counted so far.
                publicFolderCount += list.Where(
                        x =>
                            x.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon &&
                            x.EwsFolder.IsPublicFolder)
                    .Select(x => new {UniqueId = x.EwsFolder.UniqueId, SubFolderNameResolved = x.EwsFolder.SubFolderNameResolved})
                    .Distinct()
                    .Count();
            }
            catch (Exception)
            {
            }

            // Each profile contributes one hash identifying its mailbox, derived from whichever
            // EWS access mode it uses or from the Exchange mailbox and server names; profiles that
            // throw are skipped.
            var mailboxes = new List<int>();
            foreach (var profile in list)
            {
                try
                {
                    if (profile.OutlookConnection.Logon == LogonMethod.ExchangeMailboxLogon && profile.RdoFolder.StoreKind
                        == StoreKind.skPrimaryExchangeMailbox)
                        mailboxes.Add(getHash(profile.OutlookConnection.ExchangeMailboxResolved) ^
                                      getHash(profile.OutlookConnection.ExchangeServerNameResolved));
                    else if (profile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
                    {
                        if (profile.OutlookConnection.EwsUseDelegateAccess)
                            mailboxes.Add(
                                getHash(profile.OutlookConnection.EwsDelegatorsEmailAddressResolved));
                        else if (profile.OutlookConnection.EwsUseImpersonation)
                            mailboxes.Add(
                                getHash(profile.OutlookConnection.EwsImpersonationIdResolved));
                        else if(profile.OutlookConnection.EwsUseOtherCredentials)
                        {
                            mailboxes.Add(
                                getHash(profile.OutlookConnection.EwsUsernameResolved) ^
                                getHash(profile.OutlookConnection.EwsDomainResolved));
                        }
                            else if (profile.OutlookConnection.EwsUseServiceUrl)
                            mailboxes.Add(
                                getHash(profile.OutlookConnection.EwsServiceUrlResolved));
                        else
                            mailboxes.Add(
                                getHash(profile.OutlookConnection.EwsAutodiscoverEmailAddressResolved));
                    }
                }
                catch (Exception)
                {
                    // Do nothing
                }
            }
            // Profiles that resolve to the same identity collapse here; for example three profiles
            // on two mailboxes give 2.
            var mailboxCount2 = mailboxes.Distinct().Count();

            // Any public folder use is reported as unlicensed outside the Enterprise edition.
            if (publicFolderCount > 0 && !IsEnterpriseEdition)
            {
                LogWriter.Write(
                    $"Die Lizenz ist nicht ausreichend! Die Synchronisation von öffentlichen Ordner ist nicht lizenziert.",
                    EventIdType.LicenseNotSufficient);
            }
            // For a non-Enterprise license the limit is 1, so two distinct mailboxes or two public
            // folders already trigger this warning.
            if (publicFolderCount>mailboxCount || mailboxCount2 > mailboxCount)
            {
                LogWriter.Write(
                    string.Format(Resources.LicenseIsInsufficient2, mailboxCount2, publicFolderCount, mailboxCount),
                    EventIdType.LicenseNotSufficient);
            }
        }

        /// <summary>
        /// A legacy license is removed instead of the authenticated one, never both in one call.
        /// </summary>
        private void removeLicense()
        {
            if (useLegacyLicense)
            {
                removeLegacyLicense();
                return;
            }
            if (license != null)
            {
                // Deauthentication errors are ignored so the local uninstall still runs.
                try
                {
                    licenseProvider.DeauthenticateLicense(license);
                }
                catch (Exception)
                {
                }
                licenseProvider.UninstallLicense();
                license = null;
            }
        }
        private void removeLegacyLicense()
        {
            legacyLicenseInfo.RemoveLicense();
            useLegacyLicense = false;
        }

        /// <summary>
        /// Replaces the stored license with the provider's result and reports whether one remains.
        /// On AuthenticatedLicenseException the license is uninstalled and cleared before the
        /// exception is rethrown to the awaiting caller; other exceptions propagate without
        /// removal.
        /// </summary>
        public async Task<bool> ReauthenticateLicense()
        {
            return await Task.Run(() =>
            {
                try
                {
                    license =licenseProvider.AtomicReauthenticateAndInstallLicense(license,true); 
                    return license != null;
                }
                catch (AuthenticatedLicenseException ex)
                {
                    LogWriter.Write($"Fehler bei Reauthentifizierung, die Lizenz wird entfernt.\r\nFehlerdetails: {ex.Message}", EventIdType.ErrorReadLicense);
                    licenseProvider.UninstallLicense();
                    license = null;
                    throw;
                }
            });
        }

        /// <summary>
        /// Runs removeLegacyLicense on a thread pool thread; the caller awaits completion and
        /// receives any exception it throws.
        /// </summary>
        public async Task RemoveLegacyLicenseAsync()
        {
            await Task.Run(()=>
            {
                removeLegacyLicense();
            });
        }
        /// <summary>
        /// Awaits removeLicense on a thread pool thread, so deauthentication and uninstall do not
        /// block the caller.
        /// </summary>
        public async Task RemoveLicenseAsync()
        {
            await Task.Run(()=> { removeLicense(); });
        }

        /// <summary>
        /// Failures during background reauthentication are reported through the handler subscribed
        /// in the constructor.
        /// </summary>
        public void StartBackgroundReauthentication()
        {
            licenseProvider.StartBackgroundReauthentication(TimeSpan.FromDays(7), TimeSpan.FromMinutes(15));
        }

        public void StopBackgroundReauthentication()
        {
            licenseProvider.StopBackgroundReauthentication();
        }

        /// <summary>
        /// Only applies when the restriction constant is set and the state is Evaluation; answering
        /// Yes opens the evaluation license page with the system's default handler.
        /// </summary>
        public void ShowEvalRestrictionIfNeeded()
        {
            if (Common.Constants.RestrictEvaluation && state == LicenseState.Evaluation)
            {
                var r = XtraMessageBox.Show(
                    $"Die Evaluierungsversion kann nicht über die Befehlszeile bzw. den Zeitplaner gestartet werden.\r\nWenn Sie diese Funktion testen möchten, können Sie über {Common.Constants.EvaluationLicenseUrl} eine zeitlich limitierte Vollversion anfordern.\r\nMöchten Sie die Webseite jetzt öffnen?",
                    "Zeitlich limitierte Vollversion anfordern?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if(r==DialogResult.Yes)
                    System.Diagnostics.Process.Start(Common.Constants.EvaluationLicenseUrl);
            }
        }

        /// <summary>
        /// Accepts the legacy license only when it exists, has Valid status, is not an evaluation
        /// license and is valid for the current version. Exceptions are logged and treated as no
        /// license.
        /// </summary>
        private bool tryGetValidLegacyLicense(out LicenseInfoV1 licenseInfoV1)
        {
            licenseInfoV1 = null;
            try
            {
                var liv1 = new LicenseInfoV1();
                if (liv1.HasCryptoLicense && liv1.CurrentCryptoLicense.Status ==
                    LogicNP.CryptoLicensing.LicenseStatus.Valid && !liv1.CurrentCryptoLicense.IsEvaluationLicense() &&
                    LicenseInfoV1.IsValidForCurrentVersion(liv1.CurrentCryptoLicense))
                {
                    licenseInfoV1 = liv1;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Write("Fehler beim Lesen der Legacy-Lizenzinformationen", ex, EventIdType.ErrorReadLicenseV1);
            }
            return false;
        }

        #region Nested type: SingletonCreator

        /// <summary>
        /// The empty static constructor keeps the runtime from initializing instance before
        /// SingletonCreator is first used, so LicenseInfo is built on first access to
        /// UniqueInstance.
        /// </summary>
        private class SingletonCreator
        {
            internal static readonly LicenseInfo instance = new LicenseInfo();

            static SingletonCreator()
            {
            }
        }

        #endregion
    }
}
