// Stand-in for DevExpress.XtraBars (BarManager, bar items, PopupMenu) and DevExpress.XtraBars.Ribbon
// (RibbonForm, RibbonControl, pages, groups, ApplicationMenu, RibbonStatusBar): items are shown as tool strip
// buttons, menu entries or status labels; clicking one raises its ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        readonly BarItem owner;
        Image image; int imageIndex = -1, largeImageIndex = -1;
        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }
        public Image Image { get => image; set { image = value; owner.Update(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; owner.Update(); } }
        public int LargeImageIndex { get => largeImageIndex; set { largeImageIndex = value; owner.Update(); } }
    }

    /// <summary>A command shown wherever links to it are (ribbon groups, menus, status bar).</summary>
    public abstract class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        readonly List<(ToolStripItem view, object images)> views = new List<(ToolStripItem, object)>();

        protected BarItem() { ImageOptions = new BarItemImageOptions(this); }
        public string Name { get; set; }
        public int Id { get; set; }
        public Guid CategoryGuid { get; set; }
        public string Hint { get; set; } = "";
        public BarItemImageOptions ImageOptions { get; }
        public int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }
        public int LargeImageIndex { get => ImageOptions.LargeImageIndex; set => ImageOptions.LargeImageIndex = value; }
        public string Caption { get => caption; set { caption = value ?? ""; Update(); } }
        public bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }
        public event ItemClickEventHandler ItemClick;

        internal bool IsVisible => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>Raises ItemClick, as a click on a link to the item does.</summary>
        public void PerformClick() => OnClick(null);

        internal void OnClick(BarItemLink link) { if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }

        internal virtual ToolStripItem CreateView(bool inMenu, bool inStatusBar)
            => inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };

        internal ToolStripItem Show(BarItemLink link, bool inMenu, bool inStatusBar, object images)
        {
            var v = CreateView(inMenu, inStatusBar);
            v.Click += (s, e) => OnClick(link);
            views.RemoveAll(x => x.view.IsDisposed);
            views.Add((v, images));
            UpdateView(v, images);
            return v;
        }

        internal void Update() { foreach (var (v, images) in views.ToArray()) UpdateView(v, images); }

        protected virtual void UpdateView(ToolStripItem v, object images)
        {
            v.Text = caption;
            v.ToolTipText = Hint;
            v.Enabled = enabled;
            v.Visible = IsVisible;
            v.Image = ImageOptions.Image ?? ImageCollection.GetImage(images, ImageOptions.ImageIndex);
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarStaticItem : BarItem
    {
        public BarItemLinkAlignment Alignment { get; set; }
        public StringAlignment TextAlignment { get; set; }
        internal override ToolStripItem CreateView(bool inMenu, bool inStatusBar)
            => inStatusBar ? new ToolStripStatusLabel { Spring = Alignment == BarItemLinkAlignment.Right, TextAlign = ContentAlignment.MiddleLeft } : new ToolStripLabel();
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        public event EventHandler Changed;
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }
        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }

        internal void ShowIn(ToolStripItemCollection target, bool inMenu, bool inStatusBar, object images)
        {
            foreach (var link in this)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(link.Item.Show(link, inMenu, inStatusBar, images));
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>Kept by a PopupMenu: each entry becomes one of its ItemLinks.</summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) Add(i); }
        protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); links.Add(item.Item, item.BeginGroup); }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) if (!Contains(i)) Add(i); }
    }

    /// <summary>Owns bar items and menus of a form.</summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        public BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }
        public Control Form { get; set; }
        public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
        public BarItems Items { get; } = new BarItems();
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        /// <summary>
        /// BeginInit and EndInit do nothing here, while in DevExpress they hold back the manager's
        /// updates until initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The place where a BarManager's bars dock; holds no bars here, so it takes no room.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; }
        public BarManager Manager { get; set; }
    }

    /// <summary>A context menu of item links.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;
        public PopupMenu() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; }
        public void BeginInit() { }
        public void EndInit() { }

        internal ContextMenuStrip BuildMenu()
        {
            menu?.Dispose();
            menu = new ContextMenuStrip();
            ItemLinks.ShowIn(menu.Items, true, false, Ribbon?.Images ?? Manager?.Images);
            return menu;
        }

        public void ShowPopup(Point screenPoint) => BuildMenu().Show(screenPoint);
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013 }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }
    }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool ShowCaptionButton { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
    }

    /// <summary>A tool strip at the top of the form: the application menu button, then the groups of the pages.</summary>
    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(16, 16) };

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(strip);
            Height = 48;
        }

        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public BarItems Items { get; } = new BarItems();
        /// <summary>
        /// This item is never shown in this stub, whereas a DevExpress ribbon shows it as the
        /// button that minimizes and restores the ribbon.
        /// </summary>
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public object ApplicationButtonDropDownControl { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        /// <summary>
        /// RibbonStyle is only stored and the strip looks the same for every value, whereas in
        /// DevExpress it changes how the ribbon is drawn.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() => Build();

        protected override void OnCreateControl() { base.OnCreateControl(); Build(); }

        /// <summary>Fills the tool strip from the pages, groups and links.</summary>
        public void Build()
        {
            strip.Items.Clear();
            if (ApplicationButtonDropDownControl is PopupMenu app)
            {
                var button = new ToolStripDropDownButton("\u2261") { ShowDropDownArrow = false, Font = new Font(strip.Font, FontStyle.Bold) };
                button.DropDownOpening += (s, e) => button.DropDown = app.BuildMenu();
                button.DropDown = app.BuildMenu();
                strip.Items.Add(button);
            }
            var large = LargeImages ?? Images;
            // The groups of every visible page are shown together on one strip, with a bold label
            // for each page when there are several; a DevExpress ribbon instead shows page tabs
            // and only the selected page's groups.
            foreach (var page in Pages.Where(p => p.Visible))
            {
                if (Pages.Count > 1 && page.Text.Length > 0) strip.Items.Add(new ToolStripLabel(page.Text) { Font = new Font(strip.Font, FontStyle.Bold) });
                foreach (var group in page.Groups)
                {
                    if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    // Group captions (Text) are not shown, and every link uses the small Images
                    // even when LargeImages is set, whereas a DevExpress ribbon draws a caption
                    // under each group and large images for large items.
                    group.ItemLinks.ShowIn(strip.Items, false, false, Images);
                }
            }
            if (StatusBar != null) StatusBar.Build(Images);
        }
    }

    /// <summary>A status strip showing its item links (static items as labels).</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { ItemLinks.Changed += (s, e) => Build(Ribbon?.Images); }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        internal void Build(object images)
        {
            Items.Clear();
            ItemLinks.ShowIn(Items, false, true, images);
        }
    }
}
