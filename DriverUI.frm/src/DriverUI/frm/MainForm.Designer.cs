namespace DriverUI.frm
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DriverUI.frm.Properties;

    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            this.ribbonControl = new RibbonControl();
            this.panel_page = new Panel();

            // Settings the backstage and the pages read: card type, sides, orientation, ribbon mode.
            this.barSubItem_card = NewSubItem(Resources.TTTitleCard, Resources.TTContentsCard, Resources.cards_32x32);
            this.barSubItem_duplex = NewSubItem(Resources.TTTitleDuplex, Resources.TTContentsDuplex, Resources.duplexing_32x32);
            this.barCheckItem_duplexSingleSided = NewCheckItem(Resources.PrintOneSided, this.barCheckItem_duplexSingleSided_ItemClick);
            this.barCheckItem_duplexDualSided = NewCheckItem(Resources.PrintBothSides, this.barCheckItem_duplexDualSided_ItemClick);
            this.barSubItem_orientation = NewSubItem(Resources.TTTitleOrientation, Resources.TTContentsOrientation, Resources.orientation_32x32);
            this.barCheckItem_portrait = NewCheckItem(Resources.PortraitOrientation, this.barCheckItem_portrait_ItemClick);
            this.barCheckItem_landscape = NewCheckItem(Resources.LandscapeOrientation, this.barCheckItem_landscape_ItemClick);
            this.barCheckItem_flipCard = NewCheckItem(Resources.FlipCard, this.barCheckItem_flipCard_ItemClick);
            this.barSubItem_ribbonColor = NewSubItem(Resources.TTTitleRibbonColor, Resources.TTContentsRibbonColor, Resources.RibbonColor_32x32);
            this.barCheckItem_autoColor = NewCheckItem(Resources.AutoColor, this.barCheckItem_autoColor_ItemClick);
            this.barCheckItem_autoColor.SuperTip = NewSuperTip(Resources.TTTitleAutoColor, Resources.TTContentsAutoColor);
            this.barCheckItem_autoSplit = NewCheckItem(Resources.AutoSplit, this.barCheckItem_autoSplit_ItemClick);
            this.barCheckItem_autoSplit.SuperTip = NewSuperTip(Resources.TTTitleAutoSplit, Resources.TTContentsAutoSplit);
            this.barCheckItem_manualColor = NewCheckItem(Resources.ManualRibbon, this.barCheckItem_manualColor_ItemClick);
            this.barCheckItem_manualColor.SuperTip = NewSuperTip(Resources.TTTitleManualColor, Resources.TTContentsManualColor);
            this.barSubItem_duplex.ItemLinks.Add(this.barCheckItem_duplexSingleSided);
            this.barSubItem_duplex.ItemLinks.Add(this.barCheckItem_duplexDualSided);
            this.barSubItem_orientation.ItemLinks.Add(this.barCheckItem_portrait);
            this.barSubItem_orientation.ItemLinks.Add(this.barCheckItem_landscape);
            this.barSubItem_orientation.ItemLinks.Add(this.barCheckItem_flipCard);
            this.barSubItem_ribbonColor.ItemLinks.Add(this.barCheckItem_autoColor);
            this.barSubItem_ribbonColor.ItemLinks.Add(this.barCheckItem_autoSplit);
            this.barSubItem_ribbonColor.ItemLinks.Add(this.barCheckItem_manualColor);

            // One button for each page and dialog. A page whose assembly is not referenced yet
            // gets a disabled button (null); the two popups are PopupControls' and come later.
            this.barButtonItem_intensity = NewButton(Resources.TTTitleColorIntensity, Resources.TTContentsColorIntensity, Resources.ColorIntensity_32x32, null);
            this.barButtonItem_imageTransfer = NewButton(Resources.TTTitleImageTransfer, Resources.TTContentsImageTransfer, Resources.ImageTransfer_32x32, null);
            this.barButtonItem_flattener = NewButton(Resources.TTTitleFlattener, Resources.TTContentsFlattener, Resources.Flattner_32x32, (s, e) => ShowDialog(new Dialogs.Flattener(_printerProps)));
            this.barButtonItem_lamination = NewButton(Resources.Lamination, Resources.Lamination, Resources.laminator_32x32, (s, e) => ShowDialog(new Dialogs.Lamination(_printerProps)));
            this.barButtonItem_definedAreas = NewButton(Resources.TTTitleDefinedAreas, Resources.TTContentsDefinedAreas, Resources.DefinedArea_32x32, (s, e) => ShowPage(new HDP6600.DriverUI.frm.PrinterControls.DefinedAreas()));
            this.barButtonItem_card = NewButton(Resources.Card, "", Resources.cardSize_32x32, (s, e) => ShowPage(new PrinterControls.Card()));
            this.barButtonItem_configuration = NewButton(Resources.Printer, Resources.Details, Resources.PrintMode_32x32, (s, e) => ShowPage(new PrinterControls.Configuration(this)));
            this.barButtonItem_advancedSettings = NewButton(Resources.TTTitleAdvancedSettings, Resources.TTContentsAdvancedSettings, Resources.AdvancedSettings_32x32, (s, e) => ShowPage(new DriverUI.utl.PrinterControls.AdvancedSettings()));
            this.barButtonItem_calibrateSensors = NewButton(Resources.TTTitleCalibrateSensors, Resources.TTContentsCalibrateSensors, Resources.Calibrate_32x32, (s, e) => ShowPage(new DriverUI.utl.PrinterControls.CalibrateSensors()));
            this.barButtonItem_cleanPrinter = NewButton(Resources.TTTitleCleanPrinter, Resources.TTContentsCleanPrinter, Resources.CleanPrinter_32x32, (s, e) => ShowPage(new DriverUI.utl.PrinterControls.CleanPrinter()));
            this.barButtonItem_selfTests = NewButton(Resources.TTTitleSelfTests, Resources.TTContentsSelfTests, Resources.SelfTests_32x32, (s, e) => ShowPage(new DriverUI.utl.PrinterControls.SelfTest()));
            this.barButtonItem_updateManager = NewButton(Resources.TTTitleUpdateManager, Resources.TTContentsUpdateManager, Resources.UpdateManager_32x32, (s, e) => ShowPage(new HDP6600.DriverUI.utl.PrinterControls.UpdateManager(this)));
            this.barButtonItem_driverDefaults = NewButton(Resources.TTTitleDriverDefaults, Resources.TTContentsDriverDefaults, Resources.DriverDefault_32x32, (s, e) => ShowPage(new HDP6600.DriverUI.frm.PrinterControls.DriverDefaults()));
            this.barButtonItem_testPrint = NewButton(Resources.TTTitleTestPrint, Resources.TTContentsTestPrint, Resources.TestPrint_32x32, (s, e) => ShowPage(new DriverUI.tst.PrinterControls.TestPrint()));
            this.barButtonItem_testMagEncoder = NewButton(Resources.TTTitleTestMagEncoder, Resources.TTContentsTestMagEncoder, Resources.MagneticStrip_32x32, (s, e) => ShowPage(new enc.PrinterControls.MagTest()));
            this.barButtonItem_testSmartCard = NewButton(Resources.TTTitleTestSmartCard, Resources.TTContentsTestSmartCard, Resources.smartcard_32x32, (s, e) => ShowPage(new enc.PrinterControls.ChipTest(this)));

            RibbonPage ribbonPage_setup = new RibbonPage();
            ribbonPage_setup.Text = Resources.PrintingPreferences;
            ribbonPage_setup.Groups.AddRange(new RibbonPageGroup[] {
                NewGroup(Resources.Card, this.barSubItem_card, this.barSubItem_duplex, this.barSubItem_orientation),
                NewGroup(Resources.Color, this.barSubItem_ribbonColor, this.barButtonItem_intensity, this.barButtonItem_imageTransfer,
                    this.barButtonItem_flattener, this.barButtonItem_lamination, this.barButtonItem_definedAreas),
                NewGroup(Resources.View, this.barButtonItem_card, this.barButtonItem_configuration) });
            RibbonPage ribbonPage_utilities = new RibbonPage();
            ribbonPage_utilities.Text = Resources.PrinterUtilities;
            ribbonPage_utilities.Groups.AddRange(new RibbonPageGroup[] {
                NewGroup(Resources.Printer, this.barButtonItem_advancedSettings, this.barButtonItem_calibrateSensors, this.barButtonItem_cleanPrinter,
                    this.barButtonItem_selfTests, this.barButtonItem_updateManager, this.barButtonItem_driverDefaults),
                NewGroup(Resources.Print, this.barButtonItem_testPrint, this.barButtonItem_testMagEncoder, this.barButtonItem_testSmartCard) });
            this.ribbonControl.Pages.AddRange(new RibbonPage[] { ribbonPage_setup, ribbonPage_utilities });

            this.panel_page.Dock = DockStyle.Fill;
            this.Ribbon = this.ribbonControl;
            this.ClientSize = new Size(1180, 860);
            this.Controls.Add(this.panel_page);
            this.Controls.Add(this.ribbonControl);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
        }

        private RibbonControl ribbonControl;
        private Panel panel_page;
        public BarSubItem barSubItem_card;
        public BarSubItem barSubItem_duplex;
        public BarSubItem barSubItem_orientation;
        public BarSubItem barSubItem_ribbonColor;
        public BarCheckItem barCheckItem_duplexSingleSided;
        public BarCheckItem barCheckItem_duplexDualSided;
        public BarCheckItem barCheckItem_portrait;
        public BarCheckItem barCheckItem_landscape;
        public BarCheckItem barCheckItem_flipCard;
        public BarCheckItem barCheckItem_autoColor;
        public BarCheckItem barCheckItem_autoSplit;
        public BarCheckItem barCheckItem_manualColor;
        public BarButtonItem barButtonItem_intensity;
        public BarButtonItem barButtonItem_imageTransfer;
        public BarButtonItem barButtonItem_flattener;
        public BarButtonItem barButtonItem_lamination;
        public BarButtonItem barButtonItem_definedAreas;
        public BarButtonItem barButtonItem_card;
        public BarButtonItem barButtonItem_configuration;
        public BarButtonItem barButtonItem_advancedSettings;
        public BarButtonItem barButtonItem_calibrateSensors;
        public BarButtonItem barButtonItem_cleanPrinter;
        public BarButtonItem barButtonItem_selfTests;
        public BarButtonItem barButtonItem_updateManager;
        public BarButtonItem barButtonItem_driverDefaults;
        public BarButtonItem barButtonItem_testPrint;
        public BarButtonItem barButtonItem_testMagEncoder;
        public BarButtonItem barButtonItem_testSmartCard;

        private BarSubItem NewSubItem(string strTitle, string strContents, Image glyph)
        {
            BarSubItem item = new BarSubItem();
            item.Caption = strTitle;
            item.LargeGlyph = glyph;
            item.SuperTip = NewSuperTip(strTitle, strContents);
            this.ribbonControl.Items.Add(item);
            return item;
        }

        private BarCheckItem NewCheckItem(string strCaption, ItemClickEventHandler handler)
        {
            BarCheckItem item = new BarCheckItem();
            item.Caption = strCaption;
            item.ItemClick += handler;
            this.ribbonControl.Items.Add(item);
            return item;
        }

        private BarButtonItem NewButton(string strTitle, string strContents, Image glyph, ItemClickEventHandler handler)
        {
            BarButtonItem item = new BarButtonItem();
            item.Caption = strTitle;
            item.LargeGlyph = glyph;
            item.RibbonStyle = RibbonItemStyles.Large;
            item.SuperTip = NewSuperTip(strTitle, strContents);
            item.Enabled = handler != null;
            if (handler != null)
                item.ItemClick += handler;
            this.ribbonControl.Items.Add(item);
            return item;
        }

        /// <summary>The title comes first and the text second, as the backstage reads them.</summary>
        private static SuperToolTip NewSuperTip(string strTitle, string strContents)
        {
            SuperToolTip superTip = new SuperToolTip();
            superTip.Items.Add(new ToolTipItem() { Text = strTitle });
            superTip.Items.Add(new ToolTipItem() { Text = strContents });
            return superTip;
        }

        private static RibbonPageGroup NewGroup(string strCaption, params BarItem[] items)
        {
            RibbonPageGroup group = new RibbonPageGroup();
            group.Text = strCaption;
            foreach (BarItem item in items)
                group.ItemLinks.Add(item);
            return group;
        }
    }
}
