namespace DriverUI.utl.PrinterControls {
    partial class CleanPrinter {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CleanPrinter));
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.simpleButtonStartClean = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl_clean = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_cardPath = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage_filmRoller = new DevExpress.XtraTab.XtraTabPage();
            this.btn_cleanFilm = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_clean)).BeginInit();
            this.xtraTabControl_clean.SuspendLayout();
            this.xtraTabPage_cardPath.SuspendLayout();
            this.xtraTabPage_filmRoller.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::DriverUI.utl.Properties.Resources.HDP6600_Cleaning;
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit1.Properties.Appearance.Font")));
            this.pictureEdit1.Properties.Appearance.Options.UseFont = true;
            // 
            // simpleButtonStartClean
            // 
            resources.ApplyResources(this.simpleButtonStartClean, "simpleButtonStartClean");
            this.simpleButtonStartClean.Name = "simpleButtonStartClean";
            this.simpleButtonStartClean.Click += new System.EventHandler(this.simpleButtonStartClean_Click);
            // 
            // xtraTabControl_clean
            // 
            resources.ApplyResources(this.xtraTabControl_clean, "xtraTabControl_clean");
            this.xtraTabControl_clean.Name = "xtraTabControl_clean";
            this.xtraTabControl_clean.SelectedTabPage = this.xtraTabPage_cardPath;
            this.xtraTabControl_clean.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_cardPath,
            this.xtraTabPage_filmRoller});
            // 
            // xtraTabPage_cardPath
            // 
            this.xtraTabPage_cardPath.Controls.Add(this.labelControl1);
            this.xtraTabPage_cardPath.Controls.Add(this.pictureEdit1);
            this.xtraTabPage_cardPath.Controls.Add(this.simpleButtonStartClean);
            this.xtraTabPage_cardPath.Name = "xtraTabPage_cardPath";
            resources.ApplyResources(this.xtraTabPage_cardPath, "xtraTabPage_cardPath");
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // xtraTabPage_filmRoller
            // 
            this.xtraTabPage_filmRoller.Controls.Add(this.btn_cleanFilm);
            this.xtraTabPage_filmRoller.Controls.Add(this.labelControl2);
            this.xtraTabPage_filmRoller.Name = "xtraTabPage_filmRoller";
            resources.ApplyResources(this.xtraTabPage_filmRoller, "xtraTabPage_filmRoller");
            // 
            // btn_cleanFilm
            // 
            resources.ApplyResources(this.btn_cleanFilm, "btn_cleanFilm");
            this.btn_cleanFilm.Name = "btn_cleanFilm";
            this.btn_cleanFilm.Click += new System.EventHandler(this.btn_cleanFilm_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // CleanPrinter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl_clean);
            this.Name = "CleanPrinter";
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_clean)).EndInit();
            this.xtraTabControl_clean.ResumeLayout(false);
            this.xtraTabPage_cardPath.ResumeLayout(false);
            this.xtraTabPage_cardPath.PerformLayout();
            this.xtraTabPage_filmRoller.ResumeLayout(false);
            this.xtraTabPage_filmRoller.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonStartClean;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl_clean;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_cardPath;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_filmRoller;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btn_cleanFilm;
    }
}
