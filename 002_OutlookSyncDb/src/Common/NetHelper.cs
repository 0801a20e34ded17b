/*
 * Applies network options from AppSettings.Default. It builds the configured web proxy and sets
 * the process-wide ServicePointManager callback that validates server certificates for HTTPS
 * connections. A static latch lets the no-check mode be pinned once, after which requests to
 * change the validation mode are ignored for the rest of the process.
 */
using OutlookSyncDb.Log;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


namespace OutlookSyncDb.Common
{
    public static class NetHelper
    {
        /// <summary>
        /// Set only by SetSslCheckToNoCheck and never reset.
        /// </summary>
        private static bool notChangeSslCheckMethod;

        /// <summary>
        /// Gibt die Proxyinformationen aus den globalen Einstellungen zurück. Funktion kann auch null zurückgeben.
        /// </summary>
        /// <returns>Proxyinformationen</returns>
        public static WebProxy GetWebProxy()
        {
            if (AppSettings.Default.UseProxy)
            {
                WebProxy wp = new WebProxy(AppSettings.Default.ProxyHost, AppSettings.Default.ProxyPort);
                // With a user name, the stored name and password are attached. With an empty name,
                // the default credentials of the current Windows user are used instead.
                if (!string.IsNullOrEmpty(AppSettings.Default.ProxyCredentialUsername))
                {
                    wp.Credentials = new NetworkCredential(AppSettings.Default.ProxyCredentialUsername, AppSettings.Default.ProxyCredentialPassword);
                }
                else
                {
                    wp.UseDefaultCredentials = true;
                }
                return wp;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Applies NoCheck before setting the latch, because once the latch is set the call would
        /// return without changing anything.
        /// </summary>
        public static void SetSslCheckToNoCheck()
        {
            SetSslCertificateValidation(SslCheckMethod.NoCheck);
            notChangeSslCheckMethod = true;
        }
        /// <summary>
        /// Einstellen der SSL (TLS) Überprüfungsmethode.
        /// </summary>
        public static void SetSslCertificateValidation(SslCheckMethod sslCheckMethod)
        {
            // Once the latch is set, every request returns here, including requests for Default.
            if (notChangeSslCheckMethod)
            {
                return;
            }

            switch (sslCheckMethod)
            {
                case SslCheckMethod.ValidOrSelfSigned:
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(certificateValidationCallBackValidOrSelfSigned);
                    break;
                case SslCheckMethod.NoCheck:
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(certificateValidationCallBackNoCheck);
                    break;
                // A null callback restores the framework's standard certificate validation, which
                // also applies to any unknown enum value.
                case SslCheckMethod.Default:
                default:
                    ServicePointManager.ServerCertificateValidationCallback = null;
                    break;
            }
        }

        /// <summary>
        /// SSL Überprüfung. Gibt immer true zurück. Verwendung im Zusammenhang mit ServicePointManager.ServerCertificateValidationCallback.
        /// </summary>
        /// <param name="obj">Objekt.</param>
        /// <param name="certificate">X509Zertifikat.</param>
        /// <param name="chain">X509Kette.</param>
        /// <param name="errors">SslPolicyErrors.</param>
        /// <returns>Immer true.</returns>
        private static bool certificateValidationCallBackNoCheck(object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return true;
        }
        /// <summary>
        /// SSL Überprüfung. Gibt "true" zurück, wenn kein Policy-Fehler (SSLPolicyError.None) vorliegt, oder wenn es sich um ein selbst-signiertes Zertifikat handelt. Verwendung im Zusammenhang mit ServicePointManager.ServerCertificateValidationCallback.
        /// </summary>
        /// <param name="sender">Absender.</param>
        /// <param name="certificate">X509Zertifikat.</param>
        /// <param name="chain">X509Kette.</param>
        /// <param name="sslPolicyErrors">SslPolicyErrors.</param>
        /// <returns>True bei keinem Policy-Fehler (SSLPolicyError.None) oder wenn es sich um ein selbst-signiertes Zertifikat handelt.</returns>
        private static bool certificateValidationCallBackValidOrSelfSigned(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                // Good certificate.
                return true;
            }

            // Only the exact value RemoteCertificateChainErrors gets here. Combined flags, such as
            // a name mismatch together with chain errors, fail this equality and fall through to
            // false.
            if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
            {
                // If the chain or its status list is null, no status is checked and the
                // certificate is accepted.
                if (chain != null && chain.ChainStatus != null)
                {
                    foreach (X509ChainStatus status in chain.ChainStatus)
                    {
                        // A status is excused only when it is UntrustedRoot on a certificate whose
                        // subject equals its issuer, and any other status besides NoError rejects
                        // the certificate. For example, a self-signed certificate with only
                        // UntrustedRoot passes, while one that also reports NotTimeValid is
                        // rejected.
                        if (((certificate.Subject == certificate.Issuer) && status.Status == X509ChainStatusFlags.UntrustedRoot)) //Zertifikat ist selbst-signiert
                        {
                            continue;
                        }
                        else
                        {
                            if (status.Status != X509ChainStatusFlags.NoError)
                            {
                                // aber es ist ein echter Zertifikatsfehler aufgetreten. Zertifikat wird abgelehnt.
                                return false;
                            }
                        }
                    }
                }
                // Kein Zertifikatsfehler. Verbindung wird erlaubt.
                return true;
            }

            // In allen anderen Fällen (keine Verbindung vorhanden, Name im Zertifikat stimmt nicht überein), wird das Zertifikat nicht als vertrauenswürdig erachtet.
            return false;
        }
    }
}
