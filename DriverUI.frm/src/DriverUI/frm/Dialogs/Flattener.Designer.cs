namespace DriverUI.frm.Dialogs
{
    partial class Flattener
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.TrackBarControl trackBar_flattener_temp;
        private DevExpress.XtraEditors.TrackBarControl trackBar_flattener_dwell;
        private DevExpress.XtraEditors.TrackBarControl trackBar_flattener_delay;
        private DevExpress.XtraEditors.LabelControl label_temp;
        private DevExpress.XtraEditors.LabelControl label_dwell;
        private DevExpress.XtraEditors.LabelControl label_delay;
        private DevExpress.XtraEditors.LabelControl label_headerTemp;
        private DevExpress.XtraEditors.LabelControl label_headerDwell;
        private DevExpress.XtraEditors.LabelControl label_headerDelay;
        private DevExpress.XtraEditors.SimpleButton button_ok;
        private DevExpress.XtraEditors.SimpleButton button_cancel;
        private DevExpress.XtraEditors.CheckEdit checkEdit_default;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Flattener));
            this.trackBar_flattener_temp = new DevExpress.XtraEditors.TrackBarControl();
            this.trackBar_flattener_dwell = new DevExpress.XtraEditors.TrackBarControl();
            this.trackBar_flattener_delay = new DevExpress.XtraEditors.TrackBarControl();
            this.label_temp = new DevExpress.XtraEditors.LabelControl();
            this.label_dwell = new DevExpress.XtraEditors.LabelControl();
            this.label_delay = new DevExpress.XtraEditors.LabelControl();
            this.label_headerTemp = new DevExpress.XtraEditors.LabelControl();
            this.label_headerDwell = new DevExpress.XtraEditors.LabelControl();
            this.label_headerDelay = new DevExpress.XtraEditors.LabelControl();
            this.button_ok = new DevExpress.XtraEditors.SimpleButton();
            this.button_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit_default = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_temp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_temp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_dwell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_dwell.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_delay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_delay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_default.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar_flattener_temp
            // 
            resources.ApplyResources(this.trackBar_flattener_temp, "trackBar_flattener_temp");
            this.trackBar_flattener_temp.Name = "trackBar_flattener_temp";
            this.trackBar_flattener_temp.Properties.Maximum = 20;
            this.trackBar_flattener_temp.Properties.Minimum = -50;
            this.trackBar_flattener_temp.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_flattener_temp.Value = -50;
            this.trackBar_flattener_temp.EditValueChanged += new System.EventHandler(this.trackBar_flattener_temp_EditValueChanged);
            // 
            // trackBar_flattener_dwell
            // 
            resources.ApplyResources(this.trackBar_flattener_dwell, "trackBar_flattener_dwell");
            this.trackBar_flattener_dwell.Name = "trackBar_flattener_dwell";
            this.trackBar_flattener_dwell.Properties.Maximum = 20;
            this.trackBar_flattener_dwell.Properties.Minimum = -20;
            this.trackBar_flattener_dwell.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_flattener_dwell.Value = -20;
            this.trackBar_flattener_dwell.EditValueChanged += new System.EventHandler(this.trackBar_flattener_dwell_EditValueChanged);
            // 
            // trackBar_flattener_delay
            // 
            resources.ApplyResources(this.trackBar_flattener_delay, "trackBar_flattener_delay");
            this.trackBar_flattener_delay.Name = "trackBar_flattener_delay";
            this.trackBar_flattener_delay.Properties.Maximum = 15;
            this.trackBar_flattener_delay.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_flattener_delay.EditValueChanged += new System.EventHandler(this.trackBar_flattener_delay_EditValueChanged);
            // 
            // label_temp
            // 
            resources.ApplyResources(this.label_temp, "label_temp");
            this.label_temp.Name = "label_temp";
            // 
            // label_dwell
            // 
            resources.ApplyResources(this.label_dwell, "label_dwell");
            this.label_dwell.Name = "label_dwell";
            // 
            // label_delay
            // 
            resources.ApplyResources(this.label_delay, "label_delay");
            this.label_delay.Name = "label_delay";
            // 
            // label_headerTemp
            // 
            resources.ApplyResources(this.label_headerTemp, "label_headerTemp");
            this.label_headerTemp.Name = "label_headerTemp";
            // 
            // label_headerDwell
            // 
            resources.ApplyResources(this.label_headerDwell, "label_headerDwell");
            this.label_headerDwell.Name = "label_headerDwell";
            // 
            // label_headerDelay
            // 
            resources.ApplyResources(this.label_headerDelay, "label_headerDelay");
            this.label_headerDelay.Name = "label_headerDelay";
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.Name = "button_ok";
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // checkEdit_default
            // 
            resources.ApplyResources(this.checkEdit_default, "checkEdit_default");
            this.checkEdit_default.Name = "checkEdit_default";
            this.checkEdit_default.Properties.Appearance.Options.UseTextOptions = true;
            this.checkEdit_default.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.checkEdit_default.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkEdit_default.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_default.Properties.AutoHeight")));
            this.checkEdit_default.Properties.Caption = resources.GetString("checkEdit_default.Properties.Caption");
            this.checkEdit_default.CheckStateChanged += new System.EventHandler(this.checkEdit_default_CheckStateChanged);
            // 
            // Flattener
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEdit_default);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label_headerDelay);
            this.Controls.Add(this.label_headerDwell);
            this.Controls.Add(this.label_headerTemp);
            this.Controls.Add(this.label_delay);
            this.Controls.Add(this.label_dwell);
            this.Controls.Add(this.label_temp);
            this.Controls.Add(this.trackBar_flattener_delay);
            this.Controls.Add(this.trackBar_flattener_dwell);
            this.Controls.Add(this.trackBar_flattener_temp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Flattener";
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_temp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_temp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_dwell.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_dwell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_delay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_flattener_delay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_default.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
