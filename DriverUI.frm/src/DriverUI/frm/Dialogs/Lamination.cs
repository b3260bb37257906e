/*
 * Dialog that edits six laminator settings kept in the printer's RipConfig: which laminator serves
 * each of the two sides, and a temperature offset and a position for each laminator. The
 * constructor loads stored strings into the controls, and the OK handler writes the control values
 * back as strings under the same six keys, so the two must keep matching formats. Changing either
 * side combo redraws both laminator panels through UpdateImages, which also reads the printer's
 * landscape flag.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.LookAndFeel;
using DriverUI.dvm;

namespace DriverUI.frm.Dialogs
{
    public partial class Lamination : XtraForm
    {
        /// <summary>
        /// Read by the constructor, the OK handler and UpdateImages; it is assigned before
        /// InitializeComponent, since setting control values afterwards fires handlers that reach
        /// UpdateImages.
        /// </summary>
        DriverUI.dvm.PrinterProperties _printerProps;

        public Lamination(DriverUI.dvm.PrinterProperties printerProps)
        {
            _printerProps = printerProps;
            InitializeComponent();

            // The laminators of each side are kept under the names of LamSide.
            string strValue = "";
            // Each value is applied only when GetPropValue reports it present, so a missing key
            // keeps the designer default (the track bars start at -20). Side names go through
            // Enum.Parse, which throws on a name outside LamSide; the parsed ordinal becomes
            // SelectedIndex, so the combo items must follow the enum order. Setting it raises
            // SelectedIndexChanged and refreshes the images.
            if (_printerProps.RipConfig.GetPropValue(RipProps.LamSide1, ref strValue))
                comboBox_side1.SelectedIndex = (int)Enum.Parse(typeof(LamSide), strValue);
            if (_printerProps.RipConfig.GetPropValue(RipProps.LamSide2, ref strValue))
                comboBox_side2.SelectedIndex = (int)Enum.Parse(typeof(LamSide), strValue);
            // Setting Value raises EditValueChanged, which copies the number into the label; the
            // bar's range is -20 to 20.
            if (_printerProps.RipConfig.GetPropValue(RipProps.Lam1Temp, ref strValue))
                trackBar_lam1Temp.Value = Convert.ToInt32(strValue);
            if (_printerProps.RipConfig.GetPropValue(RipProps.Lam2Temp, ref strValue))
                trackBar_lam2Temp.Value = Convert.ToInt32(strValue);
            if (_printerProps.RipConfig.GetPropValue(RipProps.Lam1Position, ref strValue))
                spinEdit_lam1Position.Value = Convert.ToDecimal(strValue);
            if (_printerProps.RipConfig.GetPropValue(RipProps.Lam2Position, ref strValue))
                spinEdit_lam2Position.Value = Convert.ToDecimal(strValue);
        }

        /// <summary>
        /// Sets no printer properties and builds no controls; only code in this class can call it.
        /// </summary>
        private Lamination()
        {
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Sides are saved by enum name: SelectedIndex 2 is stored as "Lam2", the form the
            // constructor parses back.
            _printerProps.RipConfig.SetPropValue(RipProps.LamSide1, ((LamSide)comboBox_side1.SelectedIndex).ToString());
            _printerProps.RipConfig.SetPropValue(RipProps.LamSide2, ((LamSide)comboBox_side2.SelectedIndex).ToString());
            _printerProps.RipConfig.SetPropValue(RipProps.Lam1Temp, trackBar_lam1Temp.Value.ToString());
            _printerProps.RipConfig.SetPropValue(RipProps.Lam2Temp, trackBar_lam2Temp.Value.ToString());
            _printerProps.RipConfig.SetPropValue(RipProps.Lam1Position, spinEdit_lam1Position.Value.ToString());
            _printerProps.RipConfig.SetPropValue(RipProps.Lam2Position, spinEdit_lam2Position.Value.ToString());
            // Closes the dialog when it is shown modally; the caller sees OK after all six values
            // are written.
            DialogResult = DialogResult.OK;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Leaves RipConfig untouched, since only the OK handler writes to it.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The numeric values double as combo indexes in both directions, so reordering members
        /// changes what stored names load as.
        /// </summary>
        public enum LamSide 
        {
            None, Lam1, Lam2, FirstAvailable
        }
        
        private void comboBox_side1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImages();
        }

        private void comboBox_side2_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImages();
        }

        private void UpdateImages()
        {
            // A laminator panel is active when either side selects it; its card picture is the
            // side-1 image if side 1 chose it, otherwise the other image. Example: side1 None (0),
            // side2 Lam1 (1), portrait gives BackSideMPortNoRo. FirstAvailable selects no panel,
            // so both stay gray.
            if ((int)LamSide.Lam1 == comboBox_side1.SelectedIndex || (int)LamSide.Lam1 == comboBox_side2.SelectedIndex)
            {
                pictureBox_lam1DirectLeft.Image = DriverUI.frm.Properties.Resources.DirectLt1.ToBitmap();
                pictureBox_lam1DirectRight.Image = DriverUI.frm.Properties.Resources.DirectRight1.ToBitmap();
                if (_printerProps.PrintLandscape)
                {
                    pictureBox_lam1Image.Image = (int)LamSide.Lam1 == comboBox_side1.SelectedIndex
                                                 ? DriverUI.frm.Properties.Resources.LaminLandNoRoM
                                                 : DriverUI.frm.Properties.Resources.BackSideM;
                }
                else
                {
                    pictureBox_lam1Image.Image = (int)LamSide.Lam1 == comboBox_side1.SelectedIndex
                                                 ? DriverUI.frm.Properties.Resources.LaminPortNoRoM
                                                 : DriverUI.frm.Properties.Resources.BackSideMPortNoRo;
                }
            }
            else
            {
                pictureBox_lam1DirectLeft.Image  = DriverUI.frm.Properties.Resources.DirectLeftGray1.ToBitmap();
                pictureBox_lam1DirectRight.Image = DriverUI.frm.Properties.Resources.DirectRightGray1.ToBitmap();
                pictureBox_lam1Image.Image       = DriverUI.frm.Properties.Resources.BlankCard;
            }

            // Same rule for laminator 2; if both sides choose it, the side-1 image is shown.
            if ((int)LamSide.Lam2 == comboBox_side1.SelectedIndex || (int)LamSide.Lam2 == comboBox_side2.SelectedIndex)
            {
                pictureBox_lam2DirectLeft.Image = DriverUI.frm.Properties.Resources.DirectLt1.ToBitmap();
                pictureBox_lam2DirectRight.Image = DriverUI.frm.Properties.Resources.DirectRight1.ToBitmap();
                if (_printerProps.PrintLandscape)
                {
                    pictureBox_lam2Image.Image = (int)LamSide.Lam2 == comboBox_side1.SelectedIndex
                                                 ? DriverUI.frm.Properties.Resources.LaminLandNoRoM
                                                 : DriverUI.frm.Properties.Resources.BackSideM;
                }
                else
                {
                    pictureBox_lam2Image.Image = (int)LamSide.Lam2 == comboBox_side1.SelectedIndex
                                                 ? DriverUI.frm.Properties.Resources.LaminPortNoRoM
                                                 : DriverUI.frm.Properties.Resources.BackSideMPortNoRo;
                }
            }
            else
            {
                pictureBox_lam2DirectLeft.Image  = DriverUI.frm.Properties.Resources.DirectLeftGray1.ToBitmap();
                pictureBox_lam2DirectRight.Image = DriverUI.frm.Properties.Resources.DirectRightGray1.ToBitmap();
                pictureBox_lam2Image.Image       = DriverUI.frm.Properties.Resources.BlankCard;
            }
        }

        /// <summary>
        /// Keeps the label showing the bar's current integer value.
        /// </summary>
        private void trackBar_lam1Temp_EditValueChanged(object sender, EventArgs e)
        {
            label_lam1Temp.Text = trackBar_lam1Temp.Value.ToString();
        }

        private void trackBar_lam2Temp_EditValueChanged(object sender, EventArgs e)
        {
            label_lam2Temp.Text = trackBar_lam2Temp.Value.ToString();
        }
    }
}
