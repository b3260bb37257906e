namespace DriverUI.frm.PrinterControls
{
    partial class CardSide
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardSide));
            this.label_direction = new DevExpress.XtraEditors.LabelControl();
            this.label_vplus = new DevExpress.XtraEditors.LabelControl();
            this.label_vminus = new DevExpress.XtraEditors.LabelControl();
            this.label_hplus = new DevExpress.XtraEditors.LabelControl();
            this.label_hminus = new DevExpress.XtraEditors.LabelControl();
            this.label_editZeroPt = new DevExpress.XtraEditors.LabelControl();
            this.label_editY = new DevExpress.XtraEditors.LabelControl();
            this.label_editX = new DevExpress.XtraEditors.LabelControl();
            this.richEdit_setup = new DevExpress.XtraRichEdit.RichEditControl();
            this.richEdit_definedAreas = new DevExpress.XtraRichEdit.RichEditControl();
            this.label_top = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // label_direction
            // 
            this.label_direction.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label_direction.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label_direction.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.label_direction, "label_direction");
            this.label_direction.Name = "label_direction";
            // 
            // label_vplus
            // 
            this.label_vplus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_vplus.Appearance.Font")));
            resources.ApplyResources(this.label_vplus, "label_vplus");
            this.label_vplus.Name = "label_vplus";
            // 
            // label_vminus
            // 
            this.label_vminus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_vminus.Appearance.Font")));
            resources.ApplyResources(this.label_vminus, "label_vminus");
            this.label_vminus.Name = "label_vminus";
            // 
            // label_hplus
            // 
            this.label_hplus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_hplus.Appearance.Font")));
            resources.ApplyResources(this.label_hplus, "label_hplus");
            this.label_hplus.Name = "label_hplus";
            // 
            // label_hminus
            // 
            this.label_hminus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_hminus.Appearance.Font")));
            resources.ApplyResources(this.label_hminus, "label_hminus");
            this.label_hminus.Name = "label_hminus";
            // 
            // label_editZeroPt
            // 
            this.label_editZeroPt.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_editZeroPt.Appearance.Font")));
            resources.ApplyResources(this.label_editZeroPt, "label_editZeroPt");
            this.label_editZeroPt.Name = "label_editZeroPt";
            // 
            // label_editY
            // 
            this.label_editY.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_editY.Appearance.Font")));
            resources.ApplyResources(this.label_editY, "label_editY");
            this.label_editY.Name = "label_editY";
            // 
            // label_editX
            // 
            this.label_editX.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_editX.Appearance.Font")));
            resources.ApplyResources(this.label_editX, "label_editX");
            this.label_editX.Name = "label_editX";
            // 
            // richEdit_setup
            // 
            this.richEdit_setup.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEdit_setup.Appearance.Text.Font = ((System.Drawing.Font)(resources.GetObject("richEdit_setup.Appearance.Text.Font")));
            this.richEdit_setup.Appearance.Text.Options.UseFont = true;
            this.richEdit_setup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.richEdit_setup.CausesValidation = false;
            resources.ApplyResources(this.richEdit_setup, "richEdit_setup");
            this.richEdit_setup.Name = "richEdit_setup";
            this.richEdit_setup.Options.MailMerge.KeepLastParagraph = false;
            this.richEdit_setup.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEdit_setup.ReadOnly = true;
            this.richEdit_setup.ShowCaretInReadOnly = false;
            this.richEdit_setup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richEdit_setup_KeyDown);
            // 
            // richEdit_definedAreas
            // 
            this.richEdit_definedAreas.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEdit_definedAreas.Appearance.Text.Font = ((System.Drawing.Font)(resources.GetObject("richEdit_definedAreas.Appearance.Text.Font")));
            this.richEdit_definedAreas.Appearance.Text.Options.UseFont = true;
            this.richEdit_definedAreas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.richEdit_definedAreas.CausesValidation = false;
            resources.ApplyResources(this.richEdit_definedAreas, "richEdit_definedAreas");
            this.richEdit_definedAreas.Name = "richEdit_definedAreas";
            this.richEdit_definedAreas.Options.MailMerge.KeepLastParagraph = false;
            this.richEdit_definedAreas.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEdit_definedAreas.ReadOnly = true;
            this.richEdit_definedAreas.ShowCaretInReadOnly = false;
            // 
            // label_top
            // 
            this.label_top.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label_top.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label_top.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.label_top, "label_top");
            this.label_top.Name = "label_top";
            // 
            // CardSide
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_top);
            this.Controls.Add(this.label_editZeroPt);
            this.Controls.Add(this.label_editY);
            this.Controls.Add(this.label_editX);
            this.Controls.Add(this.label_hminus);
            this.Controls.Add(this.label_hplus);
            this.Controls.Add(this.label_vminus);
            this.Controls.Add(this.label_vplus);
            this.Controls.Add(this.label_direction);
            this.Controls.Add(this.richEdit_definedAreas);
            this.Controls.Add(this.richEdit_setup);
            this.Name = "CardSide";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CardSide_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label_direction;
        private DevExpress.XtraEditors.LabelControl label_vplus;
        private DevExpress.XtraEditors.LabelControl label_vminus;
        private DevExpress.XtraEditors.LabelControl label_hplus;
        private DevExpress.XtraEditors.LabelControl label_hminus;
        private DevExpress.XtraEditors.LabelControl label_editZeroPt;
        private DevExpress.XtraEditors.LabelControl label_editY;
        private DevExpress.XtraEditors.LabelControl label_editX;
        private DevExpress.XtraRichEdit.RichEditControl richEdit_setup;
        private DevExpress.XtraRichEdit.RichEditControl richEdit_definedAreas;
        private DevExpress.XtraEditors.LabelControl label_top;
    }
}
