/*
 * Reads a license in the older key format, whose user data holds '|'-separated name=value pairs.
 * The constructor tries to load a stored key and keeps it only when loading succeeds. Every
 * accessor then reads through LegacyCryptoLicense.GetValue and falls back to an empty string or
 * DateTime.MinValue while no license is held. ActivateLicense checks a new key and saves and
 * adopts it only when its status is Valid, and RemoveLicense deletes the stored key and drops the
 * reference. Static helpers compare a key's subscription date with the version's cutoff date and
 * turn a status into a German reason text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LogicNP.CryptoLicensing;

namespace OutlookSyncDb.Licensing.Legacy
{
    /// <summary>
    /// Lizenz im alten Schlüsselformat (CryptoLicensing). Die Benutzerdaten des Schlüssels sind
    /// "Name=Wert"-Paare, durch '|' getrennt: Edition, Name, Note, Mailboxes, Subscription (yyyy-MM-dd).
    /// </summary>
    public class LicenseInfoV1
    {
        /// <summary>
        /// Public key handed to the base class by every LegacyCryptoLicense constructor, so loaded
        /// and newly entered keys are checked the same way.
        /// </summary>
        private const string validationKey = "<RSAKeyValue><Modulus>17JrTppZlSbKkvuyyKhx+H9kzwD7tuinInvgwHqRN0iyT/yyiGKCiPkUCJMrgwquusdlVlc9l5g4ztP0wW6AvkidlacJtfSQfkLTv4W8drCb3O92YWbOV+wgr1kI3QYjwkK3GOUY1ykbqkBe3s2lw3zm4NKeC5uJtvEiGVZ36TE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        /// <summary>
        /// Storage name set on every LegacyCryptoLicense, so Load, Save and Remove all work on the
        /// same stored key.
        /// </summary>
        private const string storageName = "OutlookSyncDb";

        public LicenseInfoV1()
        {
            var crypt = new LegacyCryptoLicense();
            // If loading fails, CurrentCryptoLicense stays null, which every member below treats
            // as "no license".
            if (crypt.Load())
                CurrentCryptoLicense = crypt;
        }

        public LegacyCryptoLicense CurrentCryptoLicense { get; private set; }

        public bool HasCryptoLicense { get { return CurrentCryptoLicense != null; } }

        public string Edition { get { return getValue("Edition"); } }
        public string LicName { get { return getValue("Name"); } }
        public string LicNote { get { return getValue("Note"); } }
        public bool IsEnterpriseEdition { get { return Edition == "Enterprise"; } }
        public bool IsPlusEdition { get { return Edition == "Plus"; } }
        /// <summary>
        /// With no license or an unreadable date, SubscriptionValidDate is DateTime.MinValue and
        /// this is false; a subscription ending today still counts as active.
        /// </summary>
        public bool HasSubscription { get { return SubscriptionValidDate >= DateTime.Today; } }

        public DateTime SubscriptionValidDate
        {
            get { return CurrentCryptoLicense == null ? DateTime.MinValue : CurrentCryptoLicense.SubscriptionValidDate; }
        }

        private string getValue(string name)
        {
            // Keeps the property getters above from needing their own null checks: without a
            // license, Edition, LicName and LicNote are empty, so both edition checks are false.
            return CurrentCryptoLicense == null ? string.Empty : CurrentCryptoLicense.GetValue(name);
        }

        /// <summary>
        /// Prüft den Schlüssel und speichert ihn nur, wenn er gültig ist.
        /// </summary>
        public LegacyCryptoLicense ActivateLicense(string licenseKey)
        {
            // Setting LicenseCode through the initializer must come before Status is read, because
            // the status is evaluated against that code.
            var crypt = new LegacyCryptoLicense { LicenseCode = licenseKey };
            // An invalid key is still returned so the caller can read its Status, for example
            // through GetLicenseErrorReason. The previously active license stays current and
            // nothing is saved.
            if (crypt.Status == LicenseStatus.Valid)
            {
                crypt.Save();
                CurrentCryptoLicense = crypt;
            }
            return crypt;
        }

        public void RemoveLicense()
        {
            // The stored key is removed only when one is held; the reference is cleared in every
            // case, so calling this twice is harmless.
            if (CurrentCryptoLicense != null)
                CurrentCryptoLicense.Remove();
            CurrentCryptoLicense = null;
        }

        /// <summary>
        /// Ein alter Schlüssel gilt für diese Version, solange seine Subscription den Stichtag der Version erreicht.
        /// </summary>
        public static bool IsValidForCurrentVersion(LegacyCryptoLicense crypt)
        {
            // A null key fails. A key whose subscription ends on the cutoff date passes, and one
            // ending the day before fails.
            return crypt != null && crypt.SubscriptionValidDate >= LicenseInfo.VersionValidationDate;
        }

        public static string GetLicenseErrorReason(LicenseStatus status)
        {
            switch (status)
            {
                case LicenseStatus.Valid: return "gültig";
                case LicenseStatus.NotFound: return "kein Schlüssel angegeben";
                case LicenseStatus.InvalidSignature: return "ungültige Signatur";
                case LicenseStatus.Expired: return "abgelaufen";
                case LicenseStatus.EvaluationExpired: return "Evaluierung abgelaufen";
                // Statuses without their own text fall back to the enum name.
                default: return status.ToString();
            }
        }

        /// <summary>
        /// Binds the validation key and storage name to the library's license class and adds
        /// readers for the name=value pairs in UserData.
        /// </summary>
        public class LegacyCryptoLicense : CryptoLicense
        {
            public LegacyCryptoLicense() : base(validationKey)
            {
                StorageName = storageName;
            }

            public string GetValue(string name)
            {
                // Null UserData is read as empty, so this loop finds nothing. Each pair splits at
                // its first '=', so "Name=A=B" gives "A=B" for "name" (names compare
                // case-insensitively). A pair starting with '=' is skipped, and the first matching
                // pair wins.
                foreach (var pair in (UserData ?? string.Empty).Split('|'))
                {
                    var ix = pair.IndexOf('=');
                    if (ix > 0 && string.Equals(pair.Substring(0, ix), name, StringComparison.OrdinalIgnoreCase))
                        return pair.Substring(ix + 1);
                }
                return string.Empty;
            }

            public short NumberOfMailboxes
            {
                get
                {
                    short count;
                    // A missing value, non-digits or a number above 32767 all give 0 mailboxes.
                    return short.TryParse(GetValue("Mailboxes"), NumberStyles.Integer, CultureInfo.InvariantCulture, out count) ? count : (short)0;
                }
            }

            public DateTime SubscriptionValidDate
            {
                get
                {
                    DateTime date;
                    // Only the exact form yyyy-MM-dd is accepted; anything else gives
                    // DateTime.MinValue, which never counts as an active subscription.
                    return DateTime.TryParseExact(GetValue("Subscription"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
                }
            }
        }
    }
}
