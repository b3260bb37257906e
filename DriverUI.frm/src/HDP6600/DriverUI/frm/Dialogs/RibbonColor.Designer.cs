namespace HDP6600.DriverUI.frm.Dialogs
{
  partial class RibbonColor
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager    resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonColor));
      this.label_front = new DevExpress.XtraEditors.LabelControl();
      this.label_back = new DevExpress.XtraEditors.LabelControl();
      this.comboBox_front = new DevExpress.XtraEditors.ComboBoxEdit();
      this.comboBox_back = new DevExpress.XtraEditors.ComboBoxEdit();
      this.button_cancel = new DevExpress.XtraEditors.SimpleButton();
      this.button_ok = new DevExpress.XtraEditors.SimpleButton();
      this.comboBox_defaultRibbon = new DevExpress.XtraEditors.ComboBoxEdit();
      this.groupBox_ribbonPanels = new System.Windows.Forms.GroupBox();
      this.groupBox_defaultRibbon = new System.Windows.Forms.GroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.comboBox_front.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBox_back.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBox_defaultRibbon.Properties)).BeginInit();
      this.groupBox_ribbonPanels.SuspendLayout();
      this.groupBox_defaultRibbon.SuspendLayout();
      this.SuspendLayout();
      // 
      // label_front
      // 
      resources.ApplyResources(this.label_front, "label_front");
      this.label_front.Name = "label_front";
      // 
      // label_back
      // 
      resources.ApplyResources(this.label_back, "label_back");
      this.label_back.Name = "label_back";
      // 
      // comboBox_front
      // 
      resources.ApplyResources(this.comboBox_front, "comboBox_front");
      this.comboBox_front.Name = "comboBox_front";
      this.comboBox_front.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBox_front.Properties.Buttons"))))});
      // 
      // comboBox_back
      // 
      resources.ApplyResources(this.comboBox_back, "comboBox_back");
      this.comboBox_back.Name = "comboBox_back";
      this.comboBox_back.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBox_back.Properties.Buttons"))))});
      // 
      // button_cancel
      // 
      resources.ApplyResources(this.button_cancel, "button_cancel");
      this.button_cancel.Name = "button_cancel";
      this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
      // 
      // button_ok
      // 
      resources.ApplyResources(this.button_ok, "button_ok");
      this.button_ok.Name = "button_ok";
      this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
      // 
      // comboBox_defaultRibbon
      // 
      resources.ApplyResources(this.comboBox_defaultRibbon, "comboBox_defaultRibbon");
      this.comboBox_defaultRibbon.Name = "comboBox_defaultRibbon";
      this.comboBox_defaultRibbon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBox_defaultRibbon.Properties.Buttons"))))});
      this.comboBox_defaultRibbon.SelectedValueChanged += new System.EventHandler(this.comboBox_defaultRibbon_SelectedValueChanged);
      // 
      // groupBox_ribbonPanels
      // 
      this.groupBox_ribbonPanels.Controls.Add(this.comboBox_front);
      this.groupBox_ribbonPanels.Controls.Add(this.label_front);
      this.groupBox_ribbonPanels.Controls.Add(this.comboBox_back);
      this.groupBox_ribbonPanels.Controls.Add(this.label_back);
      resources.ApplyResources(this.groupBox_ribbonPanels, "groupBox_ribbonPanels");
      this.groupBox_ribbonPanels.Name = "groupBox_ribbonPanels";
      this.groupBox_ribbonPanels.TabStop = false;
      // 
      // groupBox_defaultRibbon
      // 
      this.groupBox_defaultRibbon.Controls.Add(this.comboBox_defaultRibbon);
      resources.ApplyResources(this.groupBox_defaultRibbon, "groupBox_defaultRibbon");
      this.groupBox_defaultRibbon.Name = "groupBox_defaultRibbon";
      this.groupBox_defaultRibbon.TabStop = false;
      // 
      // RibbonColor
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox_defaultRibbon);
      this.Controls.Add(this.button_cancel);
      this.Controls.Add(this.button_ok);
      this.Controls.Add(this.groupBox_ribbonPanels);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RibbonColor";
      this.TopMost = true;
      ((System.ComponentModel.ISupportInitialize)(this.comboBox_front.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBox_back.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBox_defaultRibbon.Properties)).EndInit();
      this.groupBox_ribbonPanels.ResumeLayout(false);
      this.groupBox_ribbonPanels.PerformLayout();
      this.groupBox_defaultRibbon.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.LabelControl label_front;
    private DevExpress.XtraEditors.LabelControl label_back;
    private DevExpress.XtraEditors.ComboBoxEdit comboBox_front;
    private DevExpress.XtraEditors.ComboBoxEdit comboBox_back;
    private DevExpress.XtraEditors.SimpleButton button_cancel;
    private DevExpress.XtraEditors.SimpleButton button_ok;
    private DevExpress.XtraEditors.ComboBoxEdit comboBox_defaultRibbon;
    private System.Windows.Forms.GroupBox groupBox_ribbonPanels;
    private System.Windows.Forms.GroupBox groupBox_defaultRibbon;
  }
}
