namespace DriverUI.frm.PrinterControls
{
    partial class Card
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support.</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Card));
            this.splitContainer_card = new System.Windows.Forms.SplitContainer();
            this.cardSide1 = new DriverUI.frm.PrinterControls.CardSide();
            this.cardSide2 = new DriverUI.frm.PrinterControls.CardSide();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_card)).BeginInit();
            this.splitContainer_card.Panel1.SuspendLayout();
            this.splitContainer_card.Panel2.SuspendLayout();
            this.splitContainer_card.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer_card
            // 
            this.splitContainer_card.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer_card, "splitContainer_card");
            this.splitContainer_card.Name = "splitContainer_card";
            // 
            // splitContainer_card.Panel1
            // 
            this.splitContainer_card.Panel1.Controls.Add(this.cardSide1);
            // 
            // splitContainer_card.Panel2
            // 
            this.splitContainer_card.Panel2.Controls.Add(this.cardSide2);
            // 
            // cardSide1
            // 
            this.cardSide1.DefinedDrawFilter = DriverUI.frm.PrinterControls.DefinedAreaType.Inhibit;
            resources.ApplyResources(this.cardSide1, "cardSide1");
            this.cardSide1.EnableEdit = false;
            this.cardSide1.FrontSide = false;
            this.cardSide1.ImageScale = 2.3F;
            this.cardSide1.Name = "cardSide1";
            this.cardSide1.Portrait = false;
            this.cardSide1.ShowGrid = false;
            // 
            // cardSide2
            // 
            this.cardSide2.DefinedDrawFilter = DriverUI.frm.PrinterControls.DefinedAreaType.Inhibit;
            resources.ApplyResources(this.cardSide2, "cardSide2");
            this.cardSide2.EnableEdit = false;
            this.cardSide2.FrontSide = false;
            this.cardSide2.ImageScale = 2.3F;
            this.cardSide2.Name = "cardSide2";
            this.cardSide2.Portrait = false;
            this.cardSide2.ShowGrid = false;
            // 
            // Card
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer_card);
            this.Name = "Card";
            this.splitContainer_card.Panel1.ResumeLayout(false);
            this.splitContainer_card.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_card)).EndInit();
            this.splitContainer_card.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer_card;
        private CardSide cardSide1;
        private CardSide cardSide2;
    }
}
