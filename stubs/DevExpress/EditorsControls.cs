// Stand-in for DevExpress.XtraEditors controls that are not editors: XtraForm, XtraMessageBox, SimpleButton,
// DropDownButton, LabelControl, GroupControl, ListBoxControl, CheckedListBoxControl, DataNavigator.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates the non-editor DevExpress controls on top of the plain WinForms ones. SimpleButton
    /// keeps its image in ImageOptions, and every setter there calls back into UpdateImage.
    /// NavigatorBase rebuilds its row of buttons whenever a NavigatorButton's Visible changes. The
    /// buttons move the Position of whatever CurrencyManager a subclass supplies. DataNavigator
    /// gets that manager from its BindingContext and rebinds whenever the DataSource or the binding
    /// context changes.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight }
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }
    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }
    public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>
    /// This is a plain Form: LookAndFeel is stored but never read here, so no skin is painted,
    /// unlike a DevExpress XtraForm.
    /// </summary>
    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>
    /// Every overload shows the standard Windows message box, not the skinned DevExpress dialog
    /// that XtraMessageBox draws.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public class SimpleButtonImageOptions
    {
        readonly SimpleButton owner;
        Image image; int imageIndex = -1; object imageList;
        internal SimpleButtonImageOptions(SimpleButton owner) { this.owner = owner; }
        public Image Image { get => image; set { image = value; owner.UpdateImage(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; owner.UpdateImage(); } }
        public object ImageList { get => imageList; set { imageList = value; owner.UpdateImage(); } }
        public ImageLocation Location { get; set; }
    }

    /// <summary>A push button; images come from ImageOptions (or the older Image/ImageIndex/ImageList).</summary>
    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); TextImageRelation = TextImageRelation.ImageBeforeText; }
        public SimpleButtonImageOptions ImageOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public new Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public new int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }
        public new object ImageList { get => ImageOptions.ImageList; set => ImageOptions.ImageList = value; }

        internal void UpdateImage() => base.Image = ImageOptions.Image ?? ImageCollection.GetImage(ImageOptions.ImageList, ImageOptions.ImageIndex);

        /// <summary>Button turns the standard double click off; this one raises MouseDoubleClick (any mouse button).</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Clicks == 2) OnMouseDoubleClick(e);
        }
    }

    /// <summary>A button with an arrow part that opens its DropDownControl (a PopupMenu); the rest clicks.</summary>
    public class DropDownButton : SimpleButton
    {
        const int ArrowWidth = 16;
        bool suppressClick;
        public object DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public IDXMenuManager MenuManager { get; set; }

        bool OnArrow(int x) => DropDownControl != null && DropDownArrowStyle != DropDownArrowStyle.Hide && x >= Width - ArrowWidth;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            suppressClick = e.Button == MouseButtons.Left && OnArrow(e.X);
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (suppressClick) { suppressClick = false; ShowDropDown(); return; }
            base.OnClick(e);
        }

        public void ShowDropDown()
        {
            if (DropDownControl is DevExpress.XtraBars.PopupMenu menu) menu.ShowPopup(PointToScreen(new Point(0, Height)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DropDownControl == null || DropDownArrowStyle == DropDownArrowStyle.Hide) return;
            int x = Width - ArrowWidth / 2 - 4, y = Height / 2 - 2;
            e.Graphics.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - ArrowWidth - 2, 4, Width - ArrowWidth - 2, Height - 5);
        }
    }

    /// <summary>A label; with AllowHtmlString simple tags are removed, with AutoSizeMode.Vertical it wraps.</summary>
    public class LabelControl : Label
    {
        string rawText = "";
        bool allowHtml;
        LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public IStyleController StyleController { get; set; }
        public bool AllowHtmlString { get => allowHtml; set { allowHtml = value; Text = rawText; } }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        /// <summary>The shown text (tags removed when AllowHtmlString).</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                rawText = value ?? "";
                // Tags are only stripped here, with <br> turned into a line break first; they are
                // not rendered as bold, colour or other formatting, as DevExpress does with
                // AllowHtmlString.
                base.Text = allowHtml ? Regex.Replace(rawText.Replace("<br>", "\n"), "<[^>]+>", "") : rawText;
                FitHeight();
            }
        }

        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.TextOptions.HAlignment != HorzAlignment.Default) TextAlign = AppearanceObject.ToContentAlignment(Appearance.TextOptions.HAlignment);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitHeight(); }

        void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            int h = TextRenderer.MeasureText(base.Text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
            if (Height != h) Height = h;
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public IStyleController StyleController { get; set; }
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public IStyleController StyleController { get; set; }
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
    }

    public class NavigatorButton
    {
        readonly NavigatorBase owner;
        bool visible = true;
        internal NavigatorButton(NavigatorBase owner, string text) { this.owner = owner; Text = text; }
        internal string Text { get; }
        public bool Visible { get => visible; set { visible = value; owner.UpdateButtons(); } }
        public bool Enabled { get; set; } = true;
        public string Hint { get; set; } = "";
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons(NavigatorBase o)
        {
            First = new NavigatorButton(o, "|<"); PrevPage = new NavigatorButton(o, "<<"); Prev = new NavigatorButton(o, "<");
            Next = new NavigatorButton(o, ">"); NextPage = new NavigatorButton(o, ">>"); Last = new NavigatorButton(o, ">|");
            Append = new NavigatorButton(o, "+"); Remove = new NavigatorButton(o, "-");
        }
        public NavigatorButton First { get; }
        public NavigatorButton PrevPage { get; }
        public NavigatorButton Prev { get; }
        public NavigatorButton Next { get; }
        public NavigatorButton NextPage { get; }
        public NavigatorButton Last { get; }
        public NavigatorButton Append { get; }
        public NavigatorButton Remove { get; }
        internal NavigatorButton[] All => new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove };
    }

    /// <summary>A row of buttons that moves the position of a list (through its CurrencyManager).</summary>
    public abstract class NavigatorBase : Control
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        readonly Label position = new Label { AutoSize = true, Margin = new Padding(4, 6, 4, 0) };

        protected NavigatorBase()
        {
            Buttons = new NavigatorButtons(this);
            Controls.Add(panel);
            Height = 26;
            UpdateButtons();
        }

        public NavigatorButtons Buttons { get; }
        public NavigatorButtonsTextLocation TextLocation { get; set; } = NavigatorButtonsTextLocation.Center;
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public string ToolTip { get; set; } = "";
        public string ToolTipTitle { get; set; } = "";
        public ToolTipIconType ToolTipIconType { get; set; }

        protected abstract CurrencyManager Manager { get; }
        /// <summary>The current item: the list's position.</summary>
        protected virtual int Position { get => Manager.Position; set => Manager.Position = value; }
        protected virtual void RemoveCurrent() => Manager.RemoveAt(Manager.Position);

        internal void UpdateButtons()
        {
            panel.Controls.Clear();
            foreach (var b in Buttons.All)
            {
                if (!b.Visible) continue;
                var btn = new Button { Text = b.Text, Width = 30, Height = 22, Margin = new Padding(1), Enabled = b.Enabled };
                btn.Click += (s, e) => Press(b);
                panel.Controls.Add(btn);
            }
            panel.Controls.Add(position);
            ShowPosition();
        }

        void Press(NavigatorButton b)
        {
            var cm = Manager;
            if (cm == null) return;
            int page = 10;
            if (b == Buttons.First) Position = 0;
            else if (b == Buttons.Prev) Position--;
            else if (b == Buttons.Next) Position++;
            else if (b == Buttons.Last) Position = cm.Count - 1;
            else if (b == Buttons.PrevPage) Position = Math.Max(0, Position - page);
            else if (b == Buttons.NextPage) Position = Math.Min(cm.Count - 1, Position + page);
            else if (b == Buttons.Append) cm.AddNew();
            else if (b == Buttons.Remove && cm.Count > 0) RemoveCurrent();
            ShowPosition();
        }

        protected void ShowPosition()
        {
            var cm = Manager;
            position.Text = cm == null ? "" : $"{Position + 1} / {cm.Count}";
        }
    }

    /// <summary>A navigator over a DataSource (BindingSource, list, DataTable).</summary>
    public class DataNavigator : NavigatorBase
    {
        object dataSource;
        CurrencyManager manager;
        public IStyleController StyleController { get; set; }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Bind(); }
        }

        void Bind()
        {
            if (manager != null) manager.PositionChanged -= OnPositionChanged;
            manager = dataSource != null && BindingContext != null ? (CurrencyManager)BindingContext[dataSource] : null;
            if (manager != null) { manager.PositionChanged += OnPositionChanged; manager.ListChanged += OnPositionChanged; }
            ShowPosition();
        }

        void OnPositionChanged(object sender, EventArgs e) => ShowPosition();
        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); Bind(); }
        protected override CurrencyManager Manager => manager;
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>An error provider (marks controls with an error text).</summary>
    public class DXErrorProvider : ErrorProvider
    {
    }
}
