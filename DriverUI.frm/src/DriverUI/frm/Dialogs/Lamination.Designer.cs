namespace DriverUI.frm.Dialogs
{
    partial class Lamination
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lamination));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.groupBox_mode = new System.Windows.Forms.GroupBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox_side2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBox_side1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBox_lam1 = new System.Windows.Forms.GroupBox();
            this.groupBox_lam1Offset = new System.Windows.Forms.GroupBox();
            this.label_lam1Temp = new DevExpress.XtraEditors.LabelControl();
            this.trackBar_lam1Temp = new DevExpress.XtraEditors.TrackBarControl();
            this.groupBox_lam1Position = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox_lam1DirectRight = new System.Windows.Forms.PictureBox();
            this.pictureBox_lam1DirectLeft = new System.Windows.Forms.PictureBox();
            this.pictureBox_lam1Image = new System.Windows.Forms.PictureBox();
            this.spinEdit_lam1Position = new DevExpress.XtraEditors.SpinEdit();
            this.groupBox_lam1Type = new System.Windows.Forms.GroupBox();
            this.comboBox_lam1Type = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBox_lam2 = new System.Windows.Forms.GroupBox();
            this.groupBox_lam2Offset = new System.Windows.Forms.GroupBox();
            this.label_lam2Temp = new DevExpress.XtraEditors.LabelControl();
            this.trackBar_lam2Temp = new DevExpress.XtraEditors.TrackBarControl();
            this.groupBox_lam2Position = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox_lam2DirectRight = new System.Windows.Forms.PictureBox();
            this.pictureBox_lam2DirectLeft = new System.Windows.Forms.PictureBox();
            this.pictureBox_lam2Image = new System.Windows.Forms.PictureBox();
            this.spinEdit_lam2Position = new DevExpress.XtraEditors.SpinEdit();
            this.groupBox_lam2Type = new System.Windows.Forms.GroupBox();
            this.comboBox_lam2Type = new DevExpress.XtraEditors.ComboBoxEdit();
            this.button_ok = new DevExpress.XtraEditors.SimpleButton();
            this.button_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox_mode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_side2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_side1.Properties)).BeginInit();
            this.groupBox_lam1.SuspendLayout();
            this.groupBox_lam1Offset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lam1Temp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lam1Temp.Properties)).BeginInit();
            this.groupBox_lam1Position.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam1DirectRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam1DirectLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam1Image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_lam1Position.Properties)).BeginInit();
            this.groupBox_lam1Type.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_lam1Type.Properties)).BeginInit();
            this.groupBox_lam2.SuspendLayout();
            this.groupBox_lam2Offset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lam2Temp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lam2Temp.Properties)).BeginInit();
            this.groupBox_lam2Position.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam2DirectRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam2DirectLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam2Image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_lam2Position.Properties)).BeginInit();
            this.groupBox_lam2Type.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_lam2Type.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_mode
            // 
            this.groupBox_mode.Controls.Add(this.labelControl2);
            this.groupBox_mode.Controls.Add(this.labelControl1);
            this.groupBox_mode.Controls.Add(this.comboBox_side2);
            this.groupBox_mode.Controls.Add(this.comboBox_side1);
            resources.ApplyResources(this.groupBox_mode, "groupBox_mode");
            this.groupBox_mode.Name = "groupBox_mode";
            this.groupBox_mode.TabStop = false;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // comboBox_side2
            // 
            resources.ApplyResources(this.comboBox_side2, "comboBox_side2");
            this.comboBox_side2.Name = "comboBox_side2";
            this.comboBox_side2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBox_side2.Properties.Buttons"))))});
            this.comboBox_side2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBox_side2.Properties.Items"),
            resources.GetString("comboBox_side2.Properties.Items1"),
            resources.GetString("comboBox_side2.Properties.Items2"),
            resources.GetString("comboBox_side2.Properties.Items3")});
            this.comboBox_side2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox_side2.SelectedIndexChanged += new System.EventHandler(this.comboBox_side2_SelectedIndexChanged);
            // 
            // comboBox_side1
            // 
            resources.ApplyResources(this.comboBox_side1, "comboBox_side1");
            this.comboBox_side1.Name = "comboBox_side1";
            this.comboBox_side1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBox_side1.Properties.Buttons"))))});
            this.comboBox_side1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBox_side1.Properties.Items"),
            resources.GetString("comboBox_side1.Properties.Items1"),
            resources.GetString("comboBox_side1.Properties.Items2"),
            resources.GetString("comboBox_side1.Properties.Items3")});
            this.comboBox_side1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox_side1.SelectedIndexChanged += new System.EventHandler(this.comboBox_side1_SelectedIndexChanged);
            // 
            // groupBox_lam1
            // 
            this.groupBox_lam1.Controls.Add(this.groupBox_lam1Offset);
            this.groupBox_lam1.Controls.Add(this.groupBox_lam1Position);
            this.groupBox_lam1.Controls.Add(this.groupBox_lam1Type);
            resources.ApplyResources(this.groupBox_lam1, "groupBox_lam1");
            this.groupBox_lam1.Name = "groupBox_lam1";
            this.groupBox_lam1.TabStop = false;
            // 
            // groupBox_lam1Offset
            // 
            this.groupBox_lam1Offset.Controls.Add(this.label_lam1Temp);
            this.groupBox_lam1Offset.Controls.Add(this.trackBar_lam1Temp);
            resources.ApplyResources(this.groupBox_lam1Offset, "groupBox_lam1Offset");
            this.groupBox_lam1Offset.Name = "groupBox_lam1Offset";
            this.groupBox_lam1Offset.TabStop = false;
            // 
            // label_lam1Temp
            // 
            resources.ApplyResources(this.label_lam1Temp, "label_lam1Temp");
            this.label_lam1Temp.Name = "label_lam1Temp";
            // 
            // trackBar_lam1Temp
            // 
            resources.ApplyResources(this.trackBar_lam1Temp, "trackBar_lam1Temp");
            this.trackBar_lam1Temp.Name = "trackBar_lam1Temp";
            this.trackBar_lam1Temp.Properties.Maximum = 20;
            this.trackBar_lam1Temp.Properties.Minimum = -20;
            this.trackBar_lam1Temp.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_lam1Temp.Value = -20;
            this.trackBar_lam1Temp.EditValueChanged += new System.EventHandler(this.trackBar_lam1Temp_EditValueChanged);
            // 
            // groupBox_lam1Position
            // 
            this.groupBox_lam1Position.Controls.Add(this.label2);
            this.groupBox_lam1Position.Controls.Add(this.label1);
            this.groupBox_lam1Position.Controls.Add(this.pictureBox_lam1DirectRight);
            this.groupBox_lam1Position.Controls.Add(this.pictureBox_lam1DirectLeft);
            this.groupBox_lam1Position.Controls.Add(this.pictureBox_lam1Image);
            this.groupBox_lam1Position.Controls.Add(this.spinEdit_lam1Position);
            resources.ApplyResources(this.groupBox_lam1Position, "groupBox_lam1Position");
            this.groupBox_lam1Position.Name = "groupBox_lam1Position";
            this.groupBox_lam1Position.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox_lam1DirectRight
            // 
            resources.ApplyResources(this.pictureBox_lam1DirectRight, "pictureBox_lam1DirectRight");
            this.pictureBox_lam1DirectRight.Name = "pictureBox_lam1DirectRight";
            this.pictureBox_lam1DirectRight.TabStop = false;
            // 
            // pictureBox_lam1DirectLeft
            // 
            resources.ApplyResources(this.pictureBox_lam1DirectLeft, "pictureBox_lam1DirectLeft");
            this.pictureBox_lam1DirectLeft.Name = "pictureBox_lam1DirectLeft";
            this.pictureBox_lam1DirectLeft.TabStop = false;
            // 
            // pictureBox_lam1Image
            // 
            this.pictureBox_lam1Image.Image = DriverUI.frm.Properties.Resources.BlankCard;
            resources.ApplyResources(this.pictureBox_lam1Image, "pictureBox_lam1Image");
            this.pictureBox_lam1Image.Name = "pictureBox_lam1Image";
            this.pictureBox_lam1Image.TabStop = false;
            // 
            // spinEdit_lam1Position
            // 
            resources.ApplyResources(this.spinEdit_lam1Position, "spinEdit_lam1Position");
            this.spinEdit_lam1Position.Name = "spinEdit_lam1Position";
            this.spinEdit_lam1Position.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(
                ((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons"))),
                resources.GetString("spinEdit_lam1Position.Properties.Buttons1"),
                ((int)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons2"))),
                ((bool)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons3"))),
                ((bool)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons4"))),
                ((bool)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons5"))),
                ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons6"))),
                ((System.Drawing.Image)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons7"))),
                new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None),
                serializableAppearanceObject1,
                resources.GetString("spinEdit_lam1Position.Properties.Buttons8"),
                resources.GetObject("spinEdit_lam1Position.Properties.Buttons9"),
                ((DevExpress.Utils.SuperToolTip)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons10"))),
                ((bool)(resources.GetObject("spinEdit_lam1Position.Properties.Buttons11"))))});
            this.spinEdit_lam1Position.Properties.IsFloatValue = false;
            this.spinEdit_lam1Position.Properties.Mask.EditMask = resources.GetString("spinEdit_lam1Position.Properties.Mask.EditMask");
            this.spinEdit_lam1Position.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            // 
            // groupBox_lam1Type
            // 
            this.groupBox_lam1Type.Controls.Add(this.comboBox_lam1Type);
            resources.ApplyResources(this.groupBox_lam1Type, "groupBox_lam1Type");
            this.groupBox_lam1Type.Name = "groupBox_lam1Type";
            this.groupBox_lam1Type.TabStop = false;
            // 
            // comboBox_lam1Type
            // 
            resources.ApplyResources(this.comboBox_lam1Type, "comboBox_lam1Type");
            this.comboBox_lam1Type.Name = "comboBox_lam1Type";
            this.comboBox_lam1Type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBox_lam1Type.Properties.Buttons"))))});
            // 
            // groupBox_lam2
            // 
            this.groupBox_lam2.Controls.Add(this.groupBox_lam2Offset);
            this.groupBox_lam2.Controls.Add(this.groupBox_lam2Position);
            this.groupBox_lam2.Controls.Add(this.groupBox_lam2Type);
            resources.ApplyResources(this.groupBox_lam2, "groupBox_lam2");
            this.groupBox_lam2.Name = "groupBox_lam2";
            this.groupBox_lam2.TabStop = false;
            // 
            // groupBox_lam2Offset
            // 
            this.groupBox_lam2Offset.Controls.Add(this.label_lam2Temp);
            this.groupBox_lam2Offset.Controls.Add(this.trackBar_lam2Temp);
            resources.ApplyResources(this.groupBox_lam2Offset, "groupBox_lam2Offset");
            this.groupBox_lam2Offset.Name = "groupBox_lam2Offset";
            this.groupBox_lam2Offset.TabStop = false;
            // 
            // label_lam2Temp
            // 
            resources.ApplyResources(this.label_lam2Temp, "label_lam2Temp");
            this.label_lam2Temp.Name = "label_lam2Temp";
            // 
            // trackBar_lam2Temp
            // 
            resources.ApplyResources(this.trackBar_lam2Temp, "trackBar_lam2Temp");
            this.trackBar_lam2Temp.Name = "trackBar_lam2Temp";
            this.trackBar_lam2Temp.Properties.Maximum = 20;
            this.trackBar_lam2Temp.Properties.Minimum = -20;
            this.trackBar_lam2Temp.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_lam2Temp.Value = -20;
            this.trackBar_lam2Temp.EditValueChanged += new System.EventHandler(this.trackBar_lam2Temp_EditValueChanged);
            // 
            // groupBox_lam2Position
            // 
            this.groupBox_lam2Position.Controls.Add(this.label3);
            this.groupBox_lam2Position.Controls.Add(this.label4);
            this.groupBox_lam2Position.Controls.Add(this.pictureBox_lam2DirectRight);
            this.groupBox_lam2Position.Controls.Add(this.pictureBox_lam2DirectLeft);
            this.groupBox_lam2Position.Controls.Add(this.pictureBox_lam2Image);
            this.groupBox_lam2Position.Controls.Add(this.spinEdit_lam2Position);
            resources.ApplyResources(this.groupBox_lam2Position, "groupBox_lam2Position");
            this.groupBox_lam2Position.Name = "groupBox_lam2Position";
            this.groupBox_lam2Position.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pictureBox_lam2DirectRight
            // 
            resources.ApplyResources(this.pictureBox_lam2DirectRight, "pictureBox_lam2DirectRight");
            this.pictureBox_lam2DirectRight.Name = "pictureBox_lam2DirectRight";
            this.pictureBox_lam2DirectRight.TabStop = false;
            // 
            // pictureBox_lam2DirectLeft
            // 
            resources.ApplyResources(this.pictureBox_lam2DirectLeft, "pictureBox_lam2DirectLeft");
            this.pictureBox_lam2DirectLeft.Name = "pictureBox_lam2DirectLeft";
            this.pictureBox_lam2DirectLeft.TabStop = false;
            // 
            // pictureBox_lam2Image
            // 
            this.pictureBox_lam2Image.Image = DriverUI.frm.Properties.Resources.BlankCard;
            resources.ApplyResources(this.pictureBox_lam2Image, "pictureBox_lam2Image");
            this.pictureBox_lam2Image.Name = "pictureBox_lam2Image";
            this.pictureBox_lam2Image.TabStop = false;
            // 
            // spinEdit_lam2Position
            // 
            resources.ApplyResources(this.spinEdit_lam2Position, "spinEdit_lam2Position");
            this.spinEdit_lam2Position.Name = "spinEdit_lam2Position";
            this.spinEdit_lam2Position.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(
                ((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons"))),
                resources.GetString("spinEdit_lam2Position.Properties.Buttons1"),
                ((int)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons2"))),
                ((bool)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons3"))),
                ((bool)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons4"))),
                ((bool)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons5"))),
                ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons6"))),
                ((System.Drawing.Image)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons7"))),
                new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None),
                serializableAppearanceObject2,
                resources.GetString("spinEdit_lam2Position.Properties.Buttons8"),
                resources.GetObject("spinEdit_lam2Position.Properties.Buttons9"),
                ((DevExpress.Utils.SuperToolTip)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons10"))),
                ((bool)(resources.GetObject("spinEdit_lam2Position.Properties.Buttons11"))))});
            this.spinEdit_lam2Position.Properties.IsFloatValue = false;
            this.spinEdit_lam2Position.Properties.Mask.EditMask = resources.GetString("spinEdit_lam2Position.Properties.Mask.EditMask");
            this.spinEdit_lam2Position.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            // 
            // groupBox_lam2Type
            // 
            this.groupBox_lam2Type.Controls.Add(this.comboBox_lam2Type);
            resources.ApplyResources(this.groupBox_lam2Type, "groupBox_lam2Type");
            this.groupBox_lam2Type.Name = "groupBox_lam2Type";
            this.groupBox_lam2Type.TabStop = false;
            // 
            // comboBox_lam2Type
            // 
            resources.ApplyResources(this.comboBox_lam2Type, "comboBox_lam2Type");
            this.comboBox_lam2Type.Name = "comboBox_lam2Type";
            this.comboBox_lam2Type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBox_lam2Type.Properties.Buttons"))))});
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
            // Lamination
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.groupBox_lam2);
            this.Controls.Add(this.groupBox_lam1);
            this.Controls.Add(this.groupBox_mode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Lamination";
            this.groupBox_mode.ResumeLayout(false);
            this.groupBox_mode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_side2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_side1.Properties)).EndInit();
            this.groupBox_lam1.ResumeLayout(false);
            this.groupBox_lam1Offset.ResumeLayout(false);
            this.groupBox_lam1Offset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lam1Temp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lam1Temp)).EndInit();
            this.groupBox_lam1Position.ResumeLayout(false);
            this.groupBox_lam1Position.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam1DirectRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam1DirectLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam1Image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_lam1Position.Properties)).EndInit();
            this.groupBox_lam1Type.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_lam1Type.Properties)).EndInit();
            this.groupBox_lam2.ResumeLayout(false);
            this.groupBox_lam2Offset.ResumeLayout(false);
            this.groupBox_lam2Offset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lam2Temp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_lam2Temp)).EndInit();
            this.groupBox_lam2Position.ResumeLayout(false);
            this.groupBox_lam2Position.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam2DirectRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam2DirectLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lam2Image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_lam2Position.Properties)).EndInit();
            this.groupBox_lam2Type.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_lam2Type.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox_mode;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox_side1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox_side2;
        private System.Windows.Forms.GroupBox groupBox_lam1;
        private System.Windows.Forms.GroupBox groupBox_lam1Offset;
        private DevExpress.XtraEditors.TrackBarControl trackBar_lam1Temp;
        private System.Windows.Forms.GroupBox groupBox_lam1Position;
        private DevExpress.XtraEditors.SpinEdit spinEdit_lam1Position;
        private System.Windows.Forms.GroupBox groupBox_lam1Type;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox_lam1Type;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox_lam1DirectRight;
        private System.Windows.Forms.PictureBox pictureBox_lam1DirectLeft;
        private System.Windows.Forms.PictureBox pictureBox_lam1Image;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.GroupBox groupBox_lam2;
        private System.Windows.Forms.GroupBox groupBox_lam2Offset;
        private DevExpress.XtraEditors.TrackBarControl trackBar_lam2Temp;
        private System.Windows.Forms.GroupBox groupBox_lam2Position;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox_lam2DirectRight;
        private System.Windows.Forms.PictureBox pictureBox_lam2DirectLeft;
        private System.Windows.Forms.PictureBox pictureBox_lam2Image;
        private DevExpress.XtraEditors.SpinEdit spinEdit_lam2Position;
        private System.Windows.Forms.GroupBox groupBox_lam2Type;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox_lam2Type;
        private DevExpress.XtraEditors.SimpleButton button_ok;
        private DevExpress.XtraEditors.SimpleButton button_cancel;
        private DevExpress.XtraEditors.LabelControl label_lam1Temp;
        private DevExpress.XtraEditors.LabelControl label_lam2Temp;
    }
}
