namespace DriverUI.enc.PrinterControls
{
    partial class MagTest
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MagTest));
            this.chk_encodingInfoOnBack = new DevExpress.XtraEditors.CheckEdit();
            this.btn_generateSampleData = new DevExpress.XtraEditors.SimpleButton();
            this.btn_encode = new DevExpress.XtraEditors.SimpleButton();
            this.btn_readMag = new DevExpress.XtraEditors.SimpleButton();
            this.chk_printEncodingInformation = new DevExpress.XtraEditors.CheckEdit();
            this.txt_endSentinelTrack2 = new DevExpress.XtraEditors.TextEdit();
            this.txt_endSentinelTrack3 = new DevExpress.XtraEditors.TextEdit();
            this.txt_endSentinelTrack1 = new DevExpress.XtraEditors.TextEdit();
            this.txt_startSentinelTrack2 = new DevExpress.XtraEditors.TextEdit();
            this.txt_startSentinelTrack3 = new DevExpress.XtraEditors.TextEdit();
            this.label_end = new DevExpress.XtraEditors.LabelControl();
            this.label_start = new DevExpress.XtraEditors.LabelControl();
            this.label_sentinels = new DevExpress.XtraEditors.LabelControl();
            this.label_magTrackData = new DevExpress.XtraEditors.LabelControl();
            this.txt_startSentinelTrack1 = new DevExpress.XtraEditors.TextEdit();
            this.txt_track3 = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.txt_track2 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txt_track1 = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.richEdit_trackData = new DevExpress.XtraRichEdit.RichEditControl();
            this.button_eject = new DevExpress.XtraEditors.SimpleButton();
            this.button_feedCard = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chk_encodingInfoOnBack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_printEncodingInformation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_endSentinelTrack2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_endSentinelTrack3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_endSentinelTrack1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_startSentinelTrack2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_startSentinelTrack3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_startSentinelTrack1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_track3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_track2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_track1.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chk_encodingInfoOnBack
            // 
            resources.ApplyResources(this.chk_encodingInfoOnBack, "chk_encodingInfoOnBack");
            this.chk_encodingInfoOnBack.Name = "chk_encodingInfoOnBack";
            this.chk_encodingInfoOnBack.Properties.Caption = resources.GetString("chk_encodingInfoOnBack.Properties.Caption");
            // 
            // btn_generateSampleData
            // 
            resources.ApplyResources(this.btn_generateSampleData, "btn_generateSampleData");
            this.btn_generateSampleData.Name = "btn_generateSampleData";
            this.btn_generateSampleData.Click += new System.EventHandler(this.btn_generateSampleData_Click);
            // 
            // btn_encode
            // 
            resources.ApplyResources(this.btn_encode, "btn_encode");
            this.btn_encode.Name = "btn_encode";
            this.btn_encode.Click += new System.EventHandler(this.btn_encode_Click);
            // 
            // btn_readMag
            // 
            resources.ApplyResources(this.btn_readMag, "btn_readMag");
            this.btn_readMag.Name = "btn_readMag";
            this.btn_readMag.Click += new System.EventHandler(this.btn_readMag_Click);
            // 
            // chk_printEncodingInformation
            // 
            resources.ApplyResources(this.chk_printEncodingInformation, "chk_printEncodingInformation");
            this.chk_printEncodingInformation.Name = "chk_printEncodingInformation";
            this.chk_printEncodingInformation.Properties.AllowFocused = false;
            this.chk_printEncodingInformation.Properties.Caption = resources.GetString("chk_printEncodingInformation.Properties.Caption");
            // 
            // txt_endSentinelTrack2
            // 
            resources.ApplyResources(this.txt_endSentinelTrack2, "txt_endSentinelTrack2");
            this.txt_endSentinelTrack2.Name = "txt_endSentinelTrack2";
            this.txt_endSentinelTrack2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_endSentinelTrack2.Properties.Appearance.Font")));
            this.txt_endSentinelTrack2.Properties.Appearance.Options.UseFont = true;
            // 
            // txt_endSentinelTrack3
            // 
            resources.ApplyResources(this.txt_endSentinelTrack3, "txt_endSentinelTrack3");
            this.txt_endSentinelTrack3.Name = "txt_endSentinelTrack3";
            this.txt_endSentinelTrack3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_endSentinelTrack3.Properties.Appearance.Font")));
            this.txt_endSentinelTrack3.Properties.Appearance.Options.UseFont = true;
            // 
            // txt_endSentinelTrack1
            // 
            resources.ApplyResources(this.txt_endSentinelTrack1, "txt_endSentinelTrack1");
            this.txt_endSentinelTrack1.Name = "txt_endSentinelTrack1";
            this.txt_endSentinelTrack1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_endSentinelTrack1.Properties.Appearance.Font")));
            this.txt_endSentinelTrack1.Properties.Appearance.Options.UseFont = true;
            // 
            // txt_startSentinelTrack2
            // 
            resources.ApplyResources(this.txt_startSentinelTrack2, "txt_startSentinelTrack2");
            this.txt_startSentinelTrack2.Name = "txt_startSentinelTrack2";
            this.txt_startSentinelTrack2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_startSentinelTrack2.Properties.Appearance.Font")));
            this.txt_startSentinelTrack2.Properties.Appearance.Options.UseFont = true;
            // 
            // txt_startSentinelTrack3
            // 
            resources.ApplyResources(this.txt_startSentinelTrack3, "txt_startSentinelTrack3");
            this.txt_startSentinelTrack3.Name = "txt_startSentinelTrack3";
            this.txt_startSentinelTrack3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_startSentinelTrack3.Properties.Appearance.Font")));
            this.txt_startSentinelTrack3.Properties.Appearance.Options.UseFont = true;
            // 
            // label_end
            // 
            resources.ApplyResources(this.label_end, "label_end");
            this.label_end.Name = "label_end";
            // 
            // label_start
            // 
            resources.ApplyResources(this.label_start, "label_start");
            this.label_start.Name = "label_start";
            // 
            // label_sentinels
            // 
            this.label_sentinels.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_sentinels.Appearance.Font")));
            resources.ApplyResources(this.label_sentinels, "label_sentinels");
            this.label_sentinels.Name = "label_sentinels";
            // 
            // label_magTrackData
            // 
            this.label_magTrackData.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_magTrackData.Appearance.Font")));
            resources.ApplyResources(this.label_magTrackData, "label_magTrackData");
            this.label_magTrackData.Name = "label_magTrackData";
            // 
            // txt_startSentinelTrack1
            // 
            resources.ApplyResources(this.txt_startSentinelTrack1, "txt_startSentinelTrack1");
            this.txt_startSentinelTrack1.Name = "txt_startSentinelTrack1";
            this.txt_startSentinelTrack1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_startSentinelTrack1.Properties.Appearance.Font")));
            this.txt_startSentinelTrack1.Properties.Appearance.Options.UseFont = true;
            // 
            // txt_track3
            // 
            resources.ApplyResources(this.txt_track3, "txt_track3");
            this.txt_track3.Name = "txt_track3";
            this.txt_track3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_track3.Properties.Appearance.Font")));
            this.txt_track3.Properties.Appearance.Options.UseFont = true;
            // 
            // label3
            // 
            this.label3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label3.Appearance.Font")));
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txt_track2
            // 
            resources.ApplyResources(this.txt_track2, "txt_track2");
            this.txt_track2.Name = "txt_track2";
            this.txt_track2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_track2.Properties.Appearance.Font")));
            this.txt_track2.Properties.Appearance.Options.UseFont = true;
            // 
            // label2
            // 
            this.label2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label2.Appearance.Font")));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txt_track1
            // 
            resources.ApplyResources(this.txt_track1, "txt_track1");
            this.txt_track1.Name = "txt_track1";
            this.txt_track1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_track1.Properties.Appearance.Font")));
            this.txt_track1.Properties.Appearance.Options.UseFont = true;
            // 
            // label1
            // 
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chk_printEncodingInformation);
            this.groupBox1.Controls.Add(this.chk_encodingInfoOnBack);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.richEdit_trackData);
            this.groupBox2.Controls.Add(this.button_eject);
            this.groupBox2.Controls.Add(this.button_feedCard);
            this.groupBox2.Controls.Add(this.btn_readMag);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // richEdit_trackData
            // 
            this.richEdit_trackData.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEdit_trackData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.richEdit_trackData, "richEdit_trackData");
            this.richEdit_trackData.Name = "richEdit_trackData";
            this.richEdit_trackData.Options.MailMerge.KeepLastParagraph = false;
            this.richEdit_trackData.ReadOnly = true;
            // 
            // button_eject
            // 
            resources.ApplyResources(this.button_eject, "button_eject");
            this.button_eject.Name = "button_eject";
            this.button_eject.Click += new System.EventHandler(this.button_eject_Click);
            // 
            // button_feedCard
            // 
            resources.ApplyResources(this.button_feedCard, "button_feedCard");
            this.button_feedCard.Name = "button_feedCard";
            this.button_feedCard.Click += new System.EventHandler(this.button_feedCard_Click);
            // 
            // MagTest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btn_generateSampleData);
            this.Controls.Add(this.btn_encode);
            this.Controls.Add(this.txt_endSentinelTrack2);
            this.Controls.Add(this.txt_endSentinelTrack3);
            this.Controls.Add(this.txt_endSentinelTrack1);
            this.Controls.Add(this.txt_startSentinelTrack2);
            this.Controls.Add(this.txt_startSentinelTrack3);
            this.Controls.Add(this.label_end);
            this.Controls.Add(this.label_start);
            this.Controls.Add(this.label_sentinels);
            this.Controls.Add(this.label_magTrackData);
            this.Controls.Add(this.txt_startSentinelTrack1);
            this.Controls.Add(this.txt_track3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_track2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_track1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Name = "MagTest";
            ((System.ComponentModel.ISupportInitialize)(this.chk_encodingInfoOnBack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_printEncodingInformation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_endSentinelTrack2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_endSentinelTrack3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_endSentinelTrack1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_startSentinelTrack2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_startSentinelTrack3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_startSentinelTrack1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_track3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_track2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_track1.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chk_encodingInfoOnBack;
        private DevExpress.XtraEditors.SimpleButton btn_generateSampleData;
        private DevExpress.XtraEditors.SimpleButton btn_encode;
        private DevExpress.XtraEditors.SimpleButton btn_readMag;
        private DevExpress.XtraEditors.CheckEdit chk_printEncodingInformation;
        private DevExpress.XtraEditors.TextEdit txt_endSentinelTrack2;
        private DevExpress.XtraEditors.TextEdit txt_endSentinelTrack3;
        private DevExpress.XtraEditors.TextEdit txt_endSentinelTrack1;
        private DevExpress.XtraEditors.TextEdit txt_startSentinelTrack2;
        private DevExpress.XtraEditors.TextEdit txt_startSentinelTrack3;
        private DevExpress.XtraEditors.LabelControl label_end;
        private DevExpress.XtraEditors.LabelControl label_start;
        private DevExpress.XtraEditors.LabelControl label_sentinels;
        private DevExpress.XtraEditors.LabelControl label_magTrackData;
        private DevExpress.XtraEditors.TextEdit txt_startSentinelTrack1;
        private DevExpress.XtraEditors.TextEdit txt_track3;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit txt_track2;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit txt_track1;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton button_eject;
        private DevExpress.XtraEditors.SimpleButton button_feedCard;
        private DevExpress.XtraRichEdit.RichEditControl richEdit_trackData;
    }
}
