// Stand-in for DevExpress.XtraVerticalGrid: a PropertyGridControl shows one row per property of SelectedObject
// (rows named by FieldName, grouped under category rows), edits them with the rows' editors and writes back;
// a list-valued row is edited with the framework's collection editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Internal;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum PropertySort { NoSort, Alphabetical, Categorized }

    public class VGridOptionsView { public bool ShowRootCategories { get; set; } = true; }
    public class PGridOptionsBehavior { public PropertySort PropertySort { get; set; } = PropertySort.Categorized; }

    public class DefaultEditorCollection : Collection<DefaultEditor>
    {
        public void AddRange(DefaultEditor[] editors) { foreach (var e in editors) Add(e); }
    }

    /// <summary>Shows the properties of SelectedObject, one per row; a second column holds the values.</summary>
    public class PropertyGridControl : UserControl, ISupportInitialize
    {
        object selectedObject;
        readonly DataGridView grid;
        readonly InplaceEditorHost host;
        readonly List<BaseRow> shownRows = new List<BaseRow>();
        BaseRow focused;
        bool refreshing, refreshPending;

        public PropertyGridControl()
        {
            Rows = new VGridRows(this, null);
            grid = new XtraGrid.HostGrid // Enter in the last row's editor commits, as in the GridControl
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false,
                EditMode = DataGridViewEditMode.EditProgrammatically, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                BackgroundColor = SystemColors.Window, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, ReadOnly = true
            };
            grid.Columns.Add("caption", "");
            grid.Columns.Add("value", "");
            grid.Columns[0].FillWeight = 40;
            host = new InplaceEditorHost(grid)
            {
                EditorFor = (r, c) => c == 1 && r < shownRows.Count && shownRows[r].CanEdit ? EditorOf(shownRows[r]) : null,
                GetValue = (r, c) => shownRows[r].Properties.Value,
                SetValue = (r, c, v) => SetRowValue(shownRows[r], v)
            };
            grid.CellClick += (s, e) =>
            {
                if (e.RowIndex < 0 || e.RowIndex >= shownRows.Count) return;
                var row = shownRows[e.RowIndex];
                if (row is CategoryRow || (e.ColumnIndex == 0 && row.ChildRows.Count > 0)) { row.Expanded = !row.Expanded; return; }
                if (e.ColumnIndex == 1) { if (grid.CurrentCell?.ColumnIndex != 1) grid.CurrentCell = grid[1, e.RowIndex]; host.Show(); }
            };
            grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter) { MoveToValue(); e.Handled = host.Show(); } };
            grid.KeyPress += (s, e) => { if (!char.IsControl(e.KeyChar)) { MoveToValue(); e.Handled = host.Show(Keys.None, e.KeyChar); } };
            grid.CurrentCellChanged += (s, e) =>
            {
                if (refreshing) return;
                var row = grid.CurrentCell == null || grid.CurrentCell.RowIndex >= shownRows.Count ? null : shownRows[grid.CurrentCell.RowIndex];
                if (row == focused) return;
                var old = focused;
                focused = row;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(row, old));
            };
            grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            grid.Enter += (s, e) => OnEnter(e);
            Controls.Add(grid);
            Size = new Size(300, 200);
        }

        public VGridRows Rows { get; }
        public DefaultEditorCollection DefaultEditors { get; } = new DefaultEditorCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public bool AutoGenerateRows { get; set; } = true;
        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public object SelectedObject
        {
            get => selectedObject;
            set
            {
                host.Close(false);
                selectedObject = value;
                // Rows are built only when none exist, so selecting an object of another type
                // keeps the first object's rows, whose fields may then find no property;
                // DevExpress's property grid builds rows for each new SelectedObject.
                if (AutoGenerateRows && Rows.Count == 0) RetrieveFields();
                RefreshRows();
            }
        }

        /// <summary>Makes one row per browsable property of SelectedObject, under one category row per Category.</summary>
        public void RetrieveFields()
        {
            if (selectedObject == null) return;
            Rows.Clear();
            var props = TypeDescriptor.GetProperties(selectedObject).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable);
            // Properties are always grouped into category rows; OptionsBehavior.PropertySort is
            // never read, whereas DevExpress lists rows alphabetically without categories when it
            // is Alphabetical.
            foreach (var cat in props.GroupBy(p => p.Category))
            {
                var cr = new CategoryRow(cat.Key);
                foreach (var p in cat)
                    cr.ChildRows.Add(new PGridEditorRow(p.Name) { Properties = { Caption = p.DisplayName, ReadOnly = p.IsReadOnly } });
                Rows.Add(cr);
            }
            RefreshRows();
        }

        public void CloseEditor() => host.Close(true);
        public override void Refresh() { RefreshNow(); base.Refresh(); }
        public void BeginInit() { }
        public void EndInit() => RefreshNow();

        void MoveToValue()
        {
            if (grid.CurrentCell != null && grid.CurrentCell.ColumnIndex == 0) grid.CurrentCell = grid[1, grid.CurrentCell.RowIndex];
        }

        internal static IEnumerable<BaseRow> Flatten(IEnumerable<BaseRow> rows)
        {
            foreach (var r in rows)
            {
                yield return r;
                foreach (var c in Flatten(r.ChildRows)) yield return c;
            }
        }

        /// <summary>Shows the visible rows again with the current values (after the current event, once).</summary>
        internal void RefreshRows()
        {
            if (!IsHandleCreated) { RefreshNow(); return; }
            if (refreshPending) return;
            refreshPending = true;
            BeginInvoke((Action)(() => { refreshPending = false; RefreshNow(); }));
        }

        void RefreshNow()
        {
            if (refreshing) return;
            refreshing = true;
            try
            {
                host.Close(false);
                foreach (var r in Flatten(Rows)) r.Grid = this;
                int column = Math.Max(grid.CurrentCell?.ColumnIndex ?? 1, 0);
                var keep = focused;
                shownRows.Clear();
                grid.Rows.Clear();
                AddRows(Rows, 0, true);
                int i = shownRows.IndexOf(keep);
                if (i >= 0) grid.CurrentCell = grid[column, i];
            }
            finally { refreshing = false; }
        }

        void AddRows(IEnumerable<BaseRow> rows, int level, bool root)
        {
            foreach (var row in rows)
            {
                if (!row.Visible) continue;
                bool showSelf = !(row is CategoryRow && root && !OptionsView.ShowRootCategories);
                if (showSelf)
                {
                    string sign = row.ChildRows.Any(c => c.Visible) ? (row.Expanded ? "- " : "+ ") : "  ";
                    int i = grid.Rows.Add(new string(' ', level * 3) + sign + row.Caption, row is CategoryRow ? "" : Display(row));
                    var gr = grid.Rows[i];
                    if (row is CategoryRow) { gr.DefaultCellStyle.BackColor = SystemColors.Control; gr.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold); }
                    if (!row.CanEdit) gr.Cells[1].Style.ForeColor = SystemColors.GrayText;
                    shownRows.Add(row);
                }
                if (row.Expanded || !showSelf) AddRows(row.ChildRows, showSelf ? level + 1 : level, false);
            }
        }

        string Display(BaseRow row)
        {
            if (row is MultiEditorRow m)
                return string.Join(" | ", m.PropertiesCollection.Select(p => (p.RowEdit ?? DefaultEditorFor(p.FieldName)).GetDisplayText(GetValue(p.FieldName))));
            try { return EditorOf(row).GetDisplayText(row.Properties.Value); }
            catch (Exception ex) { return ex.Message; }
        }

        RepositoryItem DefaultEditorFor(string field)
        {
            var t = Descriptor(field, out _)?.PropertyType;
            var de = t == null ? null : DefaultEditors.FirstOrDefault(d => d.EditingType == t);
            if (de != null) return de.Editor;
            if (t == typeof(bool)) return new RepositoryItemCheckEdit();
            var et = t == null ? null : Nullable.GetUnderlyingType(t) ?? t;
            if (et != null && et.IsEnum) { var r = new RepositoryItemImageComboBox(); r.Items.AddEnum(et); return r; }
            if (et == typeof(DateTime)) return new RepositoryItemDateEdit();
            if (t != null && !t.IsArray && typeof(IList).IsAssignableFrom(t)) return new RepositoryItemListEdit(t);
            return new RepositoryItemTextEdit();
        }

        RepositoryItem EditorOf(BaseRow row) =>
            row is MultiEditorRow m ? (m.PropertiesCollection.FirstOrDefault()?.RowEdit ?? DefaultEditorFor(m.PropertiesCollection.FirstOrDefault()?.FieldName))
            : row.Properties.RowEdit ?? DefaultEditorFor(row.Properties.FieldName);

        /// <summary>The property behind a field name ("A.B" goes through A); owner receives the object holding it.</summary>
        PropertyDescriptor Descriptor(string field, out object owner)
        {
            owner = selectedObject;
            if (owner == null || string.IsNullOrEmpty(field)) return null;
            var parts = field.Split('.');
            PropertyDescriptor pd = null;
            for (int i = 0; i < parts.Length; i++)
            {
                if (owner == null) return null;
                pd = TypeDescriptor.GetProperties(owner).Find(parts[i], false);
                if (pd == null) return null;
                if (i < parts.Length - 1) owner = pd.GetValue(owner);
            }
            return pd;
        }

        internal object GetValue(string field)
        {
            var pd = Descriptor(field, out var owner);
            return pd?.GetValue(owner);
        }

        internal void SetValue(string field, object value)
        {
            var pd = Descriptor(field, out var owner);
            if (pd == null || pd.IsReadOnly) return;
            pd.SetValue(owner, InplaceEditorHost.ConvertTo(value, pd.PropertyType));
        }

        void SetRowValue(BaseRow row, object value)
        {
            var field = row is MultiEditorRow m ? m.PropertiesCollection.FirstOrDefault()?.FieldName : row.Properties.FieldName;
            var old = GetValue(field);
            SetValue(field, value);
            var now = GetValue(field);
            if (Equals(old, now)) { RefreshRows(); return; }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, now));
            RefreshRows();
        }
    }

    /// <summary>A row bound to a list: its button opens the framework's collection editor, which edits the list in place.</summary>
    sealed class RepositoryItemListEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemListEdit(Type listType)
        {
            TextEditStyle = TextEditStyles.HideTextEditor;
            ButtonClick += (s, e) =>
            {
                var service = new ListEditService(((Control)s).FindForm());
                new CollectionEditor(listType).EditValue(service, service, ((BaseEdit)s).EditValue);
            };
        }

        public override string GetDisplayText(object value) => value == null ? "" : TypeDescriptor.GetConverter(value).ConvertToString(value);
    }

    /// <summary>What the collection editor asks of its host: a modal dialog over the grid's form.</summary>
    sealed class ListEditService : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        readonly Form owner;
        public ListEditService(Form owner) { this.owner = owner; }
        public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
        public DialogResult ShowDialog(Form dialog) => dialog.ShowDialog(owner);
        public IContainer Container => null;
        public object Instance => null;
        public PropertyDescriptor PropertyDescriptor => null;
        public bool OnComponentChanging() => true;
        public void OnComponentChanged() { }
        public void DropDownControl(Control control) => throw new NotSupportedException("The collection editor is a modal dialog.");
        public void CloseDropDown() => throw new NotSupportedException("The collection editor is a modal dialog.");
    }

    /// <summary>Shows the description of the focused row of a PropertyGridControl.</summary>
    public class PropertyDescriptionControl : Label
    {
        PropertyGridControl propertyGrid;
        public PropertyDescriptionControl() { AutoSize = false; }
        /// <summary>
        /// Nothing in this stub applies Appearance.Description to the label, which DevExpress uses
        /// to style the description text.
        /// </summary>
        public DescriptionAppearances Appearance { get; } = new DescriptionAppearances();

        public PropertyGridControl PropertyGrid
        {
            get => propertyGrid;
            set
            {
                if (propertyGrid != null) propertyGrid.FocusedRowChanged -= OnFocusedRowChanged;
                propertyGrid = value;
                if (value != null) value.FocusedRowChanged += OnFocusedRowChanged;
            }
        }

        void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var field = e.Row?.Properties.FieldName;
            var obj = propertyGrid.SelectedObject;
            string text = "";
            // Fields with a dot (sub-properties) show only their caption here, while DevExpress
            // shows the description of any focused row.
            if (obj != null && !string.IsNullOrEmpty(field) && !field.Contains("."))
                text = TypeDescriptor.GetProperties(obj).Find(field, false)?.Description ?? "";
            Text = e.Row == null ? "" : e.Row.Caption + (text.Length > 0 ? "\r\n" + text : "");
        }
    }

    public class DescriptionAppearances { public Utils.AppearanceObject Description { get; } = new Utils.AppearanceObject(); }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        internal BaseRow Row;
        string caption = "", fieldName = "";
        bool readOnly;
        RepositoryItem rowEdit;
        public string Caption { get => caption; set { caption = value ?? ""; Row?.Changed(); } }
        public string CustomizationCaption { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Row?.Changed(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Row?.Changed(); } }
        public RepositoryItem RowEdit { get => rowEdit; set { rowEdit = value; Row?.Changed(); } }

        /// <summary>The value of FieldName in the grid's SelectedObject.</summary>
        public object Value
        {
            get => Row?.Grid?.GetValue(fieldName);
            set { Row?.Grid?.SetValue(fieldName, value); Row?.Changed(); }
        }
    }

    public class MultiEditorRowProperties : RowProperties { }

    public class MultiEditorRowPropertiesCollection : Collection<MultiEditorRowProperties>
    {
        public void AddRange(MultiEditorRowProperties[] props) { foreach (var p in props) Add(p); }
    }

    public class VGridRows : Collection<BaseRow>
    {
        readonly PropertyGridControl grid;
        readonly BaseRow owner;
        internal VGridRows(PropertyGridControl grid, BaseRow owner) { this.grid = grid; this.owner = owner; }
        public void AddRange(BaseRow[] rows) { foreach (var r in rows) Items.Add(r); Changed(); }
        void Changed() { if (owner != null) owner.Changed(); else grid?.RefreshRows(); }
        protected override void InsertItem(int index, BaseRow item) { base.InsertItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    /// <summary>A row of a PropertyGridControl; its Properties name the field shown.</summary>
    public abstract class BaseRow : Component
    {
        bool visible = true, expanded = true, enabled = true;
        RowProperties properties;
        internal PropertyGridControl Grid;

        protected BaseRow() { ChildRows = new VGridRows(null, this); Properties = new RowProperties(); }
        public string Name { get; set; }
        public VGridRows ChildRows { get; }
        public RowProperties Properties { get => properties; protected set { properties = value; value.Row = this; } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public bool Expanded { get => expanded; set { expanded = value; Changed(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed(); } }
        internal virtual string Caption => Properties.Caption;
        internal virtual bool CanEdit => enabled && !Properties.ReadOnly && !string.IsNullOrEmpty(Properties.FieldName);
        internal void Changed() => Grid?.RefreshRows();
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
        internal override bool CanEdit => false;
    }

    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; }
    }

    public class PGridEditorRow : EditorRow
    {
        public PGridEditorRow() { }
        public PGridEditorRow(string fieldName) : base(fieldName) { }
        public bool IsChildRowsLoaded { get; set; }
    }

    public class MultiEditorRow : BaseRow
    {
        public MultiEditorRowPropertiesCollection PropertiesCollection { get; } = new MultiEditorRowPropertiesCollection();
        internal override string Caption => string.Join(" / ", PropertiesCollection.Select(p => p.Caption));
        /// <summary>
        /// Only the first property of the row can be edited, through the editor that EditorOf and
        /// SetRowValue take from it; the others are shown joined with " | " but, unlike DevExpress,
        /// get no cell of their own.
        /// </summary>
        internal override bool CanEdit => Enabled && PropertiesCollection.Count > 0 && !PropertiesCollection[0].ReadOnly && !string.IsNullOrEmpty(PropertiesCollection[0].FieldName);
    }

    /// <summary>The editor used for every property of a type.</summary>
    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem editor) { EditingType = editingType; Editor = editor; }
        public Type EditingType { get; }
        public RepositoryItem Editor { get; }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, object value) { Row = row; Value = value; }
        public BaseRow Row { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow) { Row = row; OldRow = oldRow; }
        public BaseRow Row { get; }
        public BaseRow OldRow { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>Names a record of a vertical grid (the property grid shows one record: SelectedObject).</summary>
    public class RecordObjectEventArgs : EventArgs
    {
    }
}
