// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeException. There is no SQL Server
// Compact engine on this machine; every attempt to open or compact an .sdf file ends in this exception.
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }

        internal static SqlCeException NoEngine(string connectionString, string action)
        {
            string file = SqlCeConnection.DataSourceOf(connectionString);
            string where = string.IsNullOrEmpty(file) ? "(no data source given)" : "\"" + file + "\"";
            string state = string.IsNullOrEmpty(file) ? "" : (IO.File.Exists(file) ? " The file exists." : " The file does not exist.");
            return new SqlCeException($"SQL Server Compact is not available on this machine: cannot {action} the database {where}.{state} Use a SQLite database instead.");
        }
    }
}
