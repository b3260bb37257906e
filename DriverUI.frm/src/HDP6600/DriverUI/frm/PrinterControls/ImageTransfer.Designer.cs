namespace HDP6600.DriverUI.frm.PrinterControls
{
    partial class ImageTransfer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageTransfer));
            this.popupContainer_imageTransfer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.groupControl_imageTransfer = new DevExpress.XtraEditors.GroupControl();
            this.groupBox_multipass = new System.Windows.Forms.GroupBox();
            this.checkEdit_multipassBackSide = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_multipassFrontSide = new DevExpress.XtraEditors.CheckEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer_imageTransfer)).BeginInit();
            this.popupContainer_imageTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_imageTransfer)).BeginInit();
            this.groupControl_imageTransfer.SuspendLayout();
            this.groupBox_multipass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_multipassBackSide.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_multipassFrontSide.Properties)).BeginInit();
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
            // popupContainer_imageTransfer
            // 
            this.popupContainer_imageTransfer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupContainer_imageTransfer.Controls.Add(this.groupControl_imageTransfer);
            this.popupContainer_imageTransfer.Controls.Add(this.button_imageTransferCancel);
            this.popupContainer_imageTransfer.Controls.Add(this.button_imageTransferOK);
            resources.ApplyResources(this.popupContainer_imageTransfer, "popupContainer_imageTransfer");
            this.popupContainer_imageTransfer.Name = "popupContainer_imageTransfer";
            this.popupContainer_imageTransfer.Popup += new System.EventHandler(this.imageTransfer_Popup);
            // 
            // groupControl_imageTransfer
            // 
            this.groupControl_imageTransfer.Controls.Add(this.groupBox_multipass);
            this.groupControl_imageTransfer.Controls.Add(this.checkEdit_xferPremiumMode);
            this.groupControl_imageTransfer.Controls.Add(this.groupBox_xferTemp);
            this.groupControl_imageTransfer.Controls.Add(this.groupBox_xferDwell);
            this.groupControl_imageTransfer.Controls.Add(this.checkEdit_xferDefault);
            resources.ApplyResources(this.groupControl_imageTransfer, "groupControl_imageTransfer");
            this.groupControl_imageTransfer.Name = "groupControl_imageTransfer";
            // 
            // groupBox_multipass
            // 
            this.groupBox_multipass.Controls.Add(this.checkEdit_multipassBackSide);
            this.groupBox_multipass.Controls.Add(this.checkEdit_multipassFrontSide);
            resources.ApplyResources(this.groupBox_multipass, "groupBox_multipass");
            this.groupBox_multipass.Name = "groupBox_multipass";
            this.groupBox_multipass.TabStop = false;
            // 
            // checkEdit_multipassBackSide
            // 
            resources.ApplyResources(this.checkEdit_multipassBackSide, "checkEdit_multipassBackSide");
            this.checkEdit_multipassBackSide.Name = "checkEdit_multipassBackSide";
            this.checkEdit_multipassBackSide.Properties.AutoWidth = true;
            this.checkEdit_multipassBackSide.Properties.Caption = resources.GetString("checkEdit_multipassBackSide.Properties.Caption");
            // 
            // checkEdit_multipassFrontSide
            // 
            resources.ApplyResources(this.checkEdit_multipassFrontSide, "checkEdit_multipassFrontSide");
            this.checkEdit_multipassFrontSide.Name = "checkEdit_multipassFrontSide";
            this.checkEdit_multipassFrontSide.Properties.AutoWidth = true;
            this.checkEdit_multipassFrontSide.Properties.Caption = resources.GetString("checkEdit_multipassFrontSide.Properties.Caption");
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
            this.checkEdit_xferDefault.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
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
            // ImageTransfer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainer_imageTransfer);
            this.Name = "ImageTransfer";
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer_imageTransfer)).EndInit();
            this.popupContainer_imageTransfer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_imageTransfer)).EndInit();
            this.groupControl_imageTransfer.ResumeLayout(false);
            this.groupControl_imageTransfer.PerformLayout();
            this.groupBox_multipass.ResumeLayout(false);
            this.groupBox_multipass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_multipassBackSide.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_multipassFrontSide.Properties)).EndInit();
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

        public DevExpress.XtraBars.PopupControlContainer popupContainer_imageTransfer;
        private DevExpress.XtraEditors.GroupControl groupControl_imageTransfer;
        private DevExpress.XtraEditors.CheckEdit checkEdit_xferPremiumMode;
        private System.Windows.Forms.GroupBox groupBox_xferTemp;
        private DevExpress.XtraEditors.TrackBarControl trackBar_transferTemp;
        private DevExpress.XtraEditors.LabelControl label_xferTemp;
        private System.Windows.Forms.GroupBox groupBox_xferDwell;
        private DevExpress.XtraEditors.TrackBarControl trackBar_transferDwell2;
        private DevExpress.XtraEditors.LabelControl label_xferHeaderDwell2;
        private DevExpress.XtraEditors.TrackBarControl trackBar_transferDwell;
        private DevExpress.XtraEditors.LabelControl label_xferDwell2;
        private DevExpress.XtraEditors.LabelControl label_xferDwell;
        private DevExpress.XtraEditors.LabelControl label_xferHeaderDwell;
        private DevExpress.XtraEditors.CheckEdit checkEdit_xferDefault;
        private DevExpress.XtraEditors.SimpleButton button_imageTransferCancel;
        private DevExpress.XtraEditors.SimpleButton button_imageTransferOK;
        private System.Windows.Forms.GroupBox groupBox_multipass;
        private DevExpress.XtraEditors.CheckEdit checkEdit_multipassFrontSide;
        private DevExpress.XtraEditors.CheckEdit checkEdit_multipassBackSide;
    }
}
