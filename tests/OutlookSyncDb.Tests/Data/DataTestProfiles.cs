/*
 * Shared fixtures of the data-layer tests: builders for user field relations and transformer
 * properties, a contacts profile, and helpers that create the contacts table, read its schema, run
 * queries and commands, and build parameter arrays. The profile and the created tables must stay
 * in step: the key Id, the temp key TempKey and the fields LastName, FirstName and Source appear
 * in both. OpenSqlite gives each call a new database file. OpenMySql drops and recreates the table
 * in one configured database, so every MySQL-based test starts empty but all of them share that
 * one table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using MySql.Data.MySqlClient;
using OutlookSyncDb.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.SharedDb;

namespace OutlookSyncDb.Tests.Data
{
    /// <summary>
    /// Profiles and databases of the data-layer tests: a table "contacts" with an auto key Id, a
    /// temp key column and three mapped fields (Source gets a constant transformer).
    /// </summary>
    static class DataTestProfiles
    {
        /// <summary>
        /// Provider invariant names; ContactsProfile compares against MySqlProvider to switch on
        /// backtick quoting, and the builder tests pass them to choose the parameter style.
        /// </summary>
        public const string MySqlProvider = "MySql.Data.MySqlClient";
        public const string SqliteProvider = "System.Data.SQLite";

        /// <summary>
        /// The MariaDB the CI script starts; OSDB_TEST_MYSQL overrides the connection string.
        /// </summary>
        public static string MySqlConnectionString =>
            Environment.GetEnvironmentVariable("OSDB_TEST_MYSQL") ?? "Server=127.0.0.1;Port=3306;Database=osdb_test;Uid=osdb;Pwd=osdb;SslMode=None";

        /// <summary>
        /// Relates an Outlook user field to a database column of the same name, with normal
        /// transmission both ways; the transformer is optional and the Outlook type defaults to
        /// text.
        /// </summary>
        public static UserFieldRelation UserRelation(string field, TransformerProperties transformer = null, UserPropertyType type = UserPropertyType.olText)
        {
            return new UserFieldRelation
            {
                OutlookField = new UserFieldProperties { Name = field, Type = type },
                DbField = new DbFieldProperties { Name = field },
                Transformer = transformer,
                ToDbBehaviour = TransmissionBehaviour.Normal,
                ToOutlookBehaviour = TransmissionBehaviour.Normal
            };
        }

        public static TransformerProperties Transformer(int index, BaseParameter parameter)
        {
            // The selector is looked up in the factory's own list by index, so an index that is
            // not listed gives Find's default value instead of an exception.
            return new TransformerProperties { Selector = TransformerFactory.TransformerSelectors.Find(x => x.Index == index), Parameter = parameter };
        }

        public static Profile ContactsProfile(string provider)
        {
            // TempText marks placeholder rows: the builder writes it into TempKey, and later
            // selects and deletes rows by it.
            var profile = new Profile { TempText = "#osdb-new#" };
            profile.DbConnection = new DbConnectionProperties { DbProvider = provider };
            // Only the MySQL provider gets the user-defined quote fix with backticks. For SQLite
            // the builder's own quoting applies, which the SQLite insert check expects as square
            // brackets.
            if (provider == MySqlProvider)
            {
                profile.DbConnection.UseUserdefinedQuoteFix = true;
                profile.DbConnection.QuotePrefix = "`";
                profile.DbConnection.QuoteSuffix = "`";
            }
            profile.Table = new TableProperties { TableOrView = new TableOrView { Name = "contacts" } };
            // The key is an auto value filled by the database, so the generated temp insert leaves
            // Id out.
            profile.PkProperties = new PrimaryKeyProperties
            {
                PrimaryKeyField = new DbFieldProperties { Name = "Id" },
                TempKeyField = new DbFieldProperties { Name = "TempKey" },
                PkIsAutoValue = true
            };
            profile.SyncProperties = new SynchronizeProperties { Direction = SyncDirection.Both };
            // The command set holds a reference back to its profile; SetUserdefinedCommands
            // replaces it the same way.
            profile.UserdefinedSqlCommands = new SqlCommands { Profile = profile };
            profile.StdFieldRelations = new StdFieldRelationList();
            // Source carries a constant transformer whose value contains an apostrophe, so the
            // temp insert has to escape it by doubling it.
            profile.UserFieldRelations = new UserFieldRelationList
            {
                UserRelation("LastName"),
                UserRelation("FirstName"),
                UserRelation("Source", Transformer(TransformerFactory.ConstantStringIndex, new ConstantStringParameter { Value = "Outlook's" }))
            };
            return profile;
        }

        public static void SetUserdefinedCommands(Profile profile, string insert, string update, string delete)
        {
            // Switching on user-defined commands makes the builder derive its user-defined texts
            // and parameter lists; with this flag set, the SQLite check expects an empty temp
            // insert text.
            profile.Table.UseUserdefinedSqlCommand = true;
            profile.UserdefinedSqlCommands = new SqlCommands { Profile = profile, InsertCommand = insert, UpdateCommand = update, DeleteCommand = delete };
        }

        public static SQLiteConnection OpenSqlite()
        {
            // A new GUID in the file name gives every call its own empty database file.
            var path = Path.Combine(Path.GetTempPath(), $"osdb-data-{Guid.NewGuid():N}.sqlite");
            var connection = new SQLiteConnection($"Data Source={path}");
            connection.Open();
            // LastName and Source are NOT NULL, which is why the temp insert must supply values
            // for them while FirstName can be left out.
            Execute(connection, "CREATE TABLE contacts (Id INTEGER PRIMARY KEY AUTOINCREMENT, TempKey VARCHAR(50) NULL, LastName VARCHAR(100) NOT NULL, FirstName VARCHAR(100) NULL, Source VARCHAR(20) NOT NULL)");
            return connection;
        }

        public static MySqlConnection OpenMySql()
        {
            var connection = new MySqlConnection(MySqlConnectionString);
            connection.Open();
            // Dropping first removes rows from earlier runs and resets the auto-increment counter
            // before the table is created again.
            Execute(connection, "DROP TABLE IF EXISTS contacts");
            Execute(connection, "CREATE TABLE contacts (Id INT AUTO_INCREMENT PRIMARY KEY, TempKey VARCHAR(50) NULL, LastName VARCHAR(100) NOT NULL, FirstName VARCHAR(100) NULL, Source VARCHAR(20) NOT NULL)");
            return connection;
        }

        public static DataTable Schema(DbDataAdapter adapter)
        {
            var schema = new DataTable();
            // SchemaType.Source takes the column definitions, including nullability, from the
            // database; the builder needs these to decide which columns get defaults.
            adapter.FillSchema(schema, SchemaType.Source);
            return schema;
        }

        public static DataTable Query(DbConnection connection, DbDataAdapter adapter, string sql, params DbParameter[] parameters)
        {
            // The new command becomes the adapter's SelectCommand, so the adapter keeps pointing
            // at this query after the call.
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddRange(parameters);
            adapter.SelectCommand = command;
            var table = new DataTable();
            adapter.Fill(table);
            return table;
        }

        public static int Execute(DbConnection connection, string sql, params DbParameter[] parameters)
        {
            // Returns the affected row count, which the tests compare with the number of rows
            // inserted, updated or deleted.
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.Parameters.AddRange(parameters);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The parameters of a user-defined command in the order of its parameter list, named as
        /// the sync names them, with the values of the given fields.
        /// </summary>
        public static DbParameter[] Parameters(SqlCmdTextBuilder builder, SortedDictionary<int, string> list, Func<DbParameter> create, IDictionary<string, object> values)
        {
            // list maps positions to field names, so its sorted keys give the order the command
            // text expects. The primary key entry uses the builder's PK parameter name and every
            // other field its generated name. Each field name in list must also be a key of
            // values, or the lookup throws KeyNotFoundException.
            var result = new List<DbParameter>();
            foreach (var item in list)
            {
                var parameter = create();
                parameter.ParameterName = item.Value == SqlCmdTextBuilder.PkName ? builder.PkParameterName : builder.GetParameterName(item.Value);
                parameter.Value = values[item.Value];
                result.Add(parameter);
            }
            return result.ToArray();
        }
    }
}
