/*
 * Drives a magnetic-stripe test panel for a card printer. It fills the three track boxes with
 * sample text, encodes them by printing one page whose drawing carries each track's mag command,
 * and reads tracks back through bidirectional printer queries. The shared `_magEncoding` object
 * holds each track's format, sentinels, commands and data. It is refreshed from the printer's RIP
 * configuration (`UpdateEncodingFormats`, `UpdateCommandMacros`) and from the text boxes
 * (`UpdateSentinels`, the `DecodedData` copies). `InitializeView` must run before any button
 * handler, because every handler dereferences `_printerProps` and `_magEncoding`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DriverUI.dvm;
using DriverUI.enc.Magnetic;
using DriverUI.enc.Properties;

namespace DriverUI.enc.PrinterControls
{
    public partial class MagTest : XtraUserControl, IPrinterControl
    {
        #region DLLImports
        [DllImport("kernel32.dll")]
        static extern IntPtr GlobalLock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        static extern bool GlobalUnlock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        static extern bool GlobalFree(IntPtr hMem);
        #endregion

        #region Fields
        /// <summary>
        /// Holds the per-track state that is shared by encoding, drawing and reading. It is created
        /// once in `InitializeView` and kept across later calls.
        /// </summary>
        private MagneticEncoding _magEncoding;
        private PrinterProperties _printerProps;
        /// <summary>
        /// ASCII marker searched for in the read-back reply; the track payload is located relative
        /// to where it starts.
        /// </summary>
        private readonly string _cmdSuccess = "USR_CMD_SUCCESSFUL";
        /// <summary>
        /// Set just before `pd.Print()` and cleared at the end of `DrawMag`, so only the drawing
        /// done for that print job uses the print layout and commands.
        /// </summary>
        private bool printInProgress;
        private readonly string fontName = "Arial";
        private readonly Color textColor = System.Drawing.Color.Black;
        #endregion

        #region Constructor
        public MagTest()
        {
            // Removing before adding keeps this handler subscribed at most once, however many
            // panels are constructed. Registering it before `InitializeComponent` means assembly
            // lookups made while the controls are built already reach it.
            AppDomain.CurrentDomain.AssemblyResolve -= EmbeddedAssemblyLoader.FindAssembly;
            AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssemblyLoader.FindAssembly;

            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Stores the printer properties and creates the encoding object only on the first call, so
        /// formats and data set earlier survive a re-initialization. It always returns true.
        /// </summary>
        public bool InitializeView(PrinterProperties printerProps)
        {
            _printerProps = printerProps;
            if (_magEncoding == null)
            {
                _magEncoding = new MagneticEncoding();
            }
            return true;
        }

        public void OnClose(object sender, EventArgs e)
        {
        }
        #endregion

        #region Private Methods
        private void btn_generateSampleData_Click(object sender, EventArgs e)
        {
            // The sample data follows each track's format, so the formats are read first.
            UpdateEncodingFormats();
            GenerateSampleData(true);
        }

        /// <summary>
        /// Encodes by printing. It fills the model from the printer config and the boxes, then
        /// prints one landscape page whose drawing (`DrawMag`) embeds each track's mag command.
        /// </summary>
        private void btn_encode_Click(object sender, EventArgs e)
        {
            // At least one track box must hold text; otherwise the user is told to generate data
            // and nothing is printed.
            if (string.IsNullOrEmpty(txt_track1.Text) &&
                string.IsNullOrEmpty(txt_track2.Text) &&
                string.IsNullOrEmpty(txt_track3.Text))
            {
                XtraMessageBox.Show(Resources.PleaseGenerateDataToEncode, Resources.NoEncodingData);
                return;
            }

            UpdateEncodingFormats();
            UpdateSentinels();

            // An empty box leaves that track's `DecodedData` as it was, for example from an
            // earlier read, rather than clearing it.
            if (!string.IsNullOrEmpty(txt_track1.Text))
            {
                _magEncoding.Track1.DecodedData = txt_track1.Text;
            }
            if (!string.IsNullOrEmpty(txt_track2.Text))
            {
                _magEncoding.Track2.DecodedData = txt_track2.Text;
            }
            if (!string.IsNullOrEmpty(txt_track3.Text))
            {
                _magEncoding.Track3.DecodedData = txt_track3.Text;
            }

            // create new print doc to draw onto and print
            StandardPrintController printController = new StandardPrintController();
            // `StandardPrintController` prints without the status dialog that WinForms shows by
            // default.
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += printDocument_OnPrintPage;
            pd.DocumentName = Resources.WorkbenchMagneticEncoding;
            pd.DefaultPageSettings.Landscape = true;
            pd.PrinterSettings.PrinterName = _printerProps.PrinterName;
            pd.PrinterSettings.Copies = 1;
            pd.PrintController = printController;

            // An unknown printer name makes the settings invalid, and the method then returns
            // without any message.
            if (!pd.PrinterSettings.IsValid)
            {
                return;
            }

            // `GetHdevmode` hands back a fresh global DEVMODE handle. It is locked so
            // `PropertiesToDevmode` can write the printer properties into it, then copied back
            // into the settings with `SetHdevmode`, after which the handle is released with
            // `GlobalFree`.
            IntPtr hDevMode = pd.PrinterSettings.GetHdevmode(pd.PrinterSettings.DefaultPageSettings);
            IntPtr pDevMode = GlobalLock(hDevMode);
            PrinterDevmode.PropertiesToDevmode(pDevMode, _printerProps);
            GlobalUnlock(pDevMode);
            pd.PrinterSettings.SetHdevmode(hDevMode);
            GlobalFree(hDevMode);

            // Must be set before `Print` so the page handler draws with the print coordinates, the
            // larger font and the mag commands.
            this.printInProgress = true;
            pd.Print();
        }

        /// <summary>
        /// Sends a feed-and-read command synchronously; the button is disabled and a wait cursor
        /// shown until the query returns. The reply is not used.
        /// </summary>
        private void button_feedCard_Click(object sender, EventArgs e)
        {
            button_feedCard.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.MagFeedCardAndRead_cmd);
            Cursor.Current = Cursors.Default;
            button_feedCard.Enabled = true;
        }

        /// <summary>
        /// Same pattern as feeding: a blocking query that moves the card out, with its reply
        /// ignored.
        /// </summary>
        private void button_eject_Click(object sender, EventArgs e)
        {
            button_eject.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.MoveCardEject_cmd);
            Cursor.Current = Cursors.Default;
            button_eject.Enabled = true;
        }

        /// <summary>
        /// Queries the printer for track data, finds the success marker in the reply, splits the
        /// payload into up to three raw track strings, decodes them with the current formats and
        /// sentinels, and shows one line per track.
        /// </summary>
        private void btn_readMag_Click(object sender, EventArgs e)
        {
            btn_readMag.Enabled = false;
            string track1Raw = "";
            string track2Raw = "";
            string track3Raw = "";

            Cursor.Current = Cursors.WaitCursor;
            byte[] bytes = BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.MagGetTrackData_cmd);
            Cursor.Current = Cursors.Default;
            byte[] macroSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);

            // Slides a window the length of the marker across the reply. Near the end the window
            // is shorter than the marker and cannot match. If no match is found, the display is
            // left unchanged.
            for (int byteIndex = 0; byteIndex < bytes.Length; byteIndex++)
            {
                byte[] window = bytes.Skip(byteIndex).Take(macroSuccess.Length).ToArray();
                if (window.SequenceEqual(macroSuccess))
                {
                    // parse rest of bytes
                    int byteStart = byteIndex + 6 + macroSuccess.Length;

                    // With the 18-byte marker found at index 10, parsing starts at 10 + 6 + 18 =
                    // 34, and the last 2 bytes of the reply are excluded from the payload.
                    string trackPayload = Encoding.ASCII.GetString(bytes, byteStart, bytes.Length - byteStart - 2);
                    // The payload is expected to contain a `;`; everything from the last one
                    // onward is dropped.
                    trackPayload = trackPayload.Remove(trackPayload.LastIndexOf(';'));

                    // Only the text between the first and second `:` is used. For `X:aa,bb,cc`,
                    // the track values are `aa`, `bb` and `cc`. Values past the third are ignored,
                    // and missing ones stay empty.
                    string[] fields = trackPayload.Split(':');
                    if (fields.Length > 1)
                    {
                        string[] trackValues = fields[1].Split(',');
                        int trackIndex = 0;
                        foreach (string f in trackValues)
                        {
                            switch (trackIndex++)
                            {
                                case 0:
                                    track1Raw = f;
                                    break;
                                case 1:
                                    track2Raw = f;
                                    break;
                                case 2:
                                    track3Raw = f;
                                    break;
                            }
                        }
                    }

                    // update the mag encoding instance with the current select encoding prop values
                    UpdateEncodingFormats();
                    // Formats and sentinels are refreshed before decoding, because
                    // `DecodeTrackData` is given only the raw strings.
                    UpdateSentinels();

                    _magEncoding.DecodeTrackData(track1Raw, track2Raw, track3Raw);
                    // A track with no decoded text shows the no-data message, so the display
                    // always has three lines.
                    richEdit_trackData.Text = (!string.IsNullOrEmpty(_magEncoding.Track1.DecodedData)) ? _magEncoding.Track1.DecodedData : Resources.NoDataAvailable;
                    richEdit_trackData.Text += '\n';
                    richEdit_trackData.Text += (!string.IsNullOrEmpty(_magEncoding.Track2.DecodedData)) ? _magEncoding.Track2.DecodedData : Resources.NoDataAvailable;
                    richEdit_trackData.Text += '\n';
                    richEdit_trackData.Text += (!string.IsNullOrEmpty(_magEncoding.Track3.DecodedData)) ? _magEncoding.Track3.DecodedData : Resources.NoDataAvailable;

                    // Only the first occurrence of the marker in the reply is processed.
                    break;
                }
            }

            btn_readMag.Enabled = true;
        }

        /// <summary>
        /// The page size values are read but not used for placement; drawing uses the fixed
        /// landscape coordinates in `DrawMag`.
        /// </summary>
        private void printDocument_OnPrintPage(object sender, PrintPageEventArgs e)
        {
            int pageHeight = e.PageSettings.PaperSize.Height;
            int pageWidth = e.PageSettings.PaperSize.Width;
            DrawMag(e.Graphics, true);
        }

        private void GenerateSampleData()
        {
            GenerateSampleData(false);
        }

        /// <summary>
        /// Fills each track box according to its current format, then writes `%`/`?` for track 1
        /// and `;`/`?` for tracks 2 and 3 into the sentinel boxes.
        /// </summary>
        private void GenerateSampleData(bool force)
        {
            PopulateWithSampleData(txt_track1, _magEncoding.Track1);
            PopulateWithSampleData(txt_track2, _magEncoding.Track2);
            PopulateWithSampleData(txt_track3, _magEncoding.Track3);

            txt_startSentinelTrack1.EditValue = "%";
            txt_endSentinelTrack1.EditValue = "?";
            txt_startSentinelTrack2.EditValue = ";";
            txt_endSentinelTrack2.EditValue = "?";
            txt_startSentinelTrack3.EditValue = ";";
            txt_endSentinelTrack3.EditValue = "?";
        }

        /// <summary>
        /// ISO track 1 gets the alphanumeric sample, while ISO tracks 2 and 3 get the numeric one.
        /// `None` and `Unknown` empty the box, so `btn_encode` skips that track.
        /// </summary>
        private void PopulateWithSampleData(TextEdit textBox, MagneticEncodingTrack track)
        {
            switch (track.EncodingFormat)
            {
                case TrackEncodingFormat.None:
                    textBox.Text = string.Empty;
                    break;
                case TrackEncodingFormat.Unknown:
                    textBox.Text = string.Empty;
                    break;
                case TrackEncodingFormat.ISO:
                    textBox.Text = (track.TrackNumber == MagneticTrackNumber.One) ? Resources.Mag_TrackDataAlphaNumeric : Resources.Mag_TrackDataNumeric;
                    break;
                case TrackEncodingFormat.Raw:
                    textBox.Text = Resources.Mag_TrackDataDEC;
                    break;
                case TrackEncodingFormat.JISII:
                    textBox.Text = Resources.Mag_TrackDataJIS;
                    break;
            }
        }

        private void ClearMagDataTextBoxes()
        {
            txt_track1.Text = txt_track2.Text = txt_track3.Text = string.Empty;
        }

        /// <summary>
        /// Copies the RIP start and end command values onto all three tracks. A lookup that fails
        /// leaves that command unchanged on every track.
        /// </summary>
        private void UpdateCommandMacros()
        {
            string cmd = "";
            if (_printerProps.RipConfig.GetPropValue(RipProps.MAG_TRACK_START_CMD, ref cmd))
            {
                _magEncoding.Track1.MagStartCommand = cmd;
                _magEncoding.Track2.MagStartCommand = cmd;
                _magEncoding.Track3.MagStartCommand = cmd;
            }

            if (_printerProps.RipConfig.GetPropValue(RipProps.MAG_TRACK_END_CMD, ref cmd))
            {
                _magEncoding.Track1.MagEndCommand = cmd;
                _magEncoding.Track2.MagEndCommand = cmd;
                _magEncoding.Track3.MagEndCommand = cmd;
            }
        }

        /// <summary>
        /// Only tracks whose format is ISO take their sentinels from the boxes; other tracks keep
        /// whatever sentinels they already had.
        /// </summary>
        private void UpdateSentinels()
        {
            if (_magEncoding.Track1.EncodingFormat == TrackEncodingFormat.ISO)
            {
                _magEncoding.Track1.StartSentinel = txt_startSentinelTrack1.Text;
                _magEncoding.Track1.EndSentinel = txt_endSentinelTrack1.Text;
            }
            if (_magEncoding.Track2.EncodingFormat == TrackEncodingFormat.ISO)
            {
                _magEncoding.Track2.StartSentinel = txt_startSentinelTrack2.Text;
                _magEncoding.Track2.EndSentinel = txt_endSentinelTrack2.Text;
            }
            if (_magEncoding.Track3.EncodingFormat == TrackEncodingFormat.ISO)
            {
                _magEncoding.Track3.StartSentinel = txt_startSentinelTrack3.Text;
                _magEncoding.Track3.EndSentinel = txt_endSentinelTrack3.Text;
            }
        }

        /// <summary>
        /// Maps each track's RIP encode setting to a format via `propToIndex`: 0 is ISO, 1 is
        /// Unknown, 2 is Raw and 3 is JISII. A failed lookup or any other index leaves that track's
        /// previous format in place.
        /// </summary>
        private void UpdateEncodingFormats()
        {
            MagneticEncodingTrack currentTrack = null;

            for (int trackNumber = 0; trackNumber < 3; trackNumber++)
            {
                string encodingType = "";
                RipProps magEncodingType = RipProps.INVALID;
                switch (trackNumber)
                {
                    case 0:
                        currentTrack = _magEncoding.Track1;
                        magEncodingType = RipProps.MAG_TRACK1_ENCODE;
                        break;
                    case 1:
                        currentTrack = _magEncoding.Track2;
                        magEncodingType = RipProps.MAG_TRACK2_ENCODE;
                        break;
                    case 2:
                        currentTrack = _magEncoding.Track3;
                        magEncodingType = RipProps.MAG_TRACK3_ENCODE;
                        break;
                }

                // get the current selected magnetic encoding type from _printerProps
                if (_printerProps.RipConfig.GetPropValue(magEncodingType, ref encodingType))
                {
                    switch (PrinterMagEncode.propToIndex(encodingType))
                    {
                        case 0:
                            currentTrack.EncodingFormat = TrackEncodingFormat.ISO;
                            break;
                        case 1:
                            currentTrack.EncodingFormat = TrackEncodingFormat.Unknown;
                            break;
                        case 2:
                            currentTrack.EncodingFormat = TrackEncodingFormat.Raw;
                            break;
                        case 3:
                            currentTrack.EncodingFormat = TrackEncodingFormat.JISII;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for each printed page. It refreshes sentinels and command macros and re-copies the
        /// box text into the tracks, because `UpdateCommandMacros` runs only here. It then draws
        /// each track that has a mag command.
        /// </summary>
        private void DrawMag(Graphics g, bool landscape)
        {
            UpdateSentinels();
            UpdateCommandMacros();

            if (!string.IsNullOrEmpty(txt_track1.Text))
            {
                _magEncoding.Track1.DecodedData = txt_track1.Text;
            }
            if (!string.IsNullOrEmpty(txt_track2.Text))
            {
                _magEncoding.Track2.DecodedData = txt_track2.Text;
            }
            if (!string.IsNullOrEmpty(txt_track3.Text))
            {
                _magEncoding.Track3.DecodedData = txt_track3.Text;
            }

            var trackLabel1Location = new PointF();
            var trackLabelValue1Location = new PointF();
            var trackLabel2Location = new PointF();
            var trackLabelValue2Location = new PointF();
            var trackLabel3Location = new PointF();
            var trackLabelValue3Location = new PointF();
            // The print layout packs the label and value rows 15 units apart. The other layout
            // spaces them 30 apart and starts lower.
            if (landscape)
            {
                if (printInProgress)
                {
                    trackLabel1Location = new PointF(20, 80);
                    trackLabelValue1Location = new PointF(20, 95);
                    trackLabel2Location = new PointF(20, 125);
                    trackLabelValue2Location = new PointF(20, 140);
                    trackLabel3Location = new PointF(20, 170);
                    trackLabelValue3Location = new PointF(20, 185);
                }
                else
                {
                    trackLabel1Location = new PointF(20, 130);
                    trackLabelValue1Location = new PointF(20, 160);
                    trackLabel2Location = new PointF(20, 200);
                    trackLabelValue2Location = new PointF(20, 230);
                    trackLabel3Location = new PointF(20, 270);
                    trackLabelValue3Location = new PointF(20, 300);
                }
            }
            else
            {
                if (printInProgress)
                {
                    trackLabel1Location = new PointF(10, 145);
                    trackLabelValue1Location = new PointF(10, 160);
                    trackLabel2Location = new PointF(10, 175);
                    trackLabelValue2Location = new PointF(10, 190);
                    trackLabel3Location = new PointF(10, 205);
                    trackLabelValue3Location = new PointF(10, 220);
                }
                else
                {
                    trackLabel1Location = new PointF(10, 290);
                    trackLabelValue1Location = new PointF(10, 320);
                    trackLabel2Location = new PointF(10, 360);
                    trackLabelValue2Location = new PointF(10, 390);
                    trackLabel3Location = new PointF(10, 430);
                    trackLabelValue3Location = new PointF(10, 460);
                }
            }

            Font mainFont;
            // Printing uses 8pt text, and the other layout uses 5pt.
            if (printInProgress)
            {
                mainFont = new Font(fontName, 8, FontStyle.Regular);
            }
            else
            {
                mainFont = new Font(fontName, 5, FontStyle.Regular);
            }

            // A track is drawn only when it has a non-empty `MagCommand`; its label and data
            // appear only when the encoding-information box is checked.
            if (!string.IsNullOrEmpty((_magEncoding.Track1.MagCommand)))
            {
                // The command text is drawn only for a print job on a device configured with a
                // magnetic encoder. Tracks 1, 2 and 3 sit at y = 0, 10 and 20 so the three strings
                // do not overlap.
                if (printInProgress && _printerProps.DeviceConfig.MagneticEncoder)
                {
                    // draw a teeny tiny bit of data in the corner so the RIP sends the mag command to the printer
                    g.DrawString(_magEncoding.Track1.MagCommand, new Font("Arial", 2), Brushes.Black, new Point(0, 0));
                }
                if (chk_printEncodingInformation.Checked)
                {
                    g.DrawString(Resources.Track1Label, mainFont, new SolidBrush(textColor), trackLabel1Location);
                    g.DrawString(_magEncoding.Track1.DecodedData, mainFont, new SolidBrush(textColor),
                        trackLabelValue1Location);
                }
            }
            if (!string.IsNullOrEmpty((_magEncoding.Track2.MagCommand)))
            {
                if (printInProgress && _printerProps.DeviceConfig.MagneticEncoder)
                {
                    //draw a teeny tiny bit of data in the corner so the RIP sends the mag command to the printer
                    g.DrawString(_magEncoding.Track2.MagCommand, new Font("Arial", 2), Brushes.Black, new Point(0, 10));
                }
                if (chk_printEncodingInformation.Checked)
                {
                    g.DrawString(Resources.Track2Label, mainFont, new SolidBrush(textColor), trackLabel2Location);
                    g.DrawString(_magEncoding.Track2.DecodedData, mainFont, new SolidBrush(textColor),
                        trackLabelValue2Location);
                }
            }
            if (!string.IsNullOrEmpty((_magEncoding.Track3.MagCommand)))
            {
                if (printInProgress && _printerProps.DeviceConfig.MagneticEncoder)
                {
                    //draw a teeny tiny bit of data in the corner so the RIP sends the mag command to the printer
                    g.DrawString(_magEncoding.Track3.MagCommand, new Font("Arial", 2), Brushes.Black, new Point(0, 20));
                }
                if (chk_printEncodingInformation.Checked)
                {
                    g.DrawString(Resources.Track3Label, mainFont, new SolidBrush(textColor), trackLabel3Location);
                    g.DrawString(_magEncoding.Track3.DecodedData, mainFont, new SolidBrush(textColor),
                        trackLabelValue3Location);
                }
            }

            // Cleared after every draw, so any later drawing uses the non-print layout and omits
            // the mag commands until the next encode.
            printInProgress = false;
        }
        #endregion
    }
}
