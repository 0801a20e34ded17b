/*
 * Edits the list of control data sources of a multi-source dynamic profile on copies, so that
 * Cancel leaves the profile untouched. The constructor copies every MultiDataSourceItem into a
 * BindingList shown in the grid. Add, Connection and Remove change that list, and Test reads
 * control data through the focused item's connection. On closing with OK, OnFormClosing commits
 * the open cell edit and calls Apply, which validates the copies and only then replaces the
 * profile's list; a validation error keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Bearbeitet die Datenquellen eines Profils mit mehreren Steuerungsdatenquellen
    /// (DynamicSettings.MultiDataSourceItems): hinzufügen, Verbindung ändern, entfernen, testen und
    /// den Schlüsselwert vergeben, über den untergeordnete Profile ihre Datenquelle finden
    /// (MultiDataSourceItemKey). Mit OK wird die Liste in das Profil geschrieben.
    /// </summary>
    public class DynamicControlMultiDataSourcesDialog : XtraForm
    {
        private readonly Profile profile;
        /// <summary>
        /// These are the working copies bound to the grid, and additions and removals show up in
        /// the grid through the BindingList.
        /// </summary>
        private readonly BindingList<MultiDataSourceItem> items;
        private readonly GridControl grid;
        private readonly GridView view;

        public DynamicControlMultiDataSourcesDialog(Profile profile)
        {
            this.profile = profile;
            items = new BindingList<MultiDataSourceItem>(profile.DynamicProfileSettings.MultiDataSourceItems.Select(Copy).ToList());
            var bar = DialogLayout.Setup(this, "Control data sources", new Size(640, 380), true);
            DialogLayout.AddButton(bar, "Test", (s, e) => testSelected());
            DialogLayout.AddButton(bar, "Remove", (s, e) => removeSelected());
            DialogLayout.AddButton(bar, "Connection...", (s, e) => editSelected());
            DialogLayout.AddButton(bar, "Add...", (s, e) => addItem());

            grid = DialogLayout.Fill(this, new GridControl());
            view = new GridView();
            grid.MainView = view;
            view.Columns.Add(new GridColumn { FieldName = "KeyValue", Caption = "Key value", VisibleIndex = 0, Width = 140 });
            view.Columns.Add(new GridColumn { FieldName = "DatabaseConnectionDisplaytext", Caption = "Connection", VisibleIndex = 1 });
            // The connection column is read-only and changes only through the Connection button.
            view.Columns[1].OptionsColumn.AllowEdit = false;
            grid.DataSource = items;
            DialogLayout.Caption(this, "Each child profile reads its control data from the source whose key value it names; the parent uses the first source.");
        }

        internal static MultiDataSourceItem Copy(MultiDataSourceItem item)
        {
            // Copies the key, the provider and ConnectionStringEncrypted into a new object, so
            // grid edits do not touch the profile's items before Apply.
            return new MultiDataSourceItem { KeyValue = item.KeyValue, DatabaseProvider = item.DatabaseProvider, ConnectionStringEncrypted = item.ConnectionStringEncrypted };
        }

        /// <summary>A new source with the first free key value "Source n".</summary>
        internal static MultiDataSourceItem NewItem(IEnumerable<MultiDataSourceItem> existing, string provider, string connectionString)
        {
            // Picks the lowest unused number. With existing keys Source 1 and Source 3, Source 1
            // is taken, so Source 2 is free and is returned. Keys not of that form never block a
            // number.
            var keys = new HashSet<string>(existing.Select(x => x.KeyValue));
            int number = 1;
            while (keys.Contains("Source " + number))
            {
                number++;
            }
            return new MultiDataSourceItem { KeyValue = "Source " + number, DatabaseProvider = provider, ConnectionString = connectionString };
        }

        /// <summary>
        /// Prüft die Liste (jede Quelle mit Anbieter, Verbindung und einem eindeutigen, nicht leeren
        /// Schlüsselwert) und schreibt sie in die Einstellungen. Gibt den Fehlertext zurück oder null;
        /// bei einem Fehler bleiben die Einstellungen unverändert.
        /// </summary>
        internal static string Apply(DynamicSettings settings, IList<MultiDataSourceItem> items)
        {
            foreach (var item in items)
            {
                // Keys are trimmed in place before any check, so the copies keep the trimmed value
                // even when a later check fails.
                item.KeyValue = item.KeyValue?.Trim();
                if (string.IsNullOrEmpty(item.KeyValue))
                {
                    return "Every data source needs a key value.";
                }
                // The checks stop at the first failing item and return its message.
                if (string.IsNullOrEmpty(item.DatabaseProvider) || string.IsNullOrEmpty(item.ConnectionString))
                {
                    return string.Format("The data source \"{0}\" has no connection.", item.KeyValue);
                }
            }
            // Default string equality is used here, so keys that differ only in case count as
            // different.
            var duplicate = items.GroupBy(x => x.KeyValue).FirstOrDefault(x => x.Count() > 1);
            if (duplicate != null)
            {
                return string.Format("The key value \"{0}\" is used more than once.", duplicate.Key);
            }
            // The settings change only after every check has passed, and they then take this list
            // of copies.
            settings.MultiDataSourceItems = items.ToList();
            settings.ResetResolveState();
            return null;
        }

        private MultiDataSourceItem selected
        {
            // Gives the focused row, or null when the list is empty, in which case the button
            // handlers do nothing.
            get { return view.GetFocusedRow() as MultiDataSourceItem; }
        }

        private void addItem()
        {
            var dialog = new PickDbConnectionDialog(true);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The new item gets the next free Source n key, counted against the current list
                // including unsaved additions.
                items.Add(NewItem(items, dialog.DbProvider, dialog.ConnString));
            }
        }

        private void editSelected()
        {
            var item = selected;
            if (item == null)
            {
                return;
            }
            var dialog = new PickDbConnectionDialog(item.DatabaseProvider, item.ConnectionString);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                item.DatabaseProvider = dialog.DbProvider;
                item.ConnectionString = dialog.ConnString;
                // The item is changed in place, so the grid is refreshed to show the new
                // connection text.
                grid.RefreshDataSource();
            }
        }

        private void removeSelected()
        {
            var item = selected;
            if (item != null)
            {
                items.Remove(item);
            }
        }

        private void testSelected()
        {
            var item = selected;
            if (item == null)
            {
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Uses the item's own provider and connection instead of the stored profile
                // settings, so a source can be tested before saving.
                var table = profile.DynamicProfileSettings.GetDynamicValuesDataTable(item.DatabaseProvider, item.ConnectionString);
                // The cursor is reset before the message box, so the box does not show the wait
                // cursor.
                Cursor.Current = Cursors.Default;
                XtraMessageBox.Show(string.Format("The control data of \"{0}\" has {1} row(s) and the columns: {2}", item.KeyValue, table.Rows.Count,
                    string.Join(", ", table.Columns.Cast<System.Data.DataColumn>().Select(x => x.ColumnName))),
                    Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            // Commits a cell that is still being edited, so its value is in the list before
            // validation.
            view.CloseEditor();
            string error = Apply(profile.DynamicProfileSettings, items);
            if (error != null)
            {
                XtraMessageBox.Show(error, Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling the close keeps the dialog open with the user's entries, so they can
                // be corrected.
                e.Cancel = true;
            }
        }
    }
}
