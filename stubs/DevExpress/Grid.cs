// Stand-in for DevExpress.XtraGrid: a GridControl shows the rows of its DataSource in the columns of its
// GridView (a DataGridView underneath); cells are edited with the columns' editors (ColumnEdit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Internal;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors
{
    public class FormatConditionRuleValue
    {
        public FormatCondition Condition { get; set; }
        public object Value1 { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>Changes the font/colour of cells whose row matches Expression ("[Field] == value").</summary>
    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; } = "";
        public object Value1 { get; set; }

        /// <summary>
        /// Only Equal and NotEqual against Value1, and an Expression of the single form [Field] =
        /// value (or ==, != or &lt;&gt;) compared as text, can match in this stub; every other
        /// condition never matches. DevExpress also evaluates Between, Less, Greater and the other
        /// comparisons, and takes Expression in its full criteria language.
        /// </summary>
        internal bool Matches(Func<string, object> field)
        {
            if (Condition == FormatConditionEnum.Expression)
            {
                var m = Regex.Match(Expression ?? "", @"^\s*\[(\w+)\]\s*(==|=|!=|<>)\s*'?([^']*?)'?\s*$");
                if (!m.Success) return false;
                bool eq = Convert.ToString(field(m.Groups[1].Value)) == m.Groups[3].Value;
                return m.Groups[2].Value.StartsWith("=") ? eq : !eq;
            }
            if (Column == null) return false;
            var v = field(Column.FieldName);
            return Condition == FormatConditionEnum.Equal ? Convert.ToString(v) == Convert.ToString(Value1)
                : Condition == FormatConditionEnum.NotEqual && Convert.ToString(v) != Convert.ToString(Value1);
        }
    }

    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions) { foreach (var c in conditions) Add(c); }
    }

    public class GridFormatRule
    {
        public string Name { get; set; }
        public GridColumn Column { get; set; }
        public FormatConditionRuleValue Rule { get; set; }
    }

    /// <summary>The navigator under a grid: moves, shows and removes the grid's focused row.</summary>
    public class ControlNavigator : NavigatorBase
    {
        readonly GridControl grid;
        internal ControlNavigator(GridControl grid)
        {
            this.grid = grid;
            grid.Grid.CurrentCellChanged += (s, e) => ShowPosition();
            grid.Grid.RowsAdded += (s, e) => ShowPosition();
            grid.Grid.RowsRemoved += (s, e) => ShowPosition();
        }
        protected override CurrencyManager Manager => grid?.Manager;
        protected override int Position
        {
            get => grid.Grid.CurrentCell?.RowIndex ?? -1;
            set { if (value >= 0 && value < Manager.Count && grid.Grid.ColumnCount > 0) grid.Grid.CurrentCell = grid.Grid[Math.Max(0, grid.Grid.CurrentCell?.ColumnIndex ?? 0), value]; }
        }
        protected override void RemoveCurrent() => (grid.MainView as GridView)?.DeleteRow(Position);
        internal void Refresh_() => ShowPosition();
    }

    /// <summary>Shows the DataSource through its MainView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        object dataSource;
        BaseView mainView;
        bool useNavigator;
        internal readonly DataGridView Grid;

        public GridControl()
        {
            Grid = new HostGrid
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, EditMode = DataGridViewEditMode.EditProgrammatically,
                SelectionMode = DataGridViewSelectionMode.CellSelect, RowHeadersWidth = 24, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, BackgroundColor = SystemColors.Window
            };
            Grid.DataError += (s, e) => e.ThrowException = false;
            EmbeddedNavigator = new ControlNavigator(this) { Dock = DockStyle.Bottom, Visible = false };
            Controls.Add(Grid);
            Controls.Add(EmbeddedNavigator);
            Size = new Size(400, 200);
        }

        public event KeyEventHandler EditorKeyDown;
        internal void RaiseEditorKeyDown(object sender, KeyEventArgs e) => EditorKeyDown?.Invoke(sender, e);
        public ControlNavigator EmbeddedNavigator { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public IDXMenuManager MenuManager { get; set; }
        public bool UseEmbeddedNavigator { get => useNavigator; set { useNavigator = value; EmbeddedNavigator.Visible = value; } }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); }
            }
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Grid.DataSource = value; mainView?.OnDataSourceChanged(); EmbeddedNavigator.Refresh_(); }
        }

        internal CurrencyManager Manager => dataSource != null && Grid.BindingContext != null ? Grid.BindingContext[dataSource] as CurrencyManager : null;

        /// <summary>Reads the data source again (after the list was changed without notification).</summary>
        public void RefreshDataSource()
        {
            Manager?.Refresh();
            Grid.Invalidate();
            EmbeddedNavigator.Refresh_();
        }

        public void BeginInit() { }
        public void EndInit() => mainView?.OnDataSourceChanged();
    }

    /// <summary>Mono's DataGridView adds a list item itself as soon as the new row is entered (re-entrantly, so its
    /// indexes go stale); the GridView adds the item when a value is written to the new row instead. Enter in the last
    /// (or new) row's editor goes to the editor (which commits), as the grid has no row below to move to. When a reset
    /// brings a shorter list, Mono's DataGridView moves to the binding's old position before the CurrencyManager has
    /// brought it inside the list; the position goes to the last item once the old rows are gone (listposition is
    /// protected). The current row follows the list's position: Mono's BindingSource.AddNew leaves the position where it
    /// was, so it goes to the added item, as on .NET; entering the new row sets the position past the last item, which the
    /// list keeps on its last item, and the grid follows it there: the new row is entered once more.</summary>
    sealed class HostGrid : DataGridView
    {
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e) { }
        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (!(DataSource is BindingSource bs)) return;
            bool adding = false;
            bs.AddingNew += (s, a) => adding = true;
            bs.ListChanged += (s, a) => { if (adding && a.ListChangedType == ListChangedType.ItemAdded) { adding = false; bs.Position = a.NewIndex; } };
        }
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick) =>
            base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick)
            && (rowIndex != NewRowIndex || CurrentCellAddress.Y == rowIndex || base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick));
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            if (DataSource != null && BindingContext?[DataSource, DataMember] is CurrencyManager cm && cm.Position >= cm.Count)
                typeof(CurrencyManager).GetField("listposition", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cm, cm.Count - 1);
        }
        protected override bool ProcessDialogKey(Keys keyData) =>
            !(keyData == Keys.Enter && CurrentRow?.Index == RowCount - 1 && Controls.OfType<BaseEdit>().Any()) && base.ProcessDialogKey(keyData);
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>A way of showing a GridControl's data.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        public string Name { get; set; }
        public GridControl GridControl { get => gridControl; set { if (gridControl == value) return; gridControl = value; if (value != null) Attach(value); } }
        protected abstract void Attach(GridControl control);
        protected internal abstract void OnDataSourceChanged();
        public void BeginInit() { }
        public void EndInit() => OnDataSourceChanged();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
    }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }

    /// <summary>Rows and columns; the columns' editors edit the cells; FocusedRowChanged follows the current row.</summary>
    public class GridView : BaseView
    {
        DataGridView grid;
        InplaceEditorHost host;
        int focusedRow = -1;

        public GridView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public List<GridFormatRule> FormatRules { get; } = new List<GridFormatRule>();
        /// <summary>
        /// SortInfo and GroupCount are only stored. This stub never sorts or groups rows, unlike
        /// DevExpress, which sorts and groups the view by them.
        /// </summary>
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public int GroupCount { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CancelEventHandler ShowingEditor;
        public event KeyEventHandler KeyDown;

        public BaseEdit ActiveEditor => host?.ActiveEditor;
        /// <summary>
        /// The handle here is the DataGridView row index, and -1 when no cell is current; the
        /// new-item row gets the next index after the last item. DevExpress uses its own negative
        /// handles for the new-item row and group rows. It returns GridControl.InvalidRowHandle
        /// when no row is focused.
        /// </summary>
        public int FocusedRowHandle => grid?.CurrentCell?.RowIndex ?? -1;

        public GridColumn FocusedColumn
        {
            get
            {
                var c = grid?.CurrentCell;
                return c == null ? null : grid.Columns[c.ColumnIndex].Tag as GridColumn;
            }
        }

        protected override void Attach(GridControl control)
        {
            grid = control.Grid;
            host = new InplaceEditorHost(grid)
            {
                EditorFor = (r, c) => CanEdit(grid.Columns[c].Tag as GridColumn) ? EditorOf((GridColumn)grid.Columns[c].Tag) : null,
                GetValue = (r, c) => GetRowCellValue(r, (GridColumn)grid.Columns[c].Tag),
                SetValue = (r, c, v) => SetRowCellValue(r, (GridColumn)grid.Columns[c].Tag, v),
                Showing = () => { var e = new CancelEventArgs(); ShowingEditor?.Invoke(this, e); return e.Cancel; }
            };
            host.EditorKeyDown += (s, e) => control.RaiseEditorKeyDown(s, e);
            grid.CellFormatting += OnCellFormatting;
            grid.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn || OptionsView.ShowButtonMode != ShowButtonModeEnum.Default)) ShowEditor(); };
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && !(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)) ShowEditor(); };
            grid.KeyDown += (s, e) =>
            {
                KeyDown?.Invoke(this, e);
                if (e.Handled) return;
                if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter) { e.Handled = ShowEditor(); }
                else if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None && OptionsView.NewItemRowPosition != NewItemRowPosition.None && !OptionsBehavior.Editable) DeleteSelectedRows();
            };
            grid.KeyPress += (s, e) => { if (!char.IsControl(e.KeyChar)) e.Handled = host.Show(Keys.None, e.KeyChar); };
            grid.CurrentCellChanged += (s, e) =>
            {
                int row = FocusedRowHandle;
                if (row == focusedRow) return;
                int old = focusedRow;
                focusedRow = row;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, row));
            };
            OnDataSourceChanged();
        }

        bool CanEdit(GridColumn c) => c != null && OptionsBehavior.Editable && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;

        RepositoryItem EditorOf(GridColumn c)
        {
            if (c.ColumnEdit != null) return c.ColumnEdit;
            var t = c.DataType;
            if (t == typeof(bool) || t == typeof(bool?)) return new RepositoryItemCheckEdit();
            if (t != null && (Nullable.GetUnderlyingType(t) ?? t).IsEnum) { var r = new RepositoryItemImageComboBox(); r.Items.AddEnum(Nullable.GetUnderlyingType(t) ?? t); return r; }
            if (t == typeof(DateTime) || t == typeof(DateTime?)) return new RepositoryItemDateEdit();
            return new RepositoryItemTextEdit();
        }

        PropertyDescriptor Descriptor(object row, string field) =>
            row == null || string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(row).Find(field, true);

        internal object GetRow(int rowHandle) => grid != null && rowHandle >= 0 && rowHandle < grid.RowCount ? grid.Rows[rowHandle].DataBoundItem : null;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        internal object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : Descriptor(GetRow(rowHandle), column.FieldName)?.GetValue(GetRow(rowHandle));

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (grid == null || column == null || rowHandle < 0 || rowHandle >= grid.RowCount) return;
            if (grid.Rows[rowHandle].IsNewRow) rowHandle = AddNewRow(rowHandle);
            var row = GetRow(rowHandle);
            var pd = Descriptor(row, column.FieldName);
            if (pd == null || pd.IsReadOnly) return;
            var v = InplaceEditorHost.ConvertTo(value, pd.PropertyType);
            if (Equals(pd.GetValue(row), v)) return;
            pd.SetValue(row, v);
            (row as IEditableObject)?.EndEdit();
            NewItemList?.EndNew(rowHandle);
            RefreshRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, v));
        }

        /// <summary>The list under the grid's BindingSource: Mono's BindingSource doesn't hand EndNew of an item that its
        /// AddNew added on to that list, so the grid ends it when a value is written to it or it is removed.</summary>
        ICancelAddNew NewItemList => (GridControl.Manager?.List is BindingSource bs ? bs.List : GridControl.Manager?.List) as ICancelAddNew;

        int AddNewRow(int rowHandle)
        {
            var cm = GridControl.Manager;
            if (cm == null) return rowHandle;
            cm.AddNew();
            cm.EndCurrentEdit();
            return cm.Position;
        }

        /// <summary>Opens the focused cell's editor.</summary>
        bool ShowEditor() => host?.Show() ?? false;

        public void ShowEditorByKey(KeyEventArgs e) => host?.Show(e.KeyCode);

        /// <summary>Writes the active editor's value to its cell and closes the editor.</summary>
        public void CloseEditor() => host?.Close(true);

        public void RefreshRow(int rowHandle)
        {
            if (grid != null && rowHandle >= 0 && rowHandle < grid.RowCount) grid.InvalidateRow(rowHandle);
        }


        /// <summary>Removes the selected rows (the focused row when none is selected) from the data source.</summary>
        public void DeleteSelectedRows()
        {
            if (grid == null) return;
            host.Close(false);
            var rows = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Concat(grid.SelectedRows.Cast<DataGridViewRow>())
                .Distinct().Where(r => !r.IsNewRow).OrderByDescending(r => r.Index).ToList();
            if (rows.Count == 0 && grid.CurrentRow != null && !grid.CurrentRow.IsNewRow) rows.Add(grid.CurrentRow);
            foreach (int i in rows.Select(r => r.Index).ToList()) DeleteRow(i);
        }

        /// <summary>A bound row goes from the list (Mono's DataGridView takes it off the grid only); an item just added is
        /// ended first, as a list backed by another collection takes only ended items out of that collection again. A list
        /// without change notification (a plain List) is read again, as the grid would keep a row for the removed item.</summary>
        internal void DeleteRow(int rowHandle)
        {
            if (grid == null || rowHandle < 0 || rowHandle >= grid.RowCount || grid.Rows[rowHandle].IsNewRow) return;
            NewItemList?.EndNew(rowHandle);
            GridControl.Manager.RemoveAt(rowHandle);
            if (!(GridControl.Manager.List is IBindingList)) GridControl.RefreshDataSource();
        }

        /// <summary>Makes one column per property of the data source's rows.</summary>
        public void PopulateColumns()
        {
            var ds = GridControl?.DataSource;
            if (ds == null) return;
            Columns.Clear();
            foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(ds))
                if (pd.IsBrowsable) Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName });
        }

        protected internal override void OnDataSourceChanged() => BuildColumns();

        internal void BuildColumns()
        {
            if (grid == null) return;
            host.Close(false);
            var props = GridControl.DataSource == null ? null : ListBindingHelper.GetListItemProperties(GridControl.DataSource);
            grid.Columns.Clear();
            var visible = Columns.Where(c => c.Visible).Select((c, i) => (c, i)).OrderBy(x => x.c.VisibleIndex >= 0 ? x.c.VisibleIndex : 1000 + x.i).Select(x => x.c);
            foreach (var c in visible)
            {
                var pd = props?.Find(c.FieldName ?? "", true);
                c.DataType = pd?.PropertyType;
                bool check = c.ColumnEdit is RepositoryItemCheckEdit || (c.ColumnEdit == null && (c.DataType == typeof(bool) || c.DataType == typeof(bool?)));
                DataGridViewColumn col = check ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                col.HeaderText = string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption;
                col.DataPropertyName = pd != null ? c.FieldName : "";
                col.Tag = c;
                col.Name = c.Name ?? c.FieldName;
                col.Visible = true;
                col.ReadOnly = true; // cells are edited by the column editors only
                if (c.Width > 0) col.Width = c.Width;
                col.AutoSizeMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                if (c.AppearanceCell.Options.UseFont && c.AppearanceCell.Font != null) col.DefaultCellStyle.Font = c.AppearanceCell.Font;
                if (c.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default)
                    col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)Enum.Parse(typeof(DataGridViewContentAlignment), AppearanceObject.ToContentAlignment(c.AppearanceCell.TextOptions.HAlignment).ToString());
                grid.Columns.Add(col);
            }
            // Top and Bottom act alike in this stub: the new-item row is always the DataGridView's
            // last row. DevExpress shows it above the data rows for Top.
            grid.AllowUserToAddRows = OptionsBehavior.Editable && OptionsView.NewItemRowPosition != NewItemRowPosition.None;
            grid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            if (OptionsView.RowAutoHeight) foreach (DataGridViewColumn col in grid.Columns) col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(grid.Columns[e.ColumnIndex].Tag is GridColumn c)) return;
            var row = GetRow(e.RowIndex);
            if (row == null) return;
            var value = string.IsNullOrEmpty(grid.Columns[e.ColumnIndex].DataPropertyName) ? GetRowCellValue(e.RowIndex, c) : e.Value;
            if (!(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                e.Value = (c.ColumnEdit ?? new RepositoryItemTextEdit()).GetDisplayText(value);
                e.FormattingApplied = true;
            }
            Func<string, object> field = f => Descriptor(row, f)?.GetValue(row);
            foreach (var fc in FormatConditions)
                if ((fc.Column == null || fc.Column == c) && fc.Matches(field))
                {
                    if (fc.Appearance.Options.UseFont && fc.Appearance.Font != null) e.CellStyle.Font = fc.Appearance.Font;
                    if (fc.Appearance.Options.UseForeColor) e.CellStyle.ForeColor = fc.Appearance.ForeColor;
                }
            // Only rules whose Condition is Equal are applied here, by comparing the cell's text
            // with Value1. DevExpress also applies the other FormatCondition comparisons of a
            // FormatConditionRuleValue.
            foreach (var rule in FormatRules)
                if (rule.Rule != null && rule.Column != null && rule.Column == c && rule.Rule.Condition == FormatCondition.Equal
                    && Convert.ToString(field(rule.Column.FieldName)) == Convert.ToString(rule.Rule.Value1))
                {
                    if (rule.Rule.Appearance.Options.UseFont && rule.Rule.Appearance.Font != null) e.CellStyle.Font = rule.Rule.Appearance.Font;
                    if (rule.Rule.Appearance.Options.UseForeColor) e.CellStyle.ForeColor = rule.Rule.Appearance.ForeColor;
                }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>A column of a GridView: the field it shows and the editor that edits it.</summary>
    public class GridColumn : Component
    {
        bool visible = true;
        int visibleIndex = -1;
        string fieldName = "", caption = "";
        RepositoryItem columnEdit;
        internal GridView View;
        internal Type DataType;

        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; Changed(); } }
        public int Width { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public ColumnFilterMode FilterMode { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }

        void Changed() => View?.BuildColumns();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Items.Add(Own(c)); view.BuildColumns(); }
        GridColumn Own(GridColumn c) { c.View = view; return c; }
        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, Own(item)); view.BuildColumns(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); view.BuildColumns(); }
        protected override void ClearItems() { foreach (var c in this) c.View = null; base.ClearItems(); view.BuildColumns(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] infos) { foreach (var i in infos) Add(i); }
    }
}
