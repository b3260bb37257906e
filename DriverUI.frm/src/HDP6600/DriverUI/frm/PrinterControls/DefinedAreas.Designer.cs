namespace HDP6600.DriverUI.frm.PrinterControls
{
    partial class DefinedAreas
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private global::DriverUI.frm.PrinterControls.CardSide cardSide1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl_definedArea;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_side1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_side2;
        private global::DriverUI.frm.PrinterControls.CardSide cardSide2;
        private DevExpress.XtraEditors.PanelControl panelControl_area;
        private DevExpress.XtraEditors.CheckEdit checkEdit_halfPanel;
        private DevExpress.XtraEditors.CheckEdit checkEdit_color;
        private DevExpress.XtraEditors.CheckEdit checkEdit_inhibit;
        private DevExpress.XtraEditors.CheckEdit checkEdit_kPanel;
        private System.Windows.Forms.GroupBox groupBox_resize;
        private System.Windows.Forms.GroupBox groupBox_areaType;
        private DevExpress.XtraEditors.CheckEdit checkEdit_mm;
        private DevExpress.XtraEditors.CheckEdit checkEdit_inches;
        private DevExpress.XtraEditors.SpinEdit spinEdit_resizeX;
        private DevExpress.XtraEditors.SpinEdit spinEdit_resizeY;
        private DevExpress.XtraEditors.SpinEdit spinEdit_resizeHeight;
        private DevExpress.XtraEditors.SpinEdit spinEdit_resizeWidth;
        private DevExpress.XtraBars.PopupMenu popupMenu_addArea;
        private DevExpress.XtraBars.BarManager barManager_addArea;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButton_magStripe;
        private DevExpress.XtraBars.BarButtonItem barButton_smartChip;
        private DevExpress.XtraBars.BarButtonItem barButton_signature;
        private DevExpress.XtraEditors.DropDownButton dropDownButton_addArea;
        private System.Windows.Forms.GroupBox groupBox_addArea;
        private System.Windows.Forms.Label label_resizeWidth;
        private System.Windows.Forms.Label label_resizeHeight;
        private System.Windows.Forms.Label label_resizeX;
        private System.Windows.Forms.Label label_resizeY;
        private DevExpress.XtraEditors.CheckEdit checkEdit_color_keepOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_color_active;
        private DevExpress.XtraEditors.CheckEdit checkEdit_kpanel_keepOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_kpanel_active;
        private DevExpress.XtraBars.BarButtonItem barButton_kpanel;
        private DevExpress.XtraBars.BarButtonItem barButton_color;
        private DevExpress.XtraBars.BarButtonItem barButton_inhibit;
        private DevExpress.XtraEditors.SimpleButton btn_alignImage;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinedAreas));
            this.cardSide1 = new global::DriverUI.frm.PrinterControls.CardSide();
            this.xtraTabControl_definedArea = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_side1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage_side2 = new DevExpress.XtraTab.XtraTabPage();
            this.cardSide2 = new global::DriverUI.frm.PrinterControls.CardSide();
            this.panelControl_area = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit_halfPanel = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_color = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_inhibit = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_kPanel = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox_resize = new System.Windows.Forms.GroupBox();
            this.label_resizeX = new System.Windows.Forms.Label();
            this.label_resizeY = new System.Windows.Forms.Label();
            this.label_resizeHeight = new System.Windows.Forms.Label();
            this.label_resizeWidth = new System.Windows.Forms.Label();
            this.checkEdit_mm = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_inches = new DevExpress.XtraEditors.CheckEdit();
            this.spinEdit_resizeX = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_resizeY = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_resizeHeight = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_resizeWidth = new DevExpress.XtraEditors.SpinEdit();
            this.groupBox_areaType = new System.Windows.Forms.GroupBox();
            this.btn_alignImage = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit_color_keepOut = new DevExpress.XtraEditors.CheckEdit();
            this.barManager_addArea = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButton_magStripe = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_smartChip = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_signature = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_kpanel = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_color = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_inhibit = new DevExpress.XtraBars.BarButtonItem();
            this.dropDownButton_addArea = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu_addArea = new DevExpress.XtraBars.PopupMenu(this.components);
            this.checkEdit_color_active = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_kpanel_keepOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_kpanel_active = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox_addArea = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_definedArea)).BeginInit();
            this.xtraTabControl_definedArea.SuspendLayout();
            this.xtraTabPage_side1.SuspendLayout();
            this.xtraTabPage_side2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_area)).BeginInit();
            this.panelControl_area.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_halfPanel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_color.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_inhibit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_kPanel.Properties)).BeginInit();
            this.groupBox_resize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_mm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_inches.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_resizeX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_resizeY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_resizeHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_resizeWidth.Properties)).BeginInit();
            this.groupBox_areaType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_color_keepOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager_addArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_addArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_color_active.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_kpanel_keepOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_kpanel_active.Properties)).BeginInit();
            this.groupBox_addArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // cardSide1
            // 
            this.cardSide1.AlignmentDPI = new System.Drawing.Point(600, 600);
            this.cardSide1.AlignmentImage = null;
            this.cardSide1.DefinedDrawFilter = global::DriverUI.frm.PrinterControls.DefinedAreaType.Inhibit;
            resources.ApplyResources(this.cardSide1, "cardSide1");
            this.cardSide1.EnableEdit = false;
            this.cardSide1.FrontSide = false;
            this.cardSide1.ImageScale = 2.6F;
            this.cardSide1.Name = "cardSide1";
            this.cardSide1.Portrait = false;
            this.cardSide1.ShowGrid = false;
            this.cardSide1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cardSide_KeyDown);
            this.cardSide1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cardSide_MouseDown);
            this.cardSide1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cardSide_MouseMove);
            this.cardSide1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cardSide_MouseUp);
            // 
            // xtraTabControl_definedArea
            // 
            resources.ApplyResources(this.xtraTabControl_definedArea, "xtraTabControl_definedArea");
            this.xtraTabControl_definedArea.Name = "xtraTabControl_definedArea";
            this.xtraTabControl_definedArea.SelectedTabPage = this.xtraTabPage_side1;
            this.xtraTabControl_definedArea.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_side1,
            this.xtraTabPage_side2});
            this.xtraTabControl_definedArea.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl_definedArea_SelectedPageChanged);
            this.xtraTabControl_definedArea.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl_definedArea_SelectedPageChanging);
            // 
            // xtraTabPage_side1
            // 
            this.xtraTabPage_side1.Controls.Add(this.cardSide1);
            this.xtraTabPage_side1.Name = "xtraTabPage_side1";
            resources.ApplyResources(this.xtraTabPage_side1, "xtraTabPage_side1");
            // 
            // xtraTabPage_side2
            // 
            this.xtraTabPage_side2.Controls.Add(this.cardSide2);
            this.xtraTabPage_side2.Name = "xtraTabPage_side2";
            resources.ApplyResources(this.xtraTabPage_side2, "xtraTabPage_side2");
            // 
            // cardSide2
            // 
            this.cardSide2.AlignmentDPI = new System.Drawing.Point(600, 600);
            this.cardSide2.AlignmentImage = null;
            this.cardSide2.DefinedDrawFilter = global::DriverUI.frm.PrinterControls.DefinedAreaType.Inhibit;
            resources.ApplyResources(this.cardSide2, "cardSide2");
            this.cardSide2.EnableEdit = false;
            this.cardSide2.FrontSide = false;
            this.cardSide2.ImageScale = 2.6F;
            this.cardSide2.Name = "cardSide2";
            this.cardSide2.Portrait = false;
            this.cardSide2.ShowGrid = false;
            this.cardSide2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cardSide_KeyDown);
            this.cardSide2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cardSide_MouseDown);
            this.cardSide2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cardSide_MouseMove);
            this.cardSide2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cardSide_MouseUp);
            // 
            // panelControl_area
            // 
            this.panelControl_area.Controls.Add(this.checkEdit_halfPanel);
            this.panelControl_area.Controls.Add(this.checkEdit_color);
            this.panelControl_area.Controls.Add(this.checkEdit_inhibit);
            this.panelControl_area.Controls.Add(this.checkEdit_kPanel);
            this.panelControl_area.Controls.Add(this.groupBox_resize);
            this.panelControl_area.Controls.Add(this.groupBox_areaType);
            this.panelControl_area.Controls.Add(this.groupBox_addArea);
            resources.ApplyResources(this.panelControl_area, "panelControl_area");
            this.panelControl_area.Name = "panelControl_area";
            // 
            // checkEdit_halfPanel
            // 
            resources.ApplyResources(this.checkEdit_halfPanel, "checkEdit_halfPanel");
            this.checkEdit_halfPanel.Name = "checkEdit_halfPanel";
            this.checkEdit_halfPanel.Properties.Caption = resources.GetString("checkEdit_halfPanel.Properties.Caption");
            this.checkEdit_halfPanel.CheckedChanged += new System.EventHandler(this.checkEdit_halfPanel_CheckedChanged);
            // 
            // checkEdit_color
            // 
            resources.ApplyResources(this.checkEdit_color, "checkEdit_color");
            this.checkEdit_color.Name = "checkEdit_color";
            this.checkEdit_color.Properties.Caption = resources.GetString("checkEdit_color.Properties.Caption");
            this.checkEdit_color.CheckedChanged += new System.EventHandler(this.checkEdit_color_CheckedChanged);
            // 
            // checkEdit_inhibit
            // 
            resources.ApplyResources(this.checkEdit_inhibit, "checkEdit_inhibit");
            this.checkEdit_inhibit.Name = "checkEdit_inhibit";
            this.checkEdit_inhibit.Properties.Caption = resources.GetString("checkEdit_inhibit.Properties.Caption");
            this.checkEdit_inhibit.CheckedChanged += new System.EventHandler(this.checkEdit_inhibit_CheckedChanged);
            // 
            // checkEdit_kPanel
            // 
            resources.ApplyResources(this.checkEdit_kPanel, "checkEdit_kPanel");
            this.checkEdit_kPanel.Name = "checkEdit_kPanel";
            this.checkEdit_kPanel.Properties.Caption = resources.GetString("checkEdit_kPanel.Properties.Caption");
            this.checkEdit_kPanel.CheckedChanged += new System.EventHandler(this.checkEdit_kpanel_CheckedChanged);
            // 
            // groupBox_resize
            // 
            this.groupBox_resize.Controls.Add(this.label_resizeX);
            this.groupBox_resize.Controls.Add(this.label_resizeY);
            this.groupBox_resize.Controls.Add(this.label_resizeHeight);
            this.groupBox_resize.Controls.Add(this.label_resizeWidth);
            this.groupBox_resize.Controls.Add(this.checkEdit_mm);
            this.groupBox_resize.Controls.Add(this.checkEdit_inches);
            this.groupBox_resize.Controls.Add(this.spinEdit_resizeX);
            this.groupBox_resize.Controls.Add(this.spinEdit_resizeY);
            this.groupBox_resize.Controls.Add(this.spinEdit_resizeHeight);
            this.groupBox_resize.Controls.Add(this.spinEdit_resizeWidth);
            resources.ApplyResources(this.groupBox_resize, "groupBox_resize");
            this.groupBox_resize.Name = "groupBox_resize";
            this.groupBox_resize.TabStop = false;
            // 
            // label_resizeX
            // 
            resources.ApplyResources(this.label_resizeX, "label_resizeX");
            this.label_resizeX.Name = "label_resizeX";
            // 
            // label_resizeY
            // 
            resources.ApplyResources(this.label_resizeY, "label_resizeY");
            this.label_resizeY.Name = "label_resizeY";
            // 
            // label_resizeHeight
            // 
            resources.ApplyResources(this.label_resizeHeight, "label_resizeHeight");
            this.label_resizeHeight.Name = "label_resizeHeight";
            // 
            // label_resizeWidth
            // 
            resources.ApplyResources(this.label_resizeWidth, "label_resizeWidth");
            this.label_resizeWidth.Name = "label_resizeWidth";
            // 
            // checkEdit_mm
            // 
            resources.ApplyResources(this.checkEdit_mm, "checkEdit_mm");
            this.checkEdit_mm.Name = "checkEdit_mm";
            this.checkEdit_mm.Properties.Caption = resources.GetString("checkEdit_mm.Properties.Caption");
            this.checkEdit_mm.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_mm.Properties.RadioGroupIndex = 3;
            this.checkEdit_mm.TabStop = false;
            // 
            // checkEdit_inches
            // 
            resources.ApplyResources(this.checkEdit_inches, "checkEdit_inches");
            this.checkEdit_inches.Name = "checkEdit_inches";
            this.checkEdit_inches.Properties.Caption = resources.GetString("checkEdit_inches.Properties.Caption");
            this.checkEdit_inches.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_inches.Properties.RadioGroupIndex = 3;
            this.checkEdit_inches.CheckedChanged += new System.EventHandler(this.checkEdit_inches_CheckedChanged);
            // 
            // spinEdit_resizeX
            // 
            resources.ApplyResources(this.spinEdit_resizeX, "spinEdit_resizeX");
            this.spinEdit_resizeX.Name = "spinEdit_resizeX";
            this.spinEdit_resizeX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_resizeX.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_resizeX.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEdit_resizeX.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_resizeX.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_resizeX.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinEdit_resize_Spin);
            this.spinEdit_resizeX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinEdit_resize_KeyDown);
            this.spinEdit_resizeX.Leave += new System.EventHandler(this.spinEdit_resize_Leave);
            // 
            // spinEdit_resizeY
            // 
            resources.ApplyResources(this.spinEdit_resizeY, "spinEdit_resizeY");
            this.spinEdit_resizeY.Name = "spinEdit_resizeY";
            this.spinEdit_resizeY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_resizeY.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_resizeY.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_resizeY.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinEdit_resize_Spin);
            this.spinEdit_resizeY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinEdit_resize_KeyDown);
            this.spinEdit_resizeY.Leave += new System.EventHandler(this.spinEdit_resize_Leave);
            // 
            // spinEdit_resizeHeight
            // 
            resources.ApplyResources(this.spinEdit_resizeHeight, "spinEdit_resizeHeight");
            this.spinEdit_resizeHeight.Name = "spinEdit_resizeHeight";
            this.spinEdit_resizeHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_resizeHeight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_resizeHeight.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_resizeHeight.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinEdit_resize_Spin);
            this.spinEdit_resizeHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinEdit_resize_KeyDown);
            this.spinEdit_resizeHeight.Leave += new System.EventHandler(this.spinEdit_resize_Leave);
            // 
            // spinEdit_resizeWidth
            // 
            resources.ApplyResources(this.spinEdit_resizeWidth, "spinEdit_resizeWidth");
            this.spinEdit_resizeWidth.Name = "spinEdit_resizeWidth";
            this.spinEdit_resizeWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_resizeWidth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_resizeWidth.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_resizeWidth.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinEdit_resize_Spin);
            this.spinEdit_resizeWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinEdit_resize_KeyDown);
            this.spinEdit_resizeWidth.Leave += new System.EventHandler(this.spinEdit_resize_Leave);
            // 
            // groupBox_areaType
            // 
            this.groupBox_areaType.Controls.Add(this.btn_alignImage);
            this.groupBox_areaType.Controls.Add(this.checkEdit_color_keepOut);
            this.groupBox_areaType.Controls.Add(this.checkEdit_color_active);
            this.groupBox_areaType.Controls.Add(this.checkEdit_kpanel_keepOut);
            this.groupBox_areaType.Controls.Add(this.checkEdit_kpanel_active);
            resources.ApplyResources(this.groupBox_areaType, "groupBox_areaType");
            this.groupBox_areaType.Name = "groupBox_areaType";
            this.groupBox_areaType.TabStop = false;
            // 
            // btn_alignImage
            // 
            resources.ApplyResources(this.btn_alignImage, "btn_alignImage");
            this.btn_alignImage.Name = "btn_alignImage";
            this.btn_alignImage.Click += new System.EventHandler(this.btn_alignImage_Click);
            // 
            // checkEdit_color_keepOut
            // 
            resources.ApplyResources(this.checkEdit_color_keepOut, "checkEdit_color_keepOut");
            this.checkEdit_color_keepOut.MenuManager = this.barManager_addArea;
            this.checkEdit_color_keepOut.Name = "checkEdit_color_keepOut";
            this.checkEdit_color_keepOut.Properties.Caption = resources.GetString("checkEdit_color_keepOut.Properties.Caption");
            this.checkEdit_color_keepOut.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_color_keepOut.Properties.RadioGroupIndex = 5;
            // 
            // barManager_addArea
            // 
            this.barManager_addArea.DockControls.Add(this.barDockControlTop);
            this.barManager_addArea.DockControls.Add(this.barDockControlBottom);
            this.barManager_addArea.DockControls.Add(this.barDockControlLeft);
            this.barManager_addArea.DockControls.Add(this.barDockControlRight);
            this.barManager_addArea.Form = this;
            this.barManager_addArea.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButton_magStripe,
            this.barButton_smartChip,
            this.barButton_signature,
            this.barButton_kpanel,
            this.barButton_color,
            this.barButton_inhibit});
            this.barManager_addArea.MaxItemId = 21;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager_addArea;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager_addArea;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager_addArea;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager_addArea;
            // 
            // barButton_magStripe
            // 
            resources.ApplyResources(this.barButton_magStripe, "barButton_magStripe");
            this.barButton_magStripe.Id = 10;
            this.barButton_magStripe.Name = "barButton_magStripe";
            this.barButton_magStripe.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButton_magStripe.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_magStripe_ItemPress);
            // 
            // barButton_smartChip
            // 
            resources.ApplyResources(this.barButton_smartChip, "barButton_smartChip");
            this.barButton_smartChip.Id = 11;
            this.barButton_smartChip.Name = "barButton_smartChip";
            this.barButton_smartChip.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButton_smartChip.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_smartChip_ItemPress);
            // 
            // barButton_signature
            // 
            resources.ApplyResources(this.barButton_signature, "barButton_signature");
            this.barButton_signature.Id = 13;
            this.barButton_signature.Name = "barButton_signature";
            this.barButton_signature.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButton_signature.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_signature_ItemPress);
            // 
            // barButton_kpanel
            // 
            resources.ApplyResources(this.barButton_kpanel, "barButton_kpanel");
            this.barButton_kpanel.Id = 14;
            this.barButton_kpanel.Name = "barButton_kpanel";
            this.barButton_kpanel.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_kpanel_ItemPress);
            // 
            // barButton_color
            // 
            resources.ApplyResources(this.barButton_color, "barButton_color");
            this.barButton_color.Id = 16;
            this.barButton_color.Name = "barButton_color";
            this.barButton_color.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_color_ItemPress);
            // 
            // barButton_inhibit
            // 
            resources.ApplyResources(this.barButton_inhibit, "barButton_inhibit");
            this.barButton_inhibit.Id = 18;
            this.barButton_inhibit.Name = "barButton_inhibit";
            this.barButton_inhibit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButton_inhibit.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_inhibit_ItemPress);
            // 
            // dropDownButton_addArea
            // 
            this.dropDownButton_addArea.Appearance.Options.UseTextOptions = true;
            this.dropDownButton_addArea.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dropDownButton_addArea.DropDownControl = this.popupMenu_addArea;
            resources.ApplyResources(this.dropDownButton_addArea, "dropDownButton_addArea");
            this.dropDownButton_addArea.Name = "dropDownButton_addArea";
            this.barManager_addArea.SetPopupContextMenu(this.dropDownButton_addArea, this.popupMenu_addArea);
            this.dropDownButton_addArea.Click += new System.EventHandler(this.dropDownButton_addArea_Click);
            // 
            // popupMenu_addArea
            // 
            this.popupMenu_addArea.AllowRibbonQATMenu = false;
            this.popupMenu_addArea.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_kpanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_color),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_inhibit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_magStripe),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_signature),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_smartChip)});
            this.popupMenu_addArea.Manager = this.barManager_addArea;
            this.popupMenu_addArea.Name = "popupMenu_addArea";
            // 
            // checkEdit_color_active
            // 
            resources.ApplyResources(this.checkEdit_color_active, "checkEdit_color_active");
            this.checkEdit_color_active.MenuManager = this.barManager_addArea;
            this.checkEdit_color_active.Name = "checkEdit_color_active";
            this.checkEdit_color_active.Properties.Caption = resources.GetString("checkEdit_color_active.Properties.Caption");
            this.checkEdit_color_active.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_color_active.Properties.RadioGroupIndex = 5;
            this.checkEdit_color_active.TabStop = false;
            this.checkEdit_color_active.CheckedChanged += new System.EventHandler(this.checkEdit_color_active_CheckedChanged);
            // 
            // checkEdit_kpanel_keepOut
            // 
            resources.ApplyResources(this.checkEdit_kpanel_keepOut, "checkEdit_kpanel_keepOut");
            this.checkEdit_kpanel_keepOut.MenuManager = this.barManager_addArea;
            this.checkEdit_kpanel_keepOut.Name = "checkEdit_kpanel_keepOut";
            this.checkEdit_kpanel_keepOut.Properties.Caption = resources.GetString("checkEdit_kpanel_keepOut.Properties.Caption");
            this.checkEdit_kpanel_keepOut.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_kpanel_keepOut.Properties.RadioGroupIndex = 4;
            // 
            // checkEdit_kpanel_active
            // 
            resources.ApplyResources(this.checkEdit_kpanel_active, "checkEdit_kpanel_active");
            this.checkEdit_kpanel_active.MenuManager = this.barManager_addArea;
            this.checkEdit_kpanel_active.Name = "checkEdit_kpanel_active";
            this.checkEdit_kpanel_active.Properties.Caption = resources.GetString("checkEdit_kpanel_active.Properties.Caption");
            this.checkEdit_kpanel_active.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_kpanel_active.Properties.RadioGroupIndex = 4;
            this.checkEdit_kpanel_active.TabStop = false;
            this.checkEdit_kpanel_active.CheckedChanged += new System.EventHandler(this.checkEdit_kpanel_active_CheckedChanged);
            // 
            // groupBox_addArea
            // 
            this.groupBox_addArea.Controls.Add(this.dropDownButton_addArea);
            resources.ApplyResources(this.groupBox_addArea, "groupBox_addArea");
            this.groupBox_addArea.Name = "groupBox_addArea";
            this.groupBox_addArea.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl_definedArea);
            this.Controls.Add(this.panelControl_area);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DefinedAreas";
            this.barManager_addArea.SetPopupContextMenu(this, this.popupMenu_addArea);
            this.VisibleChanged += new System.EventHandler(this.DefinedAreas_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_definedArea)).EndInit();
            this.xtraTabControl_definedArea.ResumeLayout(false);
            this.xtraTabPage_side1.ResumeLayout(false);
            this.xtraTabPage_side2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_area)).EndInit();
            this.panelControl_area.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_halfPanel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_color.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_inhibit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_kPanel.Properties)).EndInit();
            this.groupBox_resize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_mm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_inches.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_resizeX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_resizeY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_resizeHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_resizeWidth.Properties)).EndInit();
            this.groupBox_areaType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_color_keepOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager_addArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_addArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_color_active.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_kpanel_keepOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_kpanel_active.Properties)).EndInit();
            this.groupBox_addArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
