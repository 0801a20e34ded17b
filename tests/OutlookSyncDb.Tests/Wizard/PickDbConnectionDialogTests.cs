/*
 * Drives PickDbConnectionDialog for SQLite and MySQL and checks the provider, connection string
 * and identifier quotes it returns on OK. Each test shows the dialog and sets its editors through
 * the WizardUi Field and Click helpers. It then reads the result properties. A MessageBoxWatch
 * started in the constructor fails the test at Dispose if any message box appeared.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using MySql.Data.MySqlClient;
using TelteZa.SharedDb;
using Xunit;
using static OutlookSyncDb.Tests.Wizard.WizardUi;

namespace OutlookSyncDb.Tests.Wizard
{
    public class PickDbConnectionDialogTests : IDisposable
    {
        private readonly MessageBoxWatch messageBoxes;

        public PickDbConnectionDialogTests()
        {
            EnsureDisplay();
            messageBoxes = new MessageBoxWatch();
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            // Disposed before the assertion, so the watch stops even when the assertion throws.
            Assert.Empty(messageBoxes.Shown);
        }

        [Fact]
        public void Sqlite_ReturnsProviderAndFileConnection()
        {
            using (var dialog = new PickDbConnectionDialog())
            {
                dialog.Show();
                SelectProvider(dialog, "System.Data.SQLite");
                Field<ButtonEdit>(dialog, "sqliteDbButtonEdit").Text = "/data/contacts.sqlite";
                Click(dialog, "okButton");

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("System.Data.SQLite", dialog.DbProvider);
                // The expected string has the key in lower case, as the dialog returns it,
                // followed by the path typed in.
                Assert.Equal("data source=/data/contacts.sqlite", dialog.ConnString);
                // SQLite gets square-bracket quoting by default, unlike the backtick in the MySQL
                // case below.
                Assert.Equal("[", dialog.QuotePrefix);
            }
        }

        [Fact]
        public void MySql_ReturnsGridValuesAndKeepsOwnQuotesOnReopen()
        {
            string connString;
            using (var dialog = new PickDbConnectionDialog())
            {
                dialog.Show();
                SelectProvider(dialog, "MySql.Data.MySqlClient");
                // The grid edits this MySqlConnectionStringBuilder in place, so setting its
                // properties is the same as editing the grid rows.
                var builder = (MySqlConnectionStringBuilder)Field<PropertyGridControl>(dialog, "mySqlPropertyGridControl").SelectedObject;
                builder.Server = "db.example.test";
                builder.Database = "crm";
                builder.UserID = "sync";
                Click(dialog, "okButton");

                Assert.Equal("MySql.Data.MySqlClient", dialog.DbProvider);
                Assert.Equal("`", dialog.QuotePrefix);
                connString = dialog.ConnString;
                // Parsed back rather than compared as text, so the check does not depend on key
                // order or on other keys in the string.
                var result = new MySqlConnectionStringBuilder(connString);
                Assert.Equal("db.example.test", result.Server);
                Assert.Equal("crm", result.Database);
                Assert.Equal("sync", result.UserID);
            }

            // Opened again on the stored connection with quotes of the user's own: all come back.
            using (var dialog = new PickDbConnectionDialog("MySql.Data.MySqlClient", connString, "\"", "\""))
            {
                dialog.Show();
                Click(dialog, "okButton");
                // Pressing OK without changes must return exactly the stored string and the
                // caller's double quotes, not the backtick default that choosing MySQL sets.
                Assert.Equal(connString, dialog.ConnString);
                Assert.Equal("\"", dialog.QuotePrefix);
                Assert.Equal("\"", dialog.QuoteSuffix);
            }
        }
    }
}
