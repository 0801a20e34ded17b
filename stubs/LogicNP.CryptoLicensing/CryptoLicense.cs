// Stand-in for LogicNP CryptoLicensing: CryptoLicense. A licence code is Base64 of a UTF-8 payload
// "id;flags;expiry-ticks;user data" followed by an RSA (SHA-1) signature of that payload, checked
// against the validation key (an RSA public key in XML form). No signing key exists in this project,
// so no code checks out as Valid; an empty, malformed or wrongly signed code gives the matching status.
// The code is kept in the registry (Mono's) under HKCU\Software\LogicNP\CryptoLicensing\<StorageName>.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace LogicNP.CryptoLicensing
{
    public class CryptoLicense
    {
        private const string RegistryRoot = @"Software\LogicNP\CryptoLicensing";
        private string licenseCode;

        public CryptoLicense(string validationKey) : this(null, validationKey) { }

        public CryptoLicense(string licenseCode, string validationKey)
        {
            ValidationKey = validationKey;
            StorageName = "Default";
            LicenseCode = licenseCode;
        }

        public string ValidationKey { get; set; }
        public string StorageName { get; set; }
        public long ID { get; private set; }
        public DateTime DateExpires { get; private set; } = DateTime.MaxValue;
        public string UserData { get; private set; } = string.Empty;
        public LicenseStatus Status { get; private set; } = LicenseStatus.NotFound;
        private bool evaluation;

        public string LicenseCode
        {
            get => licenseCode;
            set
            {
                licenseCode = value;
                Status = Check(value);
            }
        }

        public bool IsEvaluationLicense() => evaluation;

        /// <summary>Reads the stored code from the registry; false when none is stored.</summary>
        public bool Load()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryRoot))
                LicenseCode = key?.GetValue(StorageName) as string;
            return licenseCode != null;
        }

        public void Save()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryRoot))
                key.SetValue(StorageName, licenseCode ?? string.Empty);
        }

        public void Remove()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryRoot, true))
                key?.DeleteValue(StorageName, false);
            LicenseCode = null;
        }

        private LicenseStatus Check(string code)
        {
            ID = 0;
            evaluation = false;
            DateExpires = DateTime.MaxValue;
            UserData = string.Empty;
            if (string.IsNullOrWhiteSpace(code))
                return LicenseStatus.NotFound;

            byte[] raw;
            try { raw = Convert.FromBase64String(code.Trim()); }
            catch (FormatException) { return LicenseStatus.InvalidSignature; }

            using (var rsa = new RSACryptoServiceProvider())
            {
                try { rsa.FromXmlString(ValidationKey ?? string.Empty); }
                catch (Exception)
                {
                    // A missing or unreadable validation key validates nothing.
                    return LicenseStatus.InvalidSignature;
                }
                int signatureLength = rsa.KeySize / 8;
                if (raw.Length <= signatureLength)
                    return LicenseStatus.InvalidSignature;
                byte[] payload = new byte[raw.Length - signatureLength];
                byte[] signature = new byte[signatureLength];
                Array.Copy(raw, payload, payload.Length);
                Array.Copy(raw, payload.Length, signature, 0, signatureLength);
                if (!rsa.VerifyData(payload, CryptoConfig.MapNameToOID("SHA1"), signature))
                    return LicenseStatus.InvalidSignature;

                string[] fields = Encoding.UTF8.GetString(payload).Split(new[] { ';' }, 4);
                if (fields.Length < 3 || !long.TryParse(fields[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out long id)
                    || !int.TryParse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int flags)
                    || !long.TryParse(fields[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out long ticks))
                    return LicenseStatus.InvalidSignature;
                ID = id;
                evaluation = (flags & 1) != 0;
                DateExpires = ticks == 0 ? DateTime.MaxValue : new DateTime(ticks);
                UserData = fields.Length > 3 ? fields[3] : string.Empty;
                if (DateTime.Now > DateExpires)
                    return evaluation ? LicenseStatus.EvaluationExpired : LicenseStatus.Expired;
                return LicenseStatus.Valid;
            }
        }
    }
}
