/*
 * Edits printer settings through a backstage view and two popup panels, all working on one shared
 * PrinterProperties object and the owning MainForm. The intensity and image transfer popups read
 * their values from RipConfig each time they open, and write them back only when OK is pressed,
 * then ask the main form to refresh its printer setup view. The Basic Setup page rebuilds its four
 * image combo boxes from the current properties each time it becomes visible. Its selection
 * handlers call the main form's own ribbon item handlers, so both screens apply changes the same
 * way. The _bInBasicSetupInit flag stops those handlers from running while the boxes are being
 * refilled. The Help page reads video links, a supplies link and a localized help file path from
 * per-model keys under HKEY_LOCAL_MACHINE.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DriverUI.dvm;
using DriverUI.frm.Dialogs;
using DriverUI.mgr;
using HDP6600tst;
using Microsoft.Win32;
using UtilityUI;
using DriverUI.frm.Properties;

namespace DriverUI.frm
{
    public partial class PopupControls : XtraForm
    {
        /// <summary>
        /// Root registry path under HKEY_LOCAL_MACHINE; the printer's ModelName is appended to it
        /// to reach the per-model key.
        /// </summary>
        readonly string _regSubkey = @"SOFTWARE\QuaroFen\Drivers";
        /// <summary>
        /// Base value name for the help file path; button_help_Click appends a language suffix
        /// before reading it.
        /// </summary>
        readonly string _regHelpfile = @"HelpFile";
        /// <summary>
        /// Name of the per-model subkey whose child keys are video categories.
        /// </summary>
        readonly string _regVideos = @"Videos";
        /// <summary>
        /// Name of the per-model value that holds the supplies link opened by
        /// button_orderSupplies_Click.
        /// </summary>
        readonly string _regSupplies = @"Supplies";

        // Private data members
        private PrinterProperties _printerProps;
        /// <summary>
        /// Owning form whose bar items, tooltips and item-click handlers this class reuses, and
        /// whose DialogResult ends the session.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// True only while initBasicSetup refills the combo boxes, so that the SelectedIndexChanged
        /// handlers ignore selections made by code rather than by the user.
        /// </summary>
        private bool _bInBasicSetupInit;

        // Public methods

        // Ensure PopupControls is not instantiated without valid printer data
        private PopupControls()
        {

        }

        /// <summary>
        /// Initialize the PopupControls members
        /// </summary>
        public PopupControls(MainForm frm, PrinterProperties printerProps)
        {
            // Must run first, because basicSetup_initRtfLabels writes into the rich edit controls
            // that it creates.
            InitializeComponent();
            _printerProps = printerProps;
            // Assigned before the label setup, which reads the SuperTip items of the main form's
            // bar items through this field.
            _mainForm = frm;
            // Fills the read-only description boxes on the Basic Setup page once; the combo boxes
            // are filled later, when that page becomes visible.
            basicSetup_initRtfLabels();
        }


        #region popup Intesnity Tab

        // Intensity Popup Handlers

        private void popupContainer_intensity_Popup(object sender, EventArgs e)
        {
            // Filled by reference from RipConfig; they stay empty if a lookup fails.
            string dyesubIntensity = "";
            string resinIntensity = "";
            string dyesubIntensityMin = "";
            string dyesubIntensityMax = "";
            string resinIntensityMin = "";
            string resinIntensityMax = "";

            // All four lookups must succeed before any slider is touched, so the sliders are never
            // given a half-read range or value.
            if ((_printerProps.RipConfig.GetPropValue(RipProps.DyesubIntensity, ref dyesubIntensity)) &&
                (_printerProps.RipConfig.GetPropValue(RipProps.ResinIntensity, ref resinIntensity)) &&
                (_printerProps.RipConfig.GetMinMax(RipProps.DyesubIntensity, ref dyesubIntensityMin, ref dyesubIntensityMax)) &&
                (_printerProps.RipConfig.GetMinMax(RipProps.ResinIntensity, ref resinIntensityMin, ref resinIntensityMax)))
            {
                // The range is set before Value, so each current value is applied against the new
                // bounds rather than the ones from the last opening.
                trackBar_intensity_dyesub.Properties.Maximum = Convert.ToInt32(dyesubIntensityMax);
                trackBar_intensity_dyesub.Properties.Minimum = Convert.ToInt32(dyesubIntensityMin);

                trackBar_intensity_resin.Properties.Maximum = Convert.ToInt32(resinIntensityMax);
                trackBar_intensity_resin.Properties.Minimum = Convert.ToInt32(resinIntensityMin);

                // Setting Value raises EditValueChanged, which also refreshes the percent labels.
                trackBar_intensity_dyesub.Value = Convert.ToInt32(dyesubIntensity);
                trackBar_intensity_resin.Value = Convert.ToInt32(resinIntensity);
            }
            // The labels show the raw strings that were read, so the text matches the stored
            // settings even if the sliders were not updated.
            label_intensity_resinPercent.Text = resinIntensity;
            label_intensity_dyesubPercent.Text = dyesubIntensity;
        }

        private void trackBar_intensity_dyesub_EditValueChanged(object sender, EventArgs e)
        {
            // The slider value is shown as-is; the neighbouring label_percent controls supply the
            // percent sign.
            label_intensity_dyesubPercent.Text = trackBar_intensity_dyesub.Value.ToString();
        }

        private void trackBar_intensity_resin_EditValueChanged(object sender, EventArgs e)
        {
            label_intensity_resinPercent.Text = trackBar_intensity_resin.Value.ToString();
        }

        /// <summary>
        /// Resets both sliders to the RipConfig defaults; nothing is stored until OK is pressed.
        /// </summary>
        private void button_intensity_defaults_Click(object sender, EventArgs e)
        {
            string dyesubIntensityDefault = "";
            string resinIntensityDefault = "";

            // Both defaults are read before either slider moves, so the two sliders change
            // together or not at all.
            if (!_printerProps.RipConfig.GetDefaultValue(RipProps.DyesubIntensity, ref dyesubIntensityDefault))
                return;
            if (!_printerProps.RipConfig.GetDefaultValue(RipProps.ResinIntensity, ref resinIntensityDefault))
                return;

            trackBar_intensity_dyesub.Value = Convert.ToInt32(dyesubIntensityDefault);
            trackBar_intensity_resin.Value = Convert.ToInt32(resinIntensityDefault);
        }

        /// <summary>
        /// Closes the popup without writing anything; the next opening reloads the stored values,
        /// so slider moves made here are discarded.
        /// </summary>
        private void simpleButton_intensity_cancel_Click(object sender, EventArgs e)
        {
            popupContainer_intensity.HidePopup();
        }

        private void simpleButton_intensity_ok_Click(object sender, EventArgs e)
        {
            // Slider values are stored as decimal strings, the same form the popup handler parses
            // on its next opening.
            _printerProps.RipConfig.SetPropValue(RipProps.DyesubIntensity, trackBar_intensity_dyesub.Value.ToString());
            _printerProps.RipConfig.SetPropValue(RipProps.ResinIntensity, trackBar_intensity_resin.Value.ToString());

            popupContainer_intensity.HidePopup();
            // Lets the main form redraw its printer setup view with the new intensities.
            _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
        }

        #endregion


        #region Basic Setup Tab

        // Backstage Tab

        private void bvItem_saveAndExit_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // For a form shown with ShowDialog, setting DialogResult closes it with this result;
            // the designer sets CloseBackstageViewOnClick to false so this item's click alone
            // decides what happens.
            _mainForm.DialogResult = DialogResult.OK;
        }

        private void bvItem_cancel_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // Same mechanism as Save and Exit, but with Cancel as the result.
            _mainForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs each time the view page is shown or hidden; the card preview is rebuilt from the
        /// current properties only when it has become visible, so it reflects changes made on other
        /// pages.
        /// </summary>
        private void bvClientControl_info_VisibleChanged(object sender, EventArgs e)
        {
            if (card1.Visible)
                card1.InitializeView(_printerProps);
        }

        /// <summary>
        /// Mirrors the details rich edit control onto the disabled bvItem_details backstage item by
        /// rendering it into a bitmap that is used as that item's glyph.
        /// </summary>
        private void richEditControl_details_RtfTextChanged(object sender, EventArgs e)
        {
            // create a temporary bitmap to play around with
            if (bvItem_details.Glyph == null)
                bvItem_details.Glyph = new Bitmap(richEditControl_details.Width, richEditControl_details.Height);

            // The bitmap is created only on the first change, at the control's size at that
            // moment; later changes redraw into the same bitmap over this full rectangle.
            Rectangle bitmapRect = new Rectangle(0, 0, richEditControl_details.Width, richEditControl_details.Height);
            richEditControl_details.DrawToBitmap((Bitmap)bvItem_details.Glyph, bitmapRect);
            // The item does not know its glyph's pixels changed, so it is repainted explicitly.
            bvItem_details.Control.Invalidate();
        }

        // Image Transfer Popup Handlers

        private void popupContainer_imageTransfer_Popup(object sender, EventArgs e)
        {
            // Values are filled by reference from RipConfig and stay empty when a lookup fails.
            string transferTemp = "";
            string transferDwell = "";
            string transferDwell2 = "";
            string transferTempMin = "";
            string transferTempMax = "";
            string transferDwellMax = "";
            string transferDwellMin = "";
            string transferDefaultTemp = "";

            // Resets the Use Defaults box before the stored flag is read below. If the flag is
            // true, the later assignment changes the box's state, and its CheckedChanged handler
            // then loads the film defaults into the sliders.
            checkEdit_xferDefault.Checked = false;

            // All six lookups must succeed before the sliders are configured; otherwise they keep
            // their previous range and values.
            if ((_printerProps.RipConfig.GetPropValue(RipProps.Temp, ref transferTemp)) &&
                (_printerProps.RipConfig.GetPropValue(RipProps.Dwell, ref transferDwell)) &&
                (_printerProps.RipConfig.GetPropValue(RipProps.Dwell2, ref transferDwell2)) &&
                (_printerProps.RipConfig.GetMinMax(RipProps.Dwell, ref transferDwellMin, ref transferDwellMax)) &&
                (_printerProps.RipConfig.GetMinMax(RipProps.Temp, ref transferTempMin, ref transferTempMax)) &&
                (_printerProps.RipConfig.GetDefaultValue(RipProps.Temp, ref transferDefaultTemp)))
            {
                // The range is set before the value so the value is applied against the new
                // bounds.
                trackBar_transferDwell.Properties.Maximum = Convert.ToInt32(transferDwellMax);
                trackBar_transferDwell.Properties.Minimum = Convert.ToInt32(transferDwellMin);

                // The temperature slider works as an offset from the default temperature. For
                // example, with a minimum of 150, a maximum of 190 and a default of 175, the range
                // is -25 to 15, and a stored 180 is shown as 5.
                trackBar_transferTemp.Properties.Maximum = Convert.ToInt32(transferTempMax) - Convert.ToInt32(transferDefaultTemp);
                trackBar_transferTemp.Properties.Minimum = Convert.ToInt32(transferTempMin) - Convert.ToInt32(transferDefaultTemp);

                trackBar_transferDwell.Value = Convert.ToInt32(transferDwell);
                trackBar_transferTemp.Value = Convert.ToInt32(transferTemp) - Convert.ToInt32(transferDefaultTemp);

                label_xferTemp.Text = trackBar_transferTemp.Value.ToString();
                // Dwell is held in tenths; a slider value of 45 is shown as 4.5.
                label_xferDwell.Text = (trackBar_transferDwell.Value / 10.0f).ToString();

                // The second dwell slider is given the range read for Dwell, not for Dwell2.
                trackBar_transferDwell2.Properties.Maximum = Convert.ToInt32(transferDwellMax);
                trackBar_transferDwell2.Properties.Minimum = Convert.ToInt32(transferDwellMin);
                trackBar_transferDwell2.Value = Convert.ToInt32(transferDwell2);
                label_xferDwell2.Text = (trackBar_transferDwell2.Value / 10.0f).ToString();
            }

            // Seeded with the string for false, so the value passed by reference starts in a form
            // that Convert.ToBoolean can parse.
            string transferDuplex = Convert.ToString(false);
            _printerProps.RipConfig.GetPropValue(RipProps.Duplex, ref transferDuplex);

            // The second dwell controls are usable only when duplex printing is on.
            label_xferHeaderDwell2.Enabled = Convert.ToBoolean(transferDuplex);
            trackBar_transferDwell2.Enabled = Convert.ToBoolean(transferDuplex);
            label_xferDwell2.Enabled = Convert.ToBoolean(transferDuplex);

            string useSystemDefaults = "";
            if (_printerProps.RipConfig.GetPropValue(RipProps.ImageTransferUseSystemDefaults, ref useSystemDefaults))
                checkEdit_xferDefault.Checked = Convert.ToBoolean(useSystemDefaults);
            string premiumMode = "";
            if (!_printerProps.RipConfig.GetPropValue(RipProps.ImageTransferPremiumMode, ref premiumMode))
                return;
            // Any stored value above zero counts as premium mode on; the OK handler writes back
            // either "1" or "0".
            checkEdit_xferPremiumMode.Checked = (0 < Convert.ToInt32(premiumMode));
        }

        /// <summary>
        /// Saves the panel. When Use Defaults is unchecked, the slider values are stored along with
        /// the flag set to false. When it is checked, only the flag is stored and the slider values
        /// are not saved. Premium mode is written in both cases.
        /// </summary>
        private void button_imageTransferOK_Click(object sender, EventArgs e)
        {
            if (!checkEdit_xferDefault.Checked)
            {
                string sTransferDefaultTemp = "";
                // Without the default temperature the absolute temperature cannot be rebuilt, so
                // none of the slider values are written, although premium mode is still saved
                // below.
                if (_printerProps.RipConfig.GetDefaultValue(RipProps.Temp, ref sTransferDefaultTemp))
                {
                    // Turns the slider offset back into an absolute temperature; with a default of
                    // 175 and a slider value of 5, 180 is stored.
                    int iTransferTemp = Convert.ToInt32(sTransferDefaultTemp) + trackBar_transferTemp.Value;
                    int iTransferDwell = trackBar_transferDwell.Value;
                    int iTransferDwell2 = trackBar_transferDwell2.Value;
                    
                    // The && chain stops at the first write that fails, so the later settings,
                    // including the system defaults flag, keep their old values; the empty body
                    // means success needs no extra step.
                    if (_printerProps.RipConfig.SetPropValue(RipProps.Temp, iTransferTemp.ToString()) &&
                        _printerProps.RipConfig.SetPropValue(RipProps.Dwell, iTransferDwell.ToString()) &&
                        _printerProps.RipConfig.SetPropValue(RipProps.Dwell2, iTransferDwell2.ToString()) &&
                        _printerProps.RipConfig.SetPropValue(RipProps.ImageTransferUseSystemDefaults, Convert.ToString(false)))
                        {}

                }
            }
            else
                _printerProps.RipConfig.SetPropValue(RipProps.ImageTransferUseSystemDefaults, Convert.ToString(true));

            // Written regardless of the Use Defaults branch above.
            _printerProps.RipConfig.SetPropValue(RipProps.ImageTransferPremiumMode, checkEdit_xferPremiumMode.Checked ? "1" : "0");
            popupContainer_imageTransfer.HidePopup();
            // Lets the main form redraw its printer setup view with the new transfer settings.
            _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);

        }

        /// <summary>
        /// Closes the popup without saving; the next opening reloads the stored values.
        /// </summary>
        private void button_imageTransferCancel_Click(object sender, EventArgs e)
        {
            popupContainer_imageTransfer.HidePopup();
        }

        private void trackBar_transferDwell_EditValueChanged(object sender, EventArgs e)
        {
            // Same tenths display as in the popup handler: 30 is shown as 3.
            label_xferDwell.Text = (trackBar_transferDwell.Value / 10.0f).ToString();
        }

        private void trackBar_transferTemp_EditValueChanged(object sender, EventArgs e)
        {
            // Shows the offset from the default temperature, not the absolute value.
            label_xferTemp.Text = trackBar_transferTemp.Value.ToString();
        }

        private void trackBar_transferDwell2_EditValueChanged(object sender, EventArgs e)
        {
            label_xferDwell2.Text = (trackBar_transferDwell2.Value / 10.0f).ToString();
        }

        /// <summary>
        /// Switches the panel between film defaults and the user's stored values. Use Defaults
        /// disables the manual groups, and premium mode can be ticked only while defaults are in
        /// use.
        /// </summary>
        private void checkEdit_xferDefaults_CheckedChanged(object sender, EventArgs e)
        {
            groupBox_xferDwell.Enabled = !checkEdit_xferDefault.Checked;
            groupBox_xferTemp.Enabled = !checkEdit_xferDefault.Checked;
            checkEdit_xferPremiumMode.Enabled = checkEdit_xferDefault.Checked;

            string strDefaultTemp = "";
            // Every temperature in this handler is turned into an offset from this default, so the
            // handler stops after changing the control states if it cannot be read.
            if (!_printerProps.RipConfig.GetDefaultValue(RipProps.Temp, ref strDefaultTemp))
                return;

            if (checkEdit_xferDefault.Checked)
            {
                string strCardType = "";
                string strFilmTypeID = "";

                // The film ID is looked up only when the card type is known; otherwise
                // strFilmTypeID stays empty.
                if (_printerProps.RipConfig.GetPropValue(RipProps.CardType, ref strCardType))
                    _printerProps.RipConfig.GetPropValue(RipProps.RegionFilm, ref strFilmTypeID);

                var xferFilms = _printerProps.RipConfig.GetXferFilms();

                // Finds the transfer film whose DeviceID equals the region film ID; the handler
                // stops if there is none.
                RipConfigXferFilm xferFilm = xferFilms.FirstOrDefault(x => x.DeviceID == Convert.ToInt32(strFilmTypeID));
                if (xferFilm == null)
                    return;
                if (xferFilm.lstDefaults.Count > 0)
                {
                    // Prefers the defaults entry whose Description matches the card type, and
                    // falls back to the film's first entry, which exists because the count was
                    // checked above.
                    RipConfigXferFilm.CardDefaults defaultInfo = xferFilm.lstDefaults.FirstOrDefault(x => x.Description == strCardType);
                    defaultInfo = defaultInfo ?? xferFilm.lstDefaults.First();

                    if (defaultInfo == null)
                        return;
                    trackBar_transferDwell.Value = Convert.ToInt32(defaultInfo.dwell);
                    // The film's absolute temperature becomes a slider offset; a film temperature
                    // of 180 with a default of 175 gives 5.
                    trackBar_transferTemp.Value = Convert.ToInt32(defaultInfo.temp) - Convert.ToInt32(strDefaultTemp);
                    trackBar_transferDwell2.Value = Convert.ToInt32(defaultInfo.dwell2);
                }
            }
            else
            {
                string strUserTemp = "";
                string strUserDwell = "";
                string strUserDwell2 = "";


                // Leaving defaults mode clears premium mode. When premium was on, its
                // CheckedChanged handler calls back into this method; the nested call finds the
                // box already cleared and reloads the stored values.
                checkEdit_xferPremiumMode.Checked = false;

                // Each stored value must be readable; the sliders are left unchanged if any lookup
                // fails.
                if (!_printerProps.RipConfig.GetPropValue(RipProps.Temp, ref strUserTemp))
                    return;
                if (!_printerProps.RipConfig.GetPropValue(RipProps.Dwell, ref strUserDwell))
                    return;
                if (!_printerProps.RipConfig.GetPropValue(RipProps.Dwell2, ref strUserDwell2))
                    return;
                
                trackBar_transferDwell.Value = Convert.ToInt32(strUserDwell);
                trackBar_transferTemp.Value = Convert.ToInt32(strUserTemp) - Convert.ToInt32(strDefaultTemp);
                // The labels are also set here directly, so they show the new values even if the
                // slider value did not change.
                label_xferTemp.Text = trackBar_transferTemp.Value.ToString();
                label_xferDwell.Text = (trackBar_transferDwell.Value / 10.0f).ToString();

                trackBar_transferDwell2.Value = Convert.ToInt32(strUserDwell2);
                label_xferDwell2.Text = (trackBar_transferDwell2.Value / 10.0f).ToString();
            }
        }

        /// <summary>
        /// Premium on pushes both dwell sliders to their maximum and raises the temperature offset
        /// by the premium amount. Premium off hands back to the Use Defaults handler, which reloads
        /// either film defaults or stored values.
        /// </summary>
        private void checkEdit_xferPremiumMode_CheckedChanged(object sender, EventArgs e)
        {
            string dwellMin = "";
            string dwellMax = "";
            string dwell2Min = "";
            string dwell2Max = "";
            string premiumTemp = "";

            // All three lookups must succeed before any slider is changed.
            if (!_printerProps.RipConfig.GetMinMax(RipProps.Dwell, ref dwellMin, ref dwellMax))
                return;
            if (!_printerProps.RipConfig.GetMinMax(RipProps.Dwell2, ref dwell2Min, ref dwell2Max))
                return;
            if (!_printerProps.RipConfig.GetPropValue(RipProps.PremiumTemp, ref premiumTemp))
                return;

            if (checkEdit_xferPremiumMode.Checked)
            {
                trackBar_transferDwell.Value = Convert.ToInt32(dwellMax);
                trackBar_transferDwell2.Value = Convert.ToInt32(dwell2Max);

                // Adds to the current offset rather than to the default; an offset of 5 with a
                // premium temperature of 10 becomes 15.
                trackBar_transferTemp.Value = trackBar_transferTemp.Value + Convert.ToInt32(premiumTemp);
            }
            else
                checkEdit_xferDefaults_CheckedChanged(sender, e);
        }

        #endregion
        #region Basic Setup Page

        /// <summary>
        /// Rebuilds the duplex, orientation, card type and ribbon combo boxes from the current
        /// properties. It is called whenever the page becomes visible and again after changes that
        /// can alter the available choices.
        /// </summary>
        public void initBasicSetup(bool bAllowUpdates = false)
        {
            // Setting SelectedIndex below raises SelectedIndexChanged; this flag makes those
            // handlers return at once, so rebuilding does not call back into the main form or
            // re-enter this method.
            _bInBasicSetupInit = true;

            // Fill in all of the comboboxes
            imageCBoxEdit_duplex.Properties.Items.Clear();
            // Items are cleared first so that repeated calls do not duplicate entries.
            imageCBoxEdit_orientation.Properties.Items.Clear();
            imageCBoxEdit_cardType.Properties.Items.Clear();
            imageCBoxEdit_ribbon.Properties.Items.Clear();

            // collect a list of available images to use for the imageComboBoxEdits
            var imageCollection = new DevExpress.Utils.ImageCollection();
            // The list is indexed by position, so the order of the AddImage calls fixes each
            // image's index; for example, single_32x32 is added sixth and has index 5.
            imageCollection.ImageSize = new Size(32, 32);
            imageCollection.AddImage(Resources.cards_32x32, "cards_32x32");
            imageCollection.AddImage(Resources.RibbonColor_32x32, "RibbonColor_32x32");
            imageCollection.AddImage(Resources.port_page_32x32, "port_page_32x32");
            imageCollection.AddImage(Resources.land_page_32x32, "land_page_32x32");
            imageCollection.AddImage(Resources.copy_32x32, "copy_32x32");
            imageCollection.AddImage(Resources.single_32x32, "single_32x32");

            // Duplex Mode
            imageCBoxEdit_duplex.Properties.Items.Add(new ImageComboBoxItem(Resources.PrintOneSided,
                Convert.ToString(false),
                GetImageIndex(imageCollection, "single_32x32")));//#0
            // Duplex item values are the strings "False" and "True"; the duplex handler casts
            // Value to string and parses it.
            imageCBoxEdit_duplex.Properties.Items.Add(new ImageComboBoxItem(Resources.PrintBothSides,
                Convert.ToString(true),
                GetImageIndex(imageCollection, "copy_32x32")));//#1

            // If the printer is not duplex, disable the flipper module controls
            string duplex = Convert.ToString(false);
            _printerProps.RipConfig.GetPropValue(RipProps.Duplex, ref duplex);
            // The stored duplex string selects item 1 when it parses as true, and item 0
            // otherwise.
            imageCBoxEdit_duplex.SelectedIndex = Convert.ToBoolean(duplex) ? 1 : 0;
            imageCBoxEdit_duplex.Properties.LargeImages = imageCollection;

            // Duplex can be changed only when the device has a flipper module.
            imageCBoxEdit_duplex.Enabled = _printerProps.DeviceConfig.FlipperModule;

            // Card Orientation
            imageCBoxEdit_orientation.Properties.Items.Add(new ImageComboBoxItem(Resources.PortraitOrientation,
                false,
                GetImageIndex(imageCollection, "port_page_32x32")));//#0
            // Orientation item values are booleans, which the orientation handler casts back to
            // bool.
            imageCBoxEdit_orientation.Properties.Items.Add(new ImageComboBoxItem(Resources.LandscapeOrientation,
                true,
                GetImageIndex(imageCollection, "land_page_32x32")));//#1
            // Landscape selects item 1 and portrait item 0, matching the order in which the items
            // were added.
            imageCBoxEdit_orientation.SelectedIndex = _printerProps.PrintLandscape ? 1 : 0;
            imageCBoxEdit_orientation.Properties.LargeImages = imageCollection;

            // card types
            RipCardType cardType = RipCardType.Generic;
            // Starts from Generic, and the stored card type is read into it by reference.
            _printerProps.RipConfig.GetPropValue(ref cardType);

            List<MediaItem> medias = PageSetup.GetCardTypes(_printerProps);
            foreach (MediaItem media in medias)
            {
                var idx = imageCBoxEdit_cardType.Properties.Items.Add(new ImageComboBoxItem(media.Description,
                                media.Value,
                                GetImageIndex(imageCollection, "cards_32x32")));//#0
                // Each media Value must be a RipCardType name for Enum.Parse. The item whose
                // parsed value equals the stored type is selected; if several match, the last one
                // wins.
                if (cardType == (RipCardType)Enum.Parse(typeof(RipCardType), media.Value))
                    imageCBoxEdit_cardType.SelectedIndex = idx;
            }
            imageCBoxEdit_cardType.Properties.LargeImages = imageCollection;

            // Ribbon Mode
            imageCBoxEdit_ribbon.Properties.Items.Add(new ImageComboBoxItem(Resources.AutoColor, 0,
                GetImageIndex(imageCollection, "RibbonColor_32x32")));//#0
            // Auto Split is offered only with a flipper module, so the index of the Manual item
            // depends on whether the module is present.
            if (_printerProps.DeviceConfig.FlipperModule)
            {
                imageCBoxEdit_ribbon.Properties.Items.Add(new ImageComboBoxItem(Resources.AutoSplit, 1,
                    GetImageIndex(imageCollection, "RibbonColor_32x32")));//#1
            }
            imageCBoxEdit_ribbon.Properties.Items.Add(new ImageComboBoxItem(Resources.ManualRibbon, 2,
                GetImageIndex(imageCollection, "RibbonColor_32x32")));//#2
            // Auto color selects index 1 (Auto Split) when split ribbon is on, and index 0
            // otherwise. Without auto color, Manual is at index 2 when Auto Split is present, and
            // at index 1 when it is not.
            if (_printerProps.AutoColor)
                imageCBoxEdit_ribbon.SelectedIndex = _printerProps.SplitRibbon ? 1 : 0;

            else
               imageCBoxEdit_ribbon.SelectedIndex = _printerProps.DeviceConfig.FlipperModule ? 2 : 1;
            imageCBoxEdit_ribbon.Properties.LargeImages = imageCollection;

            // The flag is cleared only after every box is filled, so later selections by the user
            // reach the handlers.
            _bInBasicSetupInit = false;
        }


        /// <summary>
        /// Copies the main form's SuperTip texts into the read-only description boxes. The first
        /// tooltip item becomes a 13-point title, which clears the box; each later item overwrites
        /// the body text, so the last item is the one shown.
        /// </summary>
        private void basicSetup_initRtfLabels()
        {
            string strTitle = "";
            string strLabel = "";

            // setup the duplex labels
            foreach (var item in _mainForm.barSubItem_duplex.SuperTip.Items)
            {
                ToolTipItem tipItem = item as ToolTipItem;
                if (strTitle.Length > 0)
                    strLabel = tipItem.Text;
                else
                    strTitle = tipItem.Text;
            }

            // The true argument erases the box, so repeated setups do not stack text.
            AddLabel(richEditControl_duplex, strTitle, 13, true);
            // Line breaks are joined into spaces so the body flows as a single paragraph.
            strLabel = strLabel.Replace("\r\n", " ");
            AddLabel(richEditControl_duplex, strLabel, 8.25f);

            // setup the orientation labels
            strTitle = "";
            strLabel = "";

            foreach (var item in _mainForm.barSubItem_orientation.SuperTip.Items)
            {
                ToolTipItem tipItem = item as ToolTipItem;
                if (strTitle.Length > 0)
                    strLabel = tipItem.Text;
                else
                    strTitle = tipItem.Text;
            }

            AddLabel(richEditControl_orientation, strTitle, 13, true);
            strLabel = strLabel.Replace("\r\n", " ");
            AddLabel(richEditControl_orientation, strLabel, 8.25f);

            // setup the ribbon color labels
            strTitle = "";
            strLabel = "";

            // setup the ribbon color labels
            foreach (var item in _mainForm.barSubItem_ribbonColor.SuperTip.Items)
            {
                ToolTipItem tipItem = item as ToolTipItem;
                if (strTitle.Length > 0)
                    strLabel = tipItem.Text;
                else
                    strTitle = tipItem.Text;
            }

            AddLabel(richEditControl_ribbon, strTitle, 13, true);
            strLabel = strLabel.Replace("\r\n", " ");
            AddLabel(richEditControl_ribbon, strLabel, 8.25f);

            // setup the auto color labels
            strLabel = "";
            // For the ribbon mode items, every tooltip text is kept: the first is prefixed with "*
            // " and the rest are joined with " - ", which gives one bullet line per mode.
            foreach (var item in _mainForm.barCheckItem_autoColor.SuperTip.Items)
            {
                ToolTipItem tipItem = item as ToolTipItem;
                if (strLabel.Length > 0)
                    strLabel += " - " + tipItem.Text;
                else
                    strLabel = "* " + tipItem.Text;
            }
            // These lines are appended beneath the ribbon title and body without erasing them.
            AddLabel(richEditControl_ribbon, strLabel, 8.25f, false, 1);

            // setup the auto split labels
            strLabel = "";
            foreach (var item in _mainForm.barCheckItem_autoSplit.SuperTip.Items)
            {
                ToolTipItem tipItem = item as ToolTipItem;
                if (strLabel.Length > 0)
                    strLabel += " - " + tipItem.Text;
                else
                    strLabel = "* " + tipItem.Text;
            }
            AddLabel(richEditControl_ribbon, strLabel, 8.25f, false, 1);

            // setup the manual color labels
            strLabel = "";
            foreach (var item in _mainForm.barCheckItem_manualColor.SuperTip.Items)
            {
                ToolTipItem tipItem = item as ToolTipItem;
                if (strLabel.Length > 0)
                    strLabel += " - " + tipItem.Text;
                else
                    strLabel = "* " + tipItem.Text;
            }
            // No newline is added after the last ribbon bullet.
            AddLabel(richEditControl_ribbon, strLabel, 8.25f, false, 0);


            // setup the card labels
            strTitle = "";
            strLabel = "";

            foreach (var item in _mainForm.barSubItem_card.SuperTip.Items)
            {
                ToolTipItem tipItem = item as ToolTipItem;
                if (strTitle.Length > 0)
                    strLabel = tipItem.Text;
                else
                    strTitle = tipItem.Text;
            }

            // add the card labels
            AddLabel(richEditControl_cardType, strTitle, 13, true);
            strLabel = strLabel.Replace("\r\n", " ");
            AddLabel(richEditControl_cardType, strLabel, 8.25f);
        }

        /// <summary>
        /// Appends one label at the caret and styles only its own characters. The label gets the
        /// requested size, bold setting and color, and the nNewLine line breaks added after it are
        /// left unstyled.
        /// </summary>
        private void AddLabel(RichEditControl richEditControl, string strLabel, float fontSize, bool bErasePrev = false, int nNewLine = 1, bool bBold = false, Color clr = new Color())
        {
            // The document's default size is reset to the control's font before inserting, so the
            // new text does not take on an earlier label's size.
            richEditControl.Document.DefaultCharacterProperties.FontSize = richEditControl.Font.Size;
            if (bErasePrev)
                richEditControl.Text = "";
            var caretPosition = richEditControl.Document.CaretPosition;
            // The start position is recorded before inserting, so the range below covers exactly
            // the c characters of this label.
            int startIndex = caretPosition.ToInt();
            int c = strLabel.Length;
            richEditControl.Document.DefaultCharacterProperties.FontSize = richEditControl.Font.Size;
            richEditControl.Document.InsertText(richEditControl.Document.CaretPosition, strLabel);
            for (int i = 0; i < nNewLine; i++)
                richEditControl.Document.AppendText(System.Environment.NewLine);

            var range = richEditControl.Document.CreateRange(richEditControl.Document.CreatePosition(startIndex),
                c);
            var characterProperties = richEditControl.Document.BeginUpdateCharacters(range);
            characterProperties.FontSize = fontSize;
            characterProperties.Bold = bBold;
            characterProperties.ForeColor = clr;
            richEditControl.Document.EndUpdateCharacters(characterProperties);
        }

        /// <summary>
        /// Returns the position of the named image in the collection, which is the index
        /// ImageComboBoxItem expects.
        /// </summary>
        private int GetImageIndex(ImageCollection imgList, string imageName)
        {
            Image img = imgList.Images[imageName];
            return imgList.Images.IndexOf(img);
        }

        // Event handlers/control routines for the 'Basic Setup'

        private void bvClientControl_basicSetup_VisibleChanged(object sender, EventArgs e)
        {
            // The page is rebuilt each time it is shown, so it reflects changes made through the
            // main form's ribbon.
            if (bvClientControl_basicSetup.Visible)
                initBasicSetup();
        }

        private void imageCBoxEdit_duplex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selections made by initBasicSetup itself.
            if (_bInBasicSetupInit)
                return;

            // toggle the readonly/fixed land/portrait value based on selection
            var selectedItem = (ImageComboBoxItem)imageCBoxEdit_duplex.SelectedItem;
            // The item value is the string "True" or "False" set in initBasicSetup.
            string strValue = (string) selectedItem.Value;

            if (Convert.ToBoolean(strValue))
                _mainForm.barCheckItem_duplexDualSided_ItemClick(sender, null);
            else
            {
                // After switching to single-sided, the page is rebuilt so the boxes show the
                // settings as they are after the main form's change. The rebuild runs with the
                // guard set, so it does not re-enter this handler.
                _mainForm.barCheckItem_duplexSingleSided_ItemClick(sender, null);
                // re-initialize to update any new changes to show duplicity mode
                initBasicSetup(false);
            }
        }

        private void imageCBoxEdit_orientation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bInBasicSetupInit)
                return;

            var selectedItem = (ImageComboBoxItem)imageCBoxEdit_orientation.SelectedItem;
            // The item value is the bool set in initBasicSetup: true means landscape.
            bool bValue = (bool) selectedItem.Value;
            if (bValue)
                _mainForm.barCheckItem_landscape_ItemClick(sender, null);
            else
                _mainForm.barCheckItem_portrait_ItemClick(sender, null);

        }

        private void imageCBoxEdit_cardType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bInBasicSetupInit)
                return;

            // set the printer card value
            var selectedItem = (ImageComboBoxItem)imageCBoxEdit_cardType.SelectedItem;
            // The item value is the card type name taken from PageSetup.GetCardTypes, stored as
            // the CardType setting.
            _printerProps.RipConfig.SetPropValue(RipProps.CardType, (string) selectedItem.Value);

            // Card type changes also change card description and number of retransfers
            _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
        }

        /// <summary>
        /// 0 = Auto Color, 1 = Auto Split, 2 = Manual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageCBoxEdit_ribbon_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bInBasicSetupInit)
                return;
            // set the new mode
            var selectedItem = (ImageComboBoxItem)imageCBoxEdit_ribbon.SelectedItem;
            // The value is the mode number given to the item, not its index, because the Auto
            // Split item is missing when there is no flipper module.
            switch ((int) selectedItem.Value)
            {
                case 0://0 = Auto Color
                        // Auto color does not rebuild the page, unlike the other two modes.
                        _mainForm.barCheckItem_autoColor_ItemClick(sender, null);
                    break;
                case 1: //1 = Auto Split
                    _mainForm.barCheckItem_autoSplit_ItemClick(sender, null);
                    // re-initialize to update any new changes to show special ribbon mode
                    initBasicSetup(false);
                    break;
                default: //2 = Manual
                    _mainForm.barCheckItem_manualColor_ItemClick(sender, null);
                    // re-initialize to update any new changes to show special ribbon mode
                    initBasicSetup(false);
                    break;
            }
        }

        /// <summary>
        /// Double-clicking while Manual is selected runs the manual color handler again; picking
        /// the already selected item does not change the index, so SelectedIndexChanged does not
        /// fire.
        /// </summary>
        private void imageCBoxEdit_ribbon_DoubleClick(object sender, EventArgs e)
        {
            var selectedItem = (ImageComboBoxItem)imageCBoxEdit_ribbon.SelectedItem;
            if (2 == (int) selectedItem.Value)
                _mainForm.barCheckItem_manualColor_ItemClick(sender, null);
        }

        #endregion

        #region Restore Defaults Page

        //
        // Event handlers/control routines for the 'Restore Defaults'
        // area of the 'Basic Setup' page.
        //

        // link prompts user to restore default settings
        private void hyperLink_restoreDefaults_Click(object sender, EventArgs e)
        {
            // Asks for Yes/No confirmation under the printer's name; anything but Yes leaves the
            // settings unchanged.
            DialogResult res = MessageBox.Show(this, Resources.RestoreDefaults, _printerProps.PrinterName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (DialogResult.Yes == res)
            {
                // Restore factory defaults to the Devmode structure
                PrinterDefaults.GetDefaultDevmode(_printerProps.PrinterName, ref _printerProps, true);
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
                // Rebuilds the combo boxes so they show the restored values.
                initBasicSetup(true);
            }
        }

        #endregion

        #region Help Tab Page

        private void bvClientControl_help_VisibleChanged(object sender, EventArgs e)
        {
            // The link tree is rebuilt from the registry each time the Help page is shown.
            if (bvClientControl_help.Visible)
                InitUrlTreeList();
        }

        /// <summary>
        /// Builds a two-level link tree from the registry. Each subkey of the model's Videos key
        /// becomes a category node, and each value under it becomes a link node whose URL is the
        /// value's data.
        /// </summary>
        private void InitUrlTreeList()
        {
            var urlTreeList = new UrlTreeList();
            try
            {
                // The path is the root path, the printer's ModelName and Videos, opened read-only
                // under HKEY_LOCAL_MACHINE; if the key is missing, the tree is left empty.
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(_regSubkey + "\\" + _printerProps.ModelName + "\\" + _regVideos))
                {
                    // get video cagories
                    if (k != null)
                    {
                        string[] videoCategory = k.GetSubKeyNames();
                        foreach (string category in videoCategory)
                        {
                            RegistryKey categoryKey = k.OpenSubKey(category);
                            var categoryNode = new UrlNode(category.ToString(), true);
                            urlTreeList.Add(categoryNode);

                            // get the video links for each category
                            string[] videos = categoryKey.GetValueNames();
                            foreach (string video in videos)
                                categoryNode.TreeList.Add(new UrlNode(video, false, Convert.ToString(categoryKey.GetValue(video))));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any registry exception is swallowed above, so the tree is bound to whatever nodes
            // were added before the failure.
            treeList_urls.DataSource = urlTreeList;
            treeList_urls.RefreshDataSource();
            treeList_urls.ExpandAll();
            // Columns are sized to the expanded contents, so the call comes after ExpandAll.
            treeList_urls.BestFitColumns();

            var imgList = new ImageCollection();
            imgList.ImageSize = new Size(16, 16);
            // The order of these images sets the indices used by treeList_urls_GetStateImage: 0
            // for categories and 1 for links.
            imgList.AddImage(Resources.youtube_32x32, "youtube_32x32");
            imgList.AddImage(Resources.clips_32x32, "clips_32x32");

            // set tree view icons
            treeList_urls.StateImageList = imgList;

            // initialize the focus to the first node
            TreeListNode firstNode = treeList_urls.Nodes.FirstNode;
            // Focuses the first node so the list opens with a current node.
            treeList_urls.FocusedNode = firstNode;
        }

        private void treeList_urls_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            // The UrlNode behind the tree node chooses the icon: index 0 for categories and 1 for
            // links.
            UrlNode urlNode = (UrlNode)treeList_urls.GetDataRecordByNode(e.Node);
            if (urlNode == null)
                return;
            else
                e.NodeImageIndex = urlNode.IsCategory ? 0 : 1;
        }

        private void treeList_urls_Click(object sender, EventArgs e)
        {
            TreeList tl = sender as TreeList;
            // The click event carries no position, so the current mouse position is converted to
            // tree coordinates and hit-tested to find the clicked node.
            TreeListHitInfo info = tl.CalcHitInfo(tl.PointToClient(Control.MousePosition));

            if (info.Node != null)
            {
                UrlNode urlNode = (UrlNode)treeList_urls.GetDataRecordByNode(info.Node);
                // Only link nodes are opened; Process.Start hands the URL to the shell, which
                // opens it with the default handler. Clicking a category does nothing.
                if (!urlNode.IsCategory)
                    System.Diagnostics.Process.Start(urlNode.URL);
            }
        }

        #endregion

        #region buttonclickHandlers

        private void button_orderSupplies_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the Supplies value from the model's key; nothing happens if the key or
                // value is missing, and any exception is swallowed.
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(_regSubkey + "\\" + _printerProps.ModelName))
                {
                    if (k != null)
                    {
                        string strUrl = (string)k.GetValue(_regSupplies);
                        if (strUrl != null)
                            System.Diagnostics.Process.Start(strUrl);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            // The value name starts as HelpFile and gets a language suffix taken from the UI
            // culture.
            string strHelpFile = _regHelpfile;

            // see if we need to find a localized driverhelp file
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;

            //
            // better to go with TwoLetterISOLanguageName and RFC4646
            // http://msdn.microsoft.com/en-US/library/system.globalization.cultureinfo.twoletterisolanguagename%28v=VS.100%29.aspx
            // http://www.ietf.org/rfc/rfc4646.txt
            // 
            switch (ci.TwoLetterISOLanguageName)
            {
                // For example, a German UI (de) reads HelpFile_DE; any language not listed,
                // English included, reads HelpFile_EN.
                case "ar":
                    strHelpFile += "_AR";
                    break;
                case "de":
                    strHelpFile += "_DE";
                    break;
                case "fr":
                    strHelpFile += "_FR";
                    break;
                case "hi":
                    strHelpFile += "_HI";
                    break;
                case "id":
                    strHelpFile += "_ID";
                    break;
                case "it":
                    strHelpFile += "_IT";
                    break;
                case "ja":
                    strHelpFile += "_JA";
                    break;
                case "ko":
                    strHelpFile += "_KO";
                    break;
                case "pl":
                    strHelpFile += "_PL";
                    break;
                case "pt":
                    strHelpFile += "_PT";
                    break;
                case "ru":
                    strHelpFile += "_RU";
                    break;
                case "zh":
                    strHelpFile += "_ZH";
                    break;
                default:
                    strHelpFile += "_EN";
                    break;
            }

            try
            {
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(_regSubkey + "\\" + _printerProps.ModelName))
                {
                    if (k != null)
                    {
                        // The value holds the help file path; nothing is shown if the key or value
                        // is missing, and any exception is swallowed.
                        string strFile = (string)k.GetValue(strHelpFile);
                        if (strFile != null)
                            System.Windows.Forms.Help.ShowHelp(this, strFile);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion


        #region track bar PageUp/PageDown fix

        /// <summary>
        /// The following routines fix a bug in Devexpress barcontrol
        /// where the track bar does not go to the min/max value
        /// when page up/page down keys are pressed
        /// </summary>
        private void fixPageUpDownDevExpressBug(object sender, KeyEventArgs e)
        {
            // Moves a slider by one step per Up, Down, PageUp or PageDown key press, clamped to
            // its range, and handles the key itself; other keys are left to the control.
            TrackBarControl track = sender as TrackBarControl;

            int value = track.Value;

            switch(e.KeyCode)
            {
                case Keys.PageUp:
                    // For example, a value of 8 with LargeChange 5 and Maximum 10 gives 13, which
                    // is clamped to 10.
                    int newValue = value + track.Properties.LargeChange;
                    if (newValue > track.Properties.Maximum)
                        newValue = track.Properties.Maximum; // set to Maximum
                    track.Value = newValue;
                    // Marks the key as handled so the control does not apply a second move of its
                    // own.
                    e.SuppressKeyPress = true;
                    break;
                case Keys.PageDown:
                    newValue = value - track.Properties.LargeChange;
                    if (newValue < track.Properties.Minimum)
                        newValue = track.Properties.Minimum;
                    track.Value = newValue;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Up:
                    // Up and Down move by SmallChange with the same clamping.
                    newValue = value + track.Properties.SmallChange;
                    if (newValue > track.Properties.Maximum)
                        newValue = track.Properties.Maximum;
                    track.Value = newValue;
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Down:
                    newValue = value - track.Properties.SmallChange;
                    if (newValue < track.Properties.Minimum)
                        newValue = track.Properties.Minimum;
                    track.Value = newValue;
                    e.SuppressKeyPress = true;
                    break;
            }
        }


        // Intensity Tab
        private void trackBar_intensity_dyesub_KeyDown(object sender, KeyEventArgs e)
        {
            // Each slider's KeyDown handler passes the key to the shared stepping routine above.
            fixPageUpDownDevExpressBug(sender, e);
        }

        private void trackBar_intensity_resin_KeyDown(object sender, KeyEventArgs e)
        {
            fixPageUpDownDevExpressBug(sender, e);
        }


        // Image Transfer Tab
        private void trackBar_transferDwell_KeyDown(object sender, KeyEventArgs e)
        {
            fixPageUpDownDevExpressBug(sender, e);
        }

        private void trackBar_transferDwell2_KeyDown(object sender, KeyEventArgs e)
        {
            fixPageUpDownDevExpressBug(sender, e);
        }

        private void trackBar_transferTemp_KeyDown(object sender, KeyEventArgs e)
        {
            fixPageUpDownDevExpressBug(sender, e);
        }


        #endregion
    }
}
