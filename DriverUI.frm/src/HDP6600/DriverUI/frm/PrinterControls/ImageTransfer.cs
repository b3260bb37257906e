/*
 * Lets the user edit image-transfer settings in a popup: two dwell values, a temperature offset, a
 * printer-defaults switch, a premium mode and a multipass option per card side. Opening the popup
 * loads the current values from the printer's RIP configuration into the sliders and check boxes,
 * and OK writes them back and asks the main form to refresh the printer setup view. The
 * constructor subscribes to four RIP property changes (ribbon, card type, dual pass, resin
 * scramble). Each of those can switch multipass off on one or both sides, because multipass is
 * only offered when none of them blocks it.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace HDP6600.DriverUI.frm.PrinterControls
{
    public partial class ImageTransfer : UserControl
    {
        /// <summary>
        /// Shared printer settings; every read and write in this control goes through its
        /// RipConfig.
        /// </summary>
        private readonly dvm.PrinterProperties _printerProps;
        /// <summary>
        /// Main form, used to refresh the printer setup view after settings change.
        /// </summary>
        private readonly MainForm _mainForm;

        /// <summary>
        /// Builds no controls and leaves both fields null.
        /// </summary>
        public ImageTransfer()
        {
        }

        /// <summary>
        /// InitializeComponent must run before the callbacks are registered, since a callback may
        /// touch controls or the main form.
        /// </summary>
        public ImageTransfer(MainForm frm, dvm.PrinterProperties printerProps)
        {
            InitializeComponent();
            _printerProps = printerProps;
            _mainForm = frm;

            _printerProps.RipConfig.RegisterPropertyChanged(dvm.RipProps.WsTransfer, onRibbonTypeChange);
            _printerProps.RipConfig.RegisterPropertyChanged(dvm.RipProps.WsCardType, onCardTypeChange);
            _printerProps.RipConfig.RegisterPropertyChanged(dvm.RipProps.WsDualPassEnabled, onDualPassChange);
            _printerProps.RipConfig.RegisterPropertyChanged(dvm.RipProps.WsResinScramble, onResinScrambleChange);
        }

        /// <summary>
        /// Removes the four callbacks added by the two-argument constructor, so the RIP
        /// configuration stops calling into this instance.
        /// </summary>
        ~ImageTransfer()
        {
            _printerProps.RipConfig.UnregisterPropertyChanged(dvm.RipProps.WsTransfer, onRibbonTypeChange);
            _printerProps.RipConfig.UnregisterPropertyChanged(dvm.RipProps.WsCardType, onCardTypeChange);
            _printerProps.RipConfig.UnregisterPropertyChanged(dvm.RipProps.WsDualPassEnabled, onDualPassChange);
            _printerProps.RipConfig.UnregisterPropertyChanged(dvm.RipProps.WsResinScramble, onResinScrambleChange);
        }

        /// <summary>
        /// Fills the popup from the RIP configuration each time it opens, so values edited and then
        /// cancelled are discarded.
        /// </summary>
        private void imageTransfer_Popup(object sender, EventArgs e)
        {
            string strResstr = "";
            string strResstr2 = "";
            string strTopDwell = "";
            string strMaxDwell = "";
            string strMinDwell = "";
            string strMaxTemp = "";
            string strMinTemp = "";
            string strTopTemp = "";

            // Clearing the defaults box first runs its CheckedChanged handler if it was set, which
            // re-enables the slider groups; the stored flag is applied further down.
            checkEdit_xferDefault.Checked = false;

            // All six reads must succeed or the sliders keep their previous ranges and values; the
            // && chain stops at the first failure.
            if (_printerProps.RipConfig.GetPropValue(dvm.RipProps.WsTransferDwellTemp, ref strResstr) &&
                _printerProps.RipConfig.GetPropValue(dvm.RipProps.WsTransferDwell, ref strResstr2) &&
                _printerProps.RipConfig.GetPropValue(dvm.RipProps.WsTransferDwell2, ref strTopDwell) &&
                _printerProps.RipConfig.GetMinMax(dvm.RipProps.WsTransferDwell, ref strMinDwell, ref strMaxDwell) &&
                _printerProps.RipConfig.GetMinMax(dvm.RipProps.WsTransferDwellTemp, ref strMinTemp, ref strMaxTemp) &&
                _printerProps.RipConfig.GetDefaultValue(dvm.RipProps.WsTransferDwellTemp, ref strTopTemp))
            {
                trackBar_transferDwell.Properties.Maximum = Convert.ToInt32(strMaxDwell);
                trackBar_transferDwell.Properties.Minimum = Convert.ToInt32(strMinDwell);

                // The temperature slider shows an offset from the default temperature, not an
                // absolute value. For example, with min 150, max 190 and default 170 the range is
                // -20..20, and a stored 175 puts the slider at 5.
                trackBar_transferTemp.Properties.Maximum = Convert.ToInt32(strMaxTemp) - Convert.ToInt32(strTopTemp);
                trackBar_transferTemp.Properties.Minimum = Convert.ToInt32(strMinTemp) - Convert.ToInt32(strTopTemp);
                trackBar_transferDwell.Value = Convert.ToInt32(strResstr2);
                trackBar_transferTemp.Value = Convert.ToInt32(strResstr) - Convert.ToInt32(strTopTemp);
                label_xferTemp.Text = trackBar_transferTemp.Value.ToString();
                // Dwell is kept in tenths, so a stored 35 shows as "3.5".
                label_xferDwell.Text = (trackBar_transferDwell.Value / 10.0f).ToString();

                trackBar_transferDwell2.Properties.Maximum = Convert.ToInt32(strMaxDwell);
                trackBar_transferDwell2.Properties.Minimum = Convert.ToInt32(strMinDwell);

                trackBar_transferDwell2.Value = Convert.ToInt32(strTopDwell);
                label_xferDwell2.Text = (trackBar_transferDwell2.Value / 10.0f).ToString();
            }

            // Check if the thermal head mode is enabled and only then enable the settings.
            string strTemp = Convert.ToString(false);
            _printerProps.RipConfig.GetPropValue(dvm.RipProps.ThermalHeadMode, ref strTemp);
            
            bool isThermalHeadModeAvail = Convert.ToBoolean(strTemp);

            // Only the second dwell depends on thermal head mode; the first dwell and the
            // temperature stay editable.
            label_xferHeaderDwell2.Enabled = isThermalHeadModeAvail;
            trackBar_transferDwell2.Enabled = isThermalHeadModeAvail;
            label_xferDwell2.Enabled = isThermalHeadModeAvail;

            string strTemp2 = "";
            if (_printerProps.RipConfig.GetPropValue(dvm.RipProps.XferDefaultsActive, ref strTemp2))
            {
                checkEdit_xferDefault.Checked = Convert.ToBoolean(strTemp2);
            }

            string strTemp3 = "";
            if (_printerProps.RipConfig.GetPropValue(dvm.RipProps.XferPremiumActive, ref strTemp3))
            {
                // The premium flag is stored as a number, and any value above zero counts as on.
                checkEdit_xferPremiumMode.Checked = 0 < Convert.ToInt32(strTemp3);
            }

            checkEdit_multipassFrontSide.Enabled = isMultipassAvailable(true);
            // The back side also needs thermal head mode, while the front side does not.
            checkEdit_multipassBackSide.Enabled = isThermalHeadModeAvail && isMultipassAvailable(false);

            checkEdit_multipassFrontSide.Checked = isMultipassOn(dvm.RipProps.EnableMultipassFront);
            checkEdit_multipassBackSide.Checked = isMultipassOn(dvm.RipProps.EnableMultipassBack);
        }

        /// <summary>
        /// When the ribbon changes, multipass is turned off on each side where dual pass now blocks
        /// it. No view refresh is requested here.
        /// </summary>
        private void onRibbonTypeChange(string ribbonType)
        {
            if (isDualPassEnabled(true))
            {
                setMultipassProperty(dvm.RipProps.EnableMultipassFront, false);
            }
            if (isDualPassEnabled(false))
            {
                setMultipassProperty(dvm.RipProps.EnableMultipassBack, false);
            }
        }

        /// <summary>
        /// PVC cards block multipass on both sides, so both flags are cleared and the setup view is
        /// refreshed.
        /// </summary>
        private void onCardTypeChange(string cardType)
        {
            if (Card.IsPvcCardType(_printerProps) == true)
            {
                setMultipassProperty(dvm.RipProps.EnableMultipassFront, false);
                setMultipassProperty(dvm.RipProps.EnableMultipassBack, false);
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }

        /// <summary>
        /// Runs only when dual pass is switched on, and then clears multipass on each side where
        /// isDualPassEnabled reports true.
        /// </summary>
        private void onDualPassChange(string value)
        {
            if (Convert.ToBoolean(value) == true)
            {
                if (isDualPassEnabled(true))
                {
                    setMultipassProperty(dvm.RipProps.EnableMultipassFront, false);
                }
                if (isDualPassEnabled(false))
                {
                    setMultipassProperty(dvm.RipProps.EnableMultipassBack, false);
                }
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }


        /// <summary>
        /// Turning resin scramble on clears multipass on both sides; turning it off restores
        /// nothing.
        /// </summary>
        private void onResinScrambleChange(string value)
        {
            if (Convert.ToBoolean(value) == true)
            {
                setMultipassProperty(dvm.RipProps.EnableMultipassFront, false);
                setMultipassProperty(dvm.RipProps.EnableMultipassBack, false);
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }

        /// <summary>
        /// Multipass is offered on a side only when the card is not PVC, dual pass does not apply
        /// to that side, and resin scramble is off.
        /// </summary>
        private bool isMultipassAvailable(bool isFront)
        {
            if (Card.IsPvcCardType(_printerProps))
                return false;
            if (isDualPassEnabled(isFront))
                return false;
            if (iResinScrambleEnabled())
                return false;
            return true;
        }

        /// <summary>
        /// Missing side colors or a failed read count as enabled, so uncertainty blocks multipass.
        /// A side without a YMCKPLUSK panel is never dual pass, whatever the stored flag says.
        /// </summary>
        private bool isDualPassEnabled(bool isFront)
        {
            List<dvm.RipConfigRibbon.Panel> cardColor = Card.GetCardSideColors(_printerProps, isFront);
            if (cardColor == null)
                return true;
            if (cardColor.FirstOrDefault(x => x.eColor == dvm.RipPanelColor.YMCKPLUSK) == null)
                return false;
            string strDualPassEnabled = "";
            if (_printerProps.RipConfig.GetPropValue(dvm.RipProps.WsDualPassEnabled, ref strDualPassEnabled) == false)
                return true;
            return Convert.ToBoolean(strDualPassEnabled);
        }

        /// <summary>
        /// A failed read counts as enabled, which blocks multipass on both sides.
        /// </summary>
        private bool iResinScrambleEnabled()
        {
            string resinScramble = "";
            if (_printerProps.RipConfig.GetPropValue(dvm.RipProps.WsResinScramble, ref resinScramble) == false)
                return true;
            if (Convert.ToBoolean(resinScramble) == true)
                return true;
            return false;
        }

        /// <summary>
        /// With defaults off, the absolute temperature is rebuilt as default plus slider offset.
        /// For example, default 170 and slider 5 store 175. Clearing XferDefaultsActive is the last
        /// write in the &amp;&amp; chain, so it is skipped if any earlier write fails.
        /// </summary>
        private void button_imageTransferOK_Click(object sender, EventArgs e)
        {
            if (checkEdit_xferDefault.Checked == false)
            {
                string strResstr = "";
                if (_printerProps.RipConfig.GetDefaultValue(dvm.RipProps.WsTransferDwellTemp, ref strResstr))
                {
                    int printHeadTemp = Convert.ToInt32(strResstr) + trackBar_transferTemp.Value;
                    int printHeadDwell = trackBar_transferDwell.Value;
                    int printHeadDwell2 = trackBar_transferDwell2.Value;
                    if (_printerProps.RipConfig.SetPropValue(dvm.RipProps.WsTransferDwellTemp, printHeadTemp.ToString()) &&
                        _printerProps.RipConfig.SetPropValue(dvm.RipProps.WsTransferDwell, printHeadDwell.ToString()) &&
                        _printerProps.RipConfig.SetPropValue(dvm.RipProps.WsTransferDwell2, printHeadDwell2.ToString()) &&
                        _printerProps.RipConfig.SetPropValue(dvm.RipProps.XferDefaultsActive, Convert.ToString(false)))
                    {
                    }
                }
            }
            else
            {
                // Only the flag is written here; the stored dwell and temperature values stay as
                // they were.
                _printerProps.RipConfig.SetPropValue(dvm.RipProps.XferDefaultsActive, Convert.ToString(true));
            }


            // The premium flag is written as "1"/"0" whichever branch ran, matching the numeric
            // test used when the popup opens.
            _printerProps.RipConfig.SetPropValue(dvm.RipProps.XferPremiumActive, checkEdit_xferPremiumMode.Checked ? "1" : "0");

            setMultipassProperty(dvm.RipProps.EnableMultipassFront, checkEdit_multipassFrontSide.Checked);
            setMultipassProperty(dvm.RipProps.EnableMultipassBack, checkEdit_multipassBackSide.Checked);

            // Multipass for each side is written straight from its check box, including a disabled
            // box that keeps its loaded state.
            popupContainer_imageTransfer.HidePopup();
            _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
        }

        private void button_imageTransferCancel_Click(object sender, EventArgs e)
        {
            popupContainer_imageTransfer.HidePopup();
        }

        private void trackBar_transferDwell_EditValueChanged(object sender, EventArgs e)
        {
            label_xferDwell.Text = (trackBar_transferDwell.Value / 10.0f).ToString();
        }

        private void trackBar_transferTemp_EditValueChanged(object sender, EventArgs e)
        {
            label_xferTemp.Text = trackBar_transferTemp.Value.ToString();
        }

        private void trackBar_transferDwell2_EditValueChanged(object sender, EventArgs e)
        {
            label_xferDwell2.Text = (trackBar_transferDwell2.Value / 10.0f).ToString();
        }

        /// <summary>
        /// Turning defaults on locks the sliders and loads the card defaults for preview only.
        /// Turning them off unlocks the sliders, clears premium mode (which can be used only while
        /// defaults are on) and reloads the stored values.
        /// </summary>
        private void checkEdit_xferDefaults_CheckedChanged(object sender, EventArgs e)
        {
            groupBox_xferDwell.Enabled = !checkEdit_xferDefault.Checked;
            groupBox_xferTemp.Enabled = !checkEdit_xferDefault.Checked;
            checkEdit_xferPremiumMode.Enabled = checkEdit_xferDefault.Checked;

            string strDefaultTemp = "";
            if (_printerProps.RipConfig.GetDefaultValue(dvm.RipProps.WsTransferDwellTemp, ref strDefaultTemp))
            {
                if (checkEdit_xferDefault.Checked)
                {
                    dvm.RipConfigXferFilm.CardDefaults theDefaults = getCurrentCardDefaults();
                    if (theDefaults != null)
                    {
                        trackBar_transferDwell.Value = Convert.ToInt32(theDefaults.dwell);
                        // Default temperatures are absolute, so they are turned into an offset
                        // from the RIP default temperature.
                        trackBar_transferTemp.Value = Convert.ToInt32(theDefaults.temp) - Convert.ToInt32(strDefaultTemp);
                        trackBar_transferDwell2.Value = Convert.ToInt32(theDefaults.dwell2);
                    }
                }
                else
                {
                    string strTemp1 = "";
                    string strTemp2 = "";
                    string strTemp3 = "";
                    // If premium was checked, this fires its handler, which calls back here;
                    // defaults are off by then, so the second pass only reloads the stored values.
                    checkEdit_xferPremiumMode.Checked = false;
                    if (_printerProps.RipConfig.GetPropValue(dvm.RipProps.WsTransferDwellTemp, ref strTemp1) &&
                        _printerProps.RipConfig.GetPropValue(dvm.RipProps.WsTransferDwell, ref strTemp2) &&
                        _printerProps.RipConfig.GetPropValue(dvm.RipProps.WsTransferDwell2, ref strTemp3))
                    {
                        trackBar_transferDwell.Value = Convert.ToInt32(strTemp2);
                        trackBar_transferTemp.Value = Convert.ToInt32(strTemp1) - Convert.ToInt32(strDefaultTemp);
                        label_xferTemp.Text = trackBar_transferTemp.Value.ToString();
                        label_xferDwell.Text = (trackBar_transferDwell.Value / 10.0f).ToString();
                        trackBar_transferDwell2.Value = Convert.ToInt32(strTemp3);
                        label_xferDwell2.Text = (trackBar_transferDwell2.Value / 10.0f).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Premium mode replaces the preview with values unpacked from one packed integer, except
        /// on SINGLEPASS cards. When unchecked, or on SINGLEPASS, it falls back to the defaults
        /// handler to restore the slider state.
        /// </summary>
        private void checkEdit_xferPremiumMode_CheckedChanged(object sender, EventArgs e)
        {
            string strPremiumTemps = "";
            string strDefaultTemp = "";
            if (_printerProps.RipConfig.GetDefaultValue(dvm.RipProps.WsTransferDwellTemp, ref strDefaultTemp) &&
                _printerProps.RipConfig.GetPropValue(dvm.RipProps.XferPremiumParams, ref strPremiumTemps))
            {
                dvm.RipCardType cardType = dvm.RipCardType.Undefined;
                _printerProps.RipConfig.GetPropValue(ref cardType);
                if (checkEdit_xferPremiumMode.Checked && dvm.RipCardType.SINGLEPASS != cardType)
                {
                    dvm.RipConfigXferFilm.CardDefaults theDefaults = getCurrentCardDefaults();
                    if (theDefaults != null)
                    {
                        // Bits 24-31 hold the dwell, bits 16-23 the second dwell, and bits 8-15 a
                        // signed temperature delta. A low byte of 0xFB becomes -5 through the
                        // sbyte cast.
                        int num = Convert.ToInt32(strPremiumTemps);
                        int sbyteTemp = (sbyte)((num >> 8) & 0xFF);
                        int dwellTemp = ((num >> 24) & 0xFF);
                        int dwell2Temp = ((num >> 16) & 0xFF);
                        trackBar_transferDwell.Value = dwellTemp;
                        trackBar_transferDwell2.Value = dwell2Temp;
                        // The delta is added to the card's default temperature and then turned
                        // into a slider offset like every other temperature.
                        int num2 = theDefaults.temp + sbyteTemp;
                        trackBar_transferTemp.Value = (num2 - Convert.ToInt32(strDefaultTemp));
                    }
                }
                else
                {
                    checkEdit_xferDefaults_CheckedChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Finds the film by the device ID stored in WsXferFilm, then picks the entry whose
        /// Description equals the card type. If none matches it uses the first entry, and it
        /// returns null if a read fails, the film is missing or the film has no defaults.
        /// </summary>
        private dvm.RipConfigXferFilm.CardDefaults getCurrentCardDefaults()
        {
            string strCardType = "";
            string strFilmTypeID = "";
            if (_printerProps.RipConfig.GetPropValue(dvm.RipProps.WsCardType, ref strCardType) &&
                _printerProps.RipConfig.GetPropValue(dvm.RipProps.WsXferFilm, ref strFilmTypeID))
            {
                List<dvm.RipConfigXferFilm> xferFilms = _printerProps.RipConfig.GetXferFilms();
                dvm.RipConfigXferFilm theFilm = xferFilms.FirstOrDefault(x => x.DeviceID == Convert.ToInt32(strFilmTypeID));
                if (theFilm != null)
                {
                    if (theFilm.lstDefaults.Count > 0)
                    {
                        dvm.RipConfigXferFilm.CardDefaults defaults = theFilm.lstDefaults.FirstOrDefault(x => x.Description == strCardType);
                        if (defaults == null)
                            defaults = theFilm.lstDefaults.First();
                        return defaults;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Each of the three sliders passes its key events to the same main-form helper.
        /// </summary>
        private void trackBar_transferDwell_KeyDown(object sender, KeyEventArgs e)
        {
            MainForm.fixPageUpDownDevExpressBug(sender, e);
        }

        private void trackBar_transferDwell2_KeyDown(object sender, KeyEventArgs e)
        {
            MainForm.fixPageUpDownDevExpressBug(sender, e);
        }

        private void trackBar_transferTemp_KeyDown(object sender, KeyEventArgs e)
        {
            MainForm.fixPageUpDownDevExpressBug(sender, e);
        }

        /// <summary>
        /// The string starts as "False", so a read that leaves it unchanged reports multipass as
        /// off.
        /// </summary>
        private bool isMultipassOn(dvm.RipProps multipassProperty)
        {
            string strResstr = Convert.ToString(false);
            _printerProps.RipConfig.GetPropValue(multipassProperty, ref strResstr);
            return Convert.ToBoolean(strResstr);
        }

        /// <summary>
        /// Writes the flag as "True" or "False", the form isMultipassOn reads back.
        /// </summary>
        private void setMultipassProperty(dvm.RipProps multipassProperty, bool isEnabled)
        {
            _printerProps.RipConfig.SetPropValue(multipassProperty, Convert.ToString(isEnabled));
        }
    }
}
