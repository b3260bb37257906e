// Stands in for the DevExpress control library: DevExpress.XtraGrid (+ .Columns, .Views.Base,
// .Views.Grid), the grid as a DataGridView that shows its DataSource's rows in the main view's
// columns, with unbound columns filled through CustomUnboundColumnData.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Unlike DevExpress, whose GridControl draws its own views, this stub is a WinForms
    /// DataGridView: ApplyView turns the main GridView's columns and options into DataGridView
    /// columns and settings, and row indexes stand in for row handles.
    /// </summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        private object dataSource;
        private GridView mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = SystemColors.Window;
            MultiSelect = false;
            ViewCollection = new List<BaseView>();
            RepositoryItems = new RepositoryItemCollection();
            DataError += delegate(object s, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
        }

        public List<BaseView> ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public DefaultBoolean AllowRestoreSelectionAndFocusedRow { get; set; }
        public GridView MainView { get { return mainView; } set { mainView = value; if (value != null) value.GridControl = this; } }

        public new object DataSource
        {
            get { return dataSource; }
            // Each assignment rebuilds every grid column from the main view through ApplyView
            // before binding, which the DevExpress grid does not do, so changes made straight to
            // the DataGridView columns are lost.
            set { dataSource = value; ApplyView(); base.DataSource = value; }
        }

        /// <summary>Shows the data source's rows again (rows added, removed or changed).</summary>
        public void RefreshDataSource()
        {
            if (dataSource != null && BindingContext != null && IsHandleCreated)
                ((CurrencyManager)BindingContext[dataSource]).Refresh();
            else
            {
                base.DataSource = null;
                base.DataSource = dataSource;
            }
            Invalidate();
        }

        /// <summary>Makes the grid's columns and look from the main view's columns and options.</summary>
        internal void ApplyView()
        {
            GridView v = mainView;
            if (v == null) return;
            Columns.Clear();
            AutoGenerateColumns = v.Columns.Count == 0 && v.OptionsBehavior.AutoPopulateColumns;
            List<GridColumn> cols = new List<GridColumn>(v.Columns);
            cols.Sort((a, b) => (a.VisibleIndex < 0 ? int.MaxValue : a.VisibleIndex).CompareTo(b.VisibleIndex < 0 ? int.MaxValue : b.VisibleIndex));
            foreach (GridColumn c in cols)
            {
                DataGridViewColumn dc = c.ColumnEdit is RepositoryItemHyperLinkEdit
                    ? (DataGridViewColumn)new DataGridViewLinkColumn()
                    : new DataGridViewTextBoxColumn();
                dc.Name = c.Name;
                dc.Tag = c;
                dc.HeaderText = c.Caption ?? c.FieldName;
                dc.DataPropertyName = c.UnboundType == UnboundColumnType.Bound ? c.FieldName : "";
                dc.ReadOnly = !c.OptionsColumn.AllowEdit;
                dc.Visible = c.Visible;
                dc.MinimumWidth = Math.Max(2, c.MinWidth);
                // Width is a fill weight relative to the other columns here, not pixels as in
                // DevExpress; a Width of 0 keeps the DataGridView default weight of 100.
                if (c.Width > 0) dc.FillWeight = c.Width;
                dc.SortMode = v.OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                c.AppearanceCell.ApplyTo(dc.DefaultCellStyle);
                c.AppearanceHeader.ApplyTo(dc.HeaderCell.Style);
                if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString)) dc.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                Columns.Add(dc);
                // Mono's link column sets these on its grid's cells, so only once it is in the grid.
                DataGridViewLinkColumn lc = dc as DataGridViewLinkColumn;
                if (lc != null) { lc.TrackVisitedState = false; lc.LinkBehavior = LinkBehavior.HoverUnderline; }
            }
            ReadOnly = !v.OptionsBehavior.Editable || v.OptionsBehavior.ReadOnly;
            AllowUserToAddRows = v.OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            AllowUserToDeleteRows = v.OptionsBehavior.AllowDeleteRows == DefaultBoolean.True;
            AllowUserToResizeColumns = v.OptionsCustomization.AllowColumnResizing;
            AllowUserToResizeRows = v.OptionsCustomization.AllowRowSizing;
            AllowUserToOrderColumns = v.OptionsCustomization.AllowColumnMoving;
            RowHeadersVisible = v.OptionsView.ShowIndicator;
            SelectionMode = v.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            CellBorderStyle = v.OptionsView.ShowVerticalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.SingleHorizontal : DataGridViewCellBorderStyle.Single;
            BorderStyle = v.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            RowsDefaultCellStyle = new DataGridViewCellStyle();
            AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            if (v.OptionsView.EnableAppearanceEvenRow)
            {
                v.Appearance.EvenRow.ApplyTo(RowsDefaultCellStyle);
                AlternatingRowsDefaultCellStyle.BackColor = SystemColors.Window;
            }
            if (v.OptionsView.EnableAppearanceOddRow) v.Appearance.OddRow.ApplyTo(AlternatingRowsDefaultCellStyle);
            if (!v.OptionsSelection.EnableAppearanceFocusedRow)
            {
                DefaultCellStyle.SelectionBackColor = DefaultCellStyle.BackColor;
                DefaultCellStyle.SelectionForeColor = DefaultCellStyle.ForeColor;
            }
        }

        /// <summary>The value of a row's cell: its field, or what CustomUnboundColumnData gives for an unbound column.</summary>
        internal object CellValue(int row, GridColumn column)
        {
            object record = row >= 0 && row < Rows.Count ? Rows[row].DataBoundItem : null;
            if (record == null || column == null) return null;
            if (column.UnboundType != UnboundColumnType.Bound)
                return mainView.GetUnboundValue(row, record, column);
            PropertyDescriptor p = TypeDescriptor.GetProperties(record)[column.FieldName];
            return p != null ? p.GetValue(record) : null;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            GridColumn c = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (c != null && e.RowIndex >= 0 && c.UnboundType != UnboundColumnType.Bound)
                e.Value = CellValue(e.RowIndex, c);
            base.OnCellFormatting(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            GridColumn c = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            RepositoryItemProgressBar bar = c != null ? c.ColumnEdit as RepositoryItemProgressBar : null;
            if (bar != null && e.RowIndex >= 0)
            {
                // A progress bar of the cell's value, 0 to 100.
                e.PaintBackground(e.CellBounds, false);
                // The stub has no Minimum or Maximum, so the value is read as a percent and
                // clamped; null counts as 0 and draws an empty bar.
                int percent = Math.Max(0, Math.Min(100, Convert.ToInt32(CellValue(e.RowIndex, c) ?? 0)));
                Rectangle r = Rectangle.Inflate(e.CellBounds, -3, -3);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                e.Graphics.FillRectangle(SystemBrushes.Highlight, r.X + 1, r.Y + 1, (r.Width - 1) * percent / 100, r.Height - 1);
                if (bar.ShowTitle)
                    TextRenderer.DrawText(e.Graphics, percent + "%", e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Handled = true;
                return;
            }
            base.OnCellPainting(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            GridColumn c = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            // RowHandle gets the DataGridView row index, so the new row shown when AllowAddRows is
            // True has the last index, where DevExpress gives the new item row a negative handle.
            if (c != null && e.RowIndex >= 0 && mainView != null)
                mainView.RaiseRowCellClick(new RowCellClickEventArgs(c, e.RowIndex, CellValue(e.RowIndex, c)));
        }

        /// <summary>
        /// Empty in this stub, unlike DevExpress, which holds back applying settings until EndInit;
        /// here EndInit just rebuilds the columns from the main view.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { ApplyView(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private bool allowEdit = true;
        internal Action Changed;
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; if (Changed != null) Changed(); } }
        public bool AllowFocus { get; set; }
    }

    public class GridColumn : Component
    {
        public GridColumn()
        {
            OptionsColumn = new OptionsColumn { AllowFocus = true };
            OptionsColumn.Changed = delegate
            {
                DataGridView g = View != null ? View.GridControl : null;
                if (g != null && g.Columns.Contains(Name)) g.Columns[Name].ReadOnly = !OptionsColumn.AllowEdit;
            };
            DisplayFormat = new FormatInfo();
            AppearanceHeader = new AppearanceObject();
            AppearanceCell = new AppearanceObject();
            Visible = true;
            // Visible and VisibleIndex are kept apart here: a new column with VisibleIndex -1
            // still shows, after the indexed ones, while in DevExpress a negative VisibleIndex
            // hides the column.
            VisibleIndex = -1;
        }

        internal GridView View;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowOnlyInEditor }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        public string Name { get; set; }
        public GridControl GridControl { get { return gridControl; } set { gridControl = value; if (value != null && value.MainView == null) value.MainView = (GridView)this; } }
        public void BeginInit() { }
        public void EndInit() { if (gridControl != null) gridControl.ApplyView(); }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, int row, object record)
        {
            Column = column; ListSourceRowIndex = row; Row = record; IsGetData = true;
        }

        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public bool IsGetData { get; private set; }
        public object Value { get; set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None }
    public enum GridMultiSelectMode { RowSelect, CellSelect }
    public enum GroupFooterShowMode { Hidden }
    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1 }

    public class RowCellClickEventArgs : EventArgs
    {
        internal RowCellClickEventArgs(GridColumn column, int rowHandle, object cellValue) { Column = column; RowHandle = rowHandle; CellValue = cellValue; }
        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public object CellValue { get; private set; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class GridViewAppearances
    {
        public GridViewAppearances() { EvenRow = new AppearanceObject(); OddRow = new AppearanceObject(); }
        public AppearanceObject EvenRow { get; private set; }
        public AppearanceObject OddRow { get; private set; }
    }

    public class OptionsBehavior
    {
        public OptionsBehavior() { AutoPopulateColumns = true; Editable = true; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public DefaultBoolean AllowFixedGroups { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public bool AutoSelectAllInEditor { get; set; }
        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class OptionsCustomization
    {
        public OptionsCustomization() { AllowColumnMoving = AllowColumnResizing = AllowSort = true; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowColumnResizing { get; set; }
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowQuickHideColumns { get; set; }
        public bool AllowRowSizing { get; set; }
        public bool AllowSort { get; set; }
    }

    public class OptionsDetail { public bool AllowZoomDetail { get; set; } public bool SmartDetailExpand { get; set; } }
    public class OptionsFilter { public bool AllowFilterEditor { get; set; } public bool FilterEditorUseMenuForOperandsAndOperators { get; set; } }
    public class OptionsFind { public bool AllowFindPanel { get; set; } public bool HighlightFindResults { get; set; } public bool ShowCloseButton { get; set; } }

    public class OptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
        public bool ShowSplitItem { get; set; }
    }

    public class OptionsNavigation
    {
        public bool AutoMoveRowFocus { get; set; }
        public bool UseOfficePageNavigation { get; set; }
        public bool UseTabKey { get; set; }
    }

    public class OptionsSelection
    {
        public OptionsSelection() { EnableAppearanceFocusedRow = EnableAppearanceFocusedCell = true; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class OptionsView
    {
        public OptionsView() { ShowIndicator = true; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowDetailButtons { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    /// <summary>The grid's main view: its columns, options and row events.</summary>
    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new DXCollection<GridColumn>();
            Columns.Changed = delegate { foreach (GridColumn c in Columns) c.View = this; };
            Appearance = new GridViewAppearances();
            OptionsBehavior = new OptionsBehavior();
            OptionsCustomization = new OptionsCustomization();
            OptionsDetail = new OptionsDetail();
            OptionsFilter = new OptionsFilter();
            OptionsFind = new OptionsFind();
            OptionsMenu = new OptionsMenu();
            OptionsNavigation = new OptionsNavigation();
            OptionsSelection = new OptionsSelection();
            OptionsView = new OptionsView();
        }

        public DXCollection<GridColumn> Columns { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public OptionsBehavior OptionsBehavior { get; private set; }
        public OptionsCustomization OptionsCustomization { get; private set; }
        public OptionsDetail OptionsDetail { get; private set; }
        public OptionsFilter OptionsFilter { get; private set; }
        public OptionsFind OptionsFind { get; private set; }
        public OptionsMenu OptionsMenu { get; private set; }
        public OptionsNavigation OptionsNavigation { get; private set; }
        public OptionsSelection OptionsSelection { get; private set; }
        public OptionsView OptionsView { get; private set; }
        public bool ActiveFilterEnabled { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public ScrollStyleFlags ScrollStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event RowCellClickEventHandler RowCellClick;

        public int RowCount { get { return GridControl != null ? GridControl.Rows.Count : 0; } }
        public object GetRow(int rowHandle) { return GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count ? GridControl.Rows[rowHandle].DataBoundItem : null; }
        public void RefreshData() { if (GridControl != null) GridControl.RefreshDataSource(); }

        internal object GetUnboundValue(int row, object record, GridColumn column)
        {
            // ListSourceRowIndex gets the displayed row index, which after a sort can differ from
            // the data source index DevExpress passes, and the event is raised only to get a
            // value, never to set one.
            CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, row, record);
            if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
            return e.Value;
        }

        internal void RaiseRowCellClick(RowCellClickEventArgs e) { if (RowCellClick != null) RowCellClick(this, e); }
    }
}
