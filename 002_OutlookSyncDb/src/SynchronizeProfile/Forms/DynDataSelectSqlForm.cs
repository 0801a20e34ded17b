/*
 * Edits the select command that reads a dynamic profile's control data, and lets the user try it
 * before saving. Run passes the memo text, not the stored command, to Query and shows the rows in
 * the grid, so testing never changes the profile. Only closing with OK and a changed text writes
 * the command into DynamicProfileSettings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Bearbeitet den Select-Befehl, der die Steuerungsdaten eines dynamischen Profils liest
    /// (DynamicSettings.SelectCommand), und zeigt mit "Run" dessen Ergebnis aus der eingestellten
    /// Steuerungsdatenquelle. Mit OK wird der Befehl in das Profil geschrieben.
    /// </summary>
    public class DynDataSelectSqlForm : XtraForm
    {
        /// <summary>
        /// This is the profile's own settings object, and OnFormClosed writes to it directly.
        /// </summary>
        private readonly DynamicSettings settings;
        private readonly MemoEdit selectMemoEdit;
        private readonly GridControlHolder result;
        private readonly LabelControl statusLabel;

        public DynDataSelectSqlForm(Profile profile)
        {
            settings = profile.DynamicProfileSettings;
            var bar = DialogLayout.Setup(this, "Select command of the control data", new Size(720, 520), true);
            DialogLayout.AddButton(bar, "Run", (s, e) => run());
            statusLabel = new LabelControl { Dock = DockStyle.Bottom, Padding = new Padding(4) };
            Controls.Add(statusLabel);

            var split = DialogLayout.Fill(this, new SplitContainer { Orientation = Orientation.Horizontal });
            split.SplitterDistance = 160;
            selectMemoEdit = DialogLayout.Fill(split.Panel1, new MemoEdit { EditValue = settings.SelectCommand });
            result = DialogLayout.ReadOnlyGrid(split.Panel2, null);
            DialogLayout.Caption(this, string.Format("Control data source: {0}", settings.ControlTableType));
        }

        /// <summary>
        /// Liest die Steuerungsdaten mit dem angegebenen Befehl aus der Quelle, die das Profil
        /// verwendet: bei mehreren Quellen die erste, bei verwalteten Datenbanken deren SQLite-Datei.
        /// Ein AD-Gruppen-Profil hat keinen Befehl; dafür wird die Gruppe gelesen.
        /// </summary>
        internal static DataTable Query(DynamicSettings settings, string selectCommand)
        {
            switch (settings.ControlTableType)
            {
                // An AD group profile ignores selectCommand and reads its values through the
                // parameterless overload.
                case DynamicControlTableType.AdGroupSearchResult:
                    return settings.GetDynamicValuesDataTable();
                case DynamicControlTableType.MultiDataSource:
                    // Only the first source is queried, which is the one the parent profile reads;
                    // an empty list raises InvalidOperationException.
                    var item = settings.MultiDataSourceItems.FirstOrDefault();
                    if (item == null)
                    {
                        throw new InvalidOperationException("No control data source is configured.");
                    }
                    return settings.GetDynamicValuesDataTable(item.DatabaseProvider, item.ConnectionString, selectCommand);
                default:
                    // Every other source type uses the provider and connection string stored
                    // directly on the settings.
                    return settings.GetDynamicValuesDataTable(settings.DatabaseProvider, settings.ConnectionString, selectCommand);
            }
        }

        private void run()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Exceptions from the query, such as those from a bad command, end in the catch,
                // which shows the message and leaves the previous grid content in place.
                var table = Query(settings, selectMemoEdit.Text);
                result.Grid.DataSource = table;
                result.View.PopulateColumns();
                statusLabel.Text = string.Format("{0} row(s), {1} column(s)", table.Rows.Count, table.Columns.Count);
            }
            catch (Exception ex)
            {
                statusLabel.Text = ex.Message;
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the cursor on both success and failure.
                Cursor.Current = Cursors.Default;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The command is written only on OK and only when the text differs, so an unchanged
            // text leaves the resolve state as it is. ResetResolveState runs after the new command
            // is stored.
            if (DialogResult == DialogResult.OK && selectMemoEdit.Text != settings.SelectCommand)
            {
                settings.SelectCommand = selectMemoEdit.Text;
                settings.ResetResolveState();
            }
        }
    }
}
