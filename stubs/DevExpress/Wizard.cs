// Stand-in for DevExpress.XtraWizard: a WizardControl shows one page at a time with Help, Back, Next (Finish on
// the last page) and Cancel buttons and raises SelectedPageChanging and the button events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }
    public enum Direction { Forward, Backward }

    public class WizardPageChangingEventArgs : EventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        /// <summary>The page that will be shown; a handler may put another page here.</summary>
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
        public bool Cancel { get; set; }
    }
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardButtonClickEventArgs : EventArgs
    {
        public WizardButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }
    public delegate void WizardButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);

    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; }
        public override string Text { get => base.Text; set { base.Text = value; (Parent as WizardControl)?.ShowHeader(); } }
    }

    public class WizardPage : BaseWizardPage
    {
        string description = "";
        public string DescriptionText { get => description; set { description = value ?? ""; (Parent as WizardControl)?.ShowHeader(); } }
    }

    /// <summary>
    /// Welcome and completion pages are plain pages here, with no text or layout of their own,
    /// unlike DevExpress, which draws them as exterior pages with their own introduction and finish
    /// text.
    /// </summary>
    public class WelcomeWizardPage : BaseWizardPage { }
    public class CompletionWizardPage : BaseWizardPage { }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, BaseWizardPage item) { base.InsertItem(index, item); owner.OnPageAdded(item); }
    }

    /// <summary>Pages shown one at a time between a header (page title) and a row of buttons.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 52, BackColor = SystemColors.Window };
        readonly Label title = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(SystemFonts.DefaultFont.FontFamily, 11f, FontStyle.Bold), Padding = new Padding(8, 4, 0, 0) };
        readonly Label description = new Label { Dock = DockStyle.Fill, Padding = new Padding(16, 2, 0, 0) };
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
        readonly Button help = new Button { Text = "Help" }, back = new Button { Text = "< Back" }, next = new Button { Text = "Next >" }, cancel = new Button { Text = "Cancel" };
        BaseWizardPage selected;
        bool helpVisible = true;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;
            header.Controls.Add(description);
            header.Controls.Add(title);
            buttons.Controls.AddRange(new Control[] { cancel, next, back });
            help.Anchor = AnchorStyles.Left;
            buttons.Controls.Add(help);
            buttons.SetFlowBreak(back, false);
            Controls.Add(buttons);
            Controls.Add(header);
            back.Click += (s, e) => GoBack();
            next.Click += (s, e) => { if (IsLastPage) Finish(); else GoNext(); };
            cancel.Click += (s, e) => CancelWizard();
            help.Click += (s, e) => HelpClick?.Invoke(this, new WizardButtonClickEventArgs(selected));
            UpdateButtons();
        }

        public WizardPageCollection Pages { get; }
        /// <summary>
        /// The style is only stored here and changes nothing on screen, unlike DevExpress, where it
        /// switches the wizard between its Wizard97 and Aero layouts.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public bool HelpVisible { get => helpVisible; set { helpVisible = value; help.Visible = value; } }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardButtonClickEventHandler NextClick;
        public event WizardButtonClickEventHandler PrevClick;
        public event WizardButtonClickEventHandler HelpClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        bool IsLastPage => Pages.IndexOf(selected) == Pages.Count - 1;

        public BaseWizardPage SelectedPage
        {
            get => selected;
            set
            {
                if (value == null || value == selected) return;
                if (selected == null) { Show(value); return; }
                ChangeTo(value, Pages.IndexOf(value) >= Pages.IndexOf(selected) ? Direction.Forward : Direction.Backward);
            }
        }

        internal void OnPageAdded(BaseWizardPage page)
        {
            page.Visible = false;
            if (page.Parent != this) Controls.Add(page);
            if (selected == null) Show(page);
            else UpdateButtons();
        }

        void ChangeTo(BaseWizardPage page, Direction direction)
        {
            var e = new WizardPageChangingEventArgs(selected, page, direction);
            SelectedPageChanging?.Invoke(this, e);
            if (!e.Cancel && e.Page != null) Show(e.Page);
        }

        void Show(BaseWizardPage page)
        {
            if (page.Parent != this) Controls.Add(page);
            foreach (var p in Pages) if (p != page) p.Visible = false;
            selected = page;
            page.Visible = true;
            page.BringToFront();
            ShowHeader();
            UpdateButtons();
        }

        internal void ShowHeader()
        {
            title.Text = selected?.Text ?? "";
            description.Text = (selected as WizardPage)?.DescriptionText ?? "";
        }

        void UpdateButtons()
        {
            int i = Pages.IndexOf(selected);
            back.Enabled = i > 0;
            next.Enabled = i >= 0;
            next.Text = IsLastPage ? "Finish" : "Next >";
            help.Visible = helpVisible;
        }

        public void GoNext()
        {
            int i = Pages.IndexOf(selected);
            var e = new WizardButtonClickEventArgs(selected);
            NextClick?.Invoke(this, e);
            if (!e.Handled && i >= 0 && i < Pages.Count - 1) ChangeTo(Pages[i + 1], Direction.Forward);
        }

        public void GoBack()
        {
            int i = Pages.IndexOf(selected);
            var e = new WizardButtonClickEventArgs(selected);
            PrevClick?.Invoke(this, e);
            if (!e.Handled && i > 0) ChangeTo(Pages[i - 1], Direction.Backward);
        }

        void Finish()
        {
            var e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            var form = FindForm();
            if (!e.Cancel && form != null && form.DialogResult == DialogResult.None) { form.DialogResult = DialogResult.OK; if (!form.Modal) form.Close(); }
        }

        void CancelWizard()
        {
            var e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            var form = FindForm();
            if (!e.Cancel && form != null) { form.DialogResult = DialogResult.Cancel; if (!form.Modal) form.Close(); }
        }

        public void BeginInit() { }
        public void EndInit() { if (selected == null && Pages.Count > 0) Show(Pages[0]); }
    }
}
