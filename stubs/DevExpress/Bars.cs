// Stands in for the DevExpress control library: DevExpress.XtraBars, the bar items and their
// manager, shown as WinForms buttons, check buttons and hosted editors in ribbon groups and as menu
// items in menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// The library's BarItemVisibility also has OnlyInCustomizing and OnlyInRuntime; only these two
    /// are declared here, and any value other than Never leaves every view of the item visible.
    /// </summary>
    public enum BarItemVisibility { Always, Never }
    public enum BarItemEventFireMode { Default, Immediate }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command shown by every ribbon group (as a control) and menu (as a menu item) that links it.</summary>
    public class BarItem : Component
    {
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private SuperToolTip superTip;
        private readonly List<Control> controls = new List<Control>();
        private readonly List<ToolStripItem> menuItems = new List<ToolStripItem>();
        private static readonly ToolTip toolTip = new ToolTip();

        public string Caption { get { return caption; } set { caption = value; SyncAll(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; SyncAll(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; SyncAll(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; SyncAll(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        /// <summary>A new control showing this item in a ribbon group.</summary>
        internal Control CreateControl()
        {
            controls.RemoveAll(old => old.IsDisposed);
            Control c = NewControl();
            c.MouseDown += delegate(object s, MouseEventArgs e) { if (e.Button == MouseButtons.Left) RaiseItemPress(); };
            controls.Add(c);
            Sync(c);
            return c;
        }

        /// <summary>A new menu item showing this item in a menu.</summary>
        internal ToolStripItem CreateMenuItem()
        {
            menuItems.RemoveAll(old => old.IsDisposed);
            ToolStripItem m = NewMenuItem();
            m.MouseDown += delegate(object s, MouseEventArgs e) { if (e.Button == MouseButtons.Left) RaiseItemPress(); };
            menuItems.Add(m);
            SyncMenuItem(m);
            return m;
        }

        internal virtual Control NewControl()
        {
            Button b = new Button { FlatStyle = FlatStyle.Flat, AutoSize = true, TextImageRelation = TextImageRelation.ImageAboveText };
            b.FlatAppearance.BorderSize = 0;
            b.Click += delegate { OnViewClick(b); };
            return b;
        }

        internal virtual ToolStripItem NewMenuItem()
        {
            ToolStripMenuItem m = new ToolStripMenuItem();
            m.Click += delegate { OnViewClick(null); };
            return m;
        }

        internal virtual void OnViewClick(Control view) { RaiseItemClick(); }

        internal virtual void Sync(Control c)
        {
            c.Text = caption;
            c.Enabled = enabled;
            c.Visible = visibility != BarItemVisibility.Never;
            toolTip.SetToolTip(c, superTip != null ? superTip.Text : null);
        }

        internal virtual void SyncMenuItem(ToolStripItem m)
        {
            m.Text = caption;
            m.Enabled = enabled;
            m.Visible = visibility != BarItemVisibility.Never;
            m.ToolTipText = superTip != null ? superTip.Text : null;
        }

        internal void SyncAll()
        {
            foreach (Control c in controls) Sync(c);
            foreach (ToolStripItem m in menuItems) SyncMenuItem(m);
        }

        internal void RaiseItemClick() { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); }
        internal void RaiseItemPress() { if (ItemPress != null) ItemPress(this, new ItemClickEventArgs(this)); }
    }

    public class BarButtonItem : BarItem
    {
        private Image largeGlyph;
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; SyncAll(); } }
        /// <summary>
        /// RibbonStyle is only stored in this stub: every ribbon view is the same flat button with
        /// the large glyph above the caption, whereas the library uses this value to choose between
        /// large and small display of the item in a ribbon group.
        /// </summary>
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        /// <summary>A popup shown under the button when it is clicked.</summary>
        public PopupControlContainer DropDownControl { get; set; }

        internal override void OnViewClick(Control view)
        {
            base.OnViewClick(view);
            if (DropDownControl != null && view != null)
                DropDownControl.ShowPopup(view.PointToScreen(new Point(0, view.Height)));
        }

        internal override void Sync(Control c)
        {
            base.Sync(c);
            ((ButtonBase)c).Image = largeGlyph;
        }

        internal override void SyncMenuItem(ToolStripItem m)
        {
            base.SyncMenuItem(m);
            m.Image = largeGlyph;
        }
    }

    /// <summary>A button that stays down while checked; a click toggles it.</summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                SyncAll();
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        internal override Control NewControl()
        {
            CheckBox b = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, FlatStyle = FlatStyle.Flat };
            b.Click += delegate { OnViewClick(b); };
            return b;
        }

        internal override void OnViewClick(Control view) { Checked = !Checked; base.OnViewClick(view); }

        internal override void Sync(Control c) { base.Sync(c); ((CheckBox)c).Checked = isChecked; }
        internal override void SyncMenuItem(ToolStripItem m) { base.SyncMenuItem(m); ((ToolStripMenuItem)m).Checked = isChecked; }
    }

    /// <summary>A drop-down that shows the items it links as a menu.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(); }
        public BarItemLinkCollection ItemLinks { get; private set; }

        internal override void OnViewClick(Control view)
        {
            base.OnViewClick(view);
            ContextMenuStrip menu = new ContextMenuStrip();
            ItemLinks.AddMenuItems(menu.Items);
            menu.Closed += delegate { menu.BeginInvoke((Action)menu.Dispose); };
            menu.Show(view, new Point(0, view.Height));
        }

        private Image largeGlyph;
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; SyncAll(); } }

        internal override void Sync(Control c) { base.Sync(c); c.Text = Caption + " \u25be"; ((ButtonBase)c).Image = largeGlyph; }

        internal override ToolStripItem NewMenuItem()
        {
            ToolStripMenuItem m = new ToolStripMenuItem();
            m.DropDownItems.Add(new ToolStripSeparator());
            m.DropDownOpening += delegate { m.DropDownItems.Clear(); ItemLinks.AddMenuItems(m.DropDownItems); };
            return m;
        }
    }

    /// <summary>An editor (made from its RepositoryItem) on a bar, with its caption beside it.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private bool syncing;
        private readonly List<BaseEdit> editors = new List<BaseEdit>();

        public bool AllowRightClickInMenu { get; set; }
        /// <summary>
        /// CaptionAlignment is only stored in this stub, and the caption label is always placed to
        /// the left of the editor, whereas the library positions the caption according to this
        /// value.
        /// </summary>
        public HorzAlignment CaptionAlignment { get; set; }
        public BarItemEventFireMode ItemClickFireMode { get; set; }
        public RepositoryItem Edit { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                syncing = true;
                try { foreach (BaseEdit e in editors) e.EditValue = value; }
                finally { syncing = false; }
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        internal override Control NewControl()
        {
            BaseEdit editor = (Edit ?? new RepositoryItemTextEdit()).CreateEditor();
            if (editValue != null) editor.EditValue = editValue;
            editor.EditValueChanged += delegate
            {
                if (syncing) return;
                editValue = editor.EditValue;
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            };
            editor.Click += delegate { RaiseItemClick(); };
            editors.Add(editor);
            editor.Size = new Size(editor is CheckEdit ? 20 : 100, 22);
            Panel panel = new Panel { Height = 24 };
            panel.Controls.Add(new Label { AutoSize = true, Location = new Point(0, 4) });
            panel.Controls.Add(editor);
            return panel;
        }

        internal override void Sync(Control c)
        {
            base.Sync(c);
            Label label = (Label)c.Controls[0];
            Control editor = c.Controls[1];
            label.Text = Caption;
            editor.Location = new Point(label.PreferredWidth + 4, 1);
            c.Width = editor.Right + 2;
        }
    }

    /// <summary>The items a ribbon group, sub item or menu shows; Add(item, true) starts a new group.</summary>
    public class BarItemLinkCollection : DXCollection<BarItem>
    {
        private readonly HashSet<BarItem> beginGroup = new HashSet<BarItem>();

        public void Add(BarItem item, bool beginGroup)
        {
            if (beginGroup) this.beginGroup.Add(item);
            Add(item);
        }

        internal bool BeginsGroup(BarItem item) { return beginGroup.Contains(item); }

        internal void AddMenuItems(ToolStripItemCollection to)
        {
            foreach (BarItem item in this)
            {
                if (beginGroup.Contains(item) && to.Count > 0) to.Add(new ToolStripSeparator());
                to.Add(item.CreateMenuItem());
            }
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { Items = new List<BarItem>(); DockControls = new List<BarDockControl>(); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public List<BarItem> Items { get; private set; }
        public List<BarDockControl> DockControls { get; private set; }
        public Control Form { get; set; }
        public int MaxItemId { get; set; }

        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            control.ContextMenuStrip = menu != null ? menu.Menu : null;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Where a manager's bars dock; this stand-in shows no bars of its own there.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; }
        public BarManager Manager { get; set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        internal BarItem Item { get; private set; }
    }

    /// <summary>A context menu of the linked items.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu() { LinksPersistInfo = new List<LinkPersistInfo>(); }
        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }

        public List<LinkPersistInfo> LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public bool AllowRibbonQATMenu { get; set; }

        internal ContextMenuStrip Menu
        {
            get
            {
                if (menu == null)
                {
                    menu = new ContextMenuStrip();
                    menu.Opening += delegate
                    {
                        menu.Items.Clear();
                        foreach (LinkPersistInfo l in LinksPersistInfo) menu.Items.Add(l.Item.CreateMenuItem());
                    };
                    menu.Items.Add(new ToolStripSeparator());
                }
                return menu;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel shown as a drop-down popup; Popup is raised before it shows.</summary>
    public class PopupControlContainer : PanelControl
    {
        private ToolStripDropDown dropDown;

        public PopupControlContainer() { Visible = false; }
        public PopupControlContainer(IContainer container) : this() { if (container != null) container.Add(this); }

        public event EventHandler Popup;

        public void ShowPopup(Point screenLocation)
        {
            if (dropDown == null)
            {
                Size size = Size;
                dropDown = new ToolStripDropDown { Padding = Padding.Empty };
                dropDown.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = size, Margin = Padding.Empty, Padding = Padding.Empty });
            }
            Visible = true;
            if (Popup != null) Popup(this, EventArgs.Empty);
            dropDown.Show(screenLocation);
        }

        public void HidePopup()
        {
            if (dropDown != null) dropDown.Close();
        }

        /// <summary>The drop-down goes with the panel (its host, once the panel is disposed, leaves it alone).</summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && dropDown != null) dropDown.Dispose();
        }
    }
}
