/*
 * Drives a UserDefinedSqlForm through its controls. It checks the generated SQL examples,
 * inserting a field parameter into the update command, saving back into the profile, and which
 * editors are enabled when CRM additional update is on. Each test builds a MySQL-style profile
 * with backtick quoting and an "id" primary key, shows the form and pumps messages. It then
 * reaches private controls by their field names. The constructor opens a MessageBoxWatch, and
 * Dispose closes it and fails the test if any message box appeared.
 */
using System;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using TelteZa.SharedDb;
using Xunit;
using static OutlookSyncDb.Tests.Wizard.WizardUi;
using SqlEditor = ActiproSoftware.SyntaxEditor.SyntaxEditor;

namespace OutlookSyncDb.Tests.Wizard
{
    public class UserDefinedSqlFormTests : IDisposable
    {
        /// <summary>
        /// Records every message box raised while a test runs, so Dispose can require that none
        /// appeared.
        /// </summary>
        private readonly MessageBoxWatch messageBoxes;

        public UserDefinedSqlFormTests()
        {
            EnsureDisplay();
            messageBoxes = new MessageBoxWatch();
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            // The check comes after the watch is disposed, so a box raised at any point in the
            // test, including while the form closes, still fails it.
            Assert.Empty(messageBoxes.Shown);
        }

        /// <summary>
        /// Only first_name's to-database behaviour varies, while last_name is always OnlyNew. So
        /// the update example lists first_name only when the argument is Always, as the two example
        /// tests expect.
        /// </summary>
        private static Profile newProfile(TransmissionBehaviour firstNameToDb)
        {
            var profile = new Profile { ProfileName = "Sql placeholders" };
            profile.DbConnection.DbProvider = "MySql.Data.MySqlClient";
            profile.DbConnection.UseUserdefinedQuoteFix = true;
            profile.DbConnection.QuotePrefix = "`";
            profile.DbConnection.QuoteSuffix = "`";
            profile.Table.UseUserdefinedSqlCommand = true;
            profile.Table.UserdefinedSelectCommand = "SELECT * FROM contacts WHERE owner = '%Owner%'";
            profile.PkProperties.PrimaryKeyField = new DbFieldProperties { Name = "id", DataType = "Int32" };
            // Matches the %Owner% token in the select command above.
            profile.TextSubstitutions.Add(new TextSubstitution { Name = "Owner", Value = "Ada" });
            profile.RdoFolder.DefaultFolder = OutlookSyncDb.Outlook.DefaultFolderType.Contacts;
            // Must run before the First lookups below, which search the relations it creates.
            // First throws if BodyField01 or BodyField02 is not among them.
            profile.InitStdFieldRelations();
            var first = profile.StdFieldRelations.First(r => r.OutlookField.FieldName == "BodyField01");
            first.DbField = new DbFieldProperties { Name = "first_name", DataType = "String" };
            first.ToDbBehaviour = firstNameToDb;
            var last = profile.StdFieldRelations.First(r => r.OutlookField.FieldName == "BodyField02");
            last.DbField = new DbFieldProperties { Name = "last_name", DataType = "String" };
            last.ToDbBehaviour = TransmissionBehaviour.OnlyNew;
            return profile;
        }

        [Fact]
        public void Examples_AndFieldParameters_BecomeQuotedColumnsAndPlaceholders_AndAreSaved()
        {
            Profile profile = newProfile(TransmissionBehaviour.Always);
            using (var form = new UserDefinedSqlForm(profile, SqlEditType.InsertUpdateDeleteCommand))
            {
                form.Show();
                Pump();
                Field<TabbedControlGroup>(form, "tabbedControlGroup1").SelectedTabPage = Field<LayoutControlGroup>(form, "updateLayoutControlGroup");
                Click(form, "addUpdateExampleButton");
                var update = Field<SqlEditor>(form, "updateCmdEditor");
                // The example takes the table name from the select command and quotes columns with
                // the backtick prefix and suffix. It writes a field as @name@ and the key as @PK@.
                // CRLF is turned into LF so the comparison doesn't depend on the editor's line
                // endings.
                Assert.Equal("UPDATE contacts\n  SET `first_name` = @first_name@\n WHERE `id` = @PK@;", update.Text.Replace("\r\n", "\n"));

                var tabs = Field<TabbedControlGroup>(form, "tabbedControlGroup1");
                tabs.SelectedTabPage = Field<LayoutControlGroup>(form, "deleteLayoutControlGroup");
                // Lets the tab change be processed before the delete example button is clicked.
                Pump();
                Click(form, "addDeleteExampleButton");
                Assert.Equal("DELETE FROM contacts WHERE `id` = @PK@;", Field<SqlEditor>(form, "deleteCmdEditor").Text);

                // A field picked from the update parameters goes in as "column = placeholder".
                tabs.SelectedTabPage = Field<LayoutControlGroup>(form, "updateLayoutControlGroup");
                Pump();
                update.Text = "UPDATE contacts SET ";
                // With the caret at the end, the inserted "column = placeholder" text is appended
                // after "SET ".
                update.Caret.Offset = update.Text.Length;
                var parameters = Field<ComboBoxEdit>(form, "updateParameterComboBoxEdit");
                parameters.SelectedItem = "last_name";
                Field<BarButtonItem>(form, "sqlParaAndFieldBarButtonItem").PerformClick();
                Assert.Equal("UPDATE contacts SET `last_name` = @last_name@", update.Text);

                // Saving copies the editor texts into profile.UserdefinedSqlCommands. The update
                // command saved is the later hand edit, not the example it replaced.
                Field<BarButtonItem>(form, "saveAndExitBarButtonItem").PerformClick();
                Assert.Equal("UPDATE contacts SET `last_name` = @last_name@", profile.UserdefinedSqlCommands.UpdateCommand);
                Assert.Equal("DELETE FROM contacts WHERE `id` = @PK@;", profile.UserdefinedSqlCommands.DeleteCommand);
            }
        }

        [Fact]
        public void UpdateExample_WithoutAlwaysFields_KeepsItsHeader()
        {
            using (var form = new UserDefinedSqlForm(newProfile(TransmissionBehaviour.OnlyNew), SqlEditType.InsertUpdateDeleteCommand))
            {
                form.Show();
                Pump();
                Field<TabbedControlGroup>(form, "tabbedControlGroup1").SelectedTabPage = Field<LayoutControlGroup>(form, "updateLayoutControlGroup");
                Click(form, "addUpdateExampleButton");
                // With no Always fields, the SET line is left empty but the WHERE clause on the
                // key is still generated.
                Assert.Equal("UPDATE contacts\n  SET\n WHERE `id` = @PK@;", Field<SqlEditor>(form, "updateCmdEditor").Text.Replace("\r\n", "\n"));
                form.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        [Fact]
        public void CrmAdditionalUpdate_LeavesOnlyTheUpdateCommandEditable()
        {
            Profile profile = newProfile(TransmissionBehaviour.Always);
            // Even with the InsertUpdateDeleteCommand edit type, this flag leaves only the update
            // editor enabled.
            profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization = true;
            using (var form = new UserDefinedSqlForm(profile, SqlEditType.InsertUpdateDeleteCommand))
            {
                form.Show();
                Pump();
                Assert.False(Field<SqlEditor>(form, "insertCmdEditor").Enabled);
                Assert.False(Field<SqlEditor>(form, "deleteCmdEditor").Enabled);
                Assert.True(Field<SqlEditor>(form, "updateCmdEditor").Enabled);
                form.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
