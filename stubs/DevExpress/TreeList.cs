// Stands in for the DevExpress control library: DevExpress.XtraTreeList (+ .Columns, .Nodes), the
// tree list as a TreeView of its DataSource. A record's children are the items of the record itself
// when it is a list, else of its first public property that holds a list.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public class GetStateImageEventArgs : EventArgs
    {
        internal GetStateImageEventArgs(TreeListNode node) { Node = node; NodeImageIndex = -1; }
        public TreeListNode Node { get; private set; }
        public int NodeImageIndex { get; set; }
    }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class TreeListOptionsView
    {
        /// <summary>
        /// These flags are stored and never read, so they change nothing on screen, unlike
        /// DevExpress, where they toggle the row lines, the indicator and the column lines.
        /// </summary>
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
    }

    public class TreeListNodes : IEnumerable
    {
        private readonly TreeNodeCollection nodes;
        internal TreeListNodes(TreeNodeCollection nodes) { this.nodes = nodes; }
        public TreeListNode FirstNode { get { return nodes.Count > 0 ? (TreeListNode)nodes[0] : null; } }
        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private object dataSource;
        private ImageCollection stateImageList;

        public TreeList()
        {
            Columns = new DXCollection<TreeListColumn>();
            OptionsView = new TreeListOptionsView();
            Nodes = new TreeListNodes(base.Nodes);
            HideSelection = false;
        }

        public DXCollection<TreeListColumn> Columns { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public new TreeListNodes Nodes { get; private set; }
        public event GetStateImageEventHandler GetStateImage;

        public object DataSource { get { return dataSource; } set { dataSource = value; RefreshDataSource(); } }
        public TreeListNode FocusedNode { get { return SelectedNode as TreeListNode; } set { SelectedNode = value; } }

        public ImageCollection StateImageList
        {
            get { return stateImageList; }
            set
            {
                stateImageList = value;
                ImageList list = new ImageList { ImageSize = value.ImageSize, ColorDepth = ColorDepth.Depth32Bit };
                foreach (Image i in value.Images) list.Images.Add(i);
                ImageList = list;
                UpdateImages(base.Nodes);
            }
        }

        /// <summary>Makes the nodes again from the data source.</summary>
        public void RefreshDataSource()
        {
            BeginUpdate();
            base.Nodes.Clear();
            AddNodes(base.Nodes, dataSource as IEnumerable);
            EndUpdate();
        }

        private void AddNodes(TreeNodeCollection to, IEnumerable records)
        {
            if (records == null || records is string) return;
            foreach (object record in records)
            {
                TreeListNode node = new TreeListNode(record, NodeText(record));
                to.Add(node);
                UpdateImage(node);
                AddNodes(node.Nodes, Children(record));
            }
        }

        private string NodeText(object record)
        {
            // Only the first column whose FieldName is a property of the record gives the node
            // text; Visible, VisibleIndex, Width and Caption are unused, while DevExpress shows a
            // cell for each visible column.
            foreach (TreeListColumn c in Columns)
            {
                PropertyDescriptor p = string.IsNullOrEmpty(c.FieldName) ? null : TypeDescriptor.GetProperties(record)[c.FieldName];
                if (p != null) return Convert.ToString(p.GetValue(record));
            }
            return Convert.ToString(record);
        }

        private static IEnumerable Children(object record)
        {
            if (record is IList) return (IList)record;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(record))
                if (typeof(IList).IsAssignableFrom(p.PropertyType) && !p.PropertyType.IsArray) return p.GetValue(record) as IList;
            return null;
        }

        private void UpdateImages(TreeNodeCollection nodes)
        {
            foreach (TreeListNode n in nodes) { UpdateImage(n); UpdateImages(n.Nodes); }
        }

        private void UpdateImage(TreeListNode node)
        {
            // The index goes into the node's own image, for both normal and selected state, while
            // DevExpress shows it as a separate state image beside the node image.
            if (GetStateImage == null || ImageList == null) return;
            GetStateImageEventArgs e = new GetStateImageEventArgs(node);
            GetStateImage(this, e);
            node.ImageIndex = node.SelectedImageIndex = e.NodeImageIndex;
        }

        public object GetDataRecordByNode(TreeListNode node) { return node != null ? node.Tag : null; }
        public TreeListHitInfo CalcHitInfo(Point point) { return new TreeListHitInfo(GetNodeAt(point) as TreeListNode); }

        /// <summary>The tree view sizes its single column itself.</summary>
        public void BestFitColumns() { }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        public TreeListColumn() { OptionsColumn = new DevExpress.XtraGrid.Columns.OptionsColumn(); }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public DevExpress.XtraGrid.Columns.OptionsColumn OptionsColumn { get; private set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        internal TreeListNode(object record, string text) : base(text) { Tag = record; }
    }
}
