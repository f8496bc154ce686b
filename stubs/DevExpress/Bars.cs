// Stands in for DevExpress XtraBars: a BarManager that builds a MenuStrip, ToolStrips and a StatusStrip on its form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarStaticItemSize { None, Content, Spring }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A place of an item on a bar or sub-menu.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
    }
    public class LinksInfo : ChangeList<LinkPersistInfo> { }

    /// <summary>A command; each place it shows in is a ToolStripItem that follows its Caption, Hint, Enabled and Visibility.</summary>
    public class BarItem : Component
    {
        string caption = "", hint = ""; bool enabled = true; BarItemVisibility vis;
        internal readonly List<ToolStripItem> Shown = new List<ToolStripItem>();
        public BarManager Manager { get; internal set; }
        public string Name { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// ImageIndex is only stored. The strip items made here get no image, while DevExpress
        /// draws the image at that index from the manager's image list.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        public string Caption { get { return caption; } set { caption = value ?? ""; foreach (var t in Shown) t.Text = caption; } }
        public string Hint { get { return hint; } set { hint = value ?? ""; foreach (var t in Shown) t.ToolTipText = hint; } }
        public bool Enabled { get { return enabled; } set { enabled = value; foreach (var t in Shown) t.Enabled = value; } }
        public BarItemVisibility Visibility { get { return vis; } set { vis = value; foreach (var t in Shown) t.Available = IsVisible; } }
        internal bool IsVisible { get { return vis != BarItemVisibility.Never && vis != BarItemVisibility.OnlyInCustomizing; } }
        public event ItemClickEventHandler ItemClick;
        /// <summary>Raises ItemClick on the item and on its manager.</summary>
        public void PerformClick()
        {
            if (!enabled) return;
            var e = new ItemClickEventArgs(this);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }
        /// <summary>The ToolStripItem for one place (menu = inside a menu or drop-down).</summary>
        internal ToolStripItem MakeStripItem(bool menu)
        {
            var t = CreateStripItem(menu);
            t.Text = caption; t.ToolTipText = hint; t.Enabled = enabled; t.Available = IsVisible;
            t.Click += (s, e) => PerformClick();
            Shown.Add(t);
            return t;
        }
        protected virtual ToolStripItem CreateStripItem(bool menu) { return menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton(); }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public int Width { get; set; }
        protected override ToolStripItem CreateStripItem(bool menu)
        {
            var l = new ToolStripStatusLabel { Spring = AutoSize == BarStaticItemSize.Spring };
            l.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            if (AutoSize == BarStaticItemSize.None && Width > 0) { l.AutoSize = false; l.Width = Width; }
            return l;
        }
    }

    /// <summary>A sub-menu: its links drop down.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo.Changed += (s, e) => Refill(); }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public void ClearLinks() { LinksPersistInfo.Clear(); }
        public void AddItem(BarItem item) { LinksPersistInfo.Add(new LinkPersistInfo(item)); }
        protected override ToolStripItem CreateStripItem(bool menu)
        {
            var d = menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Fill(d);
            return d;
        }
        void Fill(ToolStripDropDownItem d)
        {
            foreach (ToolStripItem old in d.DropDownItems) foreach (var l in LinksPersistInfo) l.Item?.Shown.Remove(old);
            d.DropDownItems.Clear();
            foreach (var l in LinksPersistInfo)
            {
                if (l.Item == null) continue;
                if (l.BeginGroup && d.DropDownItems.Count > 0) d.DropDownItems.Add(new ToolStripSeparator());
                d.DropDownItems.Add(l.Item.MakeStripItem(true));
            }
        }
        void Refill() { foreach (var t in Shown.OfType<ToolStripDropDownItem>()) Fill(t); }
    }

    /// <summary>
    /// These options are kept but never read by this stub, so MultiLine, UseWholeRow and
    /// DrawDragBorder change nothing on screen. In DevExpress they wrap items, stretch the bar over
    /// its row and draw the drag border.
    /// </summary>
    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
    }

    /// <summary>A menu, tool or status bar of a BarManager.</summary>
    public class Bar
    {
        public Bar() { LinksPersistInfo.Changed += (s, e) => Manager?.Rebuild(); }
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        /// <summary>
        /// CanDockStyle is never read here, and bars cannot be dragged or floated at all.
        /// DevExpress lets the user move a bar to the sides this value allows.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public bool Visible { get; set; } = true;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public void AddItem(BarItem item) { LinksPersistInfo.Add(new LinkPersistInfo(item)); }
        internal ToolStrip Strip;
    }

    /// <summary>The area at one side of the form that holds the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { Size = Size.Empty; }
        public BarDockStyle DockStyle { get; internal set; }
    }

    public class BarAndDockingController : Component
    {
        /// <summary>
        /// PaintStyleName is only stored, and this stub paints with plain Windows Forms strips
        /// whatever it holds. DevExpress switches the bars' paint style by it.
        /// </summary>
        public string PaintStyleName { get; set; } = "";
    }

    public class BarCollection : ChangeList<Bar> { internal BarManager Manager; protected override void OnAdded(Bar b) { b.Manager = Manager; } }
    public class BarItems : ChangeList<BarItem> { internal BarManager Manager; protected override void OnAdded(BarItem i) { i.Manager = Manager; } }
    public class BarDockControls : ChangeList<BarDockControl>
    {
        protected override void OnAdded(BarDockControl c)
        {
            var sides = new[] { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right };
            int i = IndexOf(c);
            if (i < sides.Length) { c.DockStyle = sides[i]; c.Dock = (DockStyle)Enum.Parse(typeof(DockStyle), sides[i].ToString()); }
        }
    }
    public class RepositoryItemCollection : ChangeList<RepositoryItem> { }

    /// <summary>Holds the bars and items of a form and puts them on it as Windows Forms strips:
    /// the main menu as a MenuStrip, the status bar as a StatusStrip, other bars as ToolStrips.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        readonly BarAndDockingController controller = new BarAndDockingController();
        Control form; Bar mainMenu, statusBar; bool initializing, built;
        public BarManager() { Bars.Manager = this; Items.Manager = this; }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public BarCollection Bars { get; } = new BarCollection();
        public BarItems Items { get; } = new BarItems();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public int MaxItemId { get; set; }
        public Control Form { get { return form; } set { form = value; if (!initializing) Rebuild(); } }
        public Bar MainMenu { get { return mainMenu; } set { mainMenu = value; if (built) Rebuild(); } }
        public Bar StatusBar { get { return statusBar; } set { statusBar = value; if (built) Rebuild(); } }
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        public BarAndDockingController GetController() { return controller; }
        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }
        public void ForceInitialize() { if (!built) Rebuild(); }

        /// <summary>(Re)creates the strips of all visible bars in the dock controls of their sides.</summary>
        internal void Rebuild()
        {
            if (form == null || initializing) return;
            built = true;
            foreach (var i in Items) i.Shown.Clear();
            foreach (var b in Bars)
            {
                if (b.Strip != null) { b.Strip.Parent?.Controls.Remove(b.Strip); b.Strip.Dispose(); b.Strip = null; }
                foreach (var l in b.LinksPersistInfo) l.Item?.Shown.Clear();
            }
            form.SuspendLayout();
            foreach (var b in Bars.Where(x => x.Visible).OrderByDescending(x => x.DockRow).ThenByDescending(x => x.DockCol))
            {
                var bar = b;
                // Bars become stock MenuStrip, StatusStrip or ToolStrip controls with hidden
                // grips, so DevExpress's own bar painting, customization menus and drag-docking
                // are absent. AllowCustomization and AllowQuickCustomization are never read in
                // this stub.
                ToolStrip s = b == statusBar ? new StatusStrip() : b == mainMenu ? new MenuStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                s.Text = b.Text;
                s.Dock = b.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : b.DockStyle == BarDockStyle.Left ? DockStyle.Left : b.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                foreach (var l in b.LinksPersistInfo)
                {
                    if (l.Item == null) continue;
                    if (l.BeginGroup && s.Items.Count > 0) s.Items.Add(new ToolStripSeparator());
                    s.Items.Add(l.Item.MakeStripItem(s is MenuStrip));
                }
                var dock = DockControls.FirstOrDefault(d => d.DockStyle == b.DockStyle && !d.IsDisposed);
                (dock ?? form).Controls.Add(s);
                b.Strip = s;
                if (dock != null) s.SizeChanged += (x, e) => Fit(dock);
            }
            foreach (var d in DockControls) Fit(d);
            form.ResumeLayout(true);
        }

        /// <summary>A dock control is as high (wide) as the strips in it.</summary>
        static void Fit(BarDockControl d)
        {
            var strips = d.Controls.OfType<ToolStrip>().ToList();
            if (d.DockStyle == BarDockStyle.Top || d.DockStyle == BarDockStyle.Bottom) d.Height = strips.Sum(x => x.Height);
            else d.Width = strips.Sum(x => x.Width);
        }
    }
}
