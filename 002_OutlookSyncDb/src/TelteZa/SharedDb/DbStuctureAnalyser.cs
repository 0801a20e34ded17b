/*
 * Lists the tables and views of a database, and the result columns of a query, through the ADO.NET
 * provider factory registered under the given invariant name. GetTables reads the provider's
 * "Tables" schema collection and, where the provider has one, its "Views" collection. It passes
 * each collection to addTables, which uses firstColumn to find the name, schema and type columns
 * among several provider-specific column names. The rows from both collections go into one sorted
 * list. GetColumns runs the query with SchemaOnly, so only metadata comes back. Every call opens
 * and disposes its own connection, and nothing is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace TelteZa.SharedDb
{
    /// <summary>
    /// Reads tables, views and columns of a database through the ADO.NET provider registered
    /// under the invariant name.
    /// </summary>
    public static class DbStuctureAnalyser
    {
        public static List<TableOrViewEx> GetTables(string dbProvider, string connectionString)
        {
            var factory = DbProviderFactories.GetFactory(dbProvider);
            var result = new List<TableOrViewEx>();
            using (var connection = factory.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                using (var tables = connection.GetSchema("Tables"))
                    addTables(result, tables, "TABLE");
                // Not every provider knows a "Views" collection; some list views under "Tables".
                try
                {
                    // If the provider rejects the "Views" collection with one of the filtered
                    // exception types, the result holds only what "Tables" delivered.
                    using (var views = connection.GetSchema("Views"))
                        addTables(result, views, "VIEW");
                }
                catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is DbException)
                {
                }
            }
            // The sort uses TableOrViewEx.ToString with ordinal, case-insensitive comparison, so
            // the order does not depend on the current culture.
            result.Sort((a, b) => string.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase));
            return result;
        }

        private static void addTables(List<TableOrViewEx> result, DataTable schema, string defaultType)
        {
            // A schema table with none of the name columns contributes nothing. The schema and
            // type columns are optional and fall back to null and defaultType.
            var nameColumn = firstColumn(schema, "TABLE_NAME", "VIEW_NAME", "NAME");
            var schemaColumn = firstColumn(schema, "TABLE_SCHEMA", "VIEW_SCHEMA", "OWNER", "SCHEMA_NAME");
            var typeColumn = firstColumn(schema, "TABLE_TYPE");
            if (nameColumn == null)
                return;

            foreach (DataRow row in schema.Rows)
            {
                // Example: a row whose TABLE_TYPE is "SYSTEM TABLE" is skipped, "VIEW" becomes a
                // view and "BASE TABLE" a table. The Views collection usually has no TABLE_TYPE
                // column, so its rows take defaultType "VIEW". A DBNull type converts to an empty
                // string and becomes "TABLE".
                string type = typeColumn != null ? Convert.ToString(row[typeColumn]) : defaultType;
                // System tables are left out; views listed under "Tables" keep their type.
                if (type.IndexOf("SYSTEM", StringComparison.OrdinalIgnoreCase) >= 0)
                    continue;
                var item = new TableOrViewEx
                {
                    Name = Convert.ToString(row[nameColumn]),
                    Schema = schemaColumn != null ? Convert.ToString(row[schemaColumn]) : null,
                    Type = type.IndexOf("VIEW", StringComparison.OrdinalIgnoreCase) >= 0 ? "VIEW" : "TABLE"
                };
                // Contains relies on TableOrViewEx equality, so an item that both collections
                // report is added only once when they compare equal.
                if (!result.Contains(item))
                    result.Add(item);
            }
        }

        /// <summary>
        /// The order of names sets the priority: the first one the schema table has wins, and null
        /// comes back when none match.
        /// </summary>
        private static DataColumn firstColumn(DataTable schema, params string[] names)
        {
            foreach (var name in names)
                if (schema.Columns.Contains(name))
                    return schema.Columns[name];
            return null;
        }

        /// <summary>
        /// The columns the SELECT returns, read from its result schema without fetching rows.
        /// </summary>
        public static List<DbFieldProperties> GetColumns(string dbProvider, string connectionString, string selectCommandText, int commandTimeout)
        {
            var factory = DbProviderFactories.GetFactory(dbProvider);
            var result = new List<DbFieldProperties>();
            using (var connection = factory.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = selectCommandText;
                    // The timeout is set only for providers that Provider.SupportsCommandTimeout
                    // accepts; any other provider keeps its own default.
                    if (Provider.SupportsCommandTimeout(dbProvider))
                        command.CommandTimeout = commandTimeout;
                    using (var reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                            result.Add(new DbFieldProperties { Name = reader.GetName(i), DataType = reader.GetFieldType(i).Name });
                    }
                }
            }
            return result;
        }
    }
}
