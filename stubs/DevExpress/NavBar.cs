// Stands in for DevExpress XtraNavBar: a panel of group headers, each showing its items as links.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Builds a navigation panel out of WinForms child controls: each visible group gets a flat
    /// Button header, and under it the group's visible item links become LinkLabels stacked top to
    /// bottom, with item images painted to their left in OnPaint. Changes to captions, visibility,
    /// images, expansion, appearances or the collections flow through NavElement.Changed and the
    /// ChangeList events into UpdateView, which lays everything out again; BeginInit suppresses
    /// this until EndInit. The header and link controls are cached per group or link and are hidden
    /// when not shown, but never removed. In the pane styles only the active group shows its links
    /// and a header click makes that group active; in the other styles each expanded group shows
    /// its links and a header click toggles its expansion.
    /// </summary>
    public enum NavBarViewKind { Default, FlatView, ExplorerBarView, NavigationPane, SkinExplorerBarView, SkinNavigationPane }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
        public NavBarItem Item { get { return Link.Item; } }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavElement : Component
    {
        string caption = ""; bool visible = true; Image small;
        internal NavBarControl NavBar;
        internal void Changed() { NavBar?.UpdateView(); }
        public string Name { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public Image SmallImage { get { return small; } set { small = value; Changed(); } }
        public Image LargeImage { get; set; }
    }

    public class NavBarItem : NavElement
    {
        bool enabled = true;
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseLinkClicked(NavBarLinkEventArgs e) { LinkClicked?.Invoke(this, e); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public string Caption { get { return Item.Caption; } }
        public bool Visible { get { return Item.Visible; } }
    }

    public class NavLinkCollection : ChangeList<NavBarItemLink>
    {
        internal NavBarGroup Group;
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item); Add(l); return l; }
        protected override void OnAdded(NavBarItemLink l) { l.Group = Group; }
    }

    public class NavBarGroup : NavElement
    {
        bool expanded;
        public NavBarGroup() { ItemLinks.Group = this; ItemLinks.Changed += (s, e) => Changed(); Appearance.Changed += (s, e) => Changed(); }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        public bool Expanded { get { return expanded; } set { expanded = value; Changed(); } }
        public NavLinkCollection ItemLinks { get; } = new NavLinkCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class NavGroupCollection : ChangeList<NavBarGroup> { internal NavBarControl NavBar; protected override void OnAdded(NavBarGroup g) { g.NavBar = NavBar; } }
    public class NavItemCollection : ChangeList<NavBarItem> { internal NavBarControl NavBar; protected override void OnAdded(NavBarItem i) { i.NavBar = NavBar; } }

    public class NavBarAppearances
    {
        public AppearanceObject Background { get; } = new AppearanceObject();
        public AppearanceObject GroupBackground { get; } = new AppearanceObject();
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject();
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
    }

    /// <summary>Shows its visible groups as header buttons; under the active group (NavigationPane) or each expanded group
    /// come its visible items as links. Clicking a link raises the item's and the control's LinkClicked.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        readonly Dictionary<object, Control> views = new Dictionary<object, Control>();
        NavBarGroup active; bool initializing;
        public NavBarControl()
        {
            AutoScroll = true;
            Groups.NavBar = this; Items.NavBar = this;
            Groups.Changed += (s, e) => UpdateView();
            Items.Changed += (s, e) => UpdateView();
            Appearance.Background.Changed += (s, e) => Invalidate();
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
        public NavGroupCollection Groups { get; } = new NavGroupCollection();
        public NavItemCollection Items { get; } = new NavItemCollection();
        public NavBarAppearances Appearance { get; } = new NavBarAppearances();
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        /// <summary>
        /// Only the two navigation-pane kinds change what happens here (one active group instead of
        /// expandable groups); every other kind gets the same layout, whereas DevExpress draws each
        /// view kind in its own style.
        /// </summary>
        public NavBarViewKind PaintStyleKind { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }
        public string ContentButtonHint { get; set; }
        public event NavBarLinkEventHandler LinkClicked;
        public NavBarGroup ActiveGroup
        {
            get { return active != null && active.Visible && Groups.Contains(active) ? active : Groups.FirstOrDefault(g => g.Visible); }
            set { active = value; UpdateView(); }
        }
        bool IsPane { get { return PaintStyleKind == NavBarViewKind.NavigationPane || PaintStyleKind == NavBarViewKind.SkinNavigationPane; } }

        /// <summary>What clicking a link does.</summary>
        public void ClickLink(NavBarItemLink link)
        {
            if (!link.Item.Enabled) return;
            var e = new NavBarLinkEventArgs(link);
            link.Item.RaiseLinkClicked(e);
            LinkClicked?.Invoke(this, e);
        }

        Control ViewOf(NavBarGroup g)
        {
            Control c;
            if (views.TryGetValue(g, out c)) return c;
            var b = new Button { FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText, Height = 28 };
            b.Click += (s, e) => { if (IsPane) ActiveGroup = g; else g.Expanded = !g.Expanded; };
            views[g] = b; Controls.Add(b);
            return b;
        }
        Control ViewOf(NavBarItemLink l)
        {
            Control c;
            if (views.TryGetValue(l, out c)) return c;
            var k = new LinkLabel { AutoSize = false, Height = 22, Padding = new Padding(0, 4, 0, 0), BackColor = Color.Transparent };
            k.LinkClicked += (s, e) => ClickLink(l);
            views[l] = k; Controls.Add(k);
            return k;
        }

        /// <summary>Lays the headers and links out again after a change.</summary>
        internal void UpdateView()
        {
            if (initializing) return;
            SuspendLayout();
            var shown = new HashSet<Control>();
            int y = AutoScrollPosition.Y, w = ClientSize.Width;
            var act = ActiveGroup;
            foreach (var g in Groups)
            {
                if (!g.Visible) continue;
                var h = ViewOf(g);
                h.Text = g.Caption; ((Button)h).Image = g.SmallImage;
                if (Appearance.GroupHeader.Options.UseBackColor) h.BackColor = Appearance.GroupHeader.BackColor;
                if (g.Appearance.Options.UseFont && g.Appearance.Font != null) h.Font = g.Appearance.Font;
                h.SetBounds(0, y, w, h.Height); y += h.Height; shown.Add(h);
                if (IsPane ? g != act : !g.Expanded) continue;
                foreach (var l in g.ItemLinks)
                {
                    l.Item.NavBar = this;
                    if (!l.Item.Visible) continue;
                    var k = (LinkLabel)ViewOf(l);
                    k.Text = l.Item.Caption; k.Enabled = l.Item.Enabled;
                    k.LinkArea = new LinkArea(0, k.Text.Length);
                    int x = 4 + (l.Item.SmallImage != null ? l.Item.SmallImage.Width + 8 : 10);   // the image is painted left of the link (OnPaint)
                    k.SetBounds(x, y, w - x, k.Height); y += k.Height; shown.Add(k);
                }
                y += 4;
            }
            foreach (var c in views.Values) c.Visible = shown.Contains(c);
            ResumeLayout();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); UpdateView(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var kv in views)
            {
                var l = kv.Key as NavBarItemLink; var img = l?.Item.SmallImage;
                if (img != null && kv.Value.Visible) e.Graphics.DrawImage(img, 6, kv.Value.Top + (kv.Value.Height - img.Height) / 2, img.Width, img.Height);
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!Appearance.Background.FillBackground(e.Graphics, ClientRectangle)) base.OnPaintBackground(e);
        }
        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; UpdateView(); }
    }
}
