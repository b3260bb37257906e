namespace HDP6600.DriverUI.utl.PrinterControls
{
    partial class SelfTest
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelfTest));
            this.gridControl_sensors = new DevExpress.XtraGrid.GridControl();
            this.gridView_sensors = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_sensor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabControl_selfTest = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_mechanicalTests = new DevExpress.XtraTab.XtraTabPage();
            this.listBox_mechanicalTests = new DevExpress.XtraEditors.ListBoxControl();
            this.xtraTabPage_selfTests = new DevExpress.XtraTab.XtraTabPage();
            this.listBox_selfTests = new DevExpress.XtraEditors.ListBoxControl();
            this.hyp_runTest = new DevExpress.XtraEditors.HyperLinkEdit();
            this.panelControl_display = new DevExpress.XtraEditors.PanelControl();
            this.groupBox_printerDisplay = new System.Windows.Forms.GroupBox();
            this.pictureBox_displayLed = new System.Windows.Forms.PictureBox();
            this.button_right = new DevExpress.XtraEditors.SimpleButton();
            this.button_left = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.spinEdit_pollingInterval = new DevExpress.XtraEditors.SpinEdit();
            this.label_pollingInterval = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_updateDisplay = new DevExpress.XtraEditors.CheckEdit();
            this.check_pollPrinter = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_sensors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_sensors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_selfTest)).BeginInit();
            this.xtraTabControl_selfTest.SuspendLayout();
            this.xtraTabPage_mechanicalTests.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBox_mechanicalTests)).BeginInit();
            this.xtraTabPage_selfTests.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBox_selfTests)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_runTest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_display)).BeginInit();
            this.panelControl_display.SuspendLayout();
            this.groupBox_printerDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_displayLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_pollingInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_updateDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_pollPrinter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl_sensors
            // 
            resources.ApplyResources(this.gridControl_sensors, "gridControl_sensors");
            this.gridControl_sensors.MainView = this.gridView_sensors;
            this.gridControl_sensors.Name = "gridControl_sensors";
            this.gridControl_sensors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_sensors});
            // 
            // gridView_sensors
            // 
            this.gridView_sensors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_sensor,
            this.gridColumn_value});
            this.gridView_sensors.GridControl = this.gridControl_sensors;
            this.gridView_sensors.Name = "gridView_sensors";
            this.gridView_sensors.OptionsBehavior.Editable = false;
            this.gridView_sensors.OptionsBehavior.ReadOnly = true;
            this.gridView_sensors.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView_sensors.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView_sensors.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView_sensors.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView_sensors.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_sensors.OptionsView.ShowGroupPanel = false;
            this.gridView_sensors.OptionsView.ShowIndicator = false;
            // 
            // gridColumn_sensor
            // 
            resources.ApplyResources(this.gridColumn_sensor, "gridColumn_sensor");
            this.gridColumn_sensor.FieldName = "Name";
            this.gridColumn_sensor.Name = "gridColumn_sensor";
            // 
            // gridColumn_value
            // 
            resources.ApplyResources(this.gridColumn_value, "gridColumn_value");
            this.gridColumn_value.FieldName = "Value";
            this.gridColumn_value.Name = "gridColumn_value";
            // 
            // xtraTabControl_selfTest
            // 
            resources.ApplyResources(this.xtraTabControl_selfTest, "xtraTabControl_selfTest");
            this.xtraTabControl_selfTest.Name = "xtraTabControl_selfTest";
            this.xtraTabControl_selfTest.SelectedTabPage = this.xtraTabPage_mechanicalTests;
            this.xtraTabControl_selfTest.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_mechanicalTests,
            this.xtraTabPage_selfTests});
            // 
            // xtraTabPage_mechanicalTests
            // 
            this.xtraTabPage_mechanicalTests.Controls.Add(this.listBox_mechanicalTests);
            this.xtraTabPage_mechanicalTests.Name = "xtraTabPage_mechanicalTests";
            resources.ApplyResources(this.xtraTabPage_mechanicalTests, "xtraTabPage_mechanicalTests");
            // 
            // listBox_mechanicalTests
            // 
            resources.ApplyResources(this.listBox_mechanicalTests, "listBox_mechanicalTests");
            this.listBox_mechanicalTests.Name = "listBox_mechanicalTests";
            // 
            // xtraTabPage_selfTests
            // 
            this.xtraTabPage_selfTests.Controls.Add(this.listBox_selfTests);
            this.xtraTabPage_selfTests.Name = "xtraTabPage_selfTests";
            resources.ApplyResources(this.xtraTabPage_selfTests, "xtraTabPage_selfTests");
            // 
            // listBox_selfTests
            // 
            resources.ApplyResources(this.listBox_selfTests, "listBox_selfTests");
            this.listBox_selfTests.Name = "listBox_selfTests";
            // 
            // hyp_runTest
            // 
            resources.ApplyResources(this.hyp_runTest, "hyp_runTest");
            this.hyp_runTest.Name = "hyp_runTest";
            this.hyp_runTest.Properties.AllowFocused = false;
            this.hyp_runTest.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_runTest.Properties.Appearance.BackColor")));
            this.hyp_runTest.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyp_runTest.Properties.Appearance.Font")));
            this.hyp_runTest.Properties.Appearance.Options.UseBackColor = true;
            this.hyp_runTest.Properties.Appearance.Options.UseFont = true;
            this.hyp_runTest.Properties.AutoHeight = ((bool)(resources.GetObject("hyp_runTest.Properties.AutoHeight")));
            this.hyp_runTest.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyp_runTest.Properties.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.hyp_runTest.Properties.Mask.EditMask = resources.GetString("hyp_runTest.Properties.Mask.EditMask");
            this.hyp_runTest.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("hyp_runTest.Properties.Mask.IgnoreMaskBlank")));
            this.hyp_runTest.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("hyp_runTest.Properties.Mask.SaveLiteral")));
            this.hyp_runTest.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("hyp_runTest.Properties.Mask.ShowPlaceHolders")));
            this.hyp_runTest.Properties.NullValuePrompt = resources.GetString("hyp_runTest.Properties.NullValuePrompt");
            this.hyp_runTest.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_runTest_OpenLink);
            // 
            // panelControl_display
            // 
            this.panelControl_display.Controls.Add(this.gridControl_sensors);
            this.panelControl_display.Controls.Add(this.groupBox_printerDisplay);
            this.panelControl_display.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.panelControl_display, "panelControl_display");
            this.panelControl_display.Name = "panelControl_display";
            // 
            // groupBox_printerDisplay
            // 
            this.groupBox_printerDisplay.Controls.Add(this.pictureBox_displayLed);
            this.groupBox_printerDisplay.Controls.Add(this.button_right);
            this.groupBox_printerDisplay.Controls.Add(this.button_left);
            resources.ApplyResources(this.groupBox_printerDisplay, "groupBox_printerDisplay");
            this.groupBox_printerDisplay.Name = "groupBox_printerDisplay";
            this.groupBox_printerDisplay.TabStop = false;
            // 
            // pictureBox_displayLed
            // 
            resources.ApplyResources(this.pictureBox_displayLed, "pictureBox_displayLed");
            this.pictureBox_displayLed.Name = "pictureBox_displayLed";
            this.pictureBox_displayLed.TabStop = false;
            // 
            // button_right
            // 
            resources.ApplyResources(this.button_right, "button_right");
            this.button_right.Name = "button_right";
            this.button_right.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_right_MouseDown);
            this.button_right.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_right_MouseUp);
            // 
            // button_left
            // 
            resources.ApplyResources(this.button_left, "button_left");
            this.button_left.Name = "button_left";
            this.button_left.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_left_MouseDown);
            this.button_left.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_left_MouseUp);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.spinEdit_pollingInterval);
            this.panelControl1.Controls.Add(this.label_pollingInterval);
            this.panelControl1.Controls.Add(this.checkEdit_updateDisplay);
            this.panelControl1.Controls.Add(this.check_pollPrinter);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // spinEdit_pollingInterval
            // 
            resources.ApplyResources(this.spinEdit_pollingInterval, "spinEdit_pollingInterval");
            this.spinEdit_pollingInterval.Name = "spinEdit_pollingInterval";
            this.spinEdit_pollingInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_pollingInterval.Properties.IsFloatValue = false;
            this.spinEdit_pollingInterval.Properties.Mask.EditMask = resources.GetString("spinEdit_pollingInterval.Properties.Mask.EditMask");
            this.spinEdit_pollingInterval.Properties.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.spinEdit_pollingInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit_pollingInterval.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // label_pollingInterval
            // 
            this.label_pollingInterval.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.label_pollingInterval, "label_pollingInterval");
            this.label_pollingInterval.Name = "label_pollingInterval";
            // 
            // checkEdit_updateDisplay
            // 
            resources.ApplyResources(this.checkEdit_updateDisplay, "checkEdit_updateDisplay");
            this.checkEdit_updateDisplay.Name = "checkEdit_updateDisplay";
            this.checkEdit_updateDisplay.Properties.Caption = resources.GetString("checkEdit_updateDisplay.Properties.Caption");
            this.checkEdit_updateDisplay.CheckedChanged += new System.EventHandler(this.checkEdit_updateDisplay_CheckedChanged);
            // 
            // check_pollPrinter
            // 
            resources.ApplyResources(this.check_pollPrinter, "check_pollPrinter");
            this.check_pollPrinter.Name = "check_pollPrinter";
            this.check_pollPrinter.Properties.Caption = resources.GetString("check_pollPrinter.Properties.Caption");
            this.check_pollPrinter.CheckedChanged += new System.EventHandler(this.check_pollPrinter_CheckedChanged);
            // 
            // SelfTest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hyp_runTest);
            this.Controls.Add(this.xtraTabControl_selfTest);
            this.Controls.Add(this.panelControl_display);
            this.Name = "SelfTest";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_sensors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_sensors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_selfTest)).EndInit();
            this.xtraTabControl_selfTest.ResumeLayout(false);
            this.xtraTabPage_mechanicalTests.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBox_mechanicalTests)).EndInit();
            this.xtraTabPage_selfTests.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBox_selfTests)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_runTest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_display)).EndInit();
            this.panelControl_display.ResumeLayout(false);
            this.groupBox_printerDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_displayLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_pollingInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_updateDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check_pollPrinter.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl_sensors;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_sensors;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_sensor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_value;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl_selfTest;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_mechanicalTests;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_selfTests;
        private DevExpress.XtraEditors.HyperLinkEdit hyp_runTest;
        private DevExpress.XtraEditors.PanelControl panelControl_display;
        private DevExpress.XtraEditors.ListBoxControl listBox_mechanicalTests;
        private DevExpress.XtraEditors.ListBoxControl listBox_selfTests;
        private DevExpress.XtraEditors.SimpleButton button_right;
        private DevExpress.XtraEditors.SimpleButton button_left;
        private DevExpress.XtraEditors.CheckEdit checkEdit_updateDisplay;
        private DevExpress.XtraEditors.LabelControl label_pollingInterval;
        private DevExpress.XtraEditors.SpinEdit spinEdit_pollingInterval;
        private DevExpress.XtraEditors.CheckEdit check_pollPrinter;
        private System.Windows.Forms.GroupBox groupBox_printerDisplay;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.PictureBox pictureBox_displayLed;
    }
}
