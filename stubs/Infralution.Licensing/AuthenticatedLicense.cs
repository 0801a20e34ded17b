// Stand-in for Infralution Licensing System: AuthenticatedLicense, its status and the exceptions and event
// arguments of the provider. A licence is read from the licence file (XML, see AuthenticatedLicenseProvider).
using System;

namespace Infralution.Licensing.Forms
{
    public enum AuthenticatedLicenseStatus
    {
        Unvalidated,
        Valid,
        Corrupt,
        Expired,
        NotAuthenticated
    }

    public class AuthenticatedLicense
    {
        public int SerialNo { get; internal set; }
        public string LicenseKey { get; internal set; }
        public DateTime? ExpiryDate { get; internal set; }
        /// <summary>Product data the licence server attached to the licence (text, as stored in the file).</summary>
        public string AuthenticationData { get; internal set; }
        internal string AuthenticationToken { get; set; }
        internal bool Readable { get; set; }
        public AuthenticatedLicenseStatus Status { get; internal set; }
    }

    [Serializable]
    public class AuthenticatedLicenseException : Exception
    {
        public AuthenticatedLicenseException(string message) : base(message) { }
        public AuthenticatedLicenseException(string message, Exception inner) : base(message, inner) { }
    }

    public class BackgroundReauthenticationFailedEventArgs : EventArgs
    {
        public BackgroundReauthenticationFailedEventArgs(AuthenticatedLicense license, Exception exception)
        {
            License = license;
            Exception = exception;
        }

        public AuthenticatedLicense License { get; }
        public Exception Exception { get; }
    }

    /// <summary>
    /// The licence server as seen from here: there is none that would accept a key, so every request is
    /// refused and no authentication token is ever confirmed.
    /// </summary>
    internal static class LicenseServer
    {
        public static AuthenticatedLicenseException Refuse(string what) =>
            new AuthenticatedLicenseException($"The licence server refused to {what}: no licence server accepts keys for this installation.");

        public static bool Confirms(AuthenticatedLicense license, string computerId) => false;
    }
}
