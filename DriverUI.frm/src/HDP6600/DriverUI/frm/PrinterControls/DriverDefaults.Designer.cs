namespace HDP6600.DriverUI.frm.PrinterControls
{
  using System;
  using System.ComponentModel;

  using DevExpress.XtraEditors;

  using global::DriverUI.dvm;
  using global::DriverUI.mgr;

  using global::DriverUI.frm.Properties;

  public class DriverDefaults : XtraUserControl, IPrinterControl
  {
    #region Private Members

    private PrinterProperties      _printerProps   = null;

    private IContainer             components      = null;
    private System.Windows.Forms.GroupBox groupBox3;
    private LabelControl label_selectApply;
    private CheckedListBoxControl checkedListBox_restoreDefaults;
    private DevExpress.XtraEditors.SimpleButton button_restoreDefaults;
    private System.Windows.Forms.GroupBox groupBox1;
    private LabelControl label_saveSettings;
    private CheckEdit checkEdit_saveDefaults;
    private SimpleButton button_saveDefaults;
    private LabelControl labelControl2;

    #endregion Private Members

    public DriverDefaults()
    {
      InitializeComponent();
    }

    #region Public Methods

    /// <summary>
    /// Init the view.
    /// </summary>
    /// <param name="printerProps">Printer props instance.</param>
    /// <returns>Always true.</returns>
    public bool InitializeView( PrinterProperties printerProps )
    {
      _printerProps = printerProps;

      checkedListBox_restoreDefaults.Items.Clear();
      label_saveSettings.Text = label_saveSettings.Text.Replace("*", printerProps.ModelName);

      foreach ( string printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters )
      {
        if ( PrinterDefaults.GetDriverName(printerName) == printerProps.ModelName )
        {
          int index = checkedListBox_restoreDefaults.Items.Add(printerName);
          if ( printerName == printerProps.PrinterName )
          {
            checkedListBox_restoreDefaults.SetItemCheckState(index, System.Windows.Forms.CheckState.Checked);
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Called when the dialog is closing.
    /// </summary>
    /// <param name="sender">Control that initiated the event.</param>
    /// <param name="e">Any useful arguments.</param>
    public void OnClose(object sender, EventArgs e)
    {
    }

    #endregion Public Methods

    #region Event Handlers

    private void checkedListBox_restoreDefaults_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
    {
      System.Windows.Forms.CheckState checkState = System.Windows.Forms.CheckState.Unchecked;
      bool atleastOneIsChecked = false;

      foreach ( DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBox_restoreDefaults.Items )
      {
        checkState = (System.Windows.Forms.CheckState)item.CheckState;
        if ( System.Windows.Forms.CheckState.Checked == checkState )
        {
          atleastOneIsChecked = true;
          break;
        }
      }

      button_restoreDefaults.Enabled = (atleastOneIsChecked);
    }

    private void button_saveDefaults_Click(object sender, EventArgs e)
    {
      System.Windows.Forms.DialogResult result1 = System.Windows.Forms.MessageBox.Show(this, Resources.SaveDefaults, _printerProps.PrinterName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);
      if ( System.Windows.Forms.DialogResult.Yes == result1 )
      {
        if ( false == PrinterDefaults.SetDefaultDevmode(_printerProps.PrinterName, _printerProps, false) )
        {
          System.Windows.Forms.MessageBox.Show(this, Resources.SystemDefaultsFailed, _printerProps.PrinterName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
        else if ( false == PrinterDefaults.SetDefaultDevmode(_printerProps.PrinterName, _printerProps, true) )
        {
          System.Windows.Forms.MessageBox.Show(this, Resources.SystemDefaultsFailed, _printerProps.PrinterName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
        else
        {
          _printerProps.SaveToCache();
        }

        if ( checkEdit_saveDefaults.Checked )
        {
          System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
          string fileExtension = _printerProps.ModelName.Split(' ')[0].ToLower();
          saveDialog.Title = Resources.SaveCurrentSettings;
          saveDialog.Filter = fileExtension+ " files (*."+fileExtension+")|*."+fileExtension+"|All files (*.*)|*.*";
          saveDialog.FilterIndex = 1;
          saveDialog.RestoreDirectory = true;

          if ( saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
          {
            if ( saveDialog.FileName.Length > 0 )
            {
              PrinterDefaults.SaveDefaultDevmodeToFile(_printerProps.PrinterName, saveDialog.FileName);
            }
          }
        }
      }
    }

    private void button_restoreDefaults_Click(object sender, EventArgs e)
    {
      button_restoreDefaults.Enabled = false;

      System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();
      string fileExtension = _printerProps.ModelName.Split(' ')[0].ToLower();
      openDialog.Title = Resources.OpenDefaultSettings;
      openDialog.Filter = fileExtension + " files (*." + fileExtension + ")|*." + fileExtension + "|All files (*.*)|*.*";
      openDialog.FilterIndex = 1;
      openDialog.RestoreDirectory = true;

      if ( openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
      {
        if ( openDialog.FileName.Length > 0 )
        {
          System.Windows.Forms.DialogResult result1 = System.Windows.Forms.MessageBox.Show(this, 
                                                                                  Resources.DoYouWantSettings1 + " \"" + openDialog.SafeFileName + "\" " + Resources.DoYouWantSettings2, 
                                                                                  _printerProps.PrinterName, 
                                                                                  System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);
          if ( System.Windows.Forms.DialogResult.Yes == result1 )
          {
            foreach ( DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBox_restoreDefaults.CheckedItems )
            {
              PrinterDefaults.SetDefaultDevmodeFromFile(item.Value.ToString(), openDialog.FileName);
              
              // If the printer being updated is the same as the one owning this dialog...
              if ( _printerProps.PrinterName == item.Value.ToString() )
              {
                // ...then re-read the defaults so they are cached and restore.
                PrinterDefaults.GetDefaultDevmode(item.Value.ToString(), ref _printerProps, true);
                _printerProps.RestoreFromCache();
              }
            }
          }
        }
      }

      button_restoreDefaults.Enabled = true;
    }

    #endregion Event Handlers

    #region Dispose Members

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if ( disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

		#endregion Dispose Members

		#region Designer Code

		/// <summary>
		/// This method is required for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverDefaults));
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.label_selectApply = new DevExpress.XtraEditors.LabelControl();
      this.checkedListBox_restoreDefaults = new DevExpress.XtraEditors.CheckedListBoxControl();
      this.button_restoreDefaults = new DevExpress.XtraEditors.SimpleButton();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label_saveSettings = new DevExpress.XtraEditors.LabelControl();
      this.checkEdit_saveDefaults = new DevExpress.XtraEditors.CheckEdit();
      this.button_saveDefaults = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.groupBox3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkedListBox_restoreDefaults)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit_saveDefaults.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBox3
      // 
      this.groupBox3.BackColor = System.Drawing.Color.Transparent;
      this.groupBox3.Controls.Add(this.label_selectApply);
      this.groupBox3.Controls.Add(this.checkedListBox_restoreDefaults);
      this.groupBox3.Controls.Add(this.button_restoreDefaults);
      resources.ApplyResources(this.groupBox3, "groupBox3");
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.TabStop = false;
      // 
      // label_selectApply
      // 
      this.label_selectApply.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_selectApply.Appearance.Font")));
      resources.ApplyResources(this.label_selectApply, "label_selectApply");
      this.label_selectApply.Name = "label_selectApply";
      // 
      // checkedListBox_restoreDefaults
      // 
      resources.ApplyResources(this.checkedListBox_restoreDefaults, "checkedListBox_restoreDefaults");
      this.checkedListBox_restoreDefaults.Name = "checkedListBox_restoreDefaults";
      this.checkedListBox_restoreDefaults.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.checkedListBox_restoreDefaults.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBox_restoreDefaults_ItemCheck);
      // 
      // button_restoreDefaults
      // 
      resources.ApplyResources(this.button_restoreDefaults, "button_restoreDefaults");
      this.button_restoreDefaults.Name = "button_restoreDefaults";
      this.button_restoreDefaults.Click += new System.EventHandler(this.button_restoreDefaults_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.BackColor = System.Drawing.Color.Transparent;
      this.groupBox1.Controls.Add(this.label_saveSettings);
      this.groupBox1.Controls.Add(this.checkEdit_saveDefaults);
      this.groupBox1.Controls.Add(this.button_saveDefaults);
      this.groupBox1.Controls.Add(this.labelControl2);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // label_saveSettings
      // 
      this.label_saveSettings.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_saveSettings.Appearance.Font")));
      this.label_saveSettings.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.label_saveSettings.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(this.label_saveSettings, "label_saveSettings");
      this.label_saveSettings.Name = "label_saveSettings";
      // 
      // checkEdit_saveDefaults
      // 
      resources.ApplyResources(this.checkEdit_saveDefaults, "checkEdit_saveDefaults");
      this.checkEdit_saveDefaults.Name = "checkEdit_saveDefaults";
      this.checkEdit_saveDefaults.Properties.AutoWidth = true;
      this.checkEdit_saveDefaults.Properties.Caption = resources.GetString("checkEdit_saveDefaults.Properties.Caption");
      // 
      // button_saveDefaults
      // 
      resources.ApplyResources(this.button_saveDefaults, "button_saveDefaults");
      this.button_saveDefaults.Name = "button_saveDefaults";
      this.button_saveDefaults.Click += new System.EventHandler(this.button_saveDefaults_Click);
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
      resources.ApplyResources(this.labelControl2, "labelControl2");
      this.labelControl2.Name = "labelControl2";
      // 
      // DriverDefaults
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.groupBox1);
      this.Name = "DriverDefaults";
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkedListBox_restoreDefaults)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit_saveDefaults.Properties)).EndInit();
      this.ResumeLayout(false);

		}

		#endregion Designer Code
	}
}
