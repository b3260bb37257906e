// Stands in for the DevExpress control library: DevExpress.XtraBars.Ribbon (+ .ViewInfo, .Gallery),
// the ribbon as a tab control of pages whose groups hold their items' controls, the backstage view as a pane
// of buttons beside the selected tab's content, and the gallery as a scrolling grid of images.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { Default, Large }
    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }
    public enum RibbonControlColorScheme { Default, Yellow }

    public class RibbonForm : XtraForm
    {
        public bool AutoHideRibbon { get; set; }
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>The ribbon: one tab per page; each group a captioned box of its items' controls.</summary>
    public class RibbonControl : TabControl, ISupportInitialize
    {
        private bool initializing;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 118;
            Items = new List<BarItem>();
            ExpandCollapseItem = new BarButtonItem();
            Pages = new DXCollection<RibbonPage>();
            Pages.Changed = Rebuild;
            RepositoryItems = new RepositoryItemCollection();
            Toolbar = new RibbonQuickAccessToolbar();
        }

        public BarButtonItem ExpandCollapseItem { get; private set; }
        public List<BarItem> Items { get; private set; }
        public DXCollection<RibbonPage> Pages { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// ShowApplicationButton, ShowExpandCollapseButton, ShowToolbarCustomizeItem and
        /// ToolbarLocation are only stored in this stub, and nothing on the tabs changes with them;
        /// DevExpress shows or hides those parts of the ribbon by them.
        /// </summary>
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        private object applicationButtonDropDownControl;
        private bool rebuilding;

        /// <summary>
        /// The backstage view the application button opens: a first "File" tab; while it is
        /// selected the view covers the form below the ribbon.
        /// </summary>
        public object ApplicationButtonDropDownControl
        {
            get { return applicationButtonDropDownControl; }
            set { applicationButtonDropDownControl = value; Rebuild(); if (TabPages.Count > 1) SelectedIndex = 1; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            Control backstage = applicationButtonDropDownControl as Control;
            if (backstage == null || Parent == null || rebuilding) return;
            if (backstage.Parent != Parent) { Parent.Controls.Add(backstage); backstage.Dock = DockStyle.Fill; }
            backstage.Visible = SelectedIndex == 0;
            if (backstage.Visible) backstage.BringToFront();
        }

        /// <summary>Lays the pages, groups and item links out again: a group's items go in columns, small ones three high.</summary>
        internal void Rebuild()
        {
            if (initializing) return;
            rebuilding = true;
            int selected = SelectedIndex;
            foreach (TabPage old in TabPages) old.Dispose();
            TabPages.Clear();
            if (applicationButtonDropDownControl != null) TabPages.Add(new TabPage("File"));
            foreach (RibbonPage page in Pages)
            {
                page.Ribbon = this;
                TabPage tab = new TabPage(page.Text) { BackColor = SystemColors.Control };
                page.View = tab;
                int x = 2, height = Height - 34;
                foreach (RibbonPageGroup group in page.Groups)
                {
                    group.Page = page;
                    GroupBox box = new GroupBox { Text = group.Text, Location = new Point(x, 0), Height = height };
                    group.View = box;
                    int cx = 6, cy = 16, colWidth = 0;
                    foreach (BarItem item in group.ItemLinks)
                    {
                        Control c = item.CreateControl();
                        Size s = c.AutoSize ? c.PreferredSize : c.Size;
                        if (cy > 16 && (cy + s.Height > height - 4 || group.ItemLinks.BeginsGroup(item))) { cx += colWidth + 6; cy = 16; colWidth = 0; }
                        c.Location = new Point(cx, cy);
                        box.Controls.Add(c);
                        cy += s.Height + 2;
                        colWidth = Math.Max(colWidth, s.Width);
                    }
                    box.Width = Math.Max(cx + colWidth + 8, TextRenderer.MeasureText(group.Text ?? "", box.Font).Width + 16);
                    tab.Controls.Add(box);
                    x += box.Width + 4;
                }
                TabPages.Add(tab);
            }
            if (selected >= 0 && selected < TabPages.Count) SelectedIndex = selected;
            rebuilding = false;
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }
    }

    public class RibbonPage : Component
    {
        private string text;
        internal RibbonControl Ribbon;
        internal TabPage View;

        public RibbonPage()
        {
            Groups = new DXCollection<RibbonPageGroup>();
            Groups.Changed = delegate { if (Ribbon != null) Ribbon.Rebuild(); };
        }

        public DXCollection<RibbonPageGroup> Groups { get; private set; }
        public string Name { get; set; }
        public string Text { get { return text; } set { text = value; if (View != null) View.Text = value; } }
    }

    public class RibbonPageGroup : Component
    {
        private string text;
        internal RibbonPage Page;
        internal GroupBox View;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection();
            ItemLinks.Changed = delegate { if (Page != null && Page.Ribbon != null) Page.Ribbon.Rebuild(); };
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public string Name { get; set; }
        public bool ShowCaptionButton { get; set; }
        public string Text { get { return text; } set { text = value; if (View != null) View.Text = value; } }
    }

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItem item) { Item = item; }
        internal BackstageViewItem Item { get; private set; }
    }
    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    /// <summary>The backstage view: a pane of item buttons on the left, the selected tab's content on the right.</summary>
    public class BackstageViewControl : Control
    {
        private readonly ToolStrip pane;
        private BackstageViewTabItem selectedTab;

        public BackstageViewControl()
        {
            pane = new ToolStrip { Dock = DockStyle.Left, LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow, GripStyle = ToolStripGripStyle.Hidden,
                AutoSize = false, Width = 150, RenderMode = ToolStripRenderMode.System, ImageScalingSize = new Size(32, 32) };
            Controls.Add(pane);
            Items = new DXCollection<BackstageViewItem>();
            Items.Changed = RebuildPane;
        }

        public DXCollection<BackstageViewItem> Items { get; private set; }
        public RibbonControlColorScheme ColorScheme { get; set; }
        public int LeftPaneMinWidth { get { return pane.Width; } set { pane.Width = value; } }

        public BackstageViewTabItem SelectedTab
        {
            get { return selectedTab; }
            set
            {
                selectedTab = value;
                foreach (BackstageViewItem i in Items)
                {
                    BackstageViewTabItem tab = i as BackstageViewTabItem;
                    if (tab == null) continue;
                    tab.selected = tab == value;
                    if (tab.View != null) ((ToolStripButton)tab.View).Checked = tab.selected;
                    // The content shows once the view is on a form, not while it is being built.
                    if (tab.ContentControl != null && IsHandleCreated) tab.ContentControl.Visible = tab.selected;
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SelectedTab = selectedTab;
        }

        public int SelectedTabIndex
        {
            get { return TabItems().IndexOf(selectedTab); }
            set { List<BackstageViewTabItem> tabs = TabItems(); if (value >= 0 && value < tabs.Count) SelectedTab = tabs[value]; }
        }

        private List<BackstageViewTabItem> TabItems()
        {
            List<BackstageViewTabItem> tabs = new List<BackstageViewTabItem>();
            foreach (BackstageViewItem i in Items) if (i is BackstageViewTabItem) tabs.Add((BackstageViewTabItem)i);
            return tabs;
        }

        private void RebuildPane()
        {
            pane.Items.Clear();
            foreach (BackstageViewItem i in Items)
            {
                i.Owner = this;
                i.View = i.CreateView();
                i.Sync();
                pane.Items.Add(i.View);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == pane) return;
            e.Control.Dock = DockStyle.Fill;
            e.Control.Visible = selectedTab != null && selectedTab.ContentControl == e.Control;
            pane.SendToBack();
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            pane.Invalidate();
        }
    }

    public class BackstageViewItem : Component
    {
        private string caption;
        private bool enabled = true;
        private Image glyph;
        internal BackstageViewControl Owner;
        internal ToolStripItem View;

        public string Caption { get { return caption; } set { caption = value; Sync(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Sync(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Sync(); } }
        public string Name { get; set; }

        internal virtual ToolStripItem CreateView()
        {
            ToolStripButton b = new ToolStripButton { TextImageRelation = TextImageRelation.ImageBeforeText, ImageScaling = ToolStripItemImageScaling.None,
                TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft };
            b.Click += delegate { OnClick(); };
            return b;
        }

        internal virtual void OnClick() { }

        internal virtual void Sync()
        {
            if (View == null) return;
            View.Text = caption;
            View.Enabled = enabled;
            View.Image = glyph;
        }
    }

    public class BackstageViewTabItem : BackstageViewItem
    {
        internal bool selected;
        public BackstageViewClientControl ContentControl { get; set; }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; if (value && Owner != null) Owner.SelectedTab = this; }
        }

        internal override void OnClick() { if (Owner != null) Owner.SelectedTab = this; }
    }

    public class BackstageViewButtonItem : BackstageViewItem
    {
        public BackstageViewButtonItem()
        {
            AppearanceDisabled = new AppearanceObject();
            AppearanceDisabled.Changed += delegate { Sync(); };
        }

        public AppearanceObject AppearanceDisabled { get; private set; }
        /// <summary>
        /// Only stored in this stub, so a click leaves the backstage view open; in DevExpress an
        /// item with this set also closes the backstage view when clicked.
        /// </summary>
        public bool CloseBackstageViewOnClick { get; set; }
        /// <summary>The backstage view that shows this item.</summary>
        public Control Control { get { return Owner; } }
        public event BackstageViewItemEventHandler ItemClick;

        internal override void OnClick() { if (ItemClick != null) ItemClick(this, new BackstageViewItemEventArgs(this)); }

        internal override void Sync()
        {
            base.Sync();
            if (View != null && !Enabled && AppearanceDisabled.Font != null) View.Font = AppearanceDisabled.Font;
        }
    }

    public class BackstageViewItemSeparator : BackstageViewItem
    {
        internal override ToolStripItem CreateView() { return new ToolStripSeparator(); }
    }

    public class BackstageViewClientControl : Panel
    {
        public BackstageViewClientControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public class GalleryItem
    {
        public Image Image { get; set; }
        public object Tag { get; set; }
        internal Rectangle Bounds;
    }

    public class GalleryItemGroup
    {
        public GalleryItemGroup() { Items = new List<GalleryItem>(); }
        public List<GalleryItem> Items { get; private set; }
    }

    /// <summary>What a gallery control shows and how.</summary>
    public class GalleryControlGallery
    {
        internal GalleryControlGallery(GalleryControl owner)
        {
            Groups = new DXCollection<GalleryItemGroup>();
            Groups.Changed = owner.Invalidate;
            ImageSize = new Size(32, 32);
        }

        public DXCollection<GalleryItemGroup> Groups { get; private set; }
        public bool DrawImageBackground { get; set; }
        public bool FixedHoverImageSize { get; set; }
        public bool FixedImageSize { get; set; }
        public Size HoverImageSize { get; set; }
        public Size ImageSize { get; set; }
        /// <summary>
        /// Only stored in this stub, whose items have no checked state and are not checked by a
        /// click; DevExpress lets a click check items when the mode is Multiple.
        /// </summary>
        public Gallery.ItemCheckMode ItemCheckMode { get; set; }
        public ImageLayoutMode ItemImageLayout { get; set; }
        /// <summary>
        /// Only stored in this stub, which draws no captions at all; DevExpress draws each group's
        /// caption above its items when this is true.
        /// </summary>
        public bool ShowGroupCaption { get; set; }
    }

    /// <summary>A scrolling grid of the gallery's item images.</summary>
    public class GalleryControl : ScrollableControl, ISupportInitialize
    {
        private const int Gap = 6;

        public GalleryControl()
        {
            Gallery = new GalleryControlGallery(this);
            AutoScroll = true;
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
        }

        public GalleryControlGallery Gallery { get; private set; }
        public int DesignGalleryGroupIndex { get; set; }
        public int DesignGalleryItemIndex { get; set; }

        public RibbonHitInfo CalcHitInfo(Point point)
        {
            Layout();
            Point p = new Point(point.X - AutoScrollPosition.X, point.Y - AutoScrollPosition.Y);
            foreach (GalleryItemGroup g in Gallery.Groups)
                foreach (GalleryItem i in g.Items)
                    if (i.Bounds.Contains(p)) return new RibbonHitInfo(point, i);
            return new RibbonHitInfo(point, null);
        }

        private Size ItemSize(GalleryItem i)
        {
            if (Gallery.FixedImageSize || i.Image == null) return Gallery.ImageSize;
            return i.Image.Size;
        }

        /// <summary>Places the items in rows that wrap at the control's width.</summary>
        private new void Layout()
        {
            int x = Gap, y = Gap, rowHeight = 0, width = ClientSize.Width;
            foreach (GalleryItemGroup g in Gallery.Groups)
            {
                foreach (GalleryItem i in g.Items)
                {
                    Size s = ItemSize(i);
                    if (x > Gap && x + s.Width + Gap > width) { x = Gap; y += rowHeight + Gap; rowHeight = 0; }
                    i.Bounds = new Rectangle(x, y, s.Width, s.Height);
                    x += s.Width + Gap;
                    rowHeight = Math.Max(rowHeight, s.Height);
                }
                if (x > Gap) { x = Gap; y += rowHeight + Gap; rowHeight = 0; }
            }
            Size min = new Size(0, y);
            if (AutoScrollMinSize != min) AutoScrollMinSize = min;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Layout();
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            foreach (GalleryItemGroup g in Gallery.Groups)
                foreach (GalleryItem i in g.Items)
                    if (i.Image != null) e.Graphics.DrawImage(i.Image, i.Bounds);
        }

        protected override void OnMouseDown(MouseEventArgs e) { Focus(); base.OnMouseDown(e); }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
    }

    /// <summary>The client area of a gallery control; the gallery control itself draws the items here.</summary>
    public class GalleryControlClient : Control
    {
        public GalleryControl GalleryControl { get; set; }
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class RibbonHitInfo
    {
        internal RibbonHitInfo(Point hitPoint, DevExpress.XtraBars.Ribbon.GalleryItem item) { HitPoint = hitPoint; GalleryItem = item; }
        public Point HitPoint { get; private set; }
        public DevExpress.XtraBars.Ribbon.GalleryItem GalleryItem { get; private set; }
        public bool InGalleryItem { get { return GalleryItem != null; } }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ItemCheckMode { None, Multiple }
}
