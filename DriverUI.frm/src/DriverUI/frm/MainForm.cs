using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DriverUI.dvm;
using DriverUI.frm.Dialogs;

namespace DriverUI.frm
{
    /// <summary>
    /// The printing-preferences window, shown modally by the driver host for one printer's
    /// settings. Its pages and dialogs write straight into the PrinterProperties; the host reads
    /// DialogResult and writes the settings back on OK.
    /// </summary>
    public partial class MainForm : RibbonForm
    {
        /// <summary>What UpdateView refreshes: the page shown, or the backstage's basic setup.</summary>
        public enum PrinterControl
        {
            PrinterSetup,
            BasicSetup
        }

        private PrinterProperties _printerProps;
        private PopupControls _popupControls;
        private IPrinterControl _currentPage;
        private Dictionary<BarCheckItem, string> _cardTypeItems = new Dictionary<BarCheckItem, string>();

        public MainForm(PrinterProperties printerProps)
        {
            // The bar items and their tips come first: PopupControls reads them.
            InitializeComponent();
            _printerProps = printerProps;
            _popupControls = new PopupControls(this, printerProps);
            // Disposed with the window, its popups with it (left to the finalizer, they end the process).
            Disposed += delegate { _popupControls.Dispose(); };
            ribbonControl.ApplicationButtonDropDownControl = _popupControls.backstageView_mainForm;
            barButtonItem_intensity.DropDownControl = _popupControls.popupContainer_intensity;
            barButtonItem_intensity.Enabled = true;
            barButtonItem_imageTransfer.DropDownControl = _popupControls.popupContainer_imageTransfer;
            barButtonItem_imageTransfer.Enabled = true;
            Text = printerProps.PrinterName;
            foreach (MediaItem media in PageSetup.GetCardTypes(printerProps))
            {
                BarCheckItem item = NewCheckItem(media.Description, barCheckItem_card_ItemClick);
                barSubItem_card.ItemLinks.Add(item);
                _cardTypeItems.Add(item, media.Value);
            }

            ShowPage(new PrinterControls.Card());
        }

        /// <summary>
        /// Shows a page: a control page in the client area in place of the one before, which is
        /// closed first; a form page (Test Print) as a child form with its own ribbon, so that it
        /// follows the window's settings too. UpdateView initializes it.
        /// </summary>
        public void ShowPage(IPrinterControl page)
        {
            ClosePage();
            Control control = (Control)page;
            Form form = page as Form;
            if (form != null)
                form.TopLevel = false;
            control.Dock = DockStyle.Fill;
            panel_page.Controls.Add(control);
            control.Visible = true;
            _currentPage = page;
            UpdateView(PrinterControl.PrinterSetup);
        }

        /// <summary>Shows a settings dialog; OK redraws the page with the new settings.</summary>
        public void ShowDialog(Form dialog)
        {
            if (dialog.ShowDialog(this) == DialogResult.OK)
                UpdateView(PrinterControl.PrinterSetup);
            dialog.Dispose();
        }

        private void ClosePage()
        {
            if (_currentPage == null)
                return;
            _currentPage.OnClose(this, EventArgs.Empty);
            panel_page.Controls.Remove((Control)_currentPage);
            ((Control)_currentPage).Dispose();
            _currentPage = null;
        }

        public void UpdateView(PrinterControl eControl)
        {
            if (eControl == PrinterControl.BasicSetup)
            {
                _popupControls.initBasicSetup();
                return;
            }

            string strValue = Convert.ToString(false);
            _printerProps.RipConfig.GetPropValue(RipProps.Duplex, ref strValue);
            barCheckItem_duplexDualSided.Checked = Convert.ToBoolean(strValue);
            barCheckItem_duplexSingleSided.Checked = !barCheckItem_duplexDualSided.Checked;
            barSubItem_duplex.Enabled = _printerProps.DeviceConfig.FlipperModule;
            barCheckItem_landscape.Checked = _printerProps.PrintLandscape;
            barCheckItem_portrait.Checked = !_printerProps.PrintLandscape;
            strValue = Convert.ToString(false);
            _printerProps.RipConfig.GetPropValue(RipProps.RIP_prop_CardSide, ref strValue);
            barCheckItem_flipCard.Checked = Convert.ToBoolean(strValue);
            barCheckItem_flipCard.Enabled = _printerProps.DeviceConfig.FlipperModule;
            barCheckItem_autoColor.Checked = _printerProps.AutoColor && !_printerProps.SplitRibbon;
            barCheckItem_autoSplit.Checked = _printerProps.AutoColor && _printerProps.SplitRibbon;
            barCheckItem_autoSplit.Enabled = _printerProps.DeviceConfig.FlipperModule;
            barCheckItem_manualColor.Checked = !_printerProps.AutoColor;
            strValue = "";
            _printerProps.RipConfig.GetPropValue(RipProps.CardType, ref strValue);
            foreach (KeyValuePair<BarCheckItem, string> item in _cardTypeItems)
                item.Key.Checked = item.Value == strValue;

            if (_currentPage != null)
                _currentPage.InitializeView(_printerProps);
        }

        #region bar item handlers (the backstage calls them as (sender, null))

        private void barCheckItem_card_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printerProps.RipConfig.SetPropValue(RipProps.CardType, _cardTypeItems[(BarCheckItem)e.Item]);
            UpdateView(PrinterControl.PrinterSetup);
        }

        public void barCheckItem_duplexDualSided_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printerProps.RipConfig.SetPropValue(RipProps.Duplex, Convert.ToString(true));
            UpdateView(PrinterControl.PrinterSetup);
        }

        public void barCheckItem_duplexSingleSided_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printerProps.RipConfig.SetPropValue(RipProps.Duplex, Convert.ToString(false));
            UpdateView(PrinterControl.PrinterSetup);
        }

        public void barCheckItem_landscape_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printerProps.PrintLandscape = true;
            UpdateView(PrinterControl.PrinterSetup);
        }

        public void barCheckItem_portrait_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printerProps.PrintLandscape = false;
            UpdateView(PrinterControl.PrinterSetup);
        }

        private void barCheckItem_flipCard_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printerProps.RipConfig.SetPropValue(RipProps.RIP_prop_CardSide, Convert.ToString(!barCheckItem_flipCard.Checked));
            UpdateView(PrinterControl.PrinterSetup);
        }

        public void barCheckItem_autoColor_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printerProps.AutoColor = true;
            _printerProps.SplitRibbon = false;
            UpdateView(PrinterControl.PrinterSetup);
        }

        public void barCheckItem_autoSplit_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printerProps.AutoColor = true;
            _printerProps.SplitRibbon = true;
            UpdateView(PrinterControl.PrinterSetup);
        }

        /// <summary>Manual ribbon: the ribbon and its panels are chosen by hand, in the ribbon colour dialog.</summary>
        public void barCheckItem_manualColor_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDialog(new HDP6600.DriverUI.frm.Dialogs.RibbonColor(_printerProps));
            UpdateView(PrinterControl.PrinterSetup);
        }

        #endregion

        /// <summary>
        /// The configuration page's details go on to the backstage, which shows them as a picture.
        /// </summary>
        public void richEdit_details_RtfTextChanged(object sender, EventArgs e)
        {
            _popupControls.richEditControl_details.RtfText = ((RichEditControl)sender).RtfText;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClosePage();
        }
    }
}
