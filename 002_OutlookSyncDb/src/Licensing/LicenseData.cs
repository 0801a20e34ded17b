/*
 * Turns the authentication data of a license key into typed license fields and decides whether the
 * license covers a given version date. Parse collects name=value lines into a case-insensitive
 * dictionary, then converts each known entry and leaves missing or unreadable ones at their
 * defaults. A missing or empty input, or a null license in the extension method, yields one shared
 * empty instance whose zero base date makes every version check fail.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Infralution.Licensing.Forms;
using OutlookSyncDb.Shared;

namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// Die Angaben, die ein Lizenzschlüssel als Authentifizierungsdaten mitbringt
    /// ("Name=Wert"-Zeilen: Edition, MailboxCount, SoftwareAssuranceYears, Note, LicensedTo, VersionBaseDate, Features).
    /// </summary>
    public class LicenseData
    {
        /// <summary>
        /// Shared instance returned for absent data. Its VersionBaseDate stays DateTime.MinValue,
        /// so IsValidForVersion always returns false for it.
        /// </summary>
        public static readonly LicenseData InvalidLicenseData = new LicenseData { Edition = string.Empty, LicensedTo = string.Empty, Note = string.Empty };

        public string Edition { get; private set; }
        public short MailboxCount { get; private set; }
        public int SoftwareAssuranceYears { get; private set; }
        public string Note { get; private set; }
        public string LicensedTo { get; private set; }
        public DateTime VersionBaseDate { get; private set; }
        /// <summary>
        /// Stays NoFeature unless a Features line parses.
        /// </summary>
        private Features features = Features.NoFeature;

        public static LicenseData Parse(string authenticationData)
        {
            if (string.IsNullOrEmpty(authenticationData))
                return InvalidLicenseData;
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Splitting on both '\r' and '\n' with empty entries removed handles CRLF and LF
            // alike. A line without '=' or starting with '=' is ignored, and a later duplicate
            // name overwrites an earlier one.
            foreach (var line in authenticationData.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var ix = line.IndexOf('=');
                if (ix > 0)
                    values[line.Substring(0, ix).Trim()] = line.Substring(ix + 1).Trim();
            }
            string v;
            var data = new LicenseData
            {
                Edition = values.TryGetValue("Edition", out v) ? v : string.Empty,
                Note = values.TryGetValue("Note", out v) ? v.Replace("\\n", Environment.NewLine) : string.Empty,
                LicensedTo = values.TryGetValue("LicensedTo", out v) ? v : string.Empty
            };
            short count;
            // Unreadable or out-of-range counts leave MailboxCount at 0, just like a missing
            // entry.
            if (values.TryGetValue("MailboxCount", out v) && short.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
                data.MailboxCount = count;
            int years;
            if (values.TryGetValue("SoftwareAssuranceYears", out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out years))
                data.SoftwareAssuranceYears = years;
            DateTime date;
            // Only yyyy-MM-dd is accepted; otherwise the base date stays MinValue and the license
            // is valid for no version.
            if (values.TryGetValue("VersionBaseDate", out v) && DateTime.TryParseExact(v, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                data.VersionBaseDate = date;
            Features f;
            // Enum.TryParse ignores case here and also accepts a numeric value or comma-separated
            // names.
            if (values.TryGetValue("Features", out v) && Enum.TryParse(v, true, out f))
                data.features = f;
            return data;
        }

        /// <summary>
        /// Gültig für eine Version, wenn deren Stichtag vor dem Ende der Software Assurance liegt
        /// (Basisdatum plus SA-Jahre; ohne SA nur bis zum Basisdatum).
        /// </summary>
        public bool IsValidForVersion(DateTime versionDate)
        {
            if (VersionBaseDate == DateTime.MinValue)
                return false;
            // With 2 assurance years, version dates up to exactly two years after the base date
            // pass, that day included. With 0 years, only dates up to the base date itself pass.
            return versionDate <= VersionBaseDate.AddYears(SoftwareAssuranceYears);
        }

        public Features GetFeatures()
        {
            // An edition of exactly "Enterprise" (case-sensitive) adds the Enterprise flag to the
            // parsed features; other editions return them unchanged.
            return Edition == "Enterprise" ? features | Features.Enterprise : features;
        }
    }

    public static class AuthenticatedLicenseExtensions
    {
        public static LicenseData GetAuthenticationData(this AuthenticatedLicense license)
        {
            // A null license maps to the shared invalid instance instead of throwing.
            return license == null ? LicenseData.InvalidLicenseData : LicenseData.Parse(license.AuthenticationData);
        }
    }
}
