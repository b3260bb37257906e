// Stands in for the DevExpress control library: DevExpress.XtraTab, a tab control whose pages can
// be hidden (PageVisible) and disabled (PageEnabled).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// PrevPage and Page are internal in this stub, so handlers in other assemblies cannot read
        /// them; in DevExpress both are public.
        /// </summary>
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        internal XtraTabPage PrevPage { get; private set; }
        internal XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// As above, PrevPage and Page are internal here but public in DevExpress, so a handler
        /// outside this assembly can only set Cancel.
        /// </summary>
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        internal XtraTabPage PrevPage { get; private set; }
        internal XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>The tab control; TabPages holds every page, the shown tabs are those with PageVisible.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage shownPage;

        public XtraTabControl()
        {
            TabPages = new DXCollection<XtraTabPage>();
            TabPages.Changed = ShowPages;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
            AppearancePage = new PageAppearance();
            AppearancePage.Header.Changed += delegate { if (AppearancePage.Header.Font != null) Font = AppearancePage.Header.Font; };
        }

        public new DXCollection<XtraTabPage> TabPages { get; private set; }
        public new AppearanceObject Appearance { get; private set; }
        public PageAppearance AppearancePage { get; private set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { if (value != null && base.TabPages.Contains(value)) SelectedTab = value; }
        }

        /// <summary>Puts the visible pages, in order, in the tabs shown.</summary>
        internal void ShowPages()
        {
            XtraTabPage selected = SelectedTabPage;
            int i = 0;
            foreach (XtraTabPage p in TabPages)
            {
                p.Owner = this;
                if (!p.PageVisible) { base.TabPages.Remove(p); continue; }
                if (base.TabPages.IndexOf(p) != i) { base.TabPages.Remove(p); base.TabPages.Insert(i, p); }
                i++;
            }
            if (selected != null && base.TabPages.Contains(selected)) SelectedTab = selected;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            XtraTabPage page = e.TabPage as XtraTabPage;
            if (page != null && !page.PageEnabled) e.Cancel = true;
            if (!e.Cancel && SelectedPageChanging != null)
            {
                TabPageChangingEventArgs args = new TabPageChangingEventArgs(shownPage, page);
                SelectedPageChanging(this, args);
                e.Cancel = args.Cancel;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage prev = shownPage;
            shownPage = SelectedTabPage;
            if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, shownPage));
        }

        public void BeginInit() { }
        public void EndInit() { shownPage = SelectedTabPage; }
    }

    public class PageAppearance
    {
        public PageAppearance() { Header = new AppearanceObject(); }
        public AppearanceObject Header { get; private set; }
    }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true, pageEnabled = true;
        internal XtraTabControl Owner;

        public bool PageVisible { get { return pageVisible; } set { pageVisible = value; if (Owner != null) Owner.ShowPages(); } }
        public bool PageEnabled { get { return pageEnabled; } set { pageEnabled = value; Enabled = value; } }
    }
}
