using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Primärschlüssel der DB-Tabelle; bei Autowerten optional ein Temp-Feld, über das eine neu
    /// eingefügte Zeile wiedergefunden wird.
    /// </summary>
    public class PrimaryKeyProperties
    {
        public DbFieldProperties PrimaryKeyField { get; set; }
        public DbFieldProperties TempKeyField { get; set; }
        public bool PkIsAutoValue { get; set; }
        public bool SetDummyAutoValue { get; set; }

        public bool HasTempKeyField()
        {
            return TempKeyField != null && !string.IsNullOrEmpty(TempKeyField.Name);
        }
    }
}
