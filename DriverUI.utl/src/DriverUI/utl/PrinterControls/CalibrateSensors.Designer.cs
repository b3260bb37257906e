namespace DriverUI.utl.PrinterControls {
    partial class CalibrateSensors {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateSensors));
            this.xtraTabControlCalibrateSensors = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageCalRibbon = new DevExpress.XtraTab.XtraTabPage();
            this.groupControlCalRibbon = new DevExpress.XtraEditors.GroupControl();
            this.labelControlCalRibbon = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCalRibbon = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPageCalFilm = new DevExpress.XtraTab.XtraTabPage();
            this.groupControlCalFilm = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonCalFilm = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlCalFim = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageCalLam = new DevExpress.XtraTab.XtraTabPage();
            this.groupControlCalLam = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonCalLam1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCalLam2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlCalLam = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlCalibrateSensors)).BeginInit();
            this.xtraTabControlCalibrateSensors.SuspendLayout();
            this.xtraTabPageCalRibbon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCalRibbon)).BeginInit();
            this.groupControlCalRibbon.SuspendLayout();
            this.xtraTabPageCalFilm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCalFilm)).BeginInit();
            this.groupControlCalFilm.SuspendLayout();
            this.xtraTabPageCalLam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCalLam)).BeginInit();
            this.groupControlCalLam.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControlCalibrateSensors
            // 
            resources.ApplyResources(this.xtraTabControlCalibrateSensors, "xtraTabControlCalibrateSensors");
            this.xtraTabControlCalibrateSensors.Name = "xtraTabControlCalibrateSensors";
            this.xtraTabControlCalibrateSensors.SelectedTabPage = this.xtraTabPageCalRibbon;
            this.xtraTabControlCalibrateSensors.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageCalRibbon,
            this.xtraTabPageCalFilm,
            this.xtraTabPageCalLam});
            // 
            // xtraTabPageCalRibbon
            // 
            this.xtraTabPageCalRibbon.Controls.Add(this.groupControlCalRibbon);
            this.xtraTabPageCalRibbon.Name = "xtraTabPageCalRibbon";
            resources.ApplyResources(this.xtraTabPageCalRibbon, "xtraTabPageCalRibbon");
            // 
            // groupControlCalRibbon
            // 
            this.groupControlCalRibbon.Controls.Add(this.labelControlCalRibbon);
            this.groupControlCalRibbon.Controls.Add(this.simpleButtonCalRibbon);
            resources.ApplyResources(this.groupControlCalRibbon, "groupControlCalRibbon");
            this.groupControlCalRibbon.Name = "groupControlCalRibbon";
            // 
            // labelControlCalRibbon
            // 
            resources.ApplyResources(this.labelControlCalRibbon, "labelControlCalRibbon");
            this.labelControlCalRibbon.Name = "labelControlCalRibbon";
            // 
            // simpleButtonCalRibbon
            // 
            resources.ApplyResources(this.simpleButtonCalRibbon, "simpleButtonCalRibbon");
            this.simpleButtonCalRibbon.Name = "simpleButtonCalRibbon";
            this.simpleButtonCalRibbon.Click += new System.EventHandler(this.simpleButtonCalRibbon_Click);
            // 
            // xtraTabPageCalFilm
            // 
            this.xtraTabPageCalFilm.Controls.Add(this.groupControlCalFilm);
            this.xtraTabPageCalFilm.Name = "xtraTabPageCalFilm";
            resources.ApplyResources(this.xtraTabPageCalFilm, "xtraTabPageCalFilm");
            // 
            // groupControlCalFilm
            // 
            this.groupControlCalFilm.Controls.Add(this.simpleButtonCalFilm);
            this.groupControlCalFilm.Controls.Add(this.labelControlCalFim);
            resources.ApplyResources(this.groupControlCalFilm, "groupControlCalFilm");
            this.groupControlCalFilm.Name = "groupControlCalFilm";
            // 
            // simpleButtonCalFilm
            // 
            resources.ApplyResources(this.simpleButtonCalFilm, "simpleButtonCalFilm");
            this.simpleButtonCalFilm.Name = "simpleButtonCalFilm";
            this.simpleButtonCalFilm.Click += new System.EventHandler(this.simpleButtonCalFilm_Click);
            // 
            // labelControlCalFim
            // 
            resources.ApplyResources(this.labelControlCalFim, "labelControlCalFim");
            this.labelControlCalFim.Name = "labelControlCalFim";
            // 
            // xtraTabPageCalLam
            // 
            this.xtraTabPageCalLam.Controls.Add(this.groupControlCalLam);
            this.xtraTabPageCalLam.Name = "xtraTabPageCalLam";
            this.xtraTabPageCalLam.PageVisible = false;
            resources.ApplyResources(this.xtraTabPageCalLam, "xtraTabPageCalLam");
            // 
            // groupControlCalLam
            // 
            this.groupControlCalLam.Controls.Add(this.simpleButtonCalLam1);
            this.groupControlCalLam.Controls.Add(this.simpleButtonCalLam2);
            this.groupControlCalLam.Controls.Add(this.labelControlCalLam);
            resources.ApplyResources(this.groupControlCalLam, "groupControlCalLam");
            this.groupControlCalLam.Name = "groupControlCalLam";
            // 
            // simpleButtonCalLam1
            // 
            resources.ApplyResources(this.simpleButtonCalLam1, "simpleButtonCalLam1");
            this.simpleButtonCalLam1.Name = "simpleButtonCalLam1";
            this.simpleButtonCalLam1.Click += new System.EventHandler(this.simpleButtonCalLam1_Click);
            // 
            // simpleButtonCalLam2
            // 
            resources.ApplyResources(this.simpleButtonCalLam2, "simpleButtonCalLam2");
            this.simpleButtonCalLam2.Name = "simpleButtonCalLam2";
            this.simpleButtonCalLam2.Click += new System.EventHandler(this.simpleButtonCalLam2_Click);
            // 
            // labelControlCalLam
            // 
            resources.ApplyResources(this.labelControlCalLam, "labelControlCalLam");
            this.labelControlCalLam.Name = "labelControlCalLam";
            // 
            // CalibrateSensors
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControlCalibrateSensors);
            this.Name = "CalibrateSensors";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlCalibrateSensors)).EndInit();
            this.xtraTabControlCalibrateSensors.ResumeLayout(false);
            this.xtraTabPageCalRibbon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCalRibbon)).EndInit();
            this.groupControlCalRibbon.ResumeLayout(false);
            this.groupControlCalRibbon.PerformLayout();
            this.xtraTabPageCalFilm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCalFilm)).EndInit();
            this.groupControlCalFilm.ResumeLayout(false);
            this.groupControlCalFilm.PerformLayout();
            this.xtraTabPageCalLam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCalLam)).EndInit();
            this.groupControlCalLam.ResumeLayout(false);
            this.groupControlCalLam.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControlCalibrateSensors;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCalRibbon;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCalFilm;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCalLam;
        private DevExpress.XtraEditors.LabelControl labelControlCalRibbon;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCalRibbon;
        private DevExpress.XtraEditors.GroupControl groupControlCalFilm;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCalFilm;
        private DevExpress.XtraEditors.LabelControl labelControlCalFim;
        private DevExpress.XtraEditors.GroupControl groupControlCalLam;
        private DevExpress.XtraEditors.LabelControl labelControlCalLam;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCalLam2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCalLam1;
        private DevExpress.XtraEditors.GroupControl groupControlCalRibbon;
    }
}
