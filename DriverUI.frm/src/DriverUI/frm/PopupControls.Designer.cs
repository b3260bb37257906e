namespace DriverUI.frm
{
    partial class PopupControls
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupControls));
            this.popupContainer_intensity = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.groupControl_intensity = new DevExpress.XtraEditors.GroupControl();
            this.label_percent2 = new DevExpress.XtraEditors.LabelControl();
            this.label_percent = new DevExpress.XtraEditors.LabelControl();
            this.button_intensity_defaults = new DevExpress.XtraEditors.SimpleButton();
            this.label_intensity_resin = new DevExpress.XtraEditors.LabelControl();
            this.label_intensity_resinPercent = new DevExpress.XtraEditors.LabelControl();
            this.trackBar_intensity_resin = new DevExpress.XtraEditors.TrackBarControl();
            this.label_intensity_dyesub = new DevExpress.XtraEditors.LabelControl();
            this.label_intensity_dyesubPercent = new DevExpress.XtraEditors.LabelControl();
            this.trackBar_intensity_dyesub = new DevExpress.XtraEditors.TrackBarControl();
            this.simpleButton_intensity_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_intensity_ok = new DevExpress.XtraEditors.SimpleButton();
            this.backstageView_mainForm = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.bvClientControl_basicSetup = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.richEditControl_ribbon = new DevExpress.XtraRichEdit.RichEditControl();
            this.richEditControl_orientation = new DevExpress.XtraRichEdit.RichEditControl();
            this.richEditControl_duplex = new DevExpress.XtraRichEdit.RichEditControl();
            this.richEditControl_cardType = new DevExpress.XtraRichEdit.RichEditControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.label_basicSetup = new DevExpress.XtraEditors.LabelControl();
            this.hyperLink_restoreDefaults = new DevExpress.XtraEditors.HyperLinkEdit();
            this.imageCBoxEdit_ribbon = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCBoxEdit_cardType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCBoxEdit_orientation = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCBoxEdit_duplex = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.bvClientControl_view = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.card1 = new DriverUI.frm.PrinterControls.Card();
            this.panelControl_info = new DevExpress.XtraEditors.PanelControl();
            this.label_view = new DevExpress.XtraEditors.LabelControl();
            this.bvClientControl_help = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.button_orderSupplies = new DevExpress.XtraEditors.SimpleButton();
            this.label_videoDetails = new DevExpress.XtraEditors.LabelControl();
            this.label_prefsDetails = new DevExpress.XtraEditors.LabelControl();
            this.label_prefs = new DevExpress.XtraEditors.LabelControl();
            this.label_help = new DevExpress.XtraEditors.LabelControl();
            this.button_help = new DevExpress.XtraEditors.SimpleButton();
            this.label_video = new DevExpress.XtraEditors.LabelControl();
            this.treeList_urls = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn_links = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bvItem_basicSetup = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.bvTabItem_view = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.bvItem_help = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.bvItemSeparator = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.bvItem_saveAndExit = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.bvItem_cancel = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.bvItemSeparator2 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.bvItem_spacer = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.bvItem_details = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.richEditControl_details = new DevExpress.XtraRichEdit.RichEditControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label_selectApply = new DevExpress.XtraEditors.LabelControl();
            this.checkedListBox_restoreDefaults = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.button_restoreDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.popupContainer_imageTransfer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.groupControl_imageTransfer = new DevExpress.XtraEditors.GroupControl();
            this.checkEdit_xferPremiumMode = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox_xferTemp = new System.Windows.Forms.GroupBox();
            this.trackBar_transferTemp = new DevExpress.XtraEditors.TrackBarControl();
            this.label_xferTemp = new DevExpress.XtraEditors.LabelControl();
            this.groupBox_xferDwell = new System.Windows.Forms.GroupBox();
            this.trackBar_transferDwell2 = new DevExpress.XtraEditors.TrackBarControl();
            this.label_xferHeaderDwell2 = new DevExpress.XtraEditors.LabelControl();
            this.trackBar_transferDwell = new DevExpress.XtraEditors.TrackBarControl();
            this.label_xferDwell2 = new DevExpress.XtraEditors.LabelControl();
            this.label_xferDwell = new DevExpress.XtraEditors.LabelControl();
            this.label_xferHeaderDwell = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_xferDefault = new DevExpress.XtraEditors.CheckEdit();
            this.button_imageTransferCancel = new DevExpress.XtraEditors.SimpleButton();
            this.button_imageTransferOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer_intensity)).BeginInit();
            this.popupContainer_intensity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_intensity)).BeginInit();
            this.groupControl_intensity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_intensity_resin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_intensity_resin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_intensity_dyesub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_intensity_dyesub.Properties)).BeginInit();
            this.backstageView_mainForm.SuspendLayout();
            this.bvClientControl_basicSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLink_restoreDefaults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBoxEdit_ribbon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBoxEdit_cardType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBoxEdit_orientation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBoxEdit_duplex.Properties)).BeginInit();
            this.bvClientControl_view.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_info)).BeginInit();
            this.panelControl_info.SuspendLayout();
            this.bvClientControl_help.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_urls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox_restoreDefaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer_imageTransfer)).BeginInit();
            this.popupContainer_imageTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_imageTransfer)).BeginInit();
            this.groupControl_imageTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_xferPremiumMode.Properties)).BeginInit();
            this.groupBox_xferTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferTemp.Properties)).BeginInit();
            this.groupBox_xferDwell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferDwell2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferDwell2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferDwell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferDwell.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_xferDefault.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // popupContainer_intensity
            // 
            this.popupContainer_intensity.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupContainer_intensity.Controls.Add(this.groupControl_intensity);
            this.popupContainer_intensity.Controls.Add(this.simpleButton_intensity_cancel);
            this.popupContainer_intensity.Controls.Add(this.simpleButton_intensity_ok);
            resources.ApplyResources(this.popupContainer_intensity, "popupContainer_intensity");
            this.popupContainer_intensity.Name = "popupContainer_intensity";
            this.popupContainer_intensity.Popup += new System.EventHandler(this.popupContainer_intensity_Popup);
            // 
            // groupControl_intensity
            // 
            this.groupControl_intensity.Controls.Add(this.label_percent2);
            this.groupControl_intensity.Controls.Add(this.label_percent);
            this.groupControl_intensity.Controls.Add(this.button_intensity_defaults);
            this.groupControl_intensity.Controls.Add(this.label_intensity_resin);
            this.groupControl_intensity.Controls.Add(this.label_intensity_resinPercent);
            this.groupControl_intensity.Controls.Add(this.trackBar_intensity_resin);
            this.groupControl_intensity.Controls.Add(this.label_intensity_dyesub);
            this.groupControl_intensity.Controls.Add(this.label_intensity_dyesubPercent);
            this.groupControl_intensity.Controls.Add(this.trackBar_intensity_dyesub);
            resources.ApplyResources(this.groupControl_intensity, "groupControl_intensity");
            this.groupControl_intensity.Name = "groupControl_intensity";
            // 
            // label_percent2
            // 
            resources.ApplyResources(this.label_percent2, "label_percent2");
            this.label_percent2.Name = "label_percent2";
            // 
            // label_percent
            // 
            resources.ApplyResources(this.label_percent, "label_percent");
            this.label_percent.Name = "label_percent";
            // 
            // button_intensity_defaults
            // 
            resources.ApplyResources(this.button_intensity_defaults, "button_intensity_defaults");
            this.button_intensity_defaults.Name = "button_intensity_defaults";
            this.button_intensity_defaults.Click += new System.EventHandler(this.button_intensity_defaults_Click);
            // 
            // label_intensity_resin
            // 
            resources.ApplyResources(this.label_intensity_resin, "label_intensity_resin");
            this.label_intensity_resin.Name = "label_intensity_resin";
            // 
            // label_intensity_resinPercent
            // 
            resources.ApplyResources(this.label_intensity_resinPercent, "label_intensity_resinPercent");
            this.label_intensity_resinPercent.Name = "label_intensity_resinPercent";
            // 
            // trackBar_intensity_resin
            // 
            resources.ApplyResources(this.trackBar_intensity_resin, "trackBar_intensity_resin");
            this.trackBar_intensity_resin.Name = "trackBar_intensity_resin";
            this.trackBar_intensity_resin.Properties.HighlightSelectedRange = false;
            this.trackBar_intensity_resin.EditValueChanged += new System.EventHandler(this.trackBar_intensity_resin_EditValueChanged);
            this.trackBar_intensity_resin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_intensity_resin_KeyDown);
            // 
            // label_intensity_dyesub
            // 
            resources.ApplyResources(this.label_intensity_dyesub, "label_intensity_dyesub");
            this.label_intensity_dyesub.Name = "label_intensity_dyesub";
            // 
            // label_intensity_dyesubPercent
            // 
            resources.ApplyResources(this.label_intensity_dyesubPercent, "label_intensity_dyesubPercent");
            this.label_intensity_dyesubPercent.Name = "label_intensity_dyesubPercent";
            // 
            // trackBar_intensity_dyesub
            // 
            resources.ApplyResources(this.trackBar_intensity_dyesub, "trackBar_intensity_dyesub");
            this.trackBar_intensity_dyesub.Name = "trackBar_intensity_dyesub";
            this.trackBar_intensity_dyesub.Properties.HighlightSelectedRange = false;
            this.trackBar_intensity_dyesub.EditValueChanged += new System.EventHandler(this.trackBar_intensity_dyesub_EditValueChanged);
            this.trackBar_intensity_dyesub.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_intensity_dyesub_KeyDown);
            // 
            // simpleButton_intensity_cancel
            // 
            resources.ApplyResources(this.simpleButton_intensity_cancel, "simpleButton_intensity_cancel");
            this.simpleButton_intensity_cancel.Name = "simpleButton_intensity_cancel";
            this.simpleButton_intensity_cancel.Click += new System.EventHandler(this.simpleButton_intensity_cancel_Click);
            // 
            // simpleButton_intensity_ok
            // 
            resources.ApplyResources(this.simpleButton_intensity_ok, "simpleButton_intensity_ok");
            this.simpleButton_intensity_ok.Name = "simpleButton_intensity_ok";
            this.simpleButton_intensity_ok.Click += new System.EventHandler(this.simpleButton_intensity_ok_Click);
            // 
            // backstageView_mainForm
            // 
            this.backstageView_mainForm.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Yellow;
            this.backstageView_mainForm.Controls.Add(this.bvClientControl_basicSetup);
            this.backstageView_mainForm.Controls.Add(this.bvClientControl_view);
            this.backstageView_mainForm.Controls.Add(this.bvClientControl_help);
            this.backstageView_mainForm.Items.Add(this.bvItem_basicSetup);
            this.backstageView_mainForm.Items.Add(this.bvTabItem_view);
            this.backstageView_mainForm.Items.Add(this.bvItem_help);
            this.backstageView_mainForm.Items.Add(this.bvItemSeparator);
            this.backstageView_mainForm.Items.Add(this.bvItem_saveAndExit);
            this.backstageView_mainForm.Items.Add(this.bvItem_cancel);
            this.backstageView_mainForm.Items.Add(this.bvItemSeparator2);
            this.backstageView_mainForm.Items.Add(this.bvItem_spacer);
            this.backstageView_mainForm.Items.Add(this.bvItem_details);
            this.backstageView_mainForm.LeftPaneMinWidth = 220;
            resources.ApplyResources(this.backstageView_mainForm, "backstageView_mainForm");
            this.backstageView_mainForm.Name = "backstageView_mainForm";
            this.backstageView_mainForm.SelectedTab = this.bvItem_basicSetup;
            this.backstageView_mainForm.SelectedTabIndex = 0;
            // 
            // bvClientControl_basicSetup
            // 
            this.bvClientControl_basicSetup.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("bvClientControl_basicSetup.Appearance.BackColor")));
            this.bvClientControl_basicSetup.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.bvClientControl_basicSetup, "bvClientControl_basicSetup");
            this.bvClientControl_basicSetup.Controls.Add(this.richEditControl_ribbon);
            this.bvClientControl_basicSetup.Controls.Add(this.richEditControl_orientation);
            this.bvClientControl_basicSetup.Controls.Add(this.richEditControl_duplex);
            this.bvClientControl_basicSetup.Controls.Add(this.richEditControl_cardType);
            this.bvClientControl_basicSetup.Controls.Add(this.panelControl1);
            this.bvClientControl_basicSetup.Controls.Add(this.hyperLink_restoreDefaults);
            this.bvClientControl_basicSetup.Controls.Add(this.imageCBoxEdit_ribbon);
            this.bvClientControl_basicSetup.Controls.Add(this.imageCBoxEdit_cardType);
            this.bvClientControl_basicSetup.Controls.Add(this.imageCBoxEdit_orientation);
            this.bvClientControl_basicSetup.Controls.Add(this.imageCBoxEdit_duplex);
            this.bvClientControl_basicSetup.Name = "bvClientControl_basicSetup";
            this.bvClientControl_basicSetup.VisibleChanged += new System.EventHandler(this.bvClientControl_basicSetup_VisibleChanged);
            // 
            // richEditControl_ribbon
            // 
            this.richEditControl_ribbon.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl_ribbon.Appearance.Text.Options.UseFont = true;
            this.richEditControl_ribbon.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.richEditControl_ribbon, "richEditControl_ribbon");
            this.richEditControl_ribbon.Name = "richEditControl_ribbon";
            this.richEditControl_ribbon.Options.MailMerge.KeepLastParagraph = false;
            this.richEditControl_ribbon.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEditControl_ribbon.ReadOnly = true;
            this.richEditControl_ribbon.ShowCaretInReadOnly = false;
            this.richEditControl_ribbon.Views.SimpleView.Padding = new System.Windows.Forms.Padding(10, 0, 4, 0);
            // 
            // richEditControl_orientation
            // 
            this.richEditControl_orientation.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl_orientation.Appearance.Text.Options.UseFont = true;
            this.richEditControl_orientation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.richEditControl_orientation, "richEditControl_orientation");
            this.richEditControl_orientation.Name = "richEditControl_orientation";
            this.richEditControl_orientation.Options.MailMerge.KeepLastParagraph = false;
            this.richEditControl_orientation.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEditControl_orientation.ReadOnly = true;
            this.richEditControl_orientation.ShowCaretInReadOnly = false;
            this.richEditControl_orientation.Views.SimpleView.Padding = new System.Windows.Forms.Padding(10, 0, 4, 0);
            // 
            // richEditControl_duplex
            // 
            this.richEditControl_duplex.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl_duplex.Appearance.Text.Options.UseFont = true;
            this.richEditControl_duplex.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.richEditControl_duplex, "richEditControl_duplex");
            this.richEditControl_duplex.Name = "richEditControl_duplex";
            this.richEditControl_duplex.Options.MailMerge.KeepLastParagraph = false;
            this.richEditControl_duplex.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEditControl_duplex.ReadOnly = true;
            this.richEditControl_duplex.ShowCaretInReadOnly = false;
            this.richEditControl_duplex.Views.SimpleView.Padding = new System.Windows.Forms.Padding(10, 0, 4, 0);
            // 
            // richEditControl_cardType
            // 
            this.richEditControl_cardType.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl_cardType.Appearance.Text.Options.UseFont = true;
            this.richEditControl_cardType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.richEditControl_cardType, "richEditControl_cardType");
            this.richEditControl_cardType.Name = "richEditControl_cardType";
            this.richEditControl_cardType.Options.MailMerge.KeepLastParagraph = false;
            this.richEditControl_cardType.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEditControl_cardType.ReadOnly = true;
            this.richEditControl_cardType.ShowCaretInReadOnly = false;
            this.richEditControl_cardType.Views.SimpleView.Padding = new System.Windows.Forms.Padding(10, 0, 4, 0);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pictureEdit1);
            this.panelControl1.Controls.Add(this.label_basicSetup);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.EditValue = global::DriverUI.frm.Properties.Resources.HID_logo_128;
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // label_basicSetup
            // 
            this.label_basicSetup.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_basicSetup.Appearance.Font")));
            resources.ApplyResources(this.label_basicSetup, "label_basicSetup");
            this.label_basicSetup.Name = "label_basicSetup";
            // 
            // hyperLink_restoreDefaults
            // 
            resources.ApplyResources(this.hyperLink_restoreDefaults, "hyperLink_restoreDefaults");
            this.hyperLink_restoreDefaults.Name = "hyperLink_restoreDefaults";
            this.hyperLink_restoreDefaults.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLink_restoreDefaults.Click += new System.EventHandler(this.hyperLink_restoreDefaults_Click);
            // 
            // imageCBoxEdit_ribbon
            // 
            resources.ApplyResources(this.imageCBoxEdit_ribbon, "imageCBoxEdit_ribbon");
            this.imageCBoxEdit_ribbon.Name = "imageCBoxEdit_ribbon";
            this.imageCBoxEdit_ribbon.Properties.AutoHeight = ((bool)(resources.GetObject("imageCBoxEdit_ribbon.Properties.AutoHeight")));
            this.imageCBoxEdit_ribbon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageCBoxEdit_ribbon.Properties.Buttons"))))});
            this.imageCBoxEdit_ribbon.SelectedIndexChanged += new System.EventHandler(this.imageCBoxEdit_ribbon_SelectedIndexChanged);
            this.imageCBoxEdit_ribbon.DoubleClick += new System.EventHandler(this.imageCBoxEdit_ribbon_DoubleClick);
            // 
            // imageCBoxEdit_cardType
            // 
            resources.ApplyResources(this.imageCBoxEdit_cardType, "imageCBoxEdit_cardType");
            this.imageCBoxEdit_cardType.Name = "imageCBoxEdit_cardType";
            this.imageCBoxEdit_cardType.Properties.AutoHeight = ((bool)(resources.GetObject("imageCBoxEdit_cardType.Properties.AutoHeight")));
            this.imageCBoxEdit_cardType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageCBoxEdit_cardType.Properties.Buttons"))))});
            this.imageCBoxEdit_cardType.SelectedIndexChanged += new System.EventHandler(this.imageCBoxEdit_cardType_SelectedIndexChanged);
            // 
            // imageCBoxEdit_orientation
            // 
            resources.ApplyResources(this.imageCBoxEdit_orientation, "imageCBoxEdit_orientation");
            this.imageCBoxEdit_orientation.Name = "imageCBoxEdit_orientation";
            this.imageCBoxEdit_orientation.Properties.AutoHeight = ((bool)(resources.GetObject("imageCBoxEdit_orientation.Properties.AutoHeight")));
            this.imageCBoxEdit_orientation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageCBoxEdit_orientation.Properties.Buttons"))))});
            this.imageCBoxEdit_orientation.SelectedIndexChanged += new System.EventHandler(this.imageCBoxEdit_orientation_SelectedIndexChanged);
            // 
            // imageCBoxEdit_duplex
            // 
            resources.ApplyResources(this.imageCBoxEdit_duplex, "imageCBoxEdit_duplex");
            this.imageCBoxEdit_duplex.Name = "imageCBoxEdit_duplex";
            this.imageCBoxEdit_duplex.Properties.AutoHeight = ((bool)(resources.GetObject("imageCBoxEdit_duplex.Properties.AutoHeight")));
            this.imageCBoxEdit_duplex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageCBoxEdit_duplex.Properties.Buttons"))))});
            this.imageCBoxEdit_duplex.SelectedIndexChanged += new System.EventHandler(this.imageCBoxEdit_duplex_SelectedIndexChanged);
            // 
            // bvClientControl_view
            // 
            this.bvClientControl_view.Controls.Add(this.card1);
            this.bvClientControl_view.Controls.Add(this.panelControl_info);
            resources.ApplyResources(this.bvClientControl_view, "bvClientControl_view");
            this.bvClientControl_view.Name = "bvClientControl_view";
            this.bvClientControl_view.VisibleChanged += new System.EventHandler(this.bvClientControl_info_VisibleChanged);
            // 
            // card1
            // 
            resources.ApplyResources(this.card1, "card1");
            this.card1.Name = "card1";
            // 
            // panelControl_info
            // 
            this.panelControl_info.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl_info.Appearance.BackColor")));
            this.panelControl_info.Appearance.Options.UseBackColor = true;
            this.panelControl_info.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_info.Controls.Add(this.label_view);
            resources.ApplyResources(this.panelControl_info, "panelControl_info");
            this.panelControl_info.Name = "panelControl_info";
            // 
            // label_view
            // 
            this.label_view.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_view.Appearance.Font")));
            resources.ApplyResources(this.label_view, "label_view");
            this.label_view.Name = "label_view";
            // 
            // bvClientControl_help
            // 
            this.bvClientControl_help.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("bvClientControl_help.Appearance.BackColor")));
            this.bvClientControl_help.Appearance.Options.UseBackColor = true;
            this.bvClientControl_help.Controls.Add(this.labelControl2);
            this.bvClientControl_help.Controls.Add(this.labelControl1);
            this.bvClientControl_help.Controls.Add(this.button_orderSupplies);
            this.bvClientControl_help.Controls.Add(this.label_videoDetails);
            this.bvClientControl_help.Controls.Add(this.label_prefsDetails);
            this.bvClientControl_help.Controls.Add(this.label_prefs);
            this.bvClientControl_help.Controls.Add(this.label_help);
            this.bvClientControl_help.Controls.Add(this.button_help);
            this.bvClientControl_help.Controls.Add(this.label_video);
            this.bvClientControl_help.Controls.Add(this.treeList_urls);
            resources.ApplyResources(this.bvClientControl_help, "bvClientControl_help");
            this.bvClientControl_help.Name = "bvClientControl_help";
            this.bvClientControl_help.VisibleChanged += new System.EventHandler(this.bvClientControl_help_VisibleChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.ShowToolTips = false;
            // 
            // button_orderSupplies
            // 
            resources.ApplyResources(this.button_orderSupplies, "button_orderSupplies");
            this.button_orderSupplies.Name = "button_orderSupplies";
            this.button_orderSupplies.Click += new System.EventHandler(this.button_orderSupplies_Click);
            // 
            // label_videoDetails
            // 
            this.label_videoDetails.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.label_videoDetails, "label_videoDetails");
            this.label_videoDetails.Name = "label_videoDetails";
            // 
            // label_prefsDetails
            // 
            this.label_prefsDetails.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.label_prefsDetails, "label_prefsDetails");
            this.label_prefsDetails.Name = "label_prefsDetails";
            // 
            // label_prefs
            // 
            this.label_prefs.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_prefs.Appearance.Font")));
            resources.ApplyResources(this.label_prefs, "label_prefs");
            this.label_prefs.Name = "label_prefs";
            this.label_prefs.ShowToolTips = false;
            // 
            // label_help
            // 
            this.label_help.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_help.Appearance.Font")));
            resources.ApplyResources(this.label_help, "label_help");
            this.label_help.Name = "label_help";
            // 
            // button_help
            // 
            this.button_help.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            resources.ApplyResources(this.button_help, "button_help");
            this.button_help.Name = "button_help";
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // label_video
            // 
            this.label_video.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_video.Appearance.Font")));
            resources.ApplyResources(this.label_video, "label_video");
            this.label_video.Name = "label_video";
            // 
            // treeList_urls
            // 
            this.treeList_urls.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn_links});
            resources.ApplyResources(this.treeList_urls, "treeList_urls");
            this.treeList_urls.Name = "treeList_urls";
            this.treeList_urls.OptionsView.ShowHorzLines = false;
            this.treeList_urls.OptionsView.ShowIndicator = false;
            this.treeList_urls.OptionsView.ShowVertLines = false;
            this.treeList_urls.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treeList_urls_GetStateImage);
            this.treeList_urls.Click += new System.EventHandler(this.treeList_urls_Click);
            // 
            // treeListColumn_links
            // 
            resources.ApplyResources(this.treeListColumn_links, "treeListColumn_links");
            this.treeListColumn_links.FieldName = "Links";
            this.treeListColumn_links.Name = "treeListColumn_links";
            this.treeListColumn_links.OptionsColumn.AllowEdit = false;
            // 
            // bvItem_basicSetup
            // 
            resources.ApplyResources(this.bvItem_basicSetup, "bvItem_basicSetup");
            this.bvItem_basicSetup.ContentControl = this.bvClientControl_basicSetup;
            this.bvItem_basicSetup.Name = "bvItem_basicSetup";
            this.bvItem_basicSetup.Selected = true;
            // 
            // bvTabItem_view
            // 
            resources.ApplyResources(this.bvTabItem_view, "bvTabItem_view");
            this.bvTabItem_view.ContentControl = this.bvClientControl_view;
            this.bvTabItem_view.Name = "bvTabItem_view";
            this.bvTabItem_view.Selected = false;
            // 
            // bvItem_help
            // 
            resources.ApplyResources(this.bvItem_help, "bvItem_help");
            this.bvItem_help.ContentControl = this.bvClientControl_help;
            this.bvItem_help.Name = "bvItem_help";
            this.bvItem_help.Selected = false;
            // 
            // bvItemSeparator
            // 
            this.bvItemSeparator.Name = "bvItemSeparator";
            // 
            // bvItem_saveAndExit
            // 
            resources.ApplyResources(this.bvItem_saveAndExit, "bvItem_saveAndExit");
            this.bvItem_saveAndExit.CloseBackstageViewOnClick = false;
            this.bvItem_saveAndExit.Glyph = ((System.Drawing.Image)(resources.GetObject("bvItem_saveAndExit.Glyph")));
            this.bvItem_saveAndExit.Name = "bvItem_saveAndExit";
            this.bvItem_saveAndExit.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.bvItem_saveAndExit_ItemClick);
            // 
            // bvItem_cancel
            // 
            resources.ApplyResources(this.bvItem_cancel, "bvItem_cancel");
            this.bvItem_cancel.CloseBackstageViewOnClick = false;
            this.bvItem_cancel.Glyph = ((System.Drawing.Image)(resources.GetObject("bvItem_cancel.Glyph")));
            this.bvItem_cancel.Name = "bvItem_cancel";
            this.bvItem_cancel.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.bvItem_cancel_ItemClick);
            // 
            // bvItemSeparator2
            // 
            this.bvItemSeparator2.Name = "bvItemSeparator2";
            // 
            // bvItem_spacer
            // 
            this.bvItem_spacer.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("bvItem_spacer.AppearanceDisabled.Font")));
            this.bvItem_spacer.AppearanceDisabled.Options.UseFont = true;
            resources.ApplyResources(this.bvItem_spacer, "bvItem_spacer");
            this.bvItem_spacer.Enabled = false;
            this.bvItem_spacer.Name = "bvItem_spacer";
            // 
            // bvItem_details
            // 
            this.bvItem_details.Enabled = false;
            this.bvItem_details.Name = "bvItem_details";
            // 
            // richEditControl_details
            // 
            this.richEditControl_details.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl_details.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.richEditControl_details.CausesValidation = false;
            resources.ApplyResources(this.richEditControl_details, "richEditControl_details");
            this.richEditControl_details.Name = "richEditControl_details";
            this.richEditControl_details.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEditControl_details.Options.MailMerge.KeepLastParagraph = false;
            this.richEditControl_details.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditControl_details.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEditControl_details.ReadOnly = true;
            this.richEditControl_details.ShowCaretInReadOnly = false;
            this.richEditControl_details.Views.SimpleView.BackColor = System.Drawing.Color.White;
            this.richEditControl_details.RtfTextChanged += new System.EventHandler(this.richEditControl_details_RtfTextChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label_selectApply
            // 
            resources.ApplyResources(this.label_selectApply, "label_selectApply");
            this.label_selectApply.Name = "label_selectApply";
            // 
            // checkedListBox_restoreDefaults
            // 
            resources.ApplyResources(this.checkedListBox_restoreDefaults, "checkedListBox_restoreDefaults");
            this.checkedListBox_restoreDefaults.Name = "checkedListBox_restoreDefaults";
            // 
            // button_restoreDefaults
            // 
            resources.ApplyResources(this.button_restoreDefaults, "button_restoreDefaults");
            this.button_restoreDefaults.Name = "button_restoreDefaults";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // popupContainer_imageTransfer
            // 
            this.popupContainer_imageTransfer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupContainer_imageTransfer.Controls.Add(this.groupControl_imageTransfer);
            this.popupContainer_imageTransfer.Controls.Add(this.button_imageTransferCancel);
            this.popupContainer_imageTransfer.Controls.Add(this.button_imageTransferOK);
            resources.ApplyResources(this.popupContainer_imageTransfer, "popupContainer_imageTransfer");
            this.popupContainer_imageTransfer.Name = "popupContainer_imageTransfer";
            this.popupContainer_imageTransfer.Popup += new System.EventHandler(this.popupContainer_imageTransfer_Popup);
            // 
            // groupControl_imageTransfer
            // 
            this.groupControl_imageTransfer.Controls.Add(this.checkEdit_xferPremiumMode);
            this.groupControl_imageTransfer.Controls.Add(this.groupBox_xferTemp);
            this.groupControl_imageTransfer.Controls.Add(this.groupBox_xferDwell);
            this.groupControl_imageTransfer.Controls.Add(this.checkEdit_xferDefault);
            resources.ApplyResources(this.groupControl_imageTransfer, "groupControl_imageTransfer");
            this.groupControl_imageTransfer.Name = "groupControl_imageTransfer";
            // 
            // checkEdit_xferPremiumMode
            // 
            resources.ApplyResources(this.checkEdit_xferPremiumMode, "checkEdit_xferPremiumMode");
            this.checkEdit_xferPremiumMode.Name = "checkEdit_xferPremiumMode";
            this.checkEdit_xferPremiumMode.Properties.AutoWidth = true;
            this.checkEdit_xferPremiumMode.Properties.Caption = resources.GetString("checkEdit_xferPremiumMode.Properties.Caption");
            this.checkEdit_xferPremiumMode.CheckedChanged += new System.EventHandler(this.checkEdit_xferPremiumMode_CheckedChanged);
            // 
            // groupBox_xferTemp
            // 
            this.groupBox_xferTemp.Controls.Add(this.trackBar_transferTemp);
            this.groupBox_xferTemp.Controls.Add(this.label_xferTemp);
            resources.ApplyResources(this.groupBox_xferTemp, "groupBox_xferTemp");
            this.groupBox_xferTemp.Name = "groupBox_xferTemp";
            this.groupBox_xferTemp.TabStop = false;
            // 
            // trackBar_transferTemp
            // 
            resources.ApplyResources(this.trackBar_transferTemp, "trackBar_transferTemp");
            this.trackBar_transferTemp.Name = "trackBar_transferTemp";
            this.trackBar_transferTemp.EditValueChanged += new System.EventHandler(this.trackBar_transferTemp_EditValueChanged);
            this.trackBar_transferTemp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_transferTemp_KeyDown);
            // 
            // label_xferTemp
            // 
            resources.ApplyResources(this.label_xferTemp, "label_xferTemp");
            this.label_xferTemp.Name = "label_xferTemp";
            // 
            // groupBox_xferDwell
            // 
            this.groupBox_xferDwell.Controls.Add(this.trackBar_transferDwell2);
            this.groupBox_xferDwell.Controls.Add(this.label_xferHeaderDwell2);
            this.groupBox_xferDwell.Controls.Add(this.trackBar_transferDwell);
            this.groupBox_xferDwell.Controls.Add(this.label_xferDwell2);
            this.groupBox_xferDwell.Controls.Add(this.label_xferDwell);
            this.groupBox_xferDwell.Controls.Add(this.label_xferHeaderDwell);
            resources.ApplyResources(this.groupBox_xferDwell, "groupBox_xferDwell");
            this.groupBox_xferDwell.Name = "groupBox_xferDwell";
            this.groupBox_xferDwell.TabStop = false;
            // 
            // trackBar_transferDwell2
            // 
            resources.ApplyResources(this.trackBar_transferDwell2, "trackBar_transferDwell2");
            this.trackBar_transferDwell2.Name = "trackBar_transferDwell2";
            this.trackBar_transferDwell2.EditValueChanged += new System.EventHandler(this.trackBar_transferDwell2_EditValueChanged);
            this.trackBar_transferDwell2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_transferDwell2_KeyDown);
            // 
            // label_xferHeaderDwell2
            // 
            resources.ApplyResources(this.label_xferHeaderDwell2, "label_xferHeaderDwell2");
            this.label_xferHeaderDwell2.Name = "label_xferHeaderDwell2";
            // 
            // trackBar_transferDwell
            // 
            resources.ApplyResources(this.trackBar_transferDwell, "trackBar_transferDwell");
            this.trackBar_transferDwell.Name = "trackBar_transferDwell";
            this.trackBar_transferDwell.EditValueChanged += new System.EventHandler(this.trackBar_transferDwell_EditValueChanged);
            this.trackBar_transferDwell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_transferDwell_KeyDown);
            // 
            // label_xferDwell2
            // 
            resources.ApplyResources(this.label_xferDwell2, "label_xferDwell2");
            this.label_xferDwell2.Name = "label_xferDwell2";
            // 
            // label_xferDwell
            // 
            resources.ApplyResources(this.label_xferDwell, "label_xferDwell");
            this.label_xferDwell.Name = "label_xferDwell";
            // 
            // label_xferHeaderDwell
            // 
            resources.ApplyResources(this.label_xferHeaderDwell, "label_xferHeaderDwell");
            this.label_xferHeaderDwell.Name = "label_xferHeaderDwell";
            // 
            // checkEdit_xferDefault
            // 
            resources.ApplyResources(this.checkEdit_xferDefault, "checkEdit_xferDefault");
            this.checkEdit_xferDefault.Name = "checkEdit_xferDefault";
            this.checkEdit_xferDefault.Properties.Appearance.Options.UseTextOptions = true;
            this.checkEdit_xferDefault.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.checkEdit_xferDefault.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkEdit_xferDefault.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_xferDefault.Properties.AutoHeight")));
            this.checkEdit_xferDefault.Properties.Caption = resources.GetString("checkEdit_xferDefault.Properties.Caption");
            this.checkEdit_xferDefault.CheckedChanged += new System.EventHandler(this.checkEdit_xferDefaults_CheckedChanged);
            // 
            // button_imageTransferCancel
            // 
            resources.ApplyResources(this.button_imageTransferCancel, "button_imageTransferCancel");
            this.button_imageTransferCancel.Name = "button_imageTransferCancel";
            this.button_imageTransferCancel.Click += new System.EventHandler(this.button_imageTransferCancel_Click);
            // 
            // button_imageTransferOK
            // 
            resources.ApplyResources(this.button_imageTransferOK, "button_imageTransferOK");
            this.button_imageTransferOK.Name = "button_imageTransferOK";
            this.button_imageTransferOK.Click += new System.EventHandler(this.button_imageTransferOK_Click);
            // 
            // PopupControls
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richEditControl_details);
            this.Controls.Add(this.popupContainer_imageTransfer);
            this.Controls.Add(this.backstageView_mainForm);
            this.Controls.Add(this.popupContainer_intensity);
            this.Name = "PopupControls";
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer_intensity)).EndInit();
            this.popupContainer_intensity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_intensity)).EndInit();
            this.groupControl_intensity.ResumeLayout(false);
            this.groupControl_intensity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_intensity_resin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_intensity_resin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_intensity_dyesub.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_intensity_dyesub)).EndInit();
            this.backstageView_mainForm.ResumeLayout(false);
            this.bvClientControl_basicSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLink_restoreDefaults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBoxEdit_ribbon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBoxEdit_cardType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBoxEdit_orientation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBoxEdit_duplex.Properties)).EndInit();
            this.bvClientControl_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_info)).EndInit();
            this.panelControl_info.ResumeLayout(false);
            this.panelControl_info.PerformLayout();
            this.bvClientControl_help.ResumeLayout(false);
            this.bvClientControl_help.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_urls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox_restoreDefaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer_imageTransfer)).EndInit();
            this.popupContainer_imageTransfer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_imageTransfer)).EndInit();
            this.groupControl_imageTransfer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_xferPremiumMode.Properties)).EndInit();
            this.groupBox_xferTemp.ResumeLayout(false);
            this.groupBox_xferTemp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferTemp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferTemp)).EndInit();
            this.groupBox_xferDwell.ResumeLayout(false);
            this.groupBox_xferDwell.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferDwell2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferDwell2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferDwell.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_transferDwell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_xferDefault.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraBars.PopupControlContainer popupContainer_intensity;
        public DevExpress.XtraEditors.SimpleButton simpleButton_intensity_cancel;
        public DevExpress.XtraEditors.SimpleButton simpleButton_intensity_ok;
        private DevExpress.XtraEditors.GroupControl groupControl_intensity;
        private DevExpress.XtraEditors.LabelControl label_intensity_resin;
        private DevExpress.XtraEditors.LabelControl label_intensity_resinPercent;
        private DevExpress.XtraEditors.TrackBarControl trackBar_intensity_resin;
        private DevExpress.XtraEditors.LabelControl label_intensity_dyesub;
        private DevExpress.XtraEditors.LabelControl label_intensity_dyesubPercent;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem bvItem_saveAndExit;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem bvItem_cancel;
        public DevExpress.XtraBars.Ribbon.BackstageViewControl backstageView_mainForm;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox_restoreDefaults;
        private DevExpress.XtraEditors.LabelControl label_selectApply;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator bvItemSeparator;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem bvTabItem_view;
        public DevExpress.XtraBars.Ribbon.BackstageViewClientControl bvClientControl_view;
        private DevExpress.XtraEditors.GroupControl groupControl_imageTransfer;
        private DevExpress.XtraEditors.TrackBarControl trackBar_transferDwell;
        private DevExpress.XtraEditors.LabelControl label_xferTemp;
        private DevExpress.XtraEditors.LabelControl label_xferDwell;
        private DevExpress.XtraEditors.TrackBarControl trackBar_transferTemp;
        private DevExpress.XtraEditors.LabelControl label_xferHeaderDwell;
        private DevExpress.XtraEditors.SimpleButton button_imageTransferCancel;
        private DevExpress.XtraEditors.SimpleButton button_imageTransferOK;
        public DevExpress.XtraBars.PopupControlContainer popupContainer_imageTransfer;
        private DevExpress.XtraEditors.CheckEdit checkEdit_xferDefault;
        private DevExpress.XtraEditors.SimpleButton button_intensity_defaults;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton button_restoreDefaults;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.LabelControl label_percent2;
        private DevExpress.XtraEditors.LabelControl label_percent;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl bvClientControl_basicSetup;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLink_restoreDefaults;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageCBoxEdit_ribbon;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageCBoxEdit_cardType;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageCBoxEdit_orientation;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageCBoxEdit_duplex;
        public DevExpress.XtraBars.Ribbon.BackstageViewTabItem bvItem_basicSetup;
        private DriverUI.frm.PrinterControls.Card card1;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl bvClientControl_help;
        private DevExpress.XtraEditors.LabelControl label_video;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem bvItem_help;
        private DevExpress.XtraEditors.SimpleButton button_help;
        private DevExpress.XtraTreeList.TreeList treeList_urls;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_links;
        private DevExpress.XtraEditors.LabelControl label_help;
        private DevExpress.XtraEditors.LabelControl label_basicSetup;
        private DevExpress.XtraEditors.LabelControl label_prefsDetails;
        private DevExpress.XtraEditors.LabelControl label_prefs;
        private DevExpress.XtraEditors.PanelControl panelControl_info;
        public DevExpress.XtraRichEdit.RichEditControl richEditControl_details;
        private DevExpress.XtraEditors.LabelControl label_view;
        private DevExpress.XtraEditors.LabelControl label_videoDetails;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TrackBarControl trackBar_transferDwell2;
        private DevExpress.XtraEditors.LabelControl label_xferHeaderDwell2;
        private DevExpress.XtraEditors.LabelControl label_xferDwell2;
        private System.Windows.Forms.GroupBox groupBox_xferDwell;
        private System.Windows.Forms.GroupBox groupBox_xferTemp;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton button_orderSupplies;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl_cardType;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl_duplex;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl_orientation;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl_ribbon;
        private DevExpress.XtraEditors.CheckEdit checkEdit_xferPremiumMode;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator bvItemSeparator2;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem bvItem_spacer;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem bvItem_details;
        private DevExpress.XtraEditors.TrackBarControl trackBar_intensity_dyesub;

    }
}
