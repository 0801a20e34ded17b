/*
 * ADO.NET provider invariant names and the feature check that depends on them.
 */
using System;

namespace TelteZa.SharedDb
{
    public static class Provider
    {
        public const string SystemDataOleDb = "System.Data.OleDb";
        public const string SystemDataSqlServerCe35 = "System.Data.SqlServerCe.3.5";
        public const string SystemDataSqlClient = "System.Data.SqlClient";
        public const string SystemDataOracleClient = "System.Data.OracleClient";
        public const string SystemDataOdbc = "System.Data.Odbc";
        public const string FirebirdSqlDataFirebirdClient = "FirebirdSql.Data.FirebirdClient";
        public const string MySqlDataMySqlClient = "MySql.Data.MySqlClient";
        public const string SystemDataSqlite = "System.Data.SQLite";

        /// <summary>
        /// Only SQL Server Compact 3.5 reports no command timeout. Any other string, including null
        /// or an unknown name, gives true.
        /// </summary>
        public static System.Boolean SupportsCommandTimeout(String invariantName)
        {
            if (invariantName == SystemDataSqlServerCe35)
                return false;            

            return true;
        }
    }
}
