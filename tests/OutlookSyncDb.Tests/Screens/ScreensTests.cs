/*
 * Drives the main window's screens through their controls. The constructor makes a scratch folder
 * and points the mailbox store's root environment variable at it, and Dispose puts the previous
 * value back. The "MailStore" collection keeps xUnit from running these tests in parallel with
 * others in that collection. Dialogs and message boxes are answered by handlers given to Answer
 * before the click that opens them, in the order they appear. Tests that change
 * AppSettings.Default copy the changed settings first and restore and save them in finally, so the
 * shared settings file is left as found.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using Redemption;
using TelteZa.Shared;
using Xunit;
using static OutlookSyncDb.Tests.Screens.ScreensUi;

namespace OutlookSyncDb.Tests.Screens
{
    /// <summary>
    /// The screens the main window opens, driven through their controls as a user drives them.
    /// </summary>
    [Collection("MailStore")]
    public class ScreensTests : IDisposable
    {
        /// <summary>
        /// A unique temp folder per test instance, holding the store and any files a dialog is
        /// pointed at.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "osdb-screens-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the value from before
        /// the constructor overwrites it.
        /// </summary>
        private readonly string previousStore = Environment.GetEnvironmentVariable(MailboxStore.Store.RootVariable);

        public ScreensTests()
        {
            EnsureDisplay();
            Directory.CreateDirectory(folder);
            // The store root is the "store" folder, which mailbox fills with one directory per
            // address.
            Environment.SetEnvironmentVariable(MailboxStore.Store.RootVariable, Path.Combine(folder, "store"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(MailboxStore.Store.RootVariable, previousStore);
        }

        /// <summary>
        /// A mailbox is a directory named by its address, holding mailbox.xml with its display name
        /// and the given category elements. An empty categoriesXml gives a mailbox without
        /// categories.
        /// </summary>
        private void mailbox(string address, string categoriesXml)
        {
            var dir = Path.Combine(folder, "store", address);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "mailbox.xml"), $"<Mailbox DisplayName=\"{address}\">{categoriesXml}</Mailbox>");
        }

        /// <summary>The categories of a mailbox as a new RDO session reads them: name and colour.</summary>
        private static List<string> categoriesOf(string address)
        {
            // A new session on every call reads the store as it is now, not what the form holds in
            // memory.
            var session = RedemptionLoader.new_RDOSession();
            session.Logon(address);
            // Each entry is "Name:Color" with the rdoCategoryColor enum name, such as
            // "Projekt:olCategoryColorBlue".
            return session.Categories.Cast<RDOCategory>().Select(c => c.Name + ":" + c.Color).ToList();
        }

        [Fact]
        public void Categories_AddToAllSessionsAndRemoveFromTheSelectedOne()
        {
            mailbox("anna@example.test", "<Category Name=\"Kunde\" Color=\"6\" ShortcutKey=\"0\"/>");
            mailbox("bert@example.test", "");
            mailbox("cora@example.test", "");
            // Four entries, yet three are expected in the list: the default logon, the RDO profile
            // of the second mailbox (given twice, differing only in case) and the third mailbox
            // over EWS.
            var sessions = new List<OutlookSessionProperties>
            {
                new OutlookSessionProperties { Logon = LogonMethod.OutlookDefaultLogon },
                new OutlookSessionProperties { Logon = LogonMethod.OutlookProfileLogon, OutlookProfileName = "bert@example.test", Profile = new Profile() },
                // The same session again (names without case) is listed once.
                new OutlookSessionProperties { Logon = LogonMethod.OutlookProfileLogon, OutlookProfileName = "BERT@example.test", Profile = new Profile() },
                new OutlookSessionProperties { Logon = LogonMethod.ExchangeWebServiceLogon, EwsAutodiscoverEmailAddress = "cora@example.test", Profile = new Profile() },
            };
            using (var form = new CategoriesManagerForm(sessions))
            {
                form.Show();
                var list = Field<ListBoxControl>(form, "sessionsListBoxControl");
                var rows = Field<BindingSource>(form, "categoryPropertiesBindingSource");
                Assert.Equal(3, list.Items.Count);

                list.SelectedIndex = 0; // the default logon: the first mailbox
                var kunde = Assert.Single(rows.List.Cast<CategoryProperties>());
                Assert.Equal("Kunde", kunde.CategoryName);
                // The colour the form shows, converted to the enum name, must match what a fresh
                // session reads from the store.
                var kundeText = "Kunde:" + (rdoCategoryColor)kunde.Color;
                Assert.Equal(kundeText, categoriesOf("anna@example.test").Single());

                // The add dialog is filled for all sessions and confirmed. The message-box handler
                // after it closes any error box so the test can go on.
                var errorBox = Answer((Of<AddCategoryForm>(), f =>
                {
                    Field<TextEdit>(f, "categoryNameTextEdit").Text = "Projekt";
                    Field<ImageComboBoxEdit>(f, "colorComboBox").SelectedIndex = 8; // Blue
                    Field<CheckEdit>(f, "allSessionsCheckEdit").Checked = true;
                    Field<SimpleButton>(f, "okButton").PerformClick();
                }), MessageBoxAnswer(DialogResult.OK)); // an error closed here fails below
                Field<SimpleButton>(form, "addCategoryButton").PerformClick();
                errorBox.Stop();

                // The new category is added after the existing one in the first mailbox and is the
                // only one in the other two; the grid shows both rows.
                Assert.Equal(new[] { kundeText, "Projekt:olCategoryColorBlue" }, categoriesOf("anna@example.test"));
                Assert.Equal(new[] { "Projekt:olCategoryColorBlue" }, categoriesOf("bert@example.test"));
                Assert.Equal(new[] { "Projekt:olCategoryColorBlue" }, categoriesOf("cora@example.test"));
                Assert.Equal(new[] { "Kunde", "Projekt" }, rows.List.Cast<CategoryProperties>().Select(c => c.CategoryName));

                // "Remove from all sessions?" No: only from the selected session.
                rows.Position = 1;
                // Answering No restricts the removal of the row at position 1 ("Projekt") to the
                // selected session, so the second mailbox keeps it.
                Answer(MessageBoxAnswer(DialogResult.No));
                Field<SimpleButton>(form, "removeCategoryButton").PerformClick();

                Assert.Equal(new[] { kundeText }, categoriesOf("anna@example.test"));
                Assert.Equal(new[] { "Projekt:olCategoryColorBlue" }, categoriesOf("bert@example.test"));
                Assert.Equal("Kunde", Assert.Single(rows.List.Cast<CategoryProperties>()).CategoryName);

                // The EWS session: removed from its mailbox only.
                list.SelectedIndex = 2;
                // The same answer with the EWS session selected removes the category from the
                // third mailbox and leaves the second untouched.
                Answer(MessageBoxAnswer(DialogResult.No));
                Field<SimpleButton>(form, "removeCategoryButton").PerformClick();
                Assert.Empty(categoriesOf("cora@example.test"));
                Assert.Equal(new[] { "Projekt:olCategoryColorBlue" }, categoriesOf("bert@example.test"));
            }
        }

        [Fact]
        public void Categories_NoColourAndNoSelectedSession()
        {
            mailbox("carl@example.test", "");
            // Made without a session list; with one mailbox in the store, index 0 is its session.
            using (var form = new CategoriesManagerForm())
            {
                form.Show();
                var rows = Field<BindingSource>(form, "categoryPropertiesBindingSource");
                Field<ListBoxControl>(form, "sessionsListBoxControl").SelectedIndex = 0;

                // An emptied colour or shortcut box is the first entry, "None": the category has no colour in the store.
                var leftOpen = Answer((Of<AddCategoryForm>(), f =>
                {
                    Field<TextEdit>(f, "categoryNameTextEdit").Text = "Privat";
                    Field<ImageComboBoxEdit>(f, "colorComboBox").EditValue = null;
                    Field<ImageComboBoxEdit>(f, "shortCutComboBox").EditValue = null;
                    Field<SimpleButton>(f, "okButton").PerformClick();
                }), (Of<AddCategoryForm>(), f => Field<SimpleButton>(f, "cancelButton").PerformClick())); // a dialog an error left open fails below
                Field<SimpleButton>(form, "addCategoryButton").PerformClick();
                leftOpen.Stop();
                Assert.Equal(new[] { "Privat:olCategoryColorNone" }, categoriesOf("carl@example.test"));
                var privat = Assert.Single(rows.List.Cast<CategoryProperties>());
                // The form row holds uint.MaxValue as its colour and the "None" shortcut key.
                Assert.Equal((uint.MaxValue, rdoCategoryShortcutKey.olCategoryShortcutKeyNone), (privat.Color, privat.ShortcutKey));

                // With no session selected the grid keeps its rows and the removal asks nothing: all sessions.
                Field<ListBoxControl>(form, "sessionsListBoxControl").SelectedIndex = -1;
                rows.Position = 0;
                Field<SimpleButton>(form, "removeCategoryButton").PerformClick();
                Assert.Empty(categoriesOf("carl@example.test"));
            }
        }

        [Fact]
        public void SyncStateDialog_WritesTheStateDbFieldsToAppSettingsOnOk()
        {
            // AppSettings.Default is shared by the whole process, so the five state-DB settings
            // are saved as a tuple and put back in finally.
            var settings = AppSettings.Default;
            var before = (settings.UseMdfForSyncState, settings.UseCommonSyncStateDb, settings.MdfFilePath, settings.SyncStateConnectionStringEncrypted, settings.CommonSyncStateConnectionStringEncrypted);
            try
            {
                // Cancel keeps the settings, also those the check boxes are bound to.
                Answer((Of<ConfigureSyncStateConnectionDialog>(), f =>
                {
                    Field<CheckEdit>(f, "useMdfCheckEdit").Checked = true;
                    Field<CheckEdit>(f, "useCommonDbCheckEdit").Checked = true;
                    // ValidateChildren pushes the check boxes' values into their bindings, so
                    // Cancel is tested against values that already reached the bound settings.
                    f.ValidateChildren();
                    Field<SimpleButton>(f, "cancelButton").PerformClick();
                }));
                // EditAppSettings returns false on Cancel, and the tuple comparison checks that
                // all five settings are unchanged.
                Assert.False(ConfigureSyncStateConnectionDialog.EditAppSettings(null));
                Assert.Equal(before, (settings.UseMdfForSyncState, settings.UseCommonSyncStateDb, settings.MdfFilePath, settings.SyncStateConnectionStringEncrypted, settings.CommonSyncStateConnectionStringEncrypted));

                Answer((Of<ConfigureSyncStateConnectionDialog>(), f =>
                {
                    Field<CheckEdit>(f, "useMdfCheckEdit").Checked = true;
                    // No SQL Server answers here: the list stays empty.
                    Field<SimpleButton>(f, "loadSqlServerListButton").PerformClick();
                    Assert.Empty(Field<ComboBoxEdit>(f, "sqlServerComboBox").Properties.Items);
                    // Typing the server name into the empty list is enough; it need not be one the
                    // list offered.
                    Field<ComboBoxEdit>(f, "sqlServerComboBox").Text = @"dbhost\SQLEXPRESS";
                    Field<TextEdit>(f, "sqlDatabaseTextBox").Text = "SyncState";
                    Field<CheckEdit>(f, "sqlLoginCheckEdit").Checked = true;
                    Field<TextEdit>(f, "sqlUsernameTextBox").Text = "sync";
                    Field<TextEdit>(f, "sqlPasswordTextBox").Text = "geheim";
                    Field<ButtonEdit>(f, "dbFilePathButtonEdit").EditValue = Path.Combine(folder, "state");
                    Field<SimpleButton>(f, "okButton").PerformClick();
                }), MessageBoxAnswer(DialogResult.Yes));
                // EditAppSettings returns true on OK.
                Assert.True(ConfigureSyncStateConnectionDialog.EditAppSettings(null));

                Assert.True(settings.UseMdfForSyncState);
                Assert.False(settings.UseCommonSyncStateDb);
                Assert.Equal(Path.Combine(folder, "state"), settings.MdfFilePath);
                // The profiles' state DB is now this SQL Server database.
                var state = new Profile { ProfileName = "State" }.SyncStateConnectionProperties;
                Assert.Equal(SyncStateDbType.SqlServer, state.DbType);
                // SqlConnectionStringBuilder parses the connection string, so the parts are
                // compared whatever their order in it. With the SQL login checked,
                // IntegratedSecurity is false and the user name and password come from the dialog.
                var connection = new SqlConnectionStringBuilder(state.ConnectionString);
                Assert.Equal((@"dbhost\SQLEXPRESS", "SyncState", false, "sync", "geheim"),
                    (connection.DataSource, connection.InitialCatalog, connection.IntegratedSecurity, connection.UserID, connection.Password));
                // The settings also reach the common settings file, which holds the same encrypted
                // connection string.
                var saved = Serializer.Load<CommonAppSettings>(settings.CommonAppSettingsFilePath);
                Assert.True(saved.UseMdfForSyncState);
                Assert.Equal(settings.SyncStateConnectionStringEncrypted, saved.SyncStateConnectionStringEncrypted);
            }
            finally
            {
                (settings.UseMdfForSyncState, settings.UseCommonSyncStateDb, settings.MdfFilePath, settings.SyncStateConnectionStringEncrypted, settings.CommonSyncStateConnectionStringEncrypted) = before;
                settings.Save();
            }
        }

        [Fact]
        public void MgtDynFieldsDialog_AClickOnACellAfterTheMessageGivesTheGridTheFocus()
        {
            // Set inside the dialog's handler and checked only after the dialog has closed.
            bool focused = false;
            using (var dialog = new EditMgtDynFieldsDialog(new[] { new MgtDynDataField("Property1"), new MgtDynDataField("Property2") }))
            {
                // The rows are the one DataGridView among the grid control's child controls.
                Func<Form, DataGridView> rows = f => Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "view").GridControl.Controls.OfType<DataGridView>().Single();
                // Three answers in order: the dialog with an emptied display name and its accept
                // button pressed, the message box that follows, then the same dialog again, still
                // open, for the click.
                Answer((Of<EditMgtDynFieldsDialog>(), f =>
                {
                    // A display name emptied: OK says "Every field needs a display name." and the dialog stays open.
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "view");
                    // Column 1 of the first row is the display name cell; F2 opens its editor.
                    rows(f).CurrentCell = rows(f)[1, 0];
                    view.ShowEditorByKey(new KeyEventArgs(Keys.F2));
                    view.ActiveEditor.EditValue = "";
                    view.CloseEditor();
                    f.AcceptButton.PerformClick();
                }), MessageBoxAnswer(DialogResult.OK), (Of<EditMgtDynFieldsDialog>(), f =>
                {
                    // The display name cell of the second row, clicked 5 pixels inside its
                    // top-left corner.
                    var cell = rows(f).GetCellDisplayRectangle(1, 1, false);
                    Click(rows(f), new System.Drawing.Point(cell.X + 5, cell.Y + 5));
                    focused = rows(f).Focused; // typing and the arrow keys go to the grid
                    f.DialogResult = DialogResult.Cancel;
                }));
                // ShowDialog returns the Cancel set by the last handler, so the dialog closed only
                // after the click.
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            }
            Assert.True(focused);
        }

        [Fact]
        public void GlobalSubstitutions_SavedOnOkAndAppliedByGetResolvedValue()
        {
            var settings = AppSettings.Default;
            var before = settings.GlobalTextSubstitutions;
            try
            {
                // Two global substitutions to start: one with a value and one without.
                settings.GlobalTextSubstitutions = new TextSubstitutions { new TextSubstitution { Name = "Mandant", Value = "alt" }, new TextSubstitution { Name = "Land" } };
                Answer((Of<SqlTextSubstitutionsForm>(), f =>
                {
                    // The value edited, a name typed into the grid's new-item row; a row is added without a name.
                    var form = (SqlTextSubstitutionsForm)f;
                    form.Substitutions[0].Value = "M'01";
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "sqlTextSubstitutesGridView");
                    var rows = Field<DevExpress.XtraGrid.GridControl>(f, "sqlTextSubstitutesGridControl").Controls.OfType<DataGridView>().Single();
                    // With two rows, row index 2 is the new-item row, and typing a name there adds
                    // a third substitution.
                    rows.CurrentCell = rows[0, 2];
                    view.ShowEditorByKey(new KeyEventArgs(Keys.F2));
                    view.ActiveEditor.EditValue = "Owner";
                    view.CloseEditor();
                    // The added row has no name, and ResetBindings lets the grid show it. After OK
                    // only three names remain, so a row without a name is not saved.
                    form.Substitutions.Add(new TextSubstitution());
                    Field<BindingSource>(f, "sqlTextSubstitutionBindingSource").ResetBindings(false);
                    Field<Button>(f, "okButton").PerformClick();
                }));
                Assert.True(SqlTextSubstitutionsForm.EditGlobalSubstitutions(null));
                Assert.Equal(new[] { "Mandant", "Land", "Owner" }, settings.GlobalTextSubstitutions.Select(x => x.Name));
                // The three substitutions reach the common settings file as well.
                Assert.Equal(3, Serializer.Load<CommonAppSettings>(settings.CommonAppSettingsFilePath).GlobalTextSubstitutions.Count);

                // A profile's own substitution of the same name comes first.
                var profile = new Profile();
                profile.TextSubstitutions.Add(new TextSubstitution { Name = "Owner", Value = "own" });
                // %Mandant% takes the global value and %Owner% the profile's own value. With true
                // as the second argument, the single quote is doubled, so "M'01" becomes "M''01".
                Assert.Equal("WHERE m = 'M''01' AND o = 'own'", profile.GetResolvedValue("WHERE m = '%Mandant%' AND o = '%Owner%'", true));

                // Cancel: the edits were made on a copy and are dropped.
                Answer((Of<SqlTextSubstitutionsForm>(), f =>
                {
                    var form = (SqlTextSubstitutionsForm)f;
                    form.Substitutions[0].Value = "changed";
                    form.Substitutions.RemoveAt(1);
                    Field<BindingSource>(f, "sqlTextSubstitutionBindingSource").ResetBindings(false);
                    Field<Button>(f, "cancelButton").PerformClick();
                }));
                // Cancel returns false, and the saved value and count stay as they were after OK.
                Assert.False(SqlTextSubstitutionsForm.EditGlobalSubstitutions(null));
                Assert.Equal("M'01", settings.GlobalTextSubstitutions[0].Value);
                Assert.Equal(3, settings.GlobalTextSubstitutions.Count);
            }
            finally
            {
                settings.GlobalTextSubstitutions = before;
                settings.Save();
            }
        }

        [Fact]
        public void GlobalSubstitutions_NavigatorRemovesTheFocusedRow()
        {
            var settings = AppSettings.Default;
            var before = settings.GlobalTextSubstitutions;
            try
            {
                // Three rows to start, so the navigator first shows "1 / 3".
                settings.GlobalTextSubstitutions = new TextSubstitutions { new TextSubstitution { Name = "A" }, new TextSubstitution { Name = "B" }, new TextSubstitution { Name = "C" } };
                var shown = new List<string>();
                Answer((Of<SqlTextSubstitutionsForm>(), f =>
                {
                    // The last row clicked, then the first; "-" twice removes the focused row each time.
                    var grid = Field<DevExpress.XtraGrid.GridControl>(f, "sqlTextSubstitutesGridControl");
                    var rows = grid.Controls.OfType<DataGridView>().Single();
                    // The navigator's first control holds a Label with "position / count" and the
                    // buttons, among them "-".
                    var navigator = grid.EmbeddedNavigator.Controls[0].Controls;
                    shown.Add(navigator.OfType<Label>().Single().Text);
                    // Moving the focus to the last row and back to the first checks that "-"
                    // removes the row focused now. The first press removes "A", the label then
                    // shows "1 / 2", and the second press removes "B".
                    rows.CurrentCell = rows[0, 2];
                    rows.CurrentCell = rows[0, 0];
                    navigator.OfType<Button>().Single(b => b.Text == "-").PerformClick();
                    shown.Add(navigator.OfType<Label>().Single().Text);
                    navigator.OfType<Button>().Single(b => b.Text == "-").PerformClick();
                    Field<Button>(f, "okButton").PerformClick();
                }));
                Assert.True(SqlTextSubstitutionsForm.EditGlobalSubstitutions(null));
                Assert.Equal(new[] { "1 / 3", "1 / 2" }, shown);
                // Only "C" is left after OK.
                Assert.Equal(new[] { "C" }, settings.GlobalTextSubstitutions.Select(x => x.Name));
            }
            finally
            {
                settings.GlobalTextSubstitutions = before;
                settings.Save();
            }
        }
    }
}
