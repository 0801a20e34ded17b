// Stand-in for DevExpress.XtraLayout: a LayoutControl that places its items' controls with their captions,
// in rows and columns read from the items' designed Location/Size, one under another otherwise; hidden items
// (Visibility) take no room; a disabled item or group disables its controls on top of what the program set;
// a TabbedControlGroup is a TabControl.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class BaseItemCollection : Collection<BaseLayoutItem>
    {
        readonly BaseLayoutItem owner;
        internal BaseItemCollection(BaseLayoutItem owner) { this.owner = owner; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            if (owner is LayoutControlGroup g) item.Parent = g;
            base.InsertItem(index, item);
            owner.Changed();
        }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Changed(); }
    }
}

namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class OptionsView { public bool UseDefaultDragAndDropRendering { get; set; } }
    public class OptionsCustomizationForm { public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; } }
    public class OptionsItemText { public int TextToControlDistance { get; set; } = 5; }

    /// <summary>An element of a layout: its designed place, caption and visibility.</summary>
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = "";
        bool textVisible = true, enabled = true;
        LayoutVisibility visibility;

        public string Name { get; set; }
        public string Text { get => text; set { text = value ?? ""; Changed(); } }
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get => textVisible; set { textVisible = value; Changed(); } }
        /// <summary>
        /// Setting Location or Size here never calls Changed, so the layout is not redone until
        /// something else triggers it. In DevExpress, changing an item's size rearranges the
        /// layout.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        /// <summary>
        /// MaxSize is stored but never read by this stub, so it limits nothing. DevExpress keeps an
        /// item within its MaxSize.
        /// </summary>
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public bool AllowHotTrack { get; set; }
        /// <summary>
        /// Captions are plain Labels here, so setting this to true has no effect and any HTML tags
        /// show up as literal text. In DevExpress, setting it to true renders the caption's HTML
        /// markup.
        /// </summary>
        public bool AllowHtmlStringInCaption { get; set; }
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Changed(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed(); } }
        public LayoutControlGroup Parent { get; internal set; }
        internal LayoutControl Owner { get; set; }

        public bool IsHidden => visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization;
        internal void Changed() => Owner?.PerformLayout();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public Control Control { get => control; set { control = value; Changed(); } }
    }

    public class EmptySpaceItem : BaseLayoutItem { public EmptySpaceItem() { TextVisible = false; } }
    public class SplitterItem : BaseLayoutItem { public SplitterItem() { TextVisible = false; } }
    public class SimpleSeparator : BaseLayoutItem { public SimpleSeparator() { TextVisible = false; } }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { Items = new BaseItemCollection(this); }
        public BaseItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        /// <summary>
        /// Spacing is stored but never read, so it changes no positions here. DevExpress applies a
        /// group's Spacing around its items.
        /// </summary>
        public Utils.Padding Spacing { get; set; }
        /// <summary>
        /// A group's OptionsItemText is never read by the layout here. Each item uses only its own
        /// TextToControlDistance. In DevExpress, a group's OptionsItemText.TextToControlDistance
        /// applies to the items it holds.
        /// </summary>
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public event EventHandler Shown;
        internal void RaiseShown() => Shown?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The pages of a TabbedControlGroup (each a LayoutControlGroup).</summary>
    public class TabbedGroupsCollection : BaseItemCollection
    {
        internal TabbedGroupsCollection(TabbedControlGroup owner) : base(owner) { }
        public new LayoutControlGroup this[int index] => (LayoutControlGroup)base[index];
        internal IEnumerable<LayoutControlGroup> Groups => this.OfType<LayoutControlGroup>();
    }

    /// <summary>Tab pages, each a LayoutControlGroup; shown as a TabControl.</summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        LayoutControlGroup selected;
        internal readonly TabControl Tabs = new TabControl();
        readonly Dictionary<LayoutControlGroup, TabPage> pages = new Dictionary<LayoutControlGroup, TabPage>();

        public TabbedControlGroup()
        {
            TabPages = new TabbedGroupsCollection(this);
            Tabs.SelectedIndexChanged += (s, e) =>
            {
                var g = pages.FirstOrDefault(p => p.Value == Tabs.SelectedTab).Key;
                if (g == null || g == selected) return;
                selected = g;
                g.RaiseShown();
            };
        }

        public TabbedGroupsCollection TabPages { get; }

        public LayoutControlGroup SelectedTabPage
        {
            get => selected ?? TabPages.Groups.FirstOrDefault(p => !p.IsHidden);
            set
            {
                selected = value;
                if (value != null && pages.TryGetValue(value, out var tp) && Tabs.TabPages.Contains(tp)) Tabs.SelectedTab = tp;
            }
        }

        public int SelectedTabPageIndex
        {
            get => SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage);
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        /// <summary>Keeps one TabPage per visible group, in order; returns them.</summary>
        internal IEnumerable<KeyValuePair<LayoutControlGroup, TabPage>> SyncPages()
        {
            var visible = TabPages.Groups.Where(g => !g.IsHidden).ToList();
            foreach (var g in visible)
                if (!pages.ContainsKey(g)) pages[g] = new TabPage();
            var wanted = visible.Select(g => pages[g]).ToList();
            if (!wanted.SequenceEqual(Tabs.TabPages.Cast<TabPage>()))
            {
                Tabs.TabPages.Clear();
                foreach (var tp in wanted) Tabs.TabPages.Add(tp);
            }
            foreach (var g in visible) pages[g].Text = g.Text;
            if (selected != null && pages.TryGetValue(selected, out var sel) && Tabs.TabPages.Contains(sel) && Tabs.SelectedTab != sel) Tabs.SelectedTab = sel;
            return visible.Select(g => new KeyValuePair<LayoutControlGroup, TabPage>(g, pages[g]));
        }
    }

    /// <summary>Places the controls of the items of Root (see the file comment).</summary>
    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        const int Gap = 4, CaptionHeight = 20;
        LayoutControlGroup root;
        bool arranging, initializing;
        readonly Dictionary<BaseLayoutItem, Label> captions = new Dictionary<BaseLayoutItem, Label>();
        // The controls that a disabled item or group holds disabled, with the Enabled the program set; the tabs stay
        // enabled, as a control's Enabled reads its parent's too.
        readonly Dictionary<Control, bool> held = new Dictionary<Control, bool>();

        public LayoutControl() { AutoScroll = true; }

        public LayoutControlGroup Root { get => root; set { root = value; PerformLayout(); } }
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        /// <summary>
        /// AllowCustomization is only stored and nothing reads it, so users get no runtime layout
        /// customization whatever its value. In DevExpress, it controls whether users may customize
        /// the layout at runtime.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!initializing) Arrange();
        }

        /// <summary>Places every item's control; the controls of hidden items are hidden.</summary>
        void Arrange()
        {
            if (root == null || arranging) return;
            arranging = true;
            try
            {
                var shown = new HashSet<Control>();
                var node = Build(root);
                var area = new Rectangle(Gap - HorizontalScroll.Value, Gap - VerticalScroll.Value, ClientSize.Width - 2 * Gap, Math.Max(ClientSize.Height - 2 * Gap, node.Height));
                Place(node, this, area, shown, true);
                AutoScrollMinSize = new Size(0, node.Height + 2 * Gap);
                foreach (var item in AllItems(root))
                {
                    item.Owner = this; // hidden ones too, so that showing one lays the controls out again
                    if (item is LayoutControlItem ci && ci.Control != null && !shown.Contains(ci.Control)) ci.Control.Visible = false;
                    if (captions.TryGetValue(item, out var l) && !shown.Contains(l)) l.Visible = false;
                }
            }
            finally { arranging = false; }
        }

        static IEnumerable<BaseLayoutItem> AllItems(BaseLayoutItem item)
        {
            yield return item;
            var children = item is LayoutControlGroup g ? g.Items : item is TabbedControlGroup t ? (IEnumerable<BaseLayoutItem>)t.TabPages : Enumerable.Empty<BaseLayoutItem>();
            foreach (var c in children) foreach (var d in AllItems(c)) yield return d;
        }

        /// <summary>A leaf item, or a band of nodes stacked vertically or side by side.</summary>
        sealed class Node
        {
            public BaseLayoutItem Item;
            public List<Node> Children;
            public bool Horizontal;
            public Rectangle Designed;
            public int Height;
            public bool Stretchy;
        }

        Node Build(BaseLayoutItem item)
        {
            item.Owner = this;
            var n = new Node { Item = item, Designed = new Rectangle(item.Location, item.Size) };
            if (item is LayoutControlGroup g)
            {
                var kids = g.Items.Where(i => !i.IsHidden).Select(Build).ToList();
                foreach (var c in kids) c.Designed = new Rectangle(c.Item.Location, c.Item.Size);
                var band = Split(kids);
                n.Children = new List<Node> { band };
                n.Height = band.Height + GroupHeader(g);
                n.Stretchy = band.Stretchy;
            }
            else if (item is TabbedControlGroup t)
            {
                n.Children = t.TabPages.Groups.Where(p => !p.IsHidden).Select(Build).ToList();
                n.Height = 28 + (n.Children.Count == 0 ? 0 : n.Children.Max(c => c.Height)) + Gap;
                n.Stretchy = true;
            }
            else if (item is LayoutControlItem ci && ci.Control != null)
            {
                var c = ci.Control;
                bool singleLine = (c is BaseEdit && !(c is MemoEdit) && !(c is CheckedComboBoxEdit)) || c is ButtonBase || c is Label || c is ComboBox
                    || (c is TextBoxBase tb && !tb.Multiline);
                int caption = HasCaption(ci) && ci.TextLocation == Locations.Top ? CaptionHeight : 0;
                int designed = item.Size.Height - 2 * Gap;
                n.Stretchy = !singleLine && designed > 40 || (!singleLine && item.SizeConstraintsType != SizeConstraintsType.Custom);
                int ch = singleLine ? c.Height : Math.Max(designed - caption, 40);
                if (item.SizeConstraintsType == SizeConstraintsType.Custom && item.MinSize.Height > 0) ch = Math.Max(ch, item.MinSize.Height - caption);
                n.Height = caption + ch;
            }
            else
            {
                n.Height = item is EmptySpaceItem ? 0 : Gap;
                n.Stretchy = item is EmptySpaceItem && item.Size.Height > 40;
            }
            return n;
        }

        int GroupHeader(LayoutControlGroup g) => g != root && g.Parent != null && g.GroupBordersVisible && g.TextVisible && g.Text.Length > 0 ? CaptionHeight + Gap : 0;

        /// <summary>Cuts the nodes into bands by horizontal lines (rows), else by vertical lines (columns).</summary>
        Node Split(List<Node> nodes)
        {
            var band = new Node { Children = new List<Node>() };
            if (nodes.Count <= 1)
            {
                band.Children.AddRange(nodes);
                band.Height = nodes.Sum(x => x.Height);
                band.Stretchy = nodes.Any(x => x.Stretchy);
                return band;
            }
            var groups = Cut(nodes, r => r.Top, r => r.Bottom);
            if (groups.Count == 1)
            {
                groups = Cut(nodes, r => r.Left, r => r.Right);
                band.Horizontal = groups.Count > 1;
                if (!band.Horizontal) groups = nodes.Select(x => new List<Node> { x }).ToList();
            }
            foreach (var grp in groups)
            {
                var child = grp.Count == 1 ? grp[0] : Split(grp);
                child.Designed = grp.Select(x => x.Designed).Aggregate(Rectangle.Union);
                band.Children.Add(child);
            }
            band.Height = band.Horizontal ? band.Children.Max(x => x.Height) : band.Children.Sum(x => x.Height);
            band.Stretchy = band.Children.Any(x => x.Stretchy);
            return band;
        }

        static List<List<Node>> Cut(List<Node> nodes, Func<Rectangle, int> start, Func<Rectangle, int> end)
        {
            var sorted = nodes.OrderBy(n => start(n.Designed)).ToList();
            var result = new List<List<Node>>();
            int reach = int.MinValue;
            foreach (var n in sorted)
            {
                if (result.Count == 0 || start(n.Designed) >= reach) result.Add(new List<Node>());
                result[result.Count - 1].Add(n);
                reach = Math.Max(reach, Math.Max(end(n.Designed), start(n.Designed) + 1));
            }
            return result;
        }

        void Place(Node n, Control container, Rectangle r, HashSet<Control> shown, bool enabled)
        {
            var item = n.Item;
            enabled &= item?.Enabled ?? true;
            if (item is LayoutControlGroup g)
            {
                int header = GroupHeader(g);
                if (header > 0)
                {
                    var cap = Caption(g, container, shown);
                    cap.Font = new Font(Font, FontStyle.Bold);
                    cap.Bounds = new Rectangle(r.X, r.Y, r.Width, CaptionHeight);
                    r = new Rectangle(r.X + Gap, r.Y + header, r.Width - Gap, r.Height - header);
                }
                Place(n.Children[0], container, r, shown, enabled);
                return;
            }
            if (item is TabbedControlGroup t)
            {
                if (t.Tabs.Parent != container) container.Controls.Add(t.Tabs);
                t.Tabs.Bounds = r;
                t.Tabs.Visible = true;
                shown.Add(t.Tabs);
                var byGroup = n.Children.ToDictionary(c => c.Item);
                foreach (var kv in t.SyncPages())
                {
                    var page = kv.Value;
                    var inner = page.ClientRectangle;
                    inner.Inflate(-Gap, -Gap);
                    var child = byGroup[kv.Key];
                    Place(child, page, new Rectangle(inner.X, inner.Y, inner.Width, Math.Max(inner.Height, child.Height)), shown, enabled);
                }
                return;
            }
            if (item is LayoutControlItem ci)
            {
                if (ci.Control == null) return;
                var c = ci.Control;
                if (c.Parent != container) container.Controls.Add(c);
                var cr = r;
                if (HasCaption(ci))
                {
                    var cap = Caption(ci, container, shown);
                    cap.Enabled = enabled;
                    if (ci.TextLocation == Locations.Top)
                    {
                        cap.Bounds = new Rectangle(r.X, r.Y, r.Width, CaptionHeight);
                        cr = new Rectangle(r.X, r.Y + CaptionHeight, r.Width, r.Height - CaptionHeight);
                    }
                    else
                    {
                        int w = ci.TextAlignMode == TextAlignModeItem.CustomSize && ci.TextSize.Width > 0 ? ci.TextSize.Width
                            : Math.Min(r.Width / 2, Math.Max(ci.TextSize.Width, TextRenderer.MeasureText(ci.Text, Font).Width + 4));
                        cap.Bounds = new Rectangle(r.X, r.Y, w, Math.Min(r.Height, CaptionHeight + 2));
                        int dist = Math.Max(ci.TextToControlDistance, 2);
                        cr = new Rectangle(r.X + w + dist, r.Y, r.Width - w - dist, r.Height);
                    }
                }
                if (!n.Stretchy) cr.Height = Math.Min(cr.Height, c.Height);
                c.Bounds = new Rectangle(cr.X, cr.Y, Math.Max(cr.Width, 10), Math.Max(cr.Height, 4));
                if (!enabled && !held.ContainsKey(c)) { held[c] = c.Enabled; c.Enabled = false; }
                else if (enabled && held.TryGetValue(c, out var own) && held.Remove(c)) c.Enabled = own;
                c.Visible = true;
                shown.Add(c);
                return;
            }
            if (n.Children == null) return;
            // a band: share the room among the children
            if (n.Horizontal)
            {
                int designedTotal = n.Children.Sum(x => Math.Max(x.Designed.Width, 1));
                int x = r.X;
                for (int i = 0; i < n.Children.Count; i++)
                {
                    var ch = n.Children[i];
                    int w = i == n.Children.Count - 1 ? r.Right - x : r.Width * Math.Max(ch.Designed.Width, 1) / designedTotal;
                    Place(ch, container, new Rectangle(x, r.Y, w - (i == n.Children.Count - 1 ? 0 : Gap), r.Height), shown, enabled);
                    x += w;
                }
            }
            else
            {
                int extra = Math.Max(0, r.Height - n.Height - Gap * (n.Children.Count - 1));
                int stretchy = n.Children.Count(x => x.Stretchy);
                int y = r.Y;
                foreach (var ch in n.Children)
                {
                    int h = ch.Height + (ch.Stretchy && stretchy > 0 ? extra / stretchy : 0);
                    Place(ch, container, new Rectangle(r.X, y, r.Width, h), shown, enabled);
                    y += h + (ch.Height > 0 ? Gap : 0);
                }
            }
        }

        static bool HasCaption(BaseLayoutItem item) => item.TextVisible && !string.IsNullOrEmpty(item.Text);

        Label Caption(BaseLayoutItem item, Control container, HashSet<Control> shown)
        {
            if (!captions.TryGetValue(item, out var l)) captions[item] = l = new Label { AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
            if (l.Parent != container) container.Controls.Add(l);
            l.Text = item.Text;
            l.Visible = true;
            shown.Add(l);
            return l;
        }
    }
}
