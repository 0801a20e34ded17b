// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeProviderFactory, registered in the
// program's app.config as "System.Data.SqlServerCe.3.5" so that the connection picker offers SQL CE;
// the connections it makes fail on Open (no engine here).
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() => new SqlCeConnection();

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }
}
