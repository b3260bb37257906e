// Stands in for the DevExpress control library: DevExpress.XtraBars, the bar items and their
// manager, shown as WinForms tool strip items (buttons, check buttons, drop-downs, hosted editors).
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
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemEventFireMode { Default, Immediate, Postponed }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command shown by every bar, ribbon group or menu that links it; each showing is a ToolStripItem.</summary>
    public class BarItem : Component
    {
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private SuperToolTip superTip;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();

        public string Caption { get { return caption; } set { caption = value; SyncAll(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; SyncAll(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; SyncAll(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; SyncAll(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        /// <summary>A new showing of this item for a tool strip or a menu.</summary>
        internal ToolStripItem CreateView(bool large)
        {
            Views.RemoveAll(old => old.IsDisposed);
            ToolStripItem v = NewView(large);
            v.MouseDown += delegate(object s, MouseEventArgs e) { if (e.Button == MouseButtons.Left && enabled) RaiseItemPress(); };
            Views.Add(v);
            Sync(v);
            return v;
        }

        internal virtual ToolStripItem NewView(bool large)
        {
            ToolStripButton b = new ToolStripButton();
            b.Click += delegate { OnViewClick(b); };
            return b;
        }

        internal virtual void OnViewClick(ToolStripItem view) { RaiseItemClick(); }

        internal virtual void Sync(ToolStripItem v)
        {
            if (!(v is ToolStripControlHost)) v.Text = caption;
            v.Enabled = enabled;
            v.Visible = visibility != BarItemVisibility.Never;
            v.ToolTipText = superTip != null ? superTip.Text : caption;
        }

        internal void SyncAll() { foreach (ToolStripItem v in Views) Sync(v); }
        internal void RaiseItemClick() { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); }
        internal void RaiseItemPress() { if (ItemPress != null) ItemPress(this, new ItemClickEventArgs(this)); }
    }

    public class BarButtonItem : BarItem
    {
        private Image largeGlyph;
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; SyncAll(); } }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        /// <summary>A popup shown under the button when it is clicked.</summary>
        public PopupControlContainer DropDownControl { get; set; }

        internal override void OnViewClick(ToolStripItem view)
        {
            base.OnViewClick(view);
            if (DropDownControl != null && view.Owner != null)
                DropDownControl.ShowPopup(view.Owner.PointToScreen(new Point(view.Bounds.Left, view.Bounds.Bottom)));
        }

        internal override void Sync(ToolStripItem v)
        {
            base.Sync(v);
            v.Image = largeGlyph;
            v.ImageScaling = ToolStripItemImageScaling.None;
            v.TextImageRelation = TextImageRelation.ImageAboveText;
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

        internal override void OnViewClick(ToolStripItem view) { Checked = !Checked; base.OnViewClick(view); }

        internal override void Sync(ToolStripItem v)
        {
            base.Sync(v);
            ToolStripButton b = v as ToolStripButton;
            if (b != null) b.Checked = isChecked;
            ToolStripMenuItem m = v as ToolStripMenuItem;
            if (m != null) m.Checked = isChecked;
        }
    }

    /// <summary>A drop-down that shows the items it links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(); }
        public BarItemLinkCollection ItemLinks { get; private set; }

        internal override ToolStripItem NewView(bool large)
        {
            ToolStripDropDownButton b = new ToolStripDropDownButton();
            b.DropDownOpening += delegate
            {
                b.DropDownItems.Clear();
                ItemLinks.AddViews(b.DropDownItems, false);
            };
            b.DropDownItems.Add(new ToolStripSeparator());
            return b;
        }
    }

    /// <summary>An editor (made from its RepositoryItem) on a bar, with its caption beside it.</summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;
        private object editValue;
        private bool syncing;
        private readonly List<BaseEdit> editors = new List<BaseEdit>();

        public bool AllowRightClickInMenu { get; set; }
        public HorzAlignment CaptionAlignment { get; set; }
        public BarItemEventFireMode ItemClickFireMode { get; set; }
        public RepositoryItem Edit { get { return edit; } set { edit = value; } }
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

        internal override ToolStripItem NewView(bool large)
        {
            BaseEdit editor = (edit ?? new RepositoryItemTextEdit()).CreateEditor();
            if (editValue != null) editor.EditValue = editValue;
            editor.EditValueChanged += delegate
            {
                if (syncing) return;
                editValue = editor.EditValue;
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            };
            editor.Click += delegate { RaiseItemClick(); };
            editors.Add(editor);
            Label label = new Label { AutoSize = true, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
            editor.Dock = DockStyle.Fill;
            editor.Width = editor is CheckEdit ? 20 : 100;
            Panel panel = new Panel { Height = 24, BackColor = Color.Transparent };
            panel.Controls.Add(editor);
            panel.Controls.Add(label);
            return new ToolStripControlHost(panel) { AutoSize = false, Size = new Size(editor.Width + 8, 24) };
        }

        internal override void Sync(ToolStripItem v)
        {
            base.Sync(v);
            Panel panel = (Panel)((ToolStripControlHost)v).Control;
            Label label = (Label)panel.Controls[1];
            label.Text = Caption;
            v.Width = label.PreferredWidth + panel.Controls[0].Width + 8;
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

        internal void AddViews(ToolStripItemCollection to, bool large)
        {
            foreach (BarItem item in this)
            {
                if (beginGroup.Contains(item) && to.Count > 0) to.Add(new ToolStripSeparator());
                to.Add(item.CreateView(large));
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
                        foreach (LinkPersistInfo l in LinksPersistInfo) menu.Items.Add(l.Item.CreateView(false));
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
    }
}
