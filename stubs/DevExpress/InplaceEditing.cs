// Stand-in helper for DevExpress grids (XtraGrid, XtraVerticalGrid): cells of a DataGridView are edited by an
// editor made from the cell's RepositoryItem, laid over the cell while it is edited (the "active editor").
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Internal
{
    internal sealed class InplaceEditorHost
    {
        readonly DataGridView grid;
        int row = -1, col = -1;
        bool closing, modified;

        public InplaceEditorHost(DataGridView grid)
        {
            this.grid = grid;
            grid.Scroll += (s, e) => Close(true);
            grid.CurrentCellChanged += (s, e) => { if (ActiveEditor != null && (grid.CurrentCell == null || grid.CurrentCell.RowIndex != row || grid.CurrentCell.ColumnIndex != col)) Close(true); };
            grid.SizeChanged += (s, e) => Close(true);
            // A click gives the grid the keyboard focus: Mono moves the focus to a clicked control only while its form
            // holds it, and after a message box, with no window manager, nothing gives it back to the form.
            grid.MouseDown += (s, e) => grid.Focus();
        }

        /// <summary>Which editor a cell uses (null: the cell can't be edited).</summary>
        public Func<int, int, RepositoryItem> EditorFor;
        public Func<int, int, object> GetValue;
        public Action<int, int, object> SetValue;
        /// <summary>Asked before an editor opens; true cancels.</summary>
        public Func<bool> Showing;
        public event KeyEventHandler EditorKeyDown;

        public BaseEdit ActiveEditor { get; private set; }

        public bool Show(Keys key = Keys.None, char typed = '\0')
        {
            var cell = grid.CurrentCell;
            if (cell == null || ActiveEditor != null) return ActiveEditor != null;
            var item = EditorFor(cell.RowIndex, cell.ColumnIndex);
            if (item == null || item.ReadOnly || (Showing?.Invoke() ?? false)) return false;
            row = cell.RowIndex; col = cell.ColumnIndex;
            var editor = item.CreateEditor();
            editor.EditValue = GetValue(row, col);
            modified = false;
            editor.EditValueChanged += (s, e) => modified = true;
            var r = grid.GetCellDisplayRectangle(col, row, false);
            editor.Bounds = new Rectangle(r.X, r.Y, r.Width, Math.Max(r.Height, editor.Height));
            editor.KeyDown += OnEditorKeyDown;
            // Focus gone elsewhere in the same form closes and commits; a dialog that the editor opened keeps it open.
            // The value is written at once when another control of the form becomes the active one (Mono moves the
            // focus itself later), so that a button's Click that took the focus sees it.
            editor.Leave += (s, e) =>
            {
                var active = grid.FindForm()?.ActiveControl;
                if (active != null && active != editor && !editor.Contains(active)) Commit(editor);
                grid.BeginInvoke((Action)(() =>
                {
                    if (ActiveEditor == editor && !editor.ContainsFocus && grid.FindForm()?.ContainsFocus == true) Close(true);
                }));
            };
            ActiveEditor = editor;
            grid.Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
            if (editor is CheckEdit ce && key == Keys.None && typed == '\0') ce.Checked = !ce.Checked;
            else if (editor is TextEdit te && typed != '\0' && !char.IsControl(typed)) { te.EditValue = typed.ToString(); te.CaretToEnd(); }
            else if (key == Keys.Delete) editor.EditValue = null;
            return true;
        }

        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            EditorKeyDown?.Invoke(sender, e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Enter && !(sender is MemoEdit)) { Close(true); grid.Focus(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { Close(false); grid.Focus(); e.Handled = true; }
        }

        /// <summary>Writes the editor's value to the cell (when commit and changed in the editor) and removes the editor.</summary>
        public void Close(bool commit)
        {
            var editor = ActiveEditor;
            if (editor == null || closing) return;
            closing = true;
            try
            {
                ActiveEditor = null;
                bool hadFocus = editor.ContainsFocus;
                if (commit) Commit(editor);
                grid.Controls.Remove(editor);
                editor.Dispose();
                if (hadFocus) grid.Focus();
                if (row >= 0 && row < grid.RowCount) grid.InvalidateRow(row);
            }
            finally { closing = false; }
        }

        void Commit(BaseEdit editor)
        {
            if (modified && row >= 0 && row < grid.RowCount && col >= 0 && col < grid.ColumnCount) SetValue(row, col, editor.EditValue);
            modified = false;
        }

        /// <summary>Turns text typed into an editor into the type of the target property.</summary>
        public static object ConvertTo(object value, Type type)
        {
            if (value == null || value == DBNull.Value || type == null) return value == DBNull.Value ? null : value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            if (value is string s && s.Length == 0 && (Nullable.GetUnderlyingType(type) != null || !type.IsValueType)) return null;
            if (target.IsEnum && !(value is string)) return Enum.ToObject(target, value);
            var conv = TypeDescriptor.GetConverter(target);
            if (value is string str && conv.CanConvertFrom(typeof(string))) return conv.ConvertFromString(str);
            return Convert.ChangeType(value, target);
        }
    }
}
