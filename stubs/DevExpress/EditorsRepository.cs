// Stand-in for DevExpress.XtraEditors.Repository and DevExpress.XtraEditors.Controls: the settings of an
// editor (RepositoryItem*), shared by a standalone editor and by grid cells, with their buttons and items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Editor settings live in RepositoryItem classes. These raise PropertiesChanged when a tracked
    /// setting, button or item collection changes. CreateEditor builds a matching editor and copies
    /// the settings into it through AssignProperties. GetDisplayText turns a value into cell text
    /// in one of several ways: by DisplayFormat, masked with PasswordChar, as an item's
    /// Description, or by looking up a row of the lookup DataSource.
    /// </summary>
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Ellipsis, Delete, DropDown, Clear, Search }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ProgressViewStyle { Solid, Broken }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            ImageOptions = imageOptions ?? new EditorButtonImageOptions();
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public object Tag { get; set; }
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
        public EditorButtonCollection Collection { get; internal set; }
        public int Index => Collection?.IndexOf(this) ?? -1;

        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Search: return "?";
                    case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "^";
                    case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "<";
                    case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return ">";
                    case ButtonPredefines.Redo: return "Redo";
                    case ButtonPredefines.Undo: return "Undo";
                    default: return "v";
                }
            }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event EventHandler Changed;
        internal EditorButton Default;
        /// <summary>The designer lists every button, the default one included: it replaces the default button.</summary>
        public void AddRange(EditorButton[] buttons) { if (Count == 1 && this[0] == Default) Clear(); foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { item.Collection = this; base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { this[index].Collection = null; base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { foreach (var b in this) b.Collection = null; base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    /// <summary>Items of a combo box; raises Changed so the editors showing them refill.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler Changed;
        public void AddRange(object[] items) { foreach (var i in items) Items.Add(i); OnChanged(); }
        public void AddRange(System.Collections.ICollection items) { foreach (var i in items) Items.Add(i); OnChanged(); }
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); OnChanged(); }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public void AddEnum(Type enumType)
        {
            var conv = TypeDescriptor.GetConverter(enumType);
            foreach (var v in Enum.GetValues(enumType)) Items.Add(new ImageComboBoxItem(conv.ConvertToString(v), v, -1));
            OnChanged();
        }
        public void AddEnum<T>() => AddEnum(typeof(T));
        public void Add(string description, object value, int imageIndex) => Add(new ImageComboBoxItem(description, value, imageIndex));

        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem i in Items) if (ValuesEqual(i.Value, value)) return i;
            return null;
        }

        internal static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            if (a is Enum || b is Enum)
            {
                try { return Convert.ToInt64(a) == Convert.ToInt64(b); } catch { }
            }
            return a.ToString() == b.ToString();
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName; Caption = caption; Width = width; FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment;
        }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor. Grids create in-place editors from them (CreateEditor).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        public event EventHandler PropertiesChanged;
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool AutoHeight { get; set; } = true;
        public string NullText { get; set; } = "";
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public void BeginInit() { }
        public void EndInit() => OnPropertiesChanged();

        protected internal void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>A new editor control that uses these settings (for in-place editing).</summary>
        public virtual BaseEdit CreateEditor() { var e = new TextEdit(); e.AssignProperties(this); return e; }

        public virtual string GetDisplayText(object value) => value is string s ? s : DisplayFormat.Format(value);
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar;
        public MaskProperties Mask { get; } = new MaskProperties();
        public string NullValuePrompt { get; set; } = "";
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnPropertiesChanged(); } }
        public override BaseEdit CreateEditor() { var e = new TextEdit(); e.AssignProperties(this); return e; }
        public override string GetDisplayText(object value) { var text = base.GetDisplayText(value); return passwordChar == '\0' ? text : new string(passwordChar, text.Length); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public int LinesCount { get; set; }
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public override BaseEdit CreateEditor() { var e = new MemoEdit(); e.AssignProperties(this); return e; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public RepositoryItemButtonEdit()
        {
            Buttons.Changed += (s, e) => OnPropertiesChanged();
            AddDefaultButton();
            Buttons.Default = Buttons.Count == 1 ? Buttons[0] : null;
        }
        protected virtual void AddDefaultButton() => Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }

        internal void RaiseButtonPressed(object editor, ButtonPressedEventArgs e) => ButtonPressed?.Invoke(editor, e);
        internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e) => ButtonClick?.Invoke(editor, e);
        public override BaseEdit CreateEditor() { var e = new ButtonEdit(); e.AssignProperties(this); return e; }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        protected override void AddDefaultButton() => Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        /// <summary>
        /// The editor gets a fresh RepositoryItemMemoEdit, so none of this item's settings reach it
        /// (ReadOnly, buttons, NullText). DevExpress instead builds a popup memo editor from these
        /// properties.
        /// </summary>
        public override BaseEdit CreateEditor() { var e = new MemoEdit(); e.AssignProperties(new RepositoryItemMemoEdit()); return e; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// No button is added, so a spin editor here starts with an empty Buttons list, unlike
        /// DevExpress, whose spin editor has its up/down button by default.
        /// </summary>
        protected override void AddDefaultButton() { }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
        public override BaseEdit CreateEditor() { var e = new SpinEdit(); e.AssignProperties(this); return e; }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// No button is added, so a date editor here starts without the drop-down calendar button
        /// that DevExpress gives it by default.
        /// </summary>
        protected override void AddDefaultButton() { }
        public DefaultBoolean AllowNullInput { get; set; }
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public override BaseEdit CreateEditor() { var e = new DateEdit(); e.AssignProperties(this); return e; }
        public override string GetDisplayText(object value) => value is DateTime d ? d.ToString("g") : base.GetDisplayText(value);
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { items.Changed += (s, e) => OnPropertiesChanged(); }
        protected override void AddDefaultButton() => Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
        public ComboBoxItemCollection Items => ItemsCore;
        protected internal virtual ComboBoxItemCollection ItemsCore => items;
        public int DropDownRows { get; set; } = 7;
        public bool ImmediatePopup { get; set; }
        public override BaseEdit CreateEditor() { var e = new ComboBoxEdit(); e.AssignProperties(this); return e; }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();
        public RepositoryItemImageComboBox() { items.Changed += (s, e) => OnPropertiesChanged(); }
        public new ImageComboBoxItemCollection Items => items;
        protected internal override ComboBoxItemCollection ItemsCore => items;
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public override BaseEdit CreateEditor() { var e = new ImageComboBoxEdit(); e.AssignProperties(this); return e; }
        public override string GetDisplayText(object value) => items.GetItem(value)?.Description ?? base.GetDisplayText(value);
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        protected override void AddDefaultButton() => Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        public Type FlagsType { get; private set; }
        /// <summary>Offers the values of a [Flags] enum as check boxes; the edit value is the combined enum value.</summary>
        public void SetFlags(Type enumType) { FlagsType = enumType; OnPropertiesChanged(); }
        public override BaseEdit CreateEditor() { var e = new CheckedComboBoxEdit(); e.AssignProperties(this); return e; }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        object dataSource; string displayMember = "", valueMember = "";
        protected override void AddDefaultButton() => Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnPropertiesChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; }

        public override string GetDisplayText(object value)
        {
            if (value == null || string.IsNullOrEmpty(displayMember) || dataSource == null) return base.GetDisplayText(value);
            var props = ListBindingHelper.GetListItemProperties(dataSource);
            var vp = string.IsNullOrEmpty(valueMember) ? null : props.Find(valueMember, true);
            var dp = props.Find(displayMember, true);
            if (dp == null) return base.GetDisplayText(value);
            if (ListBindingHelper.GetList(dataSource) is IList list)
                foreach (var row in list)
                    if (ImageComboBoxItemCollection.ValuesEqual(vp != null ? vp.GetValue(row) : row, value))
                        return Convert.ToString(dp.GetValue(row));
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public override BaseEdit CreateEditor() { var e = new LookUpEdit(); e.AssignProperties(this); return e; }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public XtraGrid.Views.Grid.GridView View { get; set; } = new XtraGrid.Views.Grid.GridView();
        internal bool RaiseQueryPopUp(object editor)
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(editor, e);
            if (!e.Cancel) Popup?.Invoke(editor, EventArgs.Empty);
            return !e.Cancel;
        }
        public override BaseEdit CreateEditor() { var e = new GridLookUpEdit(); e.AssignProperties(this); return e; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; OnPropertiesChanged(); } }
        public object DisplayValueChecked { get; set; }
        public object DisplayValueUnchecked { get; set; }
        public object DisplayValueGrayed { get; set; }
        public override BaseEdit CreateEditor() { var e = new CheckEdit(); e.AssignProperties(this); return e; }
    }

    /// <summary>
    /// There is no CreateEditor override, so the inherited one returns a TextEdit rather than a
    /// marquee progress bar as in DevExpress.
    /// </summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }
}
