namespace HDP6600.DriverUI.frm.PrinterControls
{
    partial class Configuration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuration));
            this.tabControl_config = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage_media = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox_card = new System.Windows.Forms.GroupBox();
            this.label_cardSize = new DevExpress.XtraEditors.LabelControl();
            this.label_cardType = new DevExpress.XtraEditors.LabelControl();
            this.groupBox_film = new System.Windows.Forms.GroupBox();
            this.label_filmRemaining = new DevExpress.XtraEditors.LabelControl();
            this.label_filmType = new DevExpress.XtraEditors.LabelControl();
            this.label_filmReorder = new DevExpress.XtraEditors.LabelControl();
            this.groupBox_ribbon = new System.Windows.Forms.GroupBox();
            this.label_ribbonRemaining = new DevExpress.XtraEditors.LabelControl();
            this.label_ribbonType = new DevExpress.XtraEditors.LabelControl();
            this.label_ribbonReorder = new DevExpress.XtraEditors.LabelControl();
            this.tabPage_laminate = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox_lam2 = new System.Windows.Forms.GroupBox();
            this.label_lam2Remaining = new DevExpress.XtraEditors.LabelControl();
            this.label_lam2Type = new DevExpress.XtraEditors.LabelControl();
            this.label_lam2Reorder = new DevExpress.XtraEditors.LabelControl();
            this.groupBox_lam1 = new System.Windows.Forms.GroupBox();
            this.label_lam1Remaining = new DevExpress.XtraEditors.LabelControl();
            this.label_lam1Type = new DevExpress.XtraEditors.LabelControl();
            this.label_lam1Reorder = new DevExpress.XtraEditors.LabelControl();
            this.tabPage_config = new DevExpress.XtraTab.XtraTabPage();
            this.checkEdit_dualHopper = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_lam = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_smartCard = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_flattener = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_flipper = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_mag = new DevExpress.XtraEditors.CheckEdit();
            this.button_refresh = new DevExpress.XtraEditors.SimpleButton();
            this.richEdit_details = new DevExpress.XtraRichEdit.RichEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl_config)).BeginInit();
            this.tabControl_config.SuspendLayout();
            this.tabPage_media.SuspendLayout();
            this.groupBox_card.SuspendLayout();
            this.groupBox_film.SuspendLayout();
            this.groupBox_ribbon.SuspendLayout();
            this.tabPage_laminate.SuspendLayout();
            this.groupBox_lam2.SuspendLayout();
            this.groupBox_lam1.SuspendLayout();
            this.tabPage_config.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_dualHopper.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_lam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_smartCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_flattener.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_flipper.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_mag.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl_config
            // 
            this.tabControl_config.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabControl_config, "tabControl_config");
            this.tabControl_config.Name = "tabControl_config";
            this.tabControl_config.SelectedTabPage = this.tabPage_media;
            this.tabControl_config.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage_media,
            this.tabPage_laminate,
            this.tabPage_config});
            // 
            // tabPage_media
            // 
            this.tabPage_media.Controls.Add(this.groupBox_card);
            this.tabPage_media.Controls.Add(this.groupBox_film);
            this.tabPage_media.Controls.Add(this.groupBox_ribbon);
            this.tabPage_media.Name = "tabPage_media";
            resources.ApplyResources(this.tabPage_media, "tabPage_media");
            // 
            // groupBox_card
            // 
            this.groupBox_card.Controls.Add(this.label_cardSize);
            this.groupBox_card.Controls.Add(this.label_cardType);
            resources.ApplyResources(this.groupBox_card, "groupBox_card");
            this.groupBox_card.Name = "groupBox_card";
            this.groupBox_card.TabStop = false;
            // 
            // label_cardSize
            // 
            resources.ApplyResources(this.label_cardSize, "label_cardSize");
            this.label_cardSize.Name = "label_cardSize";
            // 
            // label_cardType
            // 
            resources.ApplyResources(this.label_cardType, "label_cardType");
            this.label_cardType.Name = "label_cardType";
            // 
            // groupBox_film
            // 
            this.groupBox_film.Controls.Add(this.label_filmRemaining);
            this.groupBox_film.Controls.Add(this.label_filmType);
            this.groupBox_film.Controls.Add(this.label_filmReorder);
            resources.ApplyResources(this.groupBox_film, "groupBox_film");
            this.groupBox_film.Name = "groupBox_film";
            this.groupBox_film.TabStop = false;
            // 
            // label_filmRemaining
            // 
            resources.ApplyResources(this.label_filmRemaining, "label_filmRemaining");
            this.label_filmRemaining.Name = "label_filmRemaining";
            // 
            // label_filmType
            // 
            resources.ApplyResources(this.label_filmType, "label_filmType");
            this.label_filmType.Name = "label_filmType";
            // 
            // label_filmReorder
            // 
            resources.ApplyResources(this.label_filmReorder, "label_filmReorder");
            this.label_filmReorder.Name = "label_filmReorder";
            // 
            // groupBox_ribbon
            // 
            this.groupBox_ribbon.Controls.Add(this.label_ribbonRemaining);
            this.groupBox_ribbon.Controls.Add(this.label_ribbonType);
            this.groupBox_ribbon.Controls.Add(this.label_ribbonReorder);
            resources.ApplyResources(this.groupBox_ribbon, "groupBox_ribbon");
            this.groupBox_ribbon.Name = "groupBox_ribbon";
            this.groupBox_ribbon.TabStop = false;
            // 
            // label_ribbonRemaining
            // 
            resources.ApplyResources(this.label_ribbonRemaining, "label_ribbonRemaining");
            this.label_ribbonRemaining.Name = "label_ribbonRemaining";
            // 
            // label_ribbonType
            // 
            resources.ApplyResources(this.label_ribbonType, "label_ribbonType");
            this.label_ribbonType.Name = "label_ribbonType";
            // 
            // label_ribbonReorder
            // 
            resources.ApplyResources(this.label_ribbonReorder, "label_ribbonReorder");
            this.label_ribbonReorder.Name = "label_ribbonReorder";
            // 
            // tabPage_laminate
            // 
            this.tabPage_laminate.Controls.Add(this.groupBox_lam2);
            this.tabPage_laminate.Controls.Add(this.groupBox_lam1);
            this.tabPage_laminate.Name = "tabPage_laminate";
            resources.ApplyResources(this.tabPage_laminate, "tabPage_laminate");
            // 
            // groupBox_lam2
            // 
            this.groupBox_lam2.Controls.Add(this.label_lam2Remaining);
            this.groupBox_lam2.Controls.Add(this.label_lam2Type);
            this.groupBox_lam2.Controls.Add(this.label_lam2Reorder);
            resources.ApplyResources(this.groupBox_lam2, "groupBox_lam2");
            this.groupBox_lam2.Name = "groupBox_lam2";
            this.groupBox_lam2.TabStop = false;
            // 
            // label_lam2Remaining
            // 
            resources.ApplyResources(this.label_lam2Remaining, "label_lam2Remaining");
            this.label_lam2Remaining.Name = "label_lam2Remaining";
            // 
            // label_lam2Type
            // 
            resources.ApplyResources(this.label_lam2Type, "label_lam2Type");
            this.label_lam2Type.Name = "label_lam2Type";
            // 
            // label_lam2Reorder
            // 
            resources.ApplyResources(this.label_lam2Reorder, "label_lam2Reorder");
            this.label_lam2Reorder.Name = "label_lam2Reorder";
            // 
            // groupBox_lam1
            // 
            this.groupBox_lam1.Controls.Add(this.label_lam1Remaining);
            this.groupBox_lam1.Controls.Add(this.label_lam1Type);
            this.groupBox_lam1.Controls.Add(this.label_lam1Reorder);
            resources.ApplyResources(this.groupBox_lam1, "groupBox_lam1");
            this.groupBox_lam1.Name = "groupBox_lam1";
            this.groupBox_lam1.TabStop = false;
            // 
            // label_lam1Remaining
            // 
            resources.ApplyResources(this.label_lam1Remaining, "label_lam1Remaining");
            this.label_lam1Remaining.Name = "label_lam1Remaining";
            // 
            // label_lam1Type
            // 
            resources.ApplyResources(this.label_lam1Type, "label_lam1Type");
            this.label_lam1Type.Name = "label_lam1Type";
            // 
            // label_lam1Reorder
            // 
            resources.ApplyResources(this.label_lam1Reorder, "label_lam1Reorder");
            this.label_lam1Reorder.Name = "label_lam1Reorder";
            // 
            // tabPage_config
            // 
            this.tabPage_config.Controls.Add(this.checkEdit_dualHopper);
            this.tabPage_config.Controls.Add(this.checkEdit_lam);
            this.tabPage_config.Controls.Add(this.checkEdit_smartCard);
            this.tabPage_config.Controls.Add(this.checkEdit_flattener);
            this.tabPage_config.Controls.Add(this.checkEdit_flipper);
            this.tabPage_config.Controls.Add(this.checkEdit_mag);
            this.tabPage_config.Name = "tabPage_config";
            resources.ApplyResources(this.tabPage_config, "tabPage_config");
            // 
            // checkEdit_dualHopper
            // 
            resources.ApplyResources(this.checkEdit_dualHopper, "checkEdit_dualHopper");
            this.checkEdit_dualHopper.Name = "checkEdit_dualHopper";
            this.checkEdit_dualHopper.Properties.AutoWidth = true;
            this.checkEdit_dualHopper.Properties.Caption = resources.GetString("checkEdit_dualHopper.Properties.Caption");
            this.checkEdit_dualHopper.CheckedChanged += new System.EventHandler(this.checkEdit_dualHopper_CheckedChanged);
            // 
            // checkEdit_lam
            // 
            resources.ApplyResources(this.checkEdit_lam, "checkEdit_lam");
            this.checkEdit_lam.Name = "checkEdit_lam";
            this.checkEdit_lam.Properties.Caption = resources.GetString("checkEdit_lam.Properties.Caption");
            this.checkEdit_lam.CheckedChanged += new System.EventHandler(this.checkEdit_lam_CheckedChanged);
            // 
            // checkEdit_smartCard
            // 
            resources.ApplyResources(this.checkEdit_smartCard, "checkEdit_smartCard");
            this.checkEdit_smartCard.Name = "checkEdit_smartCard";
            this.checkEdit_smartCard.Properties.AutoWidth = true;
            this.checkEdit_smartCard.Properties.Caption = resources.GetString("checkEdit_smartCard.Properties.Caption");
            this.checkEdit_smartCard.CheckedChanged += new System.EventHandler(this.checkEdit_smartCard_CheckedChanged);
            // 
            // checkEdit_flattener
            // 
            resources.ApplyResources(this.checkEdit_flattener, "checkEdit_flattener");
            this.checkEdit_flattener.Name = "checkEdit_flattener";
            this.checkEdit_flattener.Properties.AutoWidth = true;
            this.checkEdit_flattener.Properties.Caption = resources.GetString("checkEdit_flattener.Properties.Caption");
            this.checkEdit_flattener.CheckedChanged += new System.EventHandler(this.checkEdit_flattener_CheckedChanged);
            // 
            // checkEdit_flipper
            // 
            resources.ApplyResources(this.checkEdit_flipper, "checkEdit_flipper");
            this.checkEdit_flipper.Name = "checkEdit_flipper";
            this.checkEdit_flipper.Properties.AutoWidth = true;
            this.checkEdit_flipper.Properties.Caption = resources.GetString("checkEdit_flipper.Properties.Caption");
            this.checkEdit_flipper.CheckedChanged += new System.EventHandler(this.checkEdit_flipper_CheckedChanged);
            // 
            // checkEdit_mag
            // 
            resources.ApplyResources(this.checkEdit_mag, "checkEdit_mag");
            this.checkEdit_mag.Name = "checkEdit_mag";
            this.checkEdit_mag.Properties.AutoWidth = true;
            this.checkEdit_mag.Properties.Caption = resources.GetString("checkEdit_mag.Properties.Caption");
            this.checkEdit_mag.CheckedChanged += new System.EventHandler(this.checkEdit_mag_CheckedChanged);
            // 
            // button_refresh
            // 
            resources.ApplyResources(this.button_refresh, "button_refresh");
            this.button_refresh.Name = "button_refresh";
            this.button_refresh.Click += new System.EventHandler(this.button_refresh_Click);
            // 
            // richEdit_details
            // 
            this.richEdit_details.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEdit_details.Appearance.Text.Font = ((System.Drawing.Font)(resources.GetObject("richEdit_details.Appearance.Text.Font")));
            this.richEdit_details.Appearance.Text.Options.UseFont = true;
            this.richEdit_details.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.richEdit_details.CausesValidation = false;
            resources.ApplyResources(this.richEdit_details, "richEdit_details");
            this.richEdit_details.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEdit_details.Name = "richEdit_details";
            this.richEdit_details.ReadOnly = true;
            this.richEdit_details.ShowCaretInReadOnly = false;
            this.richEdit_details.Views.SimpleView.BackColor = System.Drawing.Color.White;
            // 
            // Configuration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richEdit_details);
            this.Controls.Add(this.button_refresh);
            this.Controls.Add(this.tabControl_config);
            this.Name = "Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl_config)).EndInit();
            this.tabControl_config.ResumeLayout(false);
            this.tabPage_media.ResumeLayout(false);
            this.groupBox_card.ResumeLayout(false);
            this.groupBox_film.ResumeLayout(false);
            this.groupBox_ribbon.ResumeLayout(false);
            this.tabPage_laminate.ResumeLayout(false);
            this.groupBox_lam2.ResumeLayout(false);
            this.groupBox_lam1.ResumeLayout(false);
            this.tabPage_config.ResumeLayout(false);
            this.tabPage_config.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_dualHopper.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_lam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_smartCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_flattener.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_flipper.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_mag.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        private DevExpress.XtraTab.XtraTabControl tabControl_config;
        private DevExpress.XtraTab.XtraTabPage tabPage_media;
        private DevExpress.XtraTab.XtraTabPage tabPage_config;
        private DevExpress.XtraTab.XtraTabPage tabPage_laminate;
        private System.Windows.Forms.GroupBox groupBox_lam2;
        private DevExpress.XtraEditors.LabelControl label_lam2Remaining;
        private DevExpress.XtraEditors.LabelControl label_lam2Type;
        private DevExpress.XtraEditors.LabelControl label_lam2Reorder;
        private System.Windows.Forms.GroupBox groupBox_lam1;
        private DevExpress.XtraEditors.LabelControl label_lam1Remaining;
        private DevExpress.XtraEditors.LabelControl label_lam1Type;
        private DevExpress.XtraEditors.LabelControl label_lam1Reorder;
        private DevExpress.XtraEditors.CheckEdit checkEdit_flipper;
        private DevExpress.XtraEditors.CheckEdit checkEdit_mag;
        private DevExpress.XtraEditors.CheckEdit checkEdit_smartCard;
        private DevExpress.XtraEditors.CheckEdit checkEdit_flattener;
        private DevExpress.XtraEditors.SimpleButton button_refresh;
        private System.Windows.Forms.GroupBox groupBox_film;
        private DevExpress.XtraEditors.LabelControl label_filmRemaining;
        private DevExpress.XtraEditors.LabelControl label_filmType;
        private DevExpress.XtraEditors.LabelControl label_filmReorder;
        private System.Windows.Forms.GroupBox groupBox_ribbon;
        private DevExpress.XtraEditors.LabelControl label_ribbonRemaining;
        private DevExpress.XtraEditors.LabelControl label_ribbonType;
        private DevExpress.XtraEditors.LabelControl label_ribbonReorder;
        public DevExpress.XtraRichEdit.RichEditControl richEdit_details;
        private System.Windows.Forms.GroupBox groupBox_card;
        private DevExpress.XtraEditors.LabelControl label_cardSize;
        private DevExpress.XtraEditors.LabelControl label_cardType;
        private DevExpress.XtraEditors.CheckEdit checkEdit_lam;
        private DevExpress.XtraEditors.CheckEdit checkEdit_dualHopper;
    }
}
