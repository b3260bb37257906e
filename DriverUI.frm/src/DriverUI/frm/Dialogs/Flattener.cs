/*
 * A dialog for viewing and editing the flattener temperature, dwell and delay held in the
 * printer's RipConfig. The constructor reads the stored values and their min/max ranges into three
 * track bars. The track-bar handlers mirror each value into a label. The check box switches
 * between the printer's own flat settings and custom values, and OK writes the result back to
 * RipConfig. Every read and write goes through the PrinterProperties passed in, so the dialog's
 * only state beyond its controls is that reference.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DriverUI.dvm;

namespace DriverUI.frm.Dialogs
{
    public partial class Flattener : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Source and destination of every setting; set only by the public constructor, and read by
        /// the OK and check-box handlers.
        /// </summary>
        private PrinterProperties _printerProps;

        /// <summary>
        /// Builds the controls without any configuration; being private, it can only be called from
        /// inside this class.
        /// </summary>
        private Flattener()
        {
            InitializeComponent();
        }

        public Flattener(PrinterProperties printerProps)
        {
            InitializeComponent();
            _printerProps = printerProps;
            string flattenerTemp = "";
            string flattenerDwell = "";
            string flattenerDelay = "";
            string flattenerDefault = "";
            string minTemp = "";
            string maxTemp = "";
            string minDwell = "";
            string maxDwell = "";
            string minDelay = "";
            string maxDelay = "";
            // Any missing property or range ends the constructor early, leaving the designer's
            // ranges and values in place and the check box unchanged.
            if (!_printerProps.RipConfig.GetPropValue(RipProps.FLATTENER_TEMPERATURE, ref flattenerTemp)) return;
            if (!_printerProps.RipConfig.GetPropValue(RipProps.FLATTENER_DWELL, ref flattenerDwell)) return;
            if (!_printerProps.RipConfig.GetPropValue(RipProps.FLATTENER_DELAY, ref flattenerDelay)) return;
            if (!_printerProps.RipConfig.GetPropValue(RipProps.FLATTENER_USE_PRINTER_FLAT_SETTINGS, ref flattenerDefault)) return;
            if (!_printerProps.RipConfig.GetMinMax(RipProps.FLATTENER_TEMPERATURE, ref minTemp, ref maxTemp)) return;
            if (!_printerProps.RipConfig.GetMinMax(RipProps.FLATTENER_DWELL, ref minDwell, ref maxDwell)) return;
            if (!_printerProps.RipConfig.GetMinMax(RipProps.FLATTENER_DELAY, ref minDelay, ref maxDelay)) return;
            // Ranges are applied before the values so that each stored value is checked against
            // its configured range rather than the designer's.
            trackBar_flattener_dwell.Properties.Maximum = Convert.ToInt32(maxDwell);
            trackBar_flattener_dwell.Properties.Minimum = Convert.ToInt32(minDwell);
            trackBar_flattener_temp.Properties.Maximum = Convert.ToInt32(maxTemp);
            trackBar_flattener_temp.Properties.Minimum = Convert.ToInt32(minTemp);
            trackBar_flattener_delay.Properties.Maximum = Convert.ToInt32(maxDelay);
            trackBar_flattener_delay.Properties.Minimum = Convert.ToInt32(minDelay);
            trackBar_flattener_dwell.Value = Convert.ToInt32(flattenerDwell);
            // Dwell is kept as an integer in tenths and shown divided by 10, e.g. a stored 35 is
            // shown as 3.5.
            label_dwell.Text = (trackBar_flattener_dwell.Value / 10f).ToString();
            trackBar_flattener_temp.Value = Convert.ToInt32(flattenerTemp);
            label_temp.Text = flattenerTemp;
            trackBar_flattener_delay.Value = Convert.ToInt32(flattenerDelay);
            label_delay.Text = flattenerDelay;
            // Set last, so that if this turns the box on, the CheckStateChanged handler runs with
            // the ranges already in place and overwrites the values just loaded with the card-type
            // defaults.
            checkEdit_default.Checked = Convert.ToBoolean(flattenerDefault);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // When custom settings are chosen, the flag is cleared and all three raw track values
            // are stored, dwell still in tenths.
            if (!checkEdit_default.Checked)
            {
                _printerProps.RipConfig.SetPropValue(RipProps.FLATTENER_USE_PRINTER_FLAT_SETTINGS, Convert.ToString(false));
                _printerProps.RipConfig.SetPropValue(RipProps.FLATTENER_TEMPERATURE, trackBar_flattener_temp.Value.ToString());
                _printerProps.RipConfig.SetPropValue(RipProps.FLATTENER_DWELL, trackBar_flattener_dwell.Value.ToString());
                _printerProps.RipConfig.SetPropValue(RipProps.FLATTENER_DELAY, trackBar_flattener_delay.Value.ToString());
            }
            else
            {
                // With printer settings in use, only the flag is written and the stored
                // temperature, dwell and delay are left as they were.
                _printerProps.RipConfig.SetPropValue(RipProps.FLATTENER_USE_PRINTER_FLAT_SETTINGS, Convert.ToString(true));
            }
            DialogResult = DialogResult.OK;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void trackBar_flattener_temp_EditValueChanged(object sender, EventArgs e)
        {
            label_temp.Text = trackBar_flattener_temp.Value.ToString();
        }

        private void trackBar_flattener_dwell_EditValueChanged(object sender, EventArgs e)
        {
            // Same tenths-to-units display as the constructor.
            label_dwell.Text = (trackBar_flattener_dwell.Value / 10f).ToString();
        }

        private void trackBar_flattener_delay_EditValueChanged(object sender, EventArgs e)
        {
            label_delay.Text = trackBar_flattener_delay.Value.ToString();
        }

        private void checkEdit_default_CheckStateChanged(object sender, EventArgs e)
        {
            // All value controls and their headers are disabled while the printer's settings are
            // in use.
            trackBar_flattener_dwell.Enabled = !checkEdit_default.Checked;
            trackBar_flattener_temp.Enabled = !checkEdit_default.Checked;
            trackBar_flattener_delay.Enabled = !checkEdit_default.Checked;
            label_delay.Enabled = !checkEdit_default.Checked;
            label_dwell.Enabled = !checkEdit_default.Checked;
            label_temp.Enabled = !checkEdit_default.Checked;
            label_headerDelay.Enabled = !checkEdit_default.Checked;
            label_headerDwell.Enabled = !checkEdit_default.Checked;
            label_headerTemp.Enabled = !checkEdit_default.Checked;
            if (checkEdit_default.Checked)
            {
                string strCardType = "";
                // If FLAT_CARD is missing or no card type's Value matches it, the handler returns
                // with the controls disabled and the values unchanged.
                if (!_printerProps.RipConfig.GetPropValue(RipProps.FLAT_CARD, ref strCardType)) return;
                var cardTypes = _printerProps.RipConfig.GetCardTypes();
                var cardType = cardTypes.Where(x => x.Value == strCardType)
                    .FirstOrDefault();
                if (cardType == null) return;
                trackBar_flattener_dwell.Value = Convert.ToInt32(cardType.dwell);
                trackBar_flattener_temp.Value = Convert.ToInt32(cardType.temp);
                trackBar_flattener_delay.Value = Convert.ToInt32(cardType.delay);
            }
            else
            {
                // Turning the box off reloads the values saved in RipConfig, so edits made before
                // it was turned on are not brought back.
                string temp = "";
                string dwell = "";
                string delay = "";
                if (_printerProps.RipConfig.GetPropValue(RipProps.FLATTENER_TEMPERATURE, ref temp) && _printerProps.RipConfig.GetPropValue(RipProps.FLATTENER_DWELL, ref dwell)
                    && _printerProps.RipConfig.GetPropValue(RipProps.FLATTENER_DELAY, ref delay))
                {
                    trackBar_flattener_dwell.Value = Convert.ToInt32(dwell);
                    trackBar_flattener_temp.Value = Convert.ToInt32(temp);
                    trackBar_flattener_delay.Value = Convert.ToInt32(delay);
                }
            }
        }
    }
}
