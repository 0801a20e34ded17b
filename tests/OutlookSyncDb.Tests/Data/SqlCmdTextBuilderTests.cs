/*
 * Checks the SQL texts and parameter names SqlCmdTextBuilder derives from a profile and a table
 * schema. They are compared first as plain strings, then run against a temporary SQLite file and a
 * MariaDB table. Parameter style depends on the provider: MySQL uses named @ parameters, while
 * SQLite binds by plain names and puts ? placeholders in its texts. The temp-row checks insert
 * placeholder rows marked by TempText, find them, and delete them by key or by mark. The
 * user-defined checks turn @Name@ markers in hand-written commands into the provider's
 * placeholders and bind values through ordered parameter lists.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using MySql.Data.MySqlClient;
using OutlookSyncDb.Data;
using OutlookSyncDb.Properties;
using Xunit;
using static OutlookSyncDb.Tests.Data.DataTestProfiles;

namespace OutlookSyncDb.Tests.Data
{
    public class SqlCmdTextBuilderTests
    {
        /// <summary>
        /// Expected names are built from the application settings, so these checks follow whatever
        /// prefix and suffix are configured; the primary key name is the prefix plus the suffix.
        /// </summary>
        private static string prefix => Settings.Default.ParameterPrefix;
        private static string pkName => Settings.Default.ParameterPrefix + Settings.Default.PkParameterSuffix;

        [Fact]
        public void ParameterNamesFollowTheProvider()
        {
            Assert.Equal("@x", SqlCmdTextBuilder.GetParameterName("x", MySqlProvider));
            Assert.Equal("x", SqlCmdTextBuilder.GetParameterName("x", SqliteProvider));
            // Positional names differ from binding names: SQLite texts use ?, the Oracle client
            // provider gets a colon, and MySQL keeps its named @ form.
            Assert.Equal("@x", SqlCmdTextBuilder.GetPositionsParameterName("x", MySqlProvider));
            Assert.Equal("?", SqlCmdTextBuilder.GetPositionsParameterName("x", SqliteProvider));
            Assert.Equal(":x", SqlCmdTextBuilder.GetPositionsParameterName("x", "System.Data.OracleClient"));
            Assert.Equal("@" + pkName, SqlCmdTextBuilder.GetPkPositionParameterName(MySqlProvider));
            Assert.Equal("?", SqlCmdTextBuilder.GetPkPositionParameterName(SqliteProvider));
            Assert.Equal(pkName, SqlCmdTextBuilder.GetPkParameterName(SqliteProvider));
        }

        [Fact]
        public void MySqlTextsQuoteWithBackticks()
        {
            var profile = ContactsProfile(MySqlProvider);
            // An empty schema is enough for texts that do not depend on column nullability.
            var builder = new SqlCmdTextBuilder(profile, new System.Data.DataTable());
            string temp = profile.TempText;

            // Columns follow the primary key, the temp key and then the user field relations,
            // quoted with the backticks the MySQL profile sets.
            Assert.Equal("SELECT `Id`,`TempKey`,`LastName`,`FirstName`,`Source` FROM `contacts`", builder.SelectCmdForTableText);
            Assert.Equal($"DELETE FROM `contacts` WHERE `Id` = @{pkName}", builder.DeleteCmdText);
            Assert.Equal($"SELECT `Id`,`TempKey`,`LastName`,`FirstName`,`Source` FROM `contacts` WHERE `TempKey` = '{temp}'", builder.SelectTempCmdText);
            Assert.Equal($"DELETE FROM `contacts` WHERE `TempKey` = '{temp}'", builder.DeleteTempCmdText);
            // A field's parameter name is the prefix plus a number; LastName gets 2 and FirstName
            // 3, the same as their positions in the select column list above.
            Assert.Equal($"@{prefix}2", builder.GetParameterName("LastName"));
        }

        [Fact]
        public void TempRowRoundTripOnSqlite()
        {
            using (var connection = OpenSqlite())
            {
                var adapter = new SQLiteDataAdapter("SELECT * FROM contacts", connection);
                var profile = ContactsProfile(SqliteProvider);
                var builder = new SqlCmdTextBuilder(profile, Schema(adapter));

                // NOT NULL columns get a default or the constant of their transformer (quoted).
                Assert.Equal($"INSERT INTO [contacts] ([TempKey],[LastName],[Source]) VALUES ('{profile.TempText}','','Outlook''s')", builder.InsertTempCmdText);
                // The temp insert needs no parameters; running it must add exactly one row, which
                // the temp select finds with the constant stored unescaped.
                Assert.Equal(1, Execute(connection, builder.InsertTempCmdText));
                var rows = Query(connection, adapter, builder.SelectTempCmdText);
                Assert.Single(rows.Rows);
                Assert.Equal("Outlook's", rows.Rows[0]["Source"]);

                // Deleting by key removes the placeholder, so deleting by the temp mark afterwards
                // affects nothing.
                Assert.Equal(1, Execute(connection, builder.DeleteCmdText, new SQLiteParameter(builder.PkParameterName, rows.Rows[0]["Id"])));
                Assert.Equal(0, Execute(connection, builder.DeleteTempCmdText));
            }
        }

        [Fact]
        public void TempRowRoundTripOnMariaDb()
        {
            using (var connection = OpenMySql())
            {
                var adapter = new MySqlDataAdapter("SELECT * FROM contacts", connection);
                var profile = ContactsProfile(MySqlProvider);
                var builder = new SqlCmdTextBuilder(profile, Schema(adapter));

                // Two temp inserts give two marked rows, since the mark need not be unique, and
                // DeleteTempCmdText removes both at once.
                Assert.Equal(1, Execute(connection, builder.InsertTempCmdText));
                Assert.Equal(1, Execute(connection, builder.InsertTempCmdText));
                Assert.Equal(2, Query(connection, adapter, builder.SelectTempCmdText).Rows.Count);
                Assert.Equal(2, Execute(connection, builder.DeleteTempCmdText));

                Assert.Equal(1, Execute(connection, builder.InsertTempCmdText));
                // The key is read back from the marked row because the database assigns it on
                // insert.
                var id = Query(connection, adapter, builder.SelectTempCmdText).Rows[0]["Id"];
                Assert.Equal(1, Execute(connection, builder.DeleteCmdText, new MySqlParameter(builder.PkParameterName, id)));
            }
        }

        private const string insertText = "INSERT INTO contacts (LastName, FirstName, Source) VALUES (@LastName@, @FirstName@, 'Db')";
        private const string updateText = "UPDATE contacts SET FirstName = @FirstName@, LastName = @LastName@ WHERE Id = @PK@";
        private const string deleteText = "DELETE FROM contacts WHERE Id = @PK@";

        /// <summary>
        /// Only the two marked fields; the key is added under PkName for each update.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>
        {
            { "LastName", "Muster" }, { "FirstName", "Erika" }
        };

        [Fact]
        public void UserdefinedCommandsRunWithPositionalParametersOnSqlite()
        {
            using (var connection = OpenSqlite())
            {
                var adapter = new SQLiteDataAdapter("SELECT * FROM contacts", connection);
                var profile = ContactsProfile(SqliteProvider);
                SetUserdefinedCommands(profile, insertText, updateText, deleteText);
                var builder = new SqlCmdTextBuilder(profile, Schema(adapter));

                // On SQLite every marker becomes ?, so values bind purely by position. The
                // parameter lists keep the order of the markers in each text: the update lists
                // FirstName, LastName and then the key.
                Assert.Equal("INSERT INTO contacts (LastName, FirstName, Source) VALUES (?, ?, 'Db')", builder.UserdefinedInsertCommand);
                Assert.Equal(new[] { "LastName", "FirstName" }, builder.UserdefinedInsertParameterList.Values);
                Assert.Equal(new[] { "FirstName", "LastName", SqlCmdTextBuilder.PkName }, builder.UserdefinedUpdateParameterList.Values);
                // With user-defined commands in use, no temp insert text is built.
                Assert.Equal("", builder.InsertTempCmdText);

                // Parameters builds one SQLiteParameter per list entry, in the same order as the ?
                // placeholders.
                Execute(connection, builder.UserdefinedInsertCommand, Parameters(builder, builder.UserdefinedInsertParameterList, () => new SQLiteParameter(), values));
                var row = Query(connection, adapter, "SELECT * FROM contacts").Rows[0];
                Assert.Equal("Erika", row["FirstName"]);

                // Copies the insert values, changes FirstName, and adds the new row's key under
                // PkName so Parameters can find it.
                var update = new Dictionary<string, object>(values) { ["FirstName"] = "Max", [SqlCmdTextBuilder.PkName] = row["Id"] };
                Assert.Equal(1, Execute(connection, builder.UserdefinedUpdateCommand, Parameters(builder, builder.UserdefinedUpdateParameterList, () => new SQLiteParameter(), update)));
                Assert.Equal("Max", Query(connection, adapter, "SELECT FirstName FROM contacts").Rows[0][0]);

                Assert.Equal(1, Execute(connection, builder.UserdefinedDeleteCommand, new SQLiteParameter(builder.PkParameterName, row["Id"])));
            }
        }

        [Fact]
        public void UserdefinedCommandsRunWithNamedParametersOnMariaDb()
        {
            using (var connection = OpenMySql())
            {
                var adapter = new MySqlDataAdapter("SELECT * FROM contacts", connection);
                var profile = ContactsProfile(MySqlProvider);
                SetUserdefinedCommands(profile, insertText, updateText, deleteText);
                var builder = new SqlCmdTextBuilder(profile, Schema(adapter));

                // On MySQL the markers become named parameters, so a field keeps one name wherever
                // it appears, LastName as 2 in both texts, and @PK@ becomes the primary key
                // parameter.
                Assert.Equal($"INSERT INTO contacts (LastName, FirstName, Source) VALUES (@{prefix}2, @{prefix}3, 'Db')", builder.UserdefinedInsertCommand);
                Assert.Equal($"UPDATE contacts SET FirstName = @{prefix}3, LastName = @{prefix}2 WHERE Id = @{pkName}", builder.UserdefinedUpdateCommand);

                Execute(connection, builder.UserdefinedInsertCommand, Parameters(builder, builder.UserdefinedInsertParameterList, () => new MySqlParameter(), values));
                var row = Query(connection, adapter, "SELECT * FROM contacts").Rows[0];
                var update = new Dictionary<string, object>(values) { ["LastName"] = "Mustermann", [SqlCmdTextBuilder.PkName] = row["Id"] };
                Assert.Equal(1, Execute(connection, builder.UserdefinedUpdateCommand, Parameters(builder, builder.UserdefinedUpdateParameterList, () => new MySqlParameter(), update)));
                Assert.Equal("Mustermann", Query(connection, adapter, "SELECT LastName FROM contacts").Rows[0][0]);

                // The user-defined delete binds only the key, under the same primary key parameter
                // name the generated delete uses.
                Assert.Equal(1, Execute(connection, builder.UserdefinedDeleteCommand, new MySqlParameter(builder.PkParameterName, row["Id"])));
            }
        }
    }
}
