/*
 * Lets the user rename the fields of the managed control database and show or hide them. The
 * constructor copies each field's original name, display name and visibility into a DataTable in
 * array order, and the grid edits that table. On closing with OK, OnFormClosing commits the open
 * cell edit and passes the rows to Apply. Apply pairs the rows with the fields by index and writes
 * them only when every name passes validation; otherwise the dialog stays open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Bearbeitet Anzeigename und Sichtbarkeit der Felder der verwalteten Steuerungsdatenbank
    /// (DynamicSettings.MgtDynDataFields). Die Änderungen werden mit OK in die Felder geschrieben.
    /// </summary>
    public class EditMgtDynFieldsDialog : XtraForm
    {
        private readonly MgtDynDataField[] fields;
        private readonly DataTable table = new DataTable("Fields");
        private readonly GridView view;

        public EditMgtDynFieldsDialog(MgtDynDataField[] fields)
        {
            this.fields = fields ?? new MgtDynDataField[0];
            DialogLayout.Setup(this, "Fields of the control database", new Size(460, 420), true);
            // The original name is read-only in the table as well as in the grid.
            table.Columns.Add("OriginalName", typeof(string)).ReadOnly = true;
            table.Columns.Add("DisplayName", typeof(string));
            table.Columns.Add("Visible", typeof(bool));
            foreach (var field in this.fields)
            {
                table.Rows.Add(field.OriginalName, field.DisplayName, field.Visible);
            }

            var grid = DialogLayout.Fill(this, new GridControl());
            view = new GridView();
            grid.MainView = view;
            view.Columns.Add(new GridColumn { FieldName = "OriginalName", Caption = "Field", VisibleIndex = 0 });
            view.Columns[0].OptionsColumn.AllowEdit = false;
            view.Columns.Add(new GridColumn { FieldName = "DisplayName", Caption = "Display name (placeholder)", VisibleIndex = 1 });
            view.Columns.Add(new GridColumn { FieldName = "Visible", Caption = "Visible", VisibleIndex = 2 });
            grid.DataSource = table;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            view.CloseEditor();
            // A DisplayName cell holding DBNull converts to an empty string and is then rejected,
            // and a Visible cell that is not a bool counts as false.
            string error = Apply(fields, table.Rows.Cast<DataRow>().Select(x => Tuple.Create(Convert.ToString(x["DisplayName"]), x["Visible"] is bool b && b)).ToArray());
            if (error != null)
            {
                XtraMessageBox.Show(error, Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Schreibt die Anzeigenamen (getrimmt) und Sichtbarkeiten in die Felder. Leere oder doppelte
        /// Namen werden abgewiesen (der Name ist ein Platzhalter #Name#); dann bleiben alle Felder
        /// unverändert und der Fehlertext wird zurückgegeben.
        /// </summary>
        internal static string Apply(MgtDynDataField[] fields, Tuple<string, bool>[] values)
        {
            // Null names become empty before trimming, so they fail the empty check below instead
            // of throwing.
            var names = values.Select(x => (x.Item1 ?? string.Empty).Trim()).ToArray();
            if (names.Any(string.IsNullOrEmpty))
            {
                return "Every field needs a display name.";
            }
            // Names are compared ignoring case, so Name and name count as a duplicate.
            var duplicate = names.GroupBy(x => x, StringComparer.OrdinalIgnoreCase).FirstOrDefault(x => x.Count() > 1);
            if (duplicate != null)
            {
                return string.Format("The display name \"{0}\" is used more than once.", duplicate.Key);
            }
            // This is reached only when every name is valid, so the fields are either all updated
            // or not updated at all. Value i belongs to field i.
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].DisplayName = names[i];
                fields[i].Visible = values[i].Item2;
            }
            return null;
        }
    }
}
