namespace DriverUI.utl.PrinterControls
{
   partial class AdvancedSettings
   {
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSettings));
         this.gridControl_advancedSettings = new DevExpress.XtraGrid.GridControl();
         this.gridView_advancedSettings = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.gridColumn_name = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn_value = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn_default = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn_min = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn_max = new DevExpress.XtraGrid.Columns.GridColumn();
         this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
         this.label_noConnection = new DevExpress.XtraEditors.LabelControl();
         this.hyp_refresh = new DevExpress.XtraEditors.HyperLinkEdit();
         this.hyp_editAdvancedSettings = new DevExpress.XtraEditors.HyperLinkEdit();
         ((System.ComponentModel.ISupportInitialize)(this.gridControl_advancedSettings)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridView_advancedSettings)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
         this.panelControl1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.hyp_refresh.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.hyp_editAdvancedSettings.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // gridControl_advancedSettings
         // 
         resources.ApplyResources(this.gridControl_advancedSettings, "gridControl_advancedSettings");
         this.gridControl_advancedSettings.MainView = this.gridView_advancedSettings;
         this.gridControl_advancedSettings.Name = "gridControl_advancedSettings";
         this.gridControl_advancedSettings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_advancedSettings});
         // 
         // gridView_advancedSettings
         // 
         this.gridView_advancedSettings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_name,
            this.gridColumn_value,
            this.gridColumn_default,
            this.gridColumn_min,
            this.gridColumn_max});
         this.gridView_advancedSettings.GridControl = this.gridControl_advancedSettings;
         this.gridView_advancedSettings.Name = "gridView_advancedSettings";
         this.gridView_advancedSettings.OptionsView.ShowGroupPanel = false;
         this.gridView_advancedSettings.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveVertScroll;
         // 
         // gridColumn_name
         // 
         resources.ApplyResources(this.gridColumn_name, "gridColumn_name");
         this.gridColumn_name.FieldName = "Name";
         this.gridColumn_name.Name = "gridColumn_name";
         this.gridColumn_name.OptionsColumn.AllowEdit = false;
         // 
         // gridColumn_value
         // 
         this.gridColumn_value.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn_value.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         resources.ApplyResources(this.gridColumn_value, "gridColumn_value");
         this.gridColumn_value.FieldName = "Value";
         this.gridColumn_value.Name = "gridColumn_value";
         this.gridColumn_value.OptionsColumn.AllowEdit = false;
         // 
         // gridColumn_default
         // 
         this.gridColumn_default.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn_default.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         resources.ApplyResources(this.gridColumn_default, "gridColumn_default");
         this.gridColumn_default.FieldName = "Default";
         this.gridColumn_default.Name = "gridColumn_default";
         this.gridColumn_default.OptionsColumn.AllowEdit = false;
         // 
         // gridColumn_min
         // 
         this.gridColumn_min.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn_min.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         resources.ApplyResources(this.gridColumn_min, "gridColumn_min");
         this.gridColumn_min.FieldName = "Minimum";
         this.gridColumn_min.Name = "gridColumn_min";
         this.gridColumn_min.OptionsColumn.AllowEdit = false;
         // 
         // gridColumn_max
         // 
         this.gridColumn_max.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn_max.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         resources.ApplyResources(this.gridColumn_max, "gridColumn_max");
         this.gridColumn_max.FieldName = "Maximum";
         this.gridColumn_max.Name = "gridColumn_max";
         this.gridColumn_max.OptionsColumn.AllowEdit = false;
         // 
         // panelControl1
         // 
         this.panelControl1.Controls.Add(this.label_noConnection);
         this.panelControl1.Controls.Add(this.hyp_refresh);
         this.panelControl1.Controls.Add(this.hyp_editAdvancedSettings);
         resources.ApplyResources(this.panelControl1, "panelControl1");
         this.panelControl1.Name = "panelControl1";
         // 
         // label_noConnection
         // 
         this.label_noConnection.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("label_noConnection.Appearance.ForeColor")));
         resources.ApplyResources(this.label_noConnection, "label_noConnection");
         this.label_noConnection.Name = "label_noConnection";
         // 
         // hyp_refresh
         // 
         resources.ApplyResources(this.hyp_refresh, "hyp_refresh");
         this.hyp_refresh.Name = "hyp_refresh";
         this.hyp_refresh.Properties.AllowFocused = false;
         this.hyp_refresh.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_refresh.Properties.Appearance.BackColor")));
         this.hyp_refresh.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyp_refresh.Properties.Appearance.Font")));
         this.hyp_refresh.Properties.Appearance.Options.UseBackColor = true;
         this.hyp_refresh.Properties.Appearance.Options.UseFont = true;
         this.hyp_refresh.Properties.AutoHeight = ((bool)(resources.GetObject("hyp_refresh.Properties.AutoHeight")));
         this.hyp_refresh.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.hyp_refresh.Properties.Mask.EditMask = resources.GetString("hyp_refresh.Properties.Mask.EditMask");
         this.hyp_refresh.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("hyp_refresh.Properties.Mask.IgnoreMaskBlank")));
         this.hyp_refresh.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("hyp_refresh.Properties.Mask.SaveLiteral")));
         this.hyp_refresh.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("hyp_refresh.Properties.Mask.ShowPlaceHolders")));
         this.hyp_refresh.Properties.NullValuePrompt = resources.GetString("hyp_refresh.Properties.NullValuePrompt");
         this.hyp_refresh.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_refresh_OpenLink);
         // 
         // hyp_editAdvancedSettings
         // 
         resources.ApplyResources(this.hyp_editAdvancedSettings, "hyp_editAdvancedSettings");
         this.hyp_editAdvancedSettings.Name = "hyp_editAdvancedSettings";
         this.hyp_editAdvancedSettings.Properties.AllowFocused = false;
         this.hyp_editAdvancedSettings.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_editAdvancedSettings.Properties.Appearance.BackColor")));
         this.hyp_editAdvancedSettings.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyp_editAdvancedSettings.Properties.Appearance.Font")));
         this.hyp_editAdvancedSettings.Properties.Appearance.Options.UseBackColor = true;
         this.hyp_editAdvancedSettings.Properties.Appearance.Options.UseFont = true;
         this.hyp_editAdvancedSettings.Properties.AutoHeight = ((bool)(resources.GetObject("hyp_editAdvancedSettings.Properties.AutoHeight")));
         this.hyp_editAdvancedSettings.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.hyp_editAdvancedSettings.Properties.Mask.EditMask = resources.GetString("hyp_editAdvancedSettings.Properties.Mask.EditMask");
         this.hyp_editAdvancedSettings.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("hyp_editAdvancedSettings.Properties.Mask.IgnoreMaskBlank")));
         this.hyp_editAdvancedSettings.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("hyp_editAdvancedSettings.Properties.Mask.SaveLiteral")));
         this.hyp_editAdvancedSettings.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("hyp_editAdvancedSettings.Properties.Mask.ShowPlaceHolders")));
         this.hyp_editAdvancedSettings.Properties.NullValuePrompt = resources.GetString("hyp_editAdvancedSettings.Properties.NullValuePrompt");
         this.hyp_editAdvancedSettings.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_editAdvancedSettings_OpenLink);
         // 
         // AdvancedSettings
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.Controls.Add(this.gridControl_advancedSettings);
         this.Controls.Add(this.panelControl1);
         this.Name = "AdvancedSettings";
         ((System.ComponentModel.ISupportInitialize)(this.gridControl_advancedSettings)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridView_advancedSettings)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
         this.panelControl1.ResumeLayout(false);
         this.panelControl1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.hyp_refresh.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.hyp_editAdvancedSettings.Properties)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion Component Designer generated code
      #region instance variables

      private System.ComponentModel.IContainer components;

      private DevExpress.XtraGrid.GridControl gridControl_advancedSettings;
      private DevExpress.XtraGrid.Views.Grid.GridView gridView_advancedSettings;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn_name;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn_value;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn_min;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn_max;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn_default;
      private DevExpress.XtraEditors.PanelControl panelControl1;
      private DevExpress.XtraEditors.HyperLinkEdit hyp_editAdvancedSettings;
      private DevExpress.XtraEditors.HyperLinkEdit hyp_refresh;
      private DevExpress.XtraEditors.LabelControl label_noConnection;

      // Registry Values
      private readonly string _RegValueAdvSettings = "AdvancedSettings";

      private readonly string _cmdSuccess = "USR_CMD_SUCCESSFUL";

      private string _strEditSettings = "";

      private System.ComponentModel.BackgroundWorker _workerThread = null;
      private DriverUI.dvm.PrinterProperties _printerProps = null;

      // Thread handshaking
      System.Threading.EventWaitHandle _threadEnded = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.ManualReset);

      #endregion instance variables
   }
}
