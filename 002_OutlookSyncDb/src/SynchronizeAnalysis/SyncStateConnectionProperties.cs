namespace OutlookSyncDb.SynchronizeAnalysis
{
    public enum SyncStateDbType
    {
        Sqlite,
        SqlServerCompact,
        SqlServer
    }

    /// <summary>
    /// Verbindung zur Status-DB eines Profils (Sqlite-Datei neben dem Profil oder gemeinsame SQL-Server-DB).
    /// </summary>
    public class SyncStateConnectionProperties
    {
        public SyncStateConnectionProperties(string connectionString, SyncStateDbType dbType)
        {
            ConnectionString = connectionString;
            DbType = dbType;
        }

        public string ConnectionString { get; private set; }
        public SyncStateDbType DbType { get; private set; }
    }
}
