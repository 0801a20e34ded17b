// Stand-in for DevExpress.XtraEditors editors (TextEdit, ButtonEdit, ComboBoxEdit, ImageComboBoxEdit, LookUpEdit,
// GridLookUpEdit, CheckEdit, MemoEdit, ...): working editors on System.Windows.Forms controls with an EditValue.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Something whose look the editors follow (a LayoutControl); kept as a reference.</summary>
    public interface IStyleController { }

    /// <summary>Base of the editors: an EditValue shown by an inner WinForms control; settings in Properties.</summary>
    public abstract class BaseEdit : Control
    {
        RepositoryItem properties;
        object editValue;
        bool updating;

        protected BaseEdit()
        {
            SetProperties(CreateProperties());
            Size = new Size(100, 20);
            DataBindings.CollectionChanged += (s, e) => watchNestedBindings();
        }

        // Mono's BindingSource keeps the list of a nested member ("A.B" binds through a related list of "A")
        // from the time the binding connected; when the data source is replaced later, that list is made anew.
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<BindingSource, HashSet<string>> nestedPaths =
            new System.Runtime.CompilerServices.ConditionalWeakTable<BindingSource, HashSet<string>>();

        static readonly System.Reflection.MethodInfo resetList =
            typeof(BindingSource).GetMethod("ResetList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);

        void watchNestedBindings()
        {
            foreach (Binding binding in DataBindings)
            {
                var source = binding.DataSource as BindingSource;
                string path = binding.BindingMemberInfo.BindingPath;
                if (source == null || path.Length == 0) continue;
                nestedPaths.GetValue(source, s =>
                {
                    var paths = new HashSet<string>();
                    s.DataSourceChanged += (o, e) =>
                    {
                        foreach (var p in paths)
                            if (((ICurrencyManagerProvider)s).GetRelatedCurrencyManager(p)?.List is BindingSource related)
                                resetList?.Invoke(related, null);
                    };
                    return paths;
                }).Add(path);
            }
        }

        protected abstract RepositoryItem CreateProperties();
        public RepositoryItem Properties => properties;
        public IStyleController StyleController { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        internal void AssignProperties(RepositoryItem item) => SetProperties(item);

        void SetProperties(RepositoryItem item)
        {
            if (properties != null) properties.PropertiesChanged -= OnPropertiesChanged;
            properties = item;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        // An in-place editor shares its cell's RepositoryItem; once closed it stops following it.
        protected override void Dispose(bool disposing)
        {
            if (disposing && properties != null) properties.PropertiesChanged -= OnPropertiesChanged;
            base.Dispose(disposing);
        }

        void OnPropertiesChanged(object sender, EventArgs e)
        {
            updating = true;
            try { ApplyProperties(); ShowValue(editValue); }
            finally { updating = false; }
        }

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                updating = true;
                try { ShowValue(value); } finally { updating = false; }
                RaiseEditValueChanged();
            }
        }

        /// <summary>Called by the inner control when the user changed the value.</summary>
        protected void SetValueFromUser(object value)
        {
            if (updating || Equals(editValue, value)) return;
            editValue = value;
            RaiseEditValueChanged();
        }

        void RaiseEditValueChanged()
        {
            OnEditValueChanged();
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }

        protected virtual void OnEditValueChanged() { }
        protected virtual void ApplyProperties() { }
        protected abstract void ShowValue(object value);

        public override string Text
        {
            get => properties.GetDisplayText(editValue);
            set => EditValue = value;
        }

        /// <summary>Resets the editor's state (its selection), not its value.</summary>
        public virtual void Reset() { }
    }

    /// <summary>A text box with an EditValue.</summary>
    public class TextEdit : BaseEdit
    {
        protected readonly TextBox Box;

        public override void Reset() => Box.Select(0, 0);

        public TextEdit()
        {
            Box = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            Box.TextChanged += (s, e) => SetValueFromUser(Box.Text);
            Box.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(Box);
            ApplyProperties();
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        /// <summary>A password is shown masked (GetDisplayText) but read in clear.</summary>
        public override string Text { get => Properties.PasswordChar == '\0' ? base.Text : Box.Text; set => base.Text = value; }

        protected override void ApplyProperties()
        {
            if (Box == null) return;
            var p = Properties;
            Box.ReadOnly = p.ReadOnly;
            Box.PasswordChar = p.PasswordChar;
            p.Appearance.ApplyTo(Box);
            Box.TextAlign = p.Appearance.TextOptions.HAlignment == Utils.HorzAlignment.Center ? HorizontalAlignment.Center
                : p.Appearance.TextOptions.HAlignment == Utils.HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        protected override void ShowValue(object value)
        {
            if (Box != null) Box.Text = value == null || value == DBNull.Value ? "" : value is string s ? s : Properties.DisplayFormat.Format(value);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Box?.Focus(); }
        internal virtual void CaretToEnd() => Box.Select(Box.TextLength, 0);
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Box.Multiline = true;
            Box.AcceptsReturn = true;
            Box.ScrollBars = ScrollBars.Vertical;
            Size = new Size(100, 96);
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (Box != null) Box.Size = ClientSize; }
        protected override void ShowValue(object value) =>
            base.ShowValue(value is string s ? s.Replace("\r\n", "\n").Replace("\n", "\r\n") : value);
    }

    /// <summary>A text box with buttons; a button click raises ButtonClick/ButtonPressed with the button.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
            ApplyProperties();
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Buttons that the inner control shows itself (the combo's arrow) are not added.</summary>
        protected virtual bool ShowsButton(EditorButton b) => b.Visible;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (buttonPanel == null) return;
            var p = Properties;
            Box.ReadOnly = p.ReadOnly || p.TextEditStyle != TextEditStyles.Standard;
            Box.Visible = p.TextEditStyle != TextEditStyles.HideTextEditor;
            buttonPanel.Controls.Clear();
            foreach (var b in p.Buttons.Where(ShowsButton))
            {
                var btn = new Button { Text = b.DisplayText, Enabled = b.Enabled && !p.ReadOnly, Margin = Padding.Empty, Padding = Padding.Empty, Tag = b, FlatStyle = FlatStyle.Flat };
                btn.Image = b.ImageOptions.Image ?? Utils.ImageCollection.GetImage(b.ImageOptions.ImageList, b.ImageOptions.ImageIndex);
                if (btn.Image != null) btn.Text = "";
                btn.Size = new Size(b.Width > 0 ? b.Width : Math.Max(24, TextRenderer.MeasureText(btn.Text, btn.Font).Width + 10), Math.Max(Height, 20));
                btn.Font = new Font(Font.FontFamily, 7f);
                btn.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) OnButtonPressed(b); };
                btn.Click += (s, e) => PerformClick(b);
                buttonPanel.Controls.Add(btn);
            }
            if (p.TextEditStyle == TextEditStyles.HideTextEditor) buttonPanel.Dock = DockStyle.Fill;
        }

        void OnButtonPressed(EditorButton b)
        {
            var e = new ButtonPressedEventArgs(b);
            ButtonPressed?.Invoke(this, e);
            Properties.RaiseButtonPressed(this, e);
        }

        /// <summary>Raises ButtonClick for a button, as a click on it does.</summary>
        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }

    public class SpinEdit : ButtonEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        decimal Value => decimal.TryParse(Convert.ToString(EditValue), out var d) ? d : 0m;
        /// <summary>
        /// Only the Up and Down keys step the value here, whereas DevExpress's SpinEdit also steps
        /// it with its spin buttons and the mouse wheel.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                var v = Value + (e.KeyCode == Keys.Up ? Properties.Increment : -Properties.Increment);
                if (Properties.MaxValue > Properties.MinValue) v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
                EditValue = v;
            }
        }
    }

    public class DateEdit : ButtonEdit
    {
        readonly DateTimePicker picker;
        public DateEdit()
        {
            picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Custom, CustomFormat = "g", ShowCheckBox = true };
            picker.ValueChanged += (s, e) => SetValueFromUser(picker.Checked ? (object)picker.Value : null);
            Box.Visible = false;
            Controls.Add(picker);
            picker.BringToFront();
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();
        /// <summary>
        /// No drop-down button is shown, because the date is picked in a DateTimePicker whose check
        /// box stands for a null value; DevExpress's DateEdit opens a calendar popup instead.
        /// </summary>
        protected override bool ShowsButton(EditorButton b) => false;
        protected override void ShowValue(object value)
        {
            if (picker == null) return;
            picker.Checked = value is DateTime;
            if (value is DateTime d && d >= picker.MinDate && d <= picker.MaxDate) picker.Value = d;
        }
    }

    /// <summary>An editor whose value is picked from a drop-down list (a ComboBox underneath).</summary>
    public abstract class PopupBaseEdit : ButtonEdit
    {
        protected readonly ComboBox Combo;

        protected PopupBaseEdit()
        {
            Combo = new ComboBox { Dock = DockStyle.Fill, FormattingEnabled = true };
            Combo.SelectedIndexChanged += (s, e) =>
            {
                SetValueFromUser(ItemValue(Combo.SelectedItem));
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            };
            Combo.TextUpdate += (s, e) => SetValueFromUser(Combo.Text);
            Combo.DropDown += (s, e) => OnDropDown();
            Combo.KeyDown += (s, e) => OnKeyDown(e);
            Box.Visible = false;
            Controls.Add(Combo);
            Combo.BringToFront();
            ApplyProperties();
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        protected override bool ShowsButton(EditorButton b) => b.Visible && b.Kind != ButtonPredefines.Combo && b.Kind != ButtonPredefines.DropDown;
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Combo?.Focus(); } // the text box is hidden
        internal override void CaretToEnd() => Combo.Select(Combo.Text.Length, 0);
        protected virtual object ItemValue(object item) => item;
        protected virtual void OnDropDown() { }
        protected abstract IList DisplayItems();
        protected virtual int DropDownRows => 7;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Combo == null) return;
            Box.Visible = false;
            var p = Properties;
            Combo.DropDownStyle = p.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Combo.Enabled = !p.ReadOnly;
            Combo.MaxDropDownItems = Math.Max(1, DropDownRows);
            Combo.Items.Clear();
            foreach (var i in DisplayItems()) Combo.Items.Add(i);
        }

        protected override void ShowValue(object value)
        {
            if (Combo == null) return;
            int index = -1;
            for (int i = 0; i < Combo.Items.Count; i++)
                if (ImageComboBoxItemCollection.ValuesEqual(ItemValue(Combo.Items[i]), value)) { index = i; break; }
            Combo.SelectedIndex = index;
            if (index < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.Text = Properties.GetDisplayText(value);
        }

        public int SelectedIndex
        {
            get => Combo.SelectedIndex;
            set { if (value >= -1 && value < Combo.Items.Count) EditValue = value < 0 ? null : ItemValue(Combo.Items[value]); }
        }

        public object SelectedItem
        {
            get => Combo.SelectedItem;
            set => EditValue = ItemValue(value);
        }
    }

    /// <summary>A drop-down list or editable combo box; the EditValue is the item (or the typed text).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected override IList DisplayItems() => Properties.ItemsCore;
        protected override int DropDownRows => Properties.DropDownRows;
    }

    /// <summary>A drop-down list of ImageComboBoxItems; shows the Description, the EditValue is the item's Value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemImageComboBox();
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        protected override object ItemValue(object item) => item is ImageComboBoxItem i ? i.Value : item;
        /// <summary>
        /// Items are listed as text only here, whereas DevExpress's ImageComboBoxEdit also draws
        /// each item's image.
        /// </summary>
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Combo != null) Combo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>With AllowNullInput, Ctrl+Delete or Ctrl+0 empties the box.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Only this editor handles these keys in the stub, whereas in DevExpress
            // AllowNullInput gives the same keys to other drop-down editors too, such as DateEdit
            // and LookUpEdit.
            if (Properties.AllowNullInput == DefaultBoolean.True && e.Control && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.D0))
                EditValue = null;
        }
    }

    /// <summary>A drop-down of the rows of a data source; shows DisplayMember, the EditValue is ValueMember.</summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();

        /// <summary>
        /// The drop-down is a plain list of DisplayMember texts, whereas DevExpress's LookUpEdit
        /// shows the rows in columns and GridLookUpEdit shows them in a grid view.
        /// </summary>
        protected override IList DisplayItems()
        {
            var p = Properties;
            var list = p.DataSource == null ? null : ListBindingHelper.GetList(p.DataSource) as IList;
            return list == null ? new object[0] : list.Cast<object>().Select(r => new LookUpRow(r, p)).ToArray();
        }

        protected override object ItemValue(object item) => item is LookUpRow r ? r.Value : item;

        IBindingList boundList;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Combo != null) Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The rows follow the data source, e.g. a BindingSource whose list is set later.
            var list = Properties.DataSource as IBindingList;
            if (list == boundList) return;
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            boundList = list;
            if (boundList != null) boundList.ListChanged += OnListChanged;
        }

        void OnListChanged(object sender, ListChangedEventArgs e) => Properties.OnPropertiesChanged();

        protected override void Dispose(bool disposing)
        {
            if (disposing && boundList != null) boundList.ListChanged -= OnListChanged;
            base.Dispose(disposing);
        }

        sealed class LookUpRow
        {
            readonly RepositoryItemLookUpEditBase props;
            public LookUpRow(object row, RepositoryItemLookUpEditBase p) { Row = row; props = p; }
            public object Row { get; }
            object Member(string name) => string.IsNullOrEmpty(name) ? Row : TypeDescriptor.GetProperties(Row).Find(name, true)?.GetValue(Row);
            public object Value => Member(props.ValueMember);
            public override string ToString() => Convert.ToString(Member(props.DisplayMember));
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemGridLookUpEdit();
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
        protected override void OnDropDown()
        {
            // When RaiseQueryPopUp returns false, the list has already dropped down and is closed
            // on a later turn of the message loop, whereas DevExpress does not open the popup at
            // all when QueryPopUp is cancelled.
            if (!Properties.RaiseQueryPopUp(this)) BeginInvoke((Action)(() => Combo.DroppedDown = false));
        }
    }

    /// <summary>Check boxes for the values of a [Flags] enum; the EditValue is the combined value.</summary>
    public class CheckedComboBoxEdit : ButtonEdit
    {
        readonly CheckedListBox list;
        public CheckedComboBoxEdit()
        {
            // The check boxes are always shown in place, and only for the non-zero values of
            // FlagsType, whereas DevExpress shows them in a drop-down and can also list its Items
            // collection.
            list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            list.ItemCheck += (s, e) => BeginInvoke((Action)(() =>
            {
                var t = Properties.FlagsType;
                if (t == null) return;
                long v = 0;
                foreach (var i in list.CheckedItems) v |= Convert.ToInt64(i);
                SetValueFromUser(Enum.ToObject(t, v));
            }));
            Box.Visible = false;
            Controls.Add(list);
            list.BringToFront();
            Size = new Size(150, 80);
            ApplyProperties();
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        protected override bool ShowsButton(EditorButton b) => false;
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (list == null) return;
            Box.Visible = false;
            list.Items.Clear();
            if (Properties.FlagsType != null)
                foreach (var v in Enum.GetValues(Properties.FlagsType)) if (Convert.ToInt64(v) != 0) list.Items.Add(v);
        }
        protected override void ShowValue(object value)
        {
            if (list == null) return;
            long v = value == null ? 0 : Convert.ToInt64(value);
            for (int i = 0; i < list.Items.Count; i++)
            {
                long f = Convert.ToInt64(list.Items[i]);
                list.SetItemChecked(i, (v & f) == f);
            }
        }
    }

    /// <summary>A check box; EditValue and Checked are the same bool.</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box;

        public CheckEdit()
        {
            box = new CheckBox { Dock = DockStyle.Fill };
            box.CheckedChanged += (s, e) =>
            {
                SetValueFromUser(box.Checked);
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            Controls.Add(box);
            ApplyProperties();
            Size = new Size(120, 20);
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get => EditValue is bool b && b;
            set => EditValue = value;
        }

        protected override void ApplyProperties()
        {
            if (box == null) return;
            box.Text = Properties.Caption;
            box.Enabled = !Properties.ReadOnly;
            Properties.Appearance.ApplyTo(box);
        }

        protected override void ShowValue(object value)
        {
            if (box == null) return;
            box.Checked = value is bool b ? b : value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        public override string Text
        {
            get => Properties.Caption;
            set => Properties.Caption = value;
        }
    }

    /// <summary>An endless progress bar.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar;
        public MarqueeProgressBarControl()
        {
            // The animation speed is fixed and Properties are never read, whereas in DevExpress
            // the repository item's MarqueeAnimationSpeed sets it.
            bar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 };
            Controls.Add(bar);
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemMarqueeProgressBar();
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        protected override void ShowValue(object value) { }
    }
}
