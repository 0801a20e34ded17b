/*
 * Checks two helpers of the shared database library: reading and masking the password in a
 * connection string, and listing tables, views and columns through a provider name plus a
 * connection string.
 */
using System.Data.SQLite;
using System.Linq;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests.Data
{
    public class SharedDbTests
    {
        [Fact]
        public void PasswordIsReadAndHidden()
        {
            const string connectionString = "Server=db;Uid=sync;Pwd=secret";
            Assert.Equal("secret", ConnectionStringHelper.GetPassword(connectionString));
            // A string without a password gives null. The masked form still holds the other keys,
            // in lower case, and null input gives an empty string.
            Assert.Null(ConnectionStringHelper.GetPassword("Data Source=a.sqlite"));
            var hidden = ConnectionStringHelper.HidePassword(connectionString);
            Assert.DoesNotContain("secret", hidden);
            Assert.Contains("uid=sync", hidden);
            Assert.Equal("", ConnectionStringHelper.HidePassword(null));
        }

        [Fact]
        public void TablesViewsAndColumnsComeFromTheRegisteredProvider()
        {
            using (var connection = DataTestProfiles.OpenSqlite())
            {
                // The view is created so the listing has both kinds of object to report.
                DataTestProfiles.Execute(connection, "CREATE VIEW names AS SELECT LastName FROM contacts");
                var tables = DbStuctureAnalyser.GetTables(DataTestProfiles.SqliteProvider, connection.ConnectionString);
                Assert.Contains(tables, x => x.Name == "contacts" && x.Type == "TABLE");
                Assert.Contains(tables, x => x.Name == "names" && x.Type == "VIEW");

                var columns = DbStuctureAnalyser.GetColumns(DataTestProfiles.SqliteProvider, connection.ConnectionString, "SELECT * FROM contacts", 30);
                Assert.Equal(new[] { "Id", "TempKey", "LastName", "FirstName", "Source" }, columns.Select(x => x.Name));
                // Columns come back in table order, and DataType holds the short .NET type name,
                // String for a VARCHAR column.
                Assert.Equal("String", columns.Single(x => x.Name == "LastName").DataType);
            }
        }
    }
}
