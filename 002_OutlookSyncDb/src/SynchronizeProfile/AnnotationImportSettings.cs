using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Einstellungen des Imports von Lebenslauf-Dateien als Notizen (Anlagen) in die CRM-Datenbank.
    /// </summary>
    public class AnnotationImportSettings
    {
        public bool ImportOnNextSync { get; set; }
        public Guid OwningBusinessUnit { get; set; }
        public Guid OwningUser { get; set; }
        public string AnoCVBasePath { get; set; }
        public string AnoCvField { get; set; }
        public string CvFolderField { get; set; }
        public string DriveLetter { get; set; }
        public string UncPathForDriveLetter { get; set; }
    }
}
