// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeEngine. Compacting needs the SQL Server
// Compact engine, which does not exist here, so Compact fails with a SqlCeException naming the file.
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string localConnectionString)
        {
            LocalConnectionString = localConnectionString ?? string.Empty;
        }

        public string LocalConnectionString { get; set; }

        public void Compact(string connectionString)
        {
            throw SqlCeException.NoEngine(LocalConnectionString, "compact");
        }

        public void Dispose()
        {
            // No engine handle is ever held.
        }
    }
}
