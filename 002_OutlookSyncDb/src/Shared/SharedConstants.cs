using System;
using System.IO;

namespace OutlookSyncDb.Shared
{
    /// <summary>
    /// Namen und Pfade, die Programm, Dienst und Lizenzierung gemeinsam verwenden.
    /// </summary>
    public static class SharedConstants
    {
        public const string EventLogName = "OutlookSyncDb";
        public const string EventLogSource = "OutlookSyncDb";

        /// <summary>
        /// Parameter des Lizenzanbieters (Produkt und Lizenzserver).
        /// </summary>
        public const string LicenseParameters = "<AuthenticatedLicenseParameters><ProductName>OutlookSyncDb</ProductName><Version>7</Version></AuthenticatedLicenseParameters>";

        /// <summary>
        /// Gemeinsamer Datenordner aller Benutzer (CommonApplicationData\OutlookSyncDb); die
        /// Umgebungsvariable OUTLOOKSYNCDB_COMMONDATA legt ihn an eine andere Stelle.
        /// </summary>
        public static string CommonAppDataFolder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("OUTLOOKSYNCDB_COMMONDATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "OutlookSyncDb");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static string LicensePath
        {
            get { return Path.Combine(CommonAppDataFolder, "OutlookSyncDb.lic"); }
        }
    }
}
