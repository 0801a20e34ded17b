/*
 * Drives ProfileWizard through its pages as a user would, finding controls by their field names.
 * It checks what ends up in the edited Profile, in a saved profile file or in a dynamic profile's
 * control database. Dialogs opened by a button click are answered from a WinForms timer that polls
 * Application.OpenForms, started before the click. This works because a modal dialog runs its own
 * message loop, and timer ticks fire inside it. A message box shown during any test fails it at
 * Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraWizard;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using TelteZa.SharedDb;
using Xunit;
using static OutlookSyncDb.Tests.Wizard.WizardUi;

namespace OutlookSyncDb.Tests.Wizard
{
    public class ProfileWizardTests : IDisposable
    {
        private readonly MessageBoxWatch messageBoxes;

        public ProfileWizardTests()
        {
            EnsureDisplay();
            messageBoxes = new MessageBoxWatch();
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Assert.Empty(messageBoxes.Shown);
        }

        /// <summary>
        /// Pumping after GoNext lets the page-change handlers and layout finish before the test
        /// reads the new page's controls.
        /// </summary>
        private static void next(WizardControl wizardControl)
        {
            wizardControl.GoNext();
            Pump();
        }

        /// <summary>
        /// Depth-first search for a Button with this exact text: buttons directly in the control
        /// come first, then each child subtree in order. Returns null when nothing matches. It
        /// finds the wizard's Finish button by its text rather than by field name.
        /// </summary>
        private static Button wizardButton(Control control, string text) =>
            control.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text)
            ?? control.Controls.Cast<Control>().Select(c => wizardButton(c, text)).FirstOrDefault(b => b != null);

        [Fact]
        public void NewProfile_MadeThroughTheWizard_IsSavedWithItsValues()
        {
            string db = NewContactsDb();
            Profile made;
            // With null, the wizard starts a new profile, read back through EditProfile. The array
            // holds the group names the group editor offers.
            using (var wizard = new ProfileWizard(null, new[] { "Kunden", "Lieferanten" }))
            {
                wizard.Show();
                Pump();
                var pages = Field<WizardControl>(wizard, "syncProfileWizardControl");
                Profile profile = wizard.EditProfile;

                next(pages); // dynamic profile
                next(pages); // common settings: name and group through their bound editors
                Assert.Same(Field<WizardPage>(wizard, "commonSettingsWizardPage"), pages.SelectedPage);
                Field<TextEdit>(wizard, "profileNameTextEdit").EditValue = "Wizard contacts";
                Field<ComboBoxEdit>(wizard, "groupNameTextEdit").EditValue = "Kunden";
                // Pushes the editor values into their bindings, so the profile holds the new name
                // and group before the page changes.
                wizard.ValidateChildren();

                next(pages); // Outlook: the RDO contacts folder, as its property grid sets it
                Assert.True(Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(wizard, "defaultFolderEditorRow").Visible);
                ((RdoFolderProperties)Field<PropertyGridControl>(wizard, "rdoFolderPropertyGridControl").SelectedObject).DefaultFolder = DefaultFolderType.Contacts;

                next(pages); // database: the connection through PickDbConnectionDialog, then the table
                // The click below opens the dialog modally. On a tick while the dialog is up, the
                // timer stops itself, fills in the dialog and presses OK, so it acts only once.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<PickDbConnectionDialog>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    SelectProvider(dialog, "System.Data.SQLite");
                    Field<ButtonEdit>(dialog, "sqliteDbButtonEdit").Text = db;
                    Click(dialog, "okButton");
                };
                timer.Start();
                Click(wizard, "pickDbConnectionButton");
                // The table as the grid's lookup offers it: from the tables of the picked connection.
                ((TableProperties)Field<PropertyGridControl>(wizard, "tablePropertyGridControl").SelectedObject).TableOrView =
                    DbStuctureAnalyser.GetTables(profile.DbConnection.DbProvider, profile.DbConnection.ConnectionStringDecrypted).Single(t => t.Name == "contacts");

                next(pages); // standard fields: mapped by name
                Assert.Same(Field<WizardPage>(wizard, "stdFieldRelWizardPage"), pages.SelectedPage);
                Click(wizard, "autoStdRelButton");

                // At most ten steps forward, stopping at the primary key page. The bound keeps a
                // page that refuses to advance from looping forever, and the assert after the loop
                // then fails instead.
                for (int i = 0; i < 10 && pages.SelectedPage != Field<WizardPage>(wizard, "primaryKeyWizardPage"); i++)
                    next(pages);
                Assert.Same(Field<WizardPage>(wizard, "primaryKeyWizardPage"), pages.SelectedPage);
                // Fills the key settings from the table; the reloaded profile later shows "id" as
                // an auto-valued key.
                Click(wizard, "calcPrimaryKeySettings");

                for (int i = 0; i < 10 && pages.SelectedPage != pages.Pages.Last(); i++)
                    next(pages);
                Assert.Same(pages.Pages.Last(), pages.SelectedPage);
                // The profile must have no warnings before Finish; the warning text becomes the
                // failure message.
                Assert.False(profile.HasWarnings(out string warning), warning);
                wizardButton(pages, "Finish").PerformClick();

                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                made = wizard.EditProfile;
                // Finish hands back the same profile object edited on the pages.
                Assert.Same(profile, made);
                // Saved here so LoadProfile below reads the values from the file, by the name
                // entered on the common settings page.
                made.SaveToFile(true, false);
                wizard.Hide();
            }

            Profile loaded = Profile.LoadProfile("Wizard contacts");
            Assert.Equal("Kunden", loaded.ProfileGroup);
            Assert.Equal("System.Data.SQLite", loaded.DbConnection.DbProvider);
            Assert.Contains(db, loaded.DbConnection.ConnectionStringDecrypted);
            Assert.Equal("contacts", loaded.Table.TableOrView.Name);
            // DefaultItemType follows from the Contacts default folder chosen on the Outlook page.
            Assert.Equal(OutlookItemType.olContactItem, loaded.RdoFolder.DefaultItemType);
            Assert.Equal("id", loaded.PkProperties.PrimaryKeyField.Name);
            Assert.True(loaded.PkProperties.PkIsAutoValue);
            // mapped by name: the body fields and the contact field FullName of the field catalogue
            Assert.Equal(new[] { "BodyField01", "BodyField02", "FullName" },
                loaded.StdFieldRelations.Where(r => r.HasDbField()).Select(r => r.DbField.Name).OrderBy(n => n));

            // opened again, the pages show the saved values (nested ones included)
            loaded.BodyFieldSettings.TemplateText = "Notiz: #1#";
            using (var wizard = new ProfileWizard(loaded, new[] { "Kunden" }))
            {
                wizard.Show();
                Pump();
                var pages = Field<WizardControl>(wizard, "syncProfileWizardControl");
                Assert.Equal(true, Field<CheckEdit>(wizard, "showPage9CheckEdit").EditValue);
                Assert.Equal("Notiz: #1#", Field<MemoEdit>(wizard, "memoEdit2").Text);
                for (int i = 0; i < 10 && pages.SelectedPage != Field<WizardPage>(wizard, "primaryKeyWizardPage"); i++)
                    next(pages);
                Assert.Equal("id", Field<GridLookUpEdit>(wizard, "primaryKeyGridLookUpEdit").Text);
                wizard.DialogResult = DialogResult.Cancel;
                wizard.Hide();
            }
            File.Delete(db);
        }

        [Fact]
        public void TransformerPickedInTheFieldGrid_StaysWithTheField()
        {
            var profile = new Profile { ProfileName = "Transformer" };
            profile.RdoFolder.DefaultFolder = DefaultFolderType.Contacts;
            profile.WizardProperties.ShowPage1 = false; // dynamic profile
            profile.WizardProperties.ShowPage4 = false; // database
            using (var wizard = new ProfileWizard(profile, new string[0]))
            {
                wizard.Show();
                Pump();
                var pages = Field<WizardControl>(wizard, "syncProfileWizardControl");
                // At most five steps; with pages 1 and 4 hidden, the standard fields page comes
                // sooner.
                for (int i = 0; i < 5 && pages.SelectedPage != Field<WizardPage>(wizard, "stdFieldRelWizardPage"); i++)
                    next(pages);
                Field<ComboBoxEdit>(wizard, "stdFieldsVisibilityComboBox").SelectedIndex = 4; // all fields
                Pump();

                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(wizard, "stdFieldRelGridView");
                // The FirstName relation's row is found by its bound item, so the test does not
                // depend on row order.
                var rows = Field<DevExpress.XtraGrid.GridControl>(wizard, "stdFieldRelGridControl").Controls.OfType<DataGridView>().Single();
                var firstName = profile.StdFieldRelations.Single(r => r.OutlookField.FieldName == "FirstName");
                int row = Enumerable.Range(0, rows.RowCount).Single(r => rows.Rows[r].DataBoundItem == firstName);
                // The transformer column is the one whose Tag is the form's colTransformer column
                // object.
                int column = rows.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Field<object>(wizard, "colTransformer")).Index;
                rows.CurrentCell = rows[column, row];
                // F2 opens the cell editor, a ButtonEdit whose first button opens
                // PickTransformerDialog modally; the timer below answers it.
                view.ShowEditorByKey(new KeyEventArgs(Keys.F2));

                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<PickTransformerDialog>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    var names = Field<ComboBoxEdit>(dialog, "transformerNameComboBoxEdit");
                    // Picks the first transformer name; the test only needs some transformer to be
                    // set.
                    names.SelectedItem = names.Properties.Items[0];
                    Click(dialog, "closeButton");
                };
                timer.Start();
                var cell = (ButtonEdit)view.ActiveEditor;
                cell.PerformClick(cell.Properties.Buttons[0]);
                // Closing the editor posts the chosen value to the relation, which the assert
                // reads directly from the profile object.
                view.CloseEditor();

                Assert.NotNull(firstName.Transformer);
                wizard.DialogResult = DialogResult.Cancel;
                wizard.Hide();
            }
        }

        [Fact]
        public void ControlRowsRemovedInTheWizard_AreGoneFromTheControlDb()
        {
            var profile = new Profile { ProfileName = "Control rows" };
            // A parent profile with a managed SQLite control table. Its database is created and
            // seeded with keys a and b before the wizard opens.
            profile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
            profile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.ManagedSqlite;
            using (var db = new DynDataDbContext(profile.DynamicProfileSettings.ConnectionString))
            {
                db.Database.EnsureCreated();
                db.ControlItem.AddRange(new ControlItem { KeyProperty = "a" }, new ControlItem { KeyProperty = "b" });
                db.SaveChanges();
            }
            using (var wizard = new ProfileWizard(profile, new string[0]))
            {
                wizard.Show();
                Pump();
                next(Field<WizardControl>(wizard, "syncProfileWizardControl"));
                Field<DevExpress.XtraLayout.TabbedControlGroup>(wizard, "tabbedControlGroup3").SelectedTabPage = Field<DevExpress.XtraLayout.LayoutControlGroup>(wizard, "dynamicProfileLayoutControlGroup");
                Pump();
                var rows = Field<DevExpress.XtraGrid.GridControl>(wizard, "controlTableGridControl").Controls.OfType<DataGridView>().Single();
                // Trace of the steps below: start [a, b]. Removing row 1 (b) leaves [a], and two
                // adds give [a, n1, n2]. Removing row 2 and then row 1 leaves [a]. An add then a
                // remove, and the same through the navigator, each end at [a], so saving must
                // store only a.
                rows.CurrentCell = rows[0, 1];
                Click(wizard, "removeMgtDataItemButton"); // b
                Click(wizard, "addMgtDataItemButton");
                Click(wizard, "addMgtDataItemButton");
                Pump();
                rows.CurrentCell = rows[0, 2];
                Click(wizard, "removeMgtDataItemButton"); // the new rows, never filled in
                rows.CurrentCell = rows[0, 1];
                Click(wizard, "removeMgtDataItemButton");
                Click(wizard, "addMgtDataItemButton");
                Click(wizard, "removeMgtDataItemButton"); // at once: the new row, not a
                var navigator = Field<DevExpress.XtraGrid.GridControl>(wizard, "controlTableGridControl").EmbeddedNavigator.Controls[0].Controls.OfType<Button>();
                navigator.Single(b => b.Text == "+").PerformClick();
                navigator.Single(b => b.Text == "-").PerformClick(); // the same through the navigator
                // The grid is saved to the control database before the wizard is cancelled; a
                // fresh context then reads back what was stored.
                Click(wizard, "saveControlTableButton");
                wizard.DialogResult = DialogResult.Cancel;
                wizard.Hide();
            }
            using (var db = new DynDataDbContext(profile.DynamicProfileSettings.ConnectionString))
                Assert.Equal(new[] { "a" }, db.ControlItem.Select(x => x.KeyProperty).ToArray());
        }

        [Fact]
        public void ChildProfile_CannotBeMadeAParentThroughTheDynamicDbMenu()
        {
            var profile = new Profile { ProfileName = "Child" };
            profile.DynamicProfileSettings.Type = DynamicProfileType.Child;
            using (var wizard = new ProfileWizard(profile, new string[0]))
            {
                wizard.Show();
                Pump();
                next(Field<WizardControl>(wizard, "syncProfileWizardControl"));
                // One step from the welcome page reaches the page holding this menu button; only
                // its enabled state is checked.
                Assert.False(Field<DropDownButton>(wizard, "dynProfileDbDropDownButton").Enabled);
                wizard.DialogResult = DialogResult.Cancel;
                wizard.Hide();
            }
        }

        [Fact]
        public void UserDefinedLinkDeleted_LeavesNoRowInTheGrid()
        {
            var profile = new Profile { ProfileName = "User links" };
            profile.WizardProperties.ShowPage1 = false; // dynamic profile
            profile.WizardProperties.ShowPage4 = false; // database
            // With Eins, Zwei and Drei, grid row 1 is Zwei. Deleting it must leave Eins and Drei
            // in that order.
            profile.UserFieldRelations.AddUserFields(new[] { "Eins", "Zwei", "Drei" }.Select(n => new UserFieldProperties { Name = n }));
            using (var wizard = new ProfileWizard(profile, new string[0]))
            {
                wizard.Show();
                Pump();
                var pages = Field<WizardControl>(wizard, "syncProfileWizardControl");
                for (int i = 0; i < 6 && pages.SelectedPage != Field<WizardPage>(wizard, "userFieldsRelationWizardPage"); i++)
                    next(pages);
                var rows = Field<DevExpress.XtraGrid.GridControl>(wizard, "userFieldRelGridControl").Controls.OfType<DataGridView>().Single();
                rows.CurrentCell = rows[0, 1];
                Click(wizard, "deleteUserDefinedLinkButton");
                Pump();

                Assert.Equal(new[] { "Eins", "Drei" }, profile.UserFieldRelations.Select(r => r.OutlookField.Name));
                // The grid's bound items must match the profile's list item for item, in order, so
                // no stale row is left for the deleted link.
                Assert.Equal(profile.UserFieldRelations, rows.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem));
                wizard.DialogResult = DialogResult.Cancel;
                wizard.Hide();
            }
        }

        [Fact]
        public void HiddenPages_AreSkippedBothWays()
        {
            var profile = new Profile { ProfileName = "Skipping" };
            profile.WizardProperties.ShowPage1 = false; // dynamic profile
            profile.WizardProperties.ShowPage3 = false; // Outlook connection
            profile.WizardProperties.ShowPage4 = false; // database
            using (var wizard = new ProfileWizard(profile, new string[0]))
            {
                wizard.Show();
                Pump();
                var pages = Field<WizardControl>(wizard, "syncProfileWizardControl");

                // With pages 1, 3 and 4 hidden, one step from welcome lands on common settings and
                // the next on standard fields. GoBack must skip the same hidden pages on the way
                // back to welcome.
                next(pages);
                Assert.Same(Field<WizardPage>(wizard, "commonSettingsWizardPage"), pages.SelectedPage);
                next(pages);
                Assert.Same(Field<WizardPage>(wizard, "stdFieldRelWizardPage"), pages.SelectedPage);
                pages.GoBack();
                Assert.Same(Field<WizardPage>(wizard, "commonSettingsWizardPage"), pages.SelectedPage);
                pages.GoBack();
                Assert.Same(Field<BaseWizardPage>(wizard, "welcomeWizardPage"), pages.SelectedPage);
                wizard.DialogResult = DialogResult.OK;
                wizard.Hide();
            }
        }
    }
}
