// Stand-in for Infralution Licensing System: AuthenticatedLicenseProvider. Reads the installed licence from
// the licence file (XML: SerialNo, LicenseKey, ExpiryDate, AuthenticationData, AuthenticationToken), checks
// it, deletes it on uninstall, and runs the background reauthentication on a timer. Every request to the
// licence server (install, reauthenticate, deauthenticate) is refused, so no licence ever becomes Valid.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace Infralution.Licensing.Forms
{
    public class AuthenticatedLicenseProvider
    {
        private readonly object timerLock = new object();
        private Timer reauthenticationTimer;
        private TimeSpan interval, retryInterval;

        public AuthenticatedLicenseProvider(string licenseParameters, string licenseFile)
        {
            LicenseParameters = licenseParameters;
            LicenseFile = licenseFile;
        }

        public string LicenseParameters { get; }
        public string LicenseFile { get; }

        public event EventHandler<BackgroundReauthenticationFailedEventArgs> BackgroundReauthenticationFailed;

        /// <summary>
        /// Reads the installed licence; null when no licence file exists. With validate the status is checked
        /// at once; without includeInvalid a licence that is not Valid is not returned.
        /// </summary>
        public AuthenticatedLicense GetLicense(bool validate, bool includeInvalid)
        {
            if (string.IsNullOrEmpty(LicenseFile) || !File.Exists(LicenseFile))
                return null;
            var license = Read(LicenseFile);
            if (validate || !includeInvalid)
                ValidateLicense(license);
            return includeInvalid || license.Status == AuthenticatedLicenseStatus.Valid ? license : null;
        }

        public AuthenticatedLicenseStatus ValidateLicense(AuthenticatedLicense license)
        {
            if (license == null)
                throw new ArgumentNullException(nameof(license));
            if (!license.Readable || string.IsNullOrEmpty(license.LicenseKey))
                license.Status = AuthenticatedLicenseStatus.Corrupt;
            else if (license.ExpiryDate.HasValue && license.ExpiryDate.Value < DateTime.Today)
                license.Status = AuthenticatedLicenseStatus.Expired;
            else if (!LicenseServer.Confirms(license, Environment.MachineName))
                license.Status = AuthenticatedLicenseStatus.NotAuthenticated;
            else
                license.Status = AuthenticatedLicenseStatus.Valid;
            return license.Status;
        }

        public string GetLicenseStatusText(AuthenticatedLicense license)
        {
            if (license == null)
                return "No licence is installed.";
            switch (license.Status)
            {
                case AuthenticatedLicenseStatus.Valid: return "The licence is valid.";
                case AuthenticatedLicenseStatus.Corrupt: return "The licence file is damaged.";
                case AuthenticatedLicenseStatus.Expired: return $"The licence expired on {license.ExpiryDate:d}.";
                case AuthenticatedLicenseStatus.NotAuthenticated: return "The licence is not authenticated for this computer.";
                default: return "The licence has not been validated.";
            }
        }

        /// <summary>Asks the licence server for a licence for the key; the server refuses.</summary>
        public AuthenticatedLicense AuthenticateAndInstallLicense(string licenseKey)
        {
            if (string.IsNullOrWhiteSpace(licenseKey))
                throw new AuthenticatedLicenseException("No licence key was entered.");
            // Every non-blank key is refused here, unlike Infralution's provider, which sends the
            // key to its licence server and installs the licence that comes back.
            throw LicenseServer.Refuse($"authenticate the key \"{licenseKey.Trim()}\"");
        }

        /// <summary>Reauthenticates the licence with the server and installs the result; null when there is no licence.</summary>
        public AuthenticatedLicense AtomicReauthenticateAndInstallLicense(AuthenticatedLicense license, bool throwOnError)
        {
            if (license == null)
                return null;
            // Reauthentication always fails here, so the background timer always takes its retry
            // path; with throwOnError false the licence passed in comes back unchanged, unlike
            // Infralution's provider, which installs the licence the server returns.
            var error = LicenseServer.Refuse($"reauthenticate licence {license.SerialNo}");
            if (throwOnError)
                throw error;
            return license;
        }

        public void DeauthenticateLicense(AuthenticatedLicense license)
        {
            if (license == null)
                throw new ArgumentNullException(nameof(license));
            // Deauthentication always throws here, so the licence is never released on the server
            // side, unlike Infralution's provider, which asks its licence server to free the key
            // for another computer.
            throw LicenseServer.Refuse($"deauthenticate licence {license.SerialNo}");
        }

        public void UninstallLicense()
        {
            if (!string.IsNullOrEmpty(LicenseFile) && File.Exists(LicenseFile))
                File.Delete(LicenseFile);
        }

        /// <summary>Reauthenticates the installed licence every interval; after a failure it tries again after retryInterval.</summary>
        public void StartBackgroundReauthentication(TimeSpan interval, TimeSpan retryInterval)
        {
            lock (timerLock)
            {
                reauthenticationTimer?.Dispose();
                this.retryInterval = retryInterval;
                this.interval = interval;
                reauthenticationTimer = new Timer(Reauthenticate, null, interval, interval);
            }
        }

        public void StopBackgroundReauthentication()
        {
            lock (timerLock)
            {
                reauthenticationTimer?.Dispose();
                reauthenticationTimer = null;
            }
        }

        private void Reauthenticate(object state)
        {
            AuthenticatedLicense license = GetLicense(false, true);
            if (license == null)
                return;
            try
            {
                AtomicReauthenticateAndInstallLicense(license, true);
            }
            catch (Exception ex)
            {
                lock (timerLock)
                    reauthenticationTimer?.Change(retryInterval, interval);
                BackgroundReauthenticationFailed?.Invoke(this, new BackgroundReauthenticationFailedEventArgs(license, ex));
            }
        }

        private static AuthenticatedLicense Read(string file)
        {
            var license = new AuthenticatedLicense { Status = AuthenticatedLicenseStatus.Unvalidated };
            try
            {
                XElement root = XDocument.Load(file).Root ?? throw new FormatException();
                license.SerialNo = int.Parse((string)root.Element("SerialNo"), CultureInfo.InvariantCulture);
                license.LicenseKey = (string)root.Element("LicenseKey");
                string expiry = (string)root.Element("ExpiryDate");
                license.ExpiryDate = string.IsNullOrEmpty(expiry) ? (DateTime?)null : DateTime.Parse(expiry, CultureInfo.InvariantCulture);
                license.AuthenticationData = (string)root.Element("AuthenticationData");
                license.AuthenticationToken = (string)root.Element("AuthenticationToken");
                license.Readable = true;
            }
            catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException || ex is FormatException
                                       || ex is OverflowException || ex is ArgumentNullException)
            {
                license.Readable = false;
            }
            return license;
        }
    }
}
