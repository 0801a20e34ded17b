// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeConnection. It keeps its connection
// string and state like any DbConnection, but Open fails with a SqlCeException because no SQL Server
// Compact engine exists here, so that the callers' own error paths run.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString;

        public SqlCeConnection() : this(string.Empty) { }

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString ?? string.Empty;
        }

        public override string ConnectionString
        {
            get => connectionString;
            set => connectionString = value ?? string.Empty;
        }

        public override string Database => string.Empty;
        public override string DataSource => DataSourceOf(connectionString);
        public override string ServerVersion => "3.5";
        public override ConnectionState State => ConnectionState.Closed;

        public override void Open()
        {
            throw SqlCeException.NoEngine(connectionString, "open");
        }

        public override void Close()
        {
            // Never opened, so there is nothing to close.
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw SqlCeException.NoEngine(connectionString, "change to");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw SqlCeException.NoEngine(connectionString, "begin a transaction on");
        }

        protected override DbCommand CreateDbCommand()
        {
            throw SqlCeException.NoEngine(connectionString, "create a command for");
        }

        protected override DbProviderFactory DbProviderFactory => SqlCeProviderFactory.Instance;

        internal static string DataSourceOf(string connectionString)
        {
            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
                return builder.TryGetValue("data source", out object value) ? Convert.ToString(value) : string.Empty;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }
    }
}
