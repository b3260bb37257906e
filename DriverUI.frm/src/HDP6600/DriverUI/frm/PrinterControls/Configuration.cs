/*
 * Shows a printer's installed options, consumables and identity on a configuration page, and lets
 * the user correct the installed options by hand. InitializeView stores the shared
 * PrinterProperties, fills DetailDescription and the labels from the stored settings, and creates
 * and starts a BackgroundWorker the first time it runs. DoWork sends the options query first and
 * then a list of other queries. It reports each non-empty reply through ReportProgress, with the
 * QueryType as the progress number. ProgressChanged passes each reply, on the UI thread, to an
 * Update method that finds a marker in the bytes, parses the text after it and writes labels,
 * DetailDescription entries or DeviceConfig flags. RefreshDetailView turns DetailDescription into
 * formatted lines, and the _threadEnded event connects the worker to OnClose and to the check-box
 * handlers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using HDP6600.DriverUI.dvm;
using HDP6600.DriverUI.frm.Properties;

namespace HDP6600.DriverUI.frm.PrinterControls
{
    public partial class Configuration : XtraUserControl, IPrinterControl
    {
        /// <summary>
        /// The owning form. Its ribbon menu items supply the captions for the Ribbon, FlipCard and
        /// DisablePrint lines, and its UpdateView refreshes the other pages after a query or an
        /// option change.
        /// </summary>
        private readonly MainForm _mainForm;
        /// <summary>
        /// The shared settings object, set by InitializeView. InitializeView must run before the
        /// worker, the Update methods or the check-box handlers touch this field.
        /// </summary>
        private PrinterProperties _printerProps;
        /// <summary>
        /// The single query worker. It is null until the first InitializeView and again after
        /// OnClose. Its three handlers are attached once, when it is created.
        /// </summary>
        private BackgroundWorker _workerThread;

        /// <summary>
        /// Display text for each detail line, keyed by ConfigDetails. An empty string hides that
        /// line in RefreshDetailView. InitializeView writes it, and so do the Update methods
        /// reached through ProgressChanged.
        /// </summary>
        public ConcurrentDictionary<ConfigDetails, string> DetailDescription { get; set; }

        /// <summary>
        /// In the signalled state, no query is running. It starts signalled, is reset just before
        /// each RunWorkerAsync and is set again at the end of DoWork.
        /// </summary>
        private readonly EventWaitHandle _threadEnded = new ManualResetEvent(true);

        /// <summary>
        /// Names each printer query. The numeric value travels as the ReportProgress percentage, so
        /// ProgressChanged can cast it back and choose the parser for the reply.
        /// </summary>
        internal enum QueryType
        {
            CardCount,
            FilmInfo,
            FwVersion,
            FwVersionLam,
            LamInfo1,
            LamInfo2,
            Model,
            /// <summary>
            /// Options is not in GetDefaultQueries, because DoWork sends it itself before working
            /// through any list.
            /// </summary>
            Options,
            RibbonInfo,
            SerialNumber
        }

        /// <summary>
        /// The text the USR-marker parsers search for in a reply. It is 18 ASCII bytes long, and
        /// each payload is read from a fixed offset after it.
        /// </summary>
        private readonly string _cmdSuccess = "USR_CMD_SUCCESSFUL";

        /// <summary>
        /// The command bytes sent for each query, taken from resources. DoWork skips any query type
        /// that has no entry here, and every QueryType value has an entry.
        /// </summary>
        private readonly Dictionary<QueryType, byte[]> QueryCommandMap = new Dictionary<QueryType, byte[]>
        {
            { QueryType.CardCount,  Properties.Resources.CardCount_cmd },
            { QueryType.FilmInfo,   Properties.Resources.FilmInfo_cmd },
            { QueryType.FwVersion,  Properties.Resources.FwVersion_cmd },
            { QueryType.FwVersionLam,  Properties.Resources.FwVersionLam_cmd },
            { QueryType.LamInfo1,   Properties.Resources.Lam1Info_cmd },
            { QueryType.LamInfo2,   Properties.Resources.Lam2Info_cmd },
            { QueryType.Model,      Properties.Resources.Model_cmd },
            { QueryType.Options,    Properties.Resources.Options_cmd },
            { QueryType.RibbonInfo,   Properties.Resources.RibbonInfo_cmd },
            { QueryType.SerialNumber,       Properties.Resources.SerialNumber_cmd }
        };

        /// <summary>
        /// InitializeComponent is not called here, so the child controls are not created. Only the
        /// MainForm constructor prepares the control for display.
        /// </summary>
        private Configuration()
        { }

        /// <summary>
        /// Builds the child controls, gives every detail an empty entry, forwards text changes to
        /// the main form and subscribes to its ribbon colour event. Nothing is read from the
        /// printer until InitializeView runs.
        /// </summary>
        public Configuration(MainForm mainform)
        {
            // This must come first, because the event wiring below uses richEdit_details, which
            // InitializeComponent creates.
            InitializeComponent();
            DetailDescription = new ConcurrentDictionary<ConfigDetails, string>();
            // One entry is created for each of the 14 ConfigDetails values, so the indexer reads
            // in RefreshDetailView never miss a key.
            for (int i = 0; i < 14; ++i)
            {
                // The dictionary is new, so GetOrAdd adds each key with an empty string.
                DetailDescription.GetOrAdd((ConfigDetails)i, "");
            }
            // Each change to the details text is passed on to the main form's handler.
            richEdit_details.RtfTextChanged += new EventHandler(mainform.richEdit_details_RtfTextChanged);
            _mainForm = mainform;
            // With this subscription, a ribbon colour change can start a ribbon query once the
            // worker exists. OnClose removes the subscription.
            _mainForm.RibbonColorChanged += OnRibbonColorChanged;
        }

        /// <summary>
        /// Stores the properties, starts the first printer query if no worker exists yet, and
        /// rebuilds every label and detail entry that comes from stored settings, ending with
        /// RefreshDetailView. It always returns true. RunWorkerCompleted calls it again after a
        /// cancelled run, only to redraw with the note.
        /// </summary>
        public bool InitializeView(PrinterProperties printerProps)
        {
            // Reused as the output buffer for the string-valued GetPropValue lookups below.
            string strLabel = "";

            // This must be set before InitOptions and the worker start, because both read
            // _printerProps.
            _printerProps = printerProps;

            // The worker is created and started only once. Later calls just refresh the labels,
            // and a new query comes only from the refresh button or a ribbon colour change.
            if (_workerThread == null)
            {
                // Shows the stored installed options before the printer answers. The Options
                // progress report calls it again once the printer's values have been parsed.
                InitOptions();
                _workerThread = new BackgroundWorker();
                // Progress reports carry each reply from the worker thread to ProgressChanged on
                // the UI thread.
                _workerThread.WorkerReportsProgress = true;
                // Needed so that OnClose can call CancelAsync.
                _workerThread.WorkerSupportsCancellation = true;
                _workerThread.DoWork += workerThread_DoWork;
                _workerThread.ProgressChanged += workerThread_ProgressChanged;
                _workerThread.RunWorkerCompleted += workerThread_RunWorkerCompleted;
                // The event is reset before the run starts, so the check-box handlers treat the
                // control as busy until DoWork sets it again.
                _threadEnded.Reset();
                // Null CustomQueries asks DoWork for the full default list.
                _workerThread.RunWorkerAsync(new WorkerConfig { PrinterProps = printerProps, CustomQueries = null });
            }


            // The laminate tab is shown if either module is marked present. Because the worker has
            // only just started, this uses the stored flags and not the printer's reply.
            tabPage_laminate.PageVisible = _printerProps.DeviceConfig.LaminationModule1 ||
                                            _printerProps.DeviceConfig.LaminationModule2;

            // refresh card type label
            RipCardType cardType = RipCardType.eCardMax;
            // eCardMax is only a starting value. The card type label changes only when the lookup
            // returns true.
            if (_printerProps.RipConfig.GetPropValue(ref cardType))
            {
                string strCardType = "";
                // A card type not listed here leaves the value empty, so the label shows only its
                // caption.
                switch (cardType)
                {
                    case RipCardType.eCardGarderioUltraCard:
                        strCardType = Resources.CardGarderioUltraCard;
                        break;

                    case RipCardType.eCardGarderioUltraCardPC:
                        strCardType = Resources.CardGarderioUltraCardPC;
                        break;

                    case RipCardType.eCardGarderioUltraCardPremium:
                        strCardType = Resources.CardGarderioUltraCardPremium;
                        break;

                    case RipCardType.eCardHIDTechCardComposite:
                        strCardType = Resources.CardHIDTechCardComposite;
                        break;

                    case RipCardType.eCardHIDTechCardPVC:
                        strCardType = Resources.CardHIDTechCardPVC;
                        break;
                }
                // Only the caption before the first ':' is kept, so repeated refreshes replace the
                // value instead of appending to it.
                label_cardType.Text = label_cardType.Text.Split(':')[0] + ": " + Environment.NewLine + "  " + strCardType;
            }

            // refresh card size label
            RipForms cardForm = RipForms.eOrigin;
            // The return value is ignored, so a failed lookup keeps eOrigin, which falls into the
            // CR80 branch below.
            _printerProps.RipConfig.GetPropValue(ref cardForm);
            string cardCapacity = "";
            // Half-length forms and any form other than custom both show the CR80 caption. Only
            // eCardCustom shows the custom caption.
            if (cardForm == RipForms.eCardHalfLength)
            {
                cardCapacity = Resources.FormCR80;
            }
            else if (cardForm == RipForms.eCardCustom)
            {
                cardCapacity = Resources.FormCustom;
            }
            else
            {
                cardCapacity = Resources.FormCR80;
            }

            string strHeight = "";
            string strWidth = "";
            string printerMetric = "";
            // The size label is rewritten only when the height, width and metric setting can all
            // be read. Otherwise it keeps its previous text. The stored width and height are
            // integers passed to the PageSetup conversion helpers.
            if (_printerProps.RipConfig.GetPropValue(RipProps.eCardCustomHeight, ref strHeight) &&
                _printerProps.RipConfig.GetPropValue(RipProps.eCardCustomWidth, ref strWidth) &&
                printerProps.RipConfig.GetPropValue(RipProps.eCardUsesMetricUnits, ref printerMetric))
            {
                // An empty metric setting falls back to the current Windows region.
                if (printerMetric.Length > 0 ? Convert.ToBoolean(printerMetric) : System.Globalization.RegionInfo.CurrentRegion.IsMetric)
                {
                    // Shows width then height in millimetres, with default number formatting,
                    // after the form caption.
                    label_cardSize.Text = label_cardSize.Text.Split(':')[0] + ": " + cardCapacity + " (" + Dialogs.PageSetup.MiconsToMillimeters(Convert.ToInt32(strWidth)).ToString() + " x " + Dialogs.PageSetup.MiconsToMillimeters(Convert.ToInt32(strHeight)).ToString() + " mm)";
                }
                else
                {
                    // The "##.###" format prints up to three decimals and no leading zero. For
                    // example, 3.375 prints as 3.375 and 0.5 prints as .5.
                    label_cardSize.Text = label_cardSize.Text.Split(':')[0] + ": " + cardCapacity + " (" + Dialogs.PageSetup.MiconsToInches(Convert.ToInt32(strWidth)).ToString("##.###") + "\" x " + Dialogs.PageSetup.MiconsToInches(Convert.ToInt32(strHeight)).ToString("##.###") + "\")";
                }
            }

            // input hopper label
            RipInputHopper inputHopper = RipInputHopper.eDefault;
            // Without a dual hopper, the input hopper stays eDefault, and no hopper detail is
            // shown.
            if (_printerProps.DeviceConfig.DualHopper)
            {
                // The return value is ignored, so a failed lookup keeps eDefault, and the default
                // branch below clears the entry.
                _printerProps.RipConfig.GetPropValue(ref inputHopper);
            }
            // eDefault and any value not listed clear the hopper entry, which hides its line.
            switch (inputHopper)
            {
                case RipInputHopper.eFirstAvailable:
                    DetailDescription[ConfigDetails.InputHopper] = HDP6600.DriverUI.frm.Properties.Resources.FirstAvailable;
                    break;

                case RipInputHopper.eHopper1:
                    DetailDescription[ConfigDetails.InputHopper] = HDP6600.DriverUI.frm.Properties.Resources.Top;
                    break;

                case RipInputHopper.eHopper2:
                    DetailDescription[ConfigDetails.InputHopper] = HDP6600.DriverUI.frm.Properties.Resources.Bottom;
                    break;

                default:
                    DetailDescription[ConfigDetails.InputHopper] = "";
                    break;
            }

            // ribbon label
            if (printerProps.AutoColor || printerProps.SplitRibbon)
            {
                // Split ribbon takes priority over auto colour when both are set. The detail shows
                // the caption of the matching main-form menu item.
                DetailDescription[ConfigDetails.Ribbon] = printerProps.SplitRibbon ?
                                    _mainForm.barCheckItem_autoSplit.Caption :
                                    _mainForm.barCheckItem_autoColor.Caption;
            }
            else
            {
                // When neither auto mode is on, the detail shows the manual-colour caption.
                DetailDescription[ConfigDetails.Ribbon] = _mainForm.barCheckItem_manualColor.Caption;
            }

            // Cleared first, so a flip setting that has been turned off since the last call
            // disappears.
            DetailDescription[ConfigDetails.FlipCard] = "";
            if (printerProps.RipConfig.GetPropValue(RipProps.eFlipCard, ref strLabel))
            {
                // The stored text only decides whether the line is shown. RefreshDetailView prints
                // the main form's flip-card caption instead.
                if (Convert.ToBoolean(strLabel))
                {
                    DetailDescription[ConfigDetails.FlipCard] = strLabel;
                }
            }

            // Enabled serves only as a non-empty marker. The printed line uses the main form's
            // disable-printing caption.
            DetailDescription[ConfigDetails.DisablePrint] = printerProps.DisablePrinting ? Resources.Enabled : "";
            // A flattener enabled in the RIP settings appears on the Laminator line, and the line
            // is cleared first so that a disabled flattener hides it.
            DetailDescription[ConfigDetails.Laminator] = "";
            if (printerProps.RipConfig.GetPropValue(RipProps.eFlattenerEnabled, ref strLabel) && Convert.ToBoolean(strLabel))
            {
                DetailDescription[ConfigDetails.Laminator] = Resources.Flattener + " " + Resources.Enabled;
            }

            // The Password flag comes from DeviceConfig, which UpdateOptions sets from the
            // printer's SG option.
            DetailDescription[ConfigDetails.Password] = _printerProps.DeviceConfig.Password ? Resources.Enabled : "";

            // Cleared first, like the other entries, so that a switched-off setting stops showing.
            DetailDescription[ConfigDetails.Encryption] = "";
            // encryption type
            if (_printerProps.RipConfig.GetPropValue(RipProps.eJobEncrypted, ref strLabel) &&
                Convert.ToBoolean(strLabel))
            {
                DetailDescription[ConfigDetails.Encryption] = Resources.Enabled;
            }

            // UpdateDriverVersion also stores the version it reads in DeviceConfig, so the spooler
            // is asked again only while the stored value stays empty.
            DetailDescription[ConfigDetails.DriverVersion] = printerProps.DeviceConfig.DriverVersion;
            // When the stored driver version is empty, it is read from the spooler.
            if (DetailDescription[ConfigDetails.DriverVersion].Length == 0)
            {
                UpdateDriverVersion();
            }


            // Builds the details from the current entries. Values that the worker fills in later
            // appear only when this runs again.
            RefreshDetailView();

            return true;
        }

        /// <summary>
        /// Copies six installed-option flags from DeviceConfig into the check boxes. Each
        /// assignment may raise that box's CheckedChanged handler, which writes the same value
        /// back.
        /// </summary>
        private void InitOptions()
        {
            // Setting Checked fires the CheckedChanged handlers, which write to DeviceConfig. The
            // dirty flag is saved here and restored afterwards, so that loading the state from the
            // printer does not count as a user edit.
            bool wasDirty = _printerProps.IsDirty;
            // One check box stands for both lamination modules. It is ticked if either module is
            // present, and its handler then sets both flags from it.
            checkEdit_lam.Checked = _printerProps.DeviceConfig.LaminationModule1 ||
                                    _printerProps.DeviceConfig.LaminationModule2;
            checkEdit_flipper.Checked = _printerProps.DeviceConfig.FlipperModule;
            checkEdit_mag.Checked = _printerProps.DeviceConfig.MagneticEncoder;
            // This box follows only the iClass flag. The other encoder flags that UpdateOptions
            // sets have no box on this page.
            checkEdit_smartCard.Checked = _printerProps.DeviceConfig.iClassEncoder;
            checkEdit_flattener.Checked = _printerProps.DeviceConfig.Flattener;
            checkEdit_dualHopper.Checked = _printerProps.DeviceConfig.DualHopper;
            _printerProps.IsDirty = wasDirty;
        }

        /// <summary>
        /// Stops ribbon-driven queries, cancels and waits for the worker, and leaves the refresh
        /// button enabled for the next time the page is shown. When no worker exists, only the
        /// event subscription is removed.
        /// </summary>
        public void OnClose(Object sender, EventArgs e)
        {
            _mainForm.RibbonColorChanged -= OnRibbonColorChanged;
            if (_workerThread != null)
            {
                // The handlers are detached before cancelling, so no progress or completion
                // callback reaches the control after it closes.
                _workerThread.ProgressChanged -= workerThread_ProgressChanged;
                _workerThread.RunWorkerCompleted -= workerThread_RunWorkerCompleted;

                // This only sets CancellationPending. DoWork checks it between queries, so a query
                // already sent to the printer finishes first.
                _workerThread.CancelAsync();
                // This waits at most five seconds for DoWork to finish. After that the worker is
                // dropped anyway, and the next refresh builds a new one.
                _threadEnded.WaitOne(5000);
                _workerThread = null;
                // The completion handler is detached, so it cannot enable the button. The button
                // is enabled here instead.
                button_refresh.Enabled = true;
            }
        }

        #region detail helpers

        /// <summary>
        /// Rewrites the details box from scratch. It adds a large bold heading that erases the old
        /// text, a blank line and the Driver heading, then one indented line for each non-empty
        /// DetailDescription entry. The Printer heading and the red note are added from inside the
        /// loop.
        /// </summary>
        public void RefreshDetailView()
        {
            // Emptied first. The heading added next also erases, through bErasePrev.
            richEdit_details.Text = "";

            // printer label
            // we always have a printer
            AddLabel(Resources.Details, 11, true, true);
            // An empty label, so this adds only a line break, which gives a blank line under the
            // heading.
            AddLabel("", 8);

            // The Driver heading is always printed, even when no version line is added below it.
            AddLabel(Resources.Driver + ":", 8, true);
            // Holds the text for the current detail. It is assigned only in the cases that set
            // addDetail.
            string strLabel = "";

            // Details are printed in ConfigDetails order, and only those with a non-empty
            // description appear.
            for (int i = 0; i < 14; ++i)
            {
                // Becomes true only in cases that produce a standard indented line.
                bool addDetail = false;
                // The loop index is cast to ConfigDetails, so the lines follow the enum's numeric
                // order, from 0 to 13.
                switch ((ConfigDetails)i)
                {
                    case ConfigDetails.DriverVersion:
                        // The stored value only decides whether the line is shown. The text
                        // printed is this assembly's version.
                        if (DetailDescription[ConfigDetails.DriverVersion].Length > 0)
                        {
                            strLabel = Resources.Version + ": " +
                                       System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.Encryption:
                        if (DetailDescription[ConfigDetails.Encryption].Length > 0)
                        {
                            strLabel = Resources.PrintJobEncryption + ": " + DetailDescription[ConfigDetails.Encryption];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.InputHopper:
                        if (DetailDescription[ConfigDetails.InputHopper].Length > 0)
                        {
                            strLabel = Resources.InputHopper + ": " + DetailDescription[ConfigDetails.InputHopper];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.Ribbon:
                        if (DetailDescription[ConfigDetails.Ribbon].Length > 0)
                        {
                            strLabel = Resources.Ribbon + ": " + DetailDescription[ConfigDetails.Ribbon];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.FlipCard:
                        if (DetailDescription[ConfigDetails.FlipCard].Length > 0)
                        {
                            // Prints the main form's flip-card caption, not the stored text.
                            strLabel = Resources.Mode + ": " + _mainForm.barCheckItem_flipCard.Caption;
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.DisablePrint:
                        if (DetailDescription[ConfigDetails.DisablePrint].Length > 0)
                        {
                            // Prints the main form's disable-printing caption, not the stored
                            // Enabled text.
                            strLabel = Resources.Mode + ": " + _mainForm.barCheckItem_disablePrinting.Caption;
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.Password:
                        if (DetailDescription[ConfigDetails.Password].Length > 0)
                        {
                            strLabel = Resources.Password + ": " + DetailDescription[ConfigDetails.Password];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.Model:
                        // The Printer heading is printed just before the model line, so it appears
                        // only when a model is known.
                        if (DetailDescription[ConfigDetails.Model].Length > 0)
                        {
                            strLabel = Resources.Printer + ":";
                            AddLabel(strLabel, 8, true);
                            strLabel = Resources.Model + ": " + DetailDescription[ConfigDetails.Model];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.SerialNumber:
                        if (DetailDescription[ConfigDetails.SerialNumber].Length > 0)
                        {
                            strLabel = Resources.SerialNumber + ": " + DetailDescription[ConfigDetails.SerialNumber];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.Firmware:
                        if (DetailDescription[ConfigDetails.Firmware].Length > 0)
                        {
                            // The firmware line joins two resources, so it reads as the printer's
                            // firmware, which keeps it apart from the laminator firmware line.
                            strLabel = Resources.Printer + " " + Resources.Firmware + ": " +
                                       DetailDescription[ConfigDetails.Firmware];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.FirmwareLam:
                        if (DetailDescription[ConfigDetails.FirmwareLam].Length > 0)
                        {
                            strLabel = Resources.Laminator + " " + Resources.Firmware + ": " + DetailDescription[ConfigDetails.FirmwareLam];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.CardCount:
                        if (DetailDescription[ConfigDetails.CardCount].Length > 0)
                        {
                            strLabel = Resources.CardCount + ": " + DetailDescription[ConfigDetails.CardCount];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.Laminator:
                        if (DetailDescription[ConfigDetails.Laminator].Length > 0)
                        {
                            strLabel = Resources.Laminator + ": " + DetailDescription[ConfigDetails.Laminator];
                            addDetail = true;
                        }
                        break;
                    case ConfigDetails.Note:
                        if (DetailDescription[ConfigDetails.Note].Length > 0)
                        {
                            // The leading newline puts a blank line before the note.
                            strLabel = "\n" + Resources.Note + ": " + DetailDescription[ConfigDetails.Note];
                            // The note is printed in red without indentation, and the usual
                            // indented line is skipped.
                            AddLabel(strLabel, 8, false, false, Color.Red);
                            addDetail = false;
                        }
                        break;
                    default:
                        break;
                }
                if (addDetail)
                {
                    // Four spaces indent the line, which uses 8-point text, not bold, in the
                    // default colour.
                    AddLabel("    " + strLabel, 8);
                }
            }
        }

        /// <summary>
        /// Inserts strLabel at the caret, adds a line break at the document end, and formats only
        /// the label with the given size, weight and colour. It then shows or hides the vertical
        /// scrollbar depending on where the new label lies. With bErasePrev the box is emptied
        /// first, so the label becomes its first line. When no colour is passed, clr is
        /// Color.Empty.
        /// </summary>
        public void AddLabel(string strLabel, int fontSize, bool bBold = false, bool bErasePrev = false, Color clr = default(Color))
        {
            // set a default font size
            richEdit_details.Document.DefaultCharacterProperties.FontSize = richEdit_details.Font.Size;
            if (bErasePrev)
            {
                richEdit_details.Text = "";
            }

            // The caret offset marks where the label begins. The formatting range and the
            // scrollbar check are both built from it.
            int start = richEdit_details.Document.CaretPosition.ToInt();
            int labelLength = strLabel.Length;

            // set opotions so we can format label separately
            richEdit_details.Document.DefaultCharacterProperties.FontSize = richEdit_details.Font.Size;
            // InsertText places the label at the caret, and AppendText then adds the break at the
            // end of the document.
            richEdit_details.Document.InsertText(richEdit_details.Document.CaretPosition, strLabel);
            richEdit_details.Document.AppendText(Environment.NewLine);

            // The range covers the label text only, not the newline appended after it.
            var range = richEdit_details.Document.CreateRange(richEdit_details.Document.CreatePosition(start), labelLength);
            // Character formatting applies only between BeginUpdateCharacters and
            // EndUpdateCharacters. EndUpdateCharacters commits it.
            var cp = richEdit_details.Document.BeginUpdateCharacters(range);
            cp.FontSize = fontSize;
            cp.Bold = bBold;
            cp.ForeColor = clr;
            richEdit_details.Document.EndUpdateCharacters(cp);

            // Adds a vertical scroll wheel if necessary.  Normally this would not be used in a RichEdit control,
            // however we are trying to mimic a label control, which does not respond to scroll wheel interaction.
            // We take control of the text added here, which doesn't allow the user to edit the contents of the
            // richEdit.
            bool textContained = false;
            DevExpress.XtraRichEdit.API.Native.DocumentPosition position = richEdit_details.Document.CreatePosition(start);
            // Bounds of the label's first position. An empty rectangle leaves textContained false,
            // so the scrollbar is shown.
            var rect = richEdit_details.GetBoundsFromPosition(position);
            // The scrollbar is hidden only when the newly added label lies fully inside the view.
            if (rect != System.Drawing.Rectangle.Empty)
            {
                // Both the top-left and bottom-right corners must lie inside ViewBounds.
                textContained = richEdit_details.ViewBounds.Contains(rect.Left, rect.Top) &&
                                richEdit_details.ViewBounds.Contains(rect.Right, rect.Bottom);
            }
            richEdit_details.Options.VerticalScrollbar.Visibility = textContained
                                                              ? DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden
                                                              : DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
        }

        /// <summary>
        /// A variant with fixed sizes: 10-point bold for a header and 8-point plain otherwise, with
        /// an extra blank line after a header. Unlike the other overload, it never erases the box
        /// and does not reset the default font size.
        /// </summary>
        public void AddLabel(string strLabel, bool bHeader = false)
        {
            int start = richEdit_details.Document.CaretPosition.ToInt();
            int labelLength = strLabel.Length;
            richEdit_details.Document.InsertText(richEdit_details.Document.CaretPosition, strLabel);

            var range = richEdit_details.Document.CreateRange(richEdit_details.Document.CreatePosition(start), labelLength);
            var cp = richEdit_details.Document.BeginUpdateCharacters(range);
            // set bigger font for header
            cp.FontSize = bHeader ? 10 : 8;
            cp.Bold = bHeader;
            richEdit_details.Document.EndUpdateCharacters(cp);

            // Here the break is appended after formatting, so it stays outside the formatted
            // range.
            richEdit_details.Document.AppendText(Environment.NewLine);
            if (bHeader)
            {
                // A second break leaves a blank line below the header.
                richEdit_details.Document.AppendText(Environment.NewLine);
            }

            // Uses the same scrollbar rule as the other overload, tested at the start of this
            // label.
            bool textContained = false;
            DevExpress.XtraRichEdit.API.Native.DocumentPosition position = richEdit_details.Document.CreatePosition(start);
            var rect = richEdit_details.GetBoundsFromPosition(position);
            if (rect != System.Drawing.Rectangle.Empty)
            {
                textContained = richEdit_details.ViewBounds.Contains(rect.Left, rect.Top) &&
                                richEdit_details.ViewBounds.Contains(rect.Right, rect.Bottom);
            }
            richEdit_details.Options.VerticalScrollbar.Visibility = textContained
                                                              ? DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden
                                                              : DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
        }
        #endregion detail helpers


        #region workers
        /// <summary>
        /// Runs on a thread-pool thread. It sends the options query, then each query in the list,
        /// and reports every non-empty reply with its QueryType. It stops at the first empty reply,
        /// which leaves e.Cancel set so that RunWorkerCompleted sees a cancelled run, or when
        /// CancelAsync was called.
        /// </summary>
        private void workerThread_DoWork(Object sender, DoWorkEventArgs e)
        {
            BackgroundWorker helperBW = sender as BackgroundWorker;
            // Every RunWorkerAsync call in this control passes a WorkerConfig, so this cast gets
            // an object.
            WorkerConfig workerConfig = e.Argument as WorkerConfig;
            // In every RunWorkerAsync call in this control, this is the same object as
            // _printerProps.
            PrinterProperties printerProps = workerConfig.PrinterProps;
            // when starting, we first retrieve the printer-installed configuraton options
            if (printerProps != null)
            {
                // Installed options are always read first, before any other query, because
                // GetDefaultQueries below decides from them whether the laminator queries run.
                byte[] result = BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.Options_cmd);
                // An empty reply is the only failure that is checked here. A reply without the
                // success marker still counts as a success at this point.
                if (result.Length > 0)
                {
                    // This runs on the worker thread and only changes _printerProps. The check
                    // boxes are refreshed later by InitOptions on the UI thread, through the
                    // Options progress report.
                    UpdateOptions(result);
                    // For this report, ProgressChanged runs InitOptions and does not use the
                    // bytes.
                    helperBW.ReportProgress((int)QueryType.Options, result);
                    // The raw options reply is passed to CacheBinaryInRegistry under "Cache" and
                    // "ConfigInfo". Nothing in this control reads it back.
                    PrinterProperties.CacheBinaryInRegistry(_printerProps.PrinterName, "Cache", "ConfigInfo", result);
                }
                else
                {
                    // An empty reply counts as no connection. Setting Cancel stops the query loop,
                    // and RunWorkerCompleted then shows the no-connection note.
                    e.Cancel = true;
                }

                List<QueryType> queries = null;
                // A null or empty CustomQueries list means a full refresh. OnRibbonColorChanged
                // passes a single RibbonInfo query instead.
                if (workerConfig.CustomQueries == null || workerConfig.CustomQueries.Count <= 0)
                {
                    queries = GetDefaultQueries();
                }
                else
                {
                    queries = workerConfig.CustomQueries;
                }
                // Queries are sent in list order, with one printer round trip each.
                foreach (QueryType commandType in queries)
                {
                    // Stops after the first empty reply or on CancelAsync, so a disconnected
                    // printer costs at most one failed query after the options query.
                    if (e.Cancel || helperBW.CancellationPending)
                    {
                        break;
                    }
                    // A query type with no command is skipped without any report.
                    if (QueryCommandMap.ContainsKey(commandType))
                    {
                        byte[] userCmd = QueryCommandMap[commandType];
                        // Uses the printer name from the argument, which is the same printer as
                        // the options query in every call made here.
                        result = BidiPrinter.QueryPrinter(printerProps.PrinterName, userCmd);
                        if (result.Length > 0)
                        {
                            // The reply array goes to the UI thread as UserState.
                            helperBW.ReportProgress((int)commandType, result);
                        }
                        else
                        {
                            // The loop stops at its next check, and the run then ends as
                            // cancelled.
                            e.Cancel = true;
                        }
                    }
                }
            }

            // This is set on every exit path of the method body, and OnClose waits on it. The
            // check-box handlers read it as "no query is running".
            _threadEnded.Set();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. A cancelled run sets the no-connection note
        /// and redraws. A completed run clears the note and asks the main form to refresh the
        /// printer-setup and basic-setup pages.
        /// </summary>
        private void workerThread_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // The button is enabled again here, at the end of every run started by refresh, by a
            // ribbon change or by the first InitializeView.
            button_refresh.Enabled = true;
            if (e.Cancelled)
            {
                DetailDescription[ConfigDetails.Note] = Resources.NoPrinterConnection;
                // The worker still exists here, so InitializeView does not start another query. It
                // only redraws the details with the note.
                InitializeView(_printerProps);
            }
            else
            {
                DetailDescription[ConfigDetails.Note] = "";
                // The other pages are refreshed because the Update methods may have changed shared
                // DeviceConfig and RipConfig settings.
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
                _mainForm.UpdateView(MainForm.PrinterControl.BasicSetup);
            }
        }

        /// <summary>
        /// Passes a reply to its parser by casting the progress number back to QueryType. It runs
        /// on the UI thread, so the parsers can write to labels directly.
        /// </summary>
        private void workerThread_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            // Any report whose state is not a byte array is ignored.
            if (!(e.UserState is byte[] result))
                return;

            switch ((QueryType)e.ProgressPercentage)
            {
                case QueryType.CardCount:
                    UpdateCardCount(result);
                    break;

                case QueryType.FilmInfo:
                    UpdateFilmInfo(result);
                    break;

                case QueryType.LamInfo1:
                    // Both laminator replies share one parser, which is told the laminator by
                    // index 0 or 1.
                    UpdateLaminateInfo(result, 0);
                    break;
                    
                case QueryType.LamInfo2:
                    UpdateLaminateInfo(result, 1);
                    break;
                    
                case QueryType.FwVersion:
                    UpdateFwVersion(result);
                    break;

                case QueryType.FwVersionLam:
                    UpdateFwVersionLam(result);
                    break;

                case QueryType.Model:
                    UpdateModelDescription(result);
                    break;
                    
                case QueryType.Options:
                    // The options were already parsed on the worker thread. Here only the check
                    // boxes catch up with them.
                    InitOptions();
                    break;
                    
                case QueryType.RibbonInfo:
                    UpdateRibbonInfo(result);
                    break;
                    
                case QueryType.SerialNumber:
                    UpdateSerialNumber(result);
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region printer installed configuration information update
        /// <summary>
        /// Finds the success marker and reads a four-byte count after it. For example, a marker at
        /// offset 4 gives idx = 4 + 6 + 18 = 28, so bytes 28 to 31 hold the count. A reply without
        /// the marker leaves the entry unchanged.
        /// </summary>
        private void UpdateCardCount(byte[] arInfo)
        {
            byte[] cmdSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);
            // Each offset is tried in turn, and the first match is parsed before the loop stops.
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    // The payload starts six bytes after the end of the success marker. The card
                    // count is read as a four-byte integer in BitConverter's byte order, which is
                    // little-endian on Windows.
                    int idx = i + 6 + cmdSuccess.Length;
                    DetailDescription[ConfigDetails.CardCount] = BitConverter.ToInt32(arInfo, idx).ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// Turns the options reply into DeviceConfig flags, and is called on the worker thread from
        /// DoWork. Each handled two-letter key sets its flag to true only when its value is exactly
        /// "1". The keys with empty cases, and unknown keys, change nothing.
        /// </summary>
        private void UpdateOptions(byte[] arInfo)
        {
            byte[] cmdSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    // Uses the same six-byte gap after the 18-byte marker as UpdateCardCount.
                    int idx = i + 6 + cmdSuccess.Length;
                    // The last two bytes of the reply are left out of the option string.
                    string strParams = Encoding.ASCII.GetString(arInfo, idx, arInfo.Length - (idx + 2));
                    // Everything from the last ';' onward is dropped, then the rest is split into
                    // "KEY:VALUE" pairs. For example, "LM:1;FL:0;&" gives "LM:1" and "FL:0".
                    string[] arOptionParams = strParams.Remove(strParams.LastIndexOf(';')).Split(';');     // drop '&' end, split

                    // Each pair is split on ':', and the part before it chooses the flag.
                    foreach (string optionString in arOptionParams)
                    {
                        string[] arOption = optionString.Split(':');
                        switch (arOption[0])
                        {
                            case "FI":
                                break;

                            case "IE":
                                break;

                            case "OE":
                                break;

                            case "DF":
                                break;

                            case "DE":
                                break;

                            case "DR":
                                break;

                            case "DI":
                                break;

                            case "DO":
                                break;

                            case "CH":
                                break;

                            case "LM":
                                // The printer reports one LM flag, so both lamination modules
                                // follow it.
                                _printerProps.DeviceConfig.LaminationModule1 = (arOption[1] == "1") ? true : false;
                                _printerProps.DeviceConfig.LaminationModule2 = (arOption[1] == "1") ? true : false;
                                break;

                            case "FL":
                                // "1" sets the flag, and any other value, such as "0", clears it.
                                _printerProps.DeviceConfig.FlipperModule = (arOption[1] == "1") ? true : false;
                                break;
                               
                            case "MG":
                                _printerProps.DeviceConfig.MagneticEncoder = (arOption[1] == "1") ? true : false;
                                break;
                                
                            case "SG":
                                _printerProps.DeviceConfig.Password = (arOption[1] == "1") ? true : false;
                                break;
                                
                            case "SC":
                                _printerProps.DeviceConfig.ContactEncoder = (arOption[1] == "1") ? true : false;
                                break;
                                
                            case "MF":
                                _printerProps.DeviceConfig.MifareEncoder = (arOption[1] == "1") ? true : false;
                                break;

                            case "HD":
                                _printerProps.DeviceConfig.ProximityEncoder = (arOption[1] == "1") ? true : false;
                                break;
                                
                            case "IC":
                                _printerProps.DeviceConfig.iClassEncoder = (arOption[1] == "1") ? true : false;
                                break;
                                
                            case "FT":
                                _printerProps.DeviceConfig.Flattener = (arOption[1] == "1") ? true : false;
                                break;

                            case "DH":
                                _printerProps.DeviceConfig.DualHopper = (arOption[1] == "1") ? true : false;
                                break;

                            default:
                                // unknown
                                break;
                        }
                    }
                    // Only the first marker found is parsed.
                    break;
                }
            }
            // This runs even when no success marker was found, so the laminate setting matches
            // whatever flags are current.
            UpdateLaminatePresence();

        }
        /// <summary>
        /// Shows the printer's ribbon type, reorder text and percentage remaining. A null or empty
        /// reply resets the labels to show no ribbon. Otherwise the comma fields after "Ribbon
        /// Info:" are read. The device ID is looked up in the RIP ribbon list and, when it is
        /// found, stored as DeviceConfig.RibbonID.
        /// </summary>
        private void UpdateRibbonInfo(byte[] arInfo)
        {
            if (arInfo == null || arInfo.Length == 0)
            {
                // Each label keeps its caption before ':' and replaces everything after it.
                label_ribbonType.Text = label_ribbonType.Text.Split(':')[0] + ": " + Resources.RibbonNone;
                label_ribbonRemaining.Text = label_ribbonRemaining.Text.Split(':')[0] + ": ";
                label_ribbonReorder.Text = label_ribbonReorder.Text.Split(':')[0] + ": ";
                return;
            }
            // Unlike the parsers that use the USR marker, this payload starts right after the
            // marker, with no six-byte gap.
            byte[] cmdSuccess = System.Text.Encoding.ASCII.GetBytes("Ribbon Info:");
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    int idx = i + cmdSuccess.Length;
                    // The trailing two bytes are excluded, and the ';' characters are then removed
                    // before splitting on commas.
                    string strRibbonInfo = System.Text.Encoding.ASCII.GetString(arInfo, idx, arInfo.Length - (idx + 2));
                    strRibbonInfo = strRibbonInfo.Replace(";", "");

                    // Field 0 is the reorder text, field 3 the media device ID and field 5 the
                    // percentage remaining. Fewer than six fields throws.
                    string[] arRibbonInfo = strRibbonInfo.Split(',');    // drop ';&' end, split
                    string[] labelParts = label_ribbonReorder.Text.Split(':');
                    label_ribbonReorder.Text = labelParts[0] + ": " + arRibbonInfo[0];
                    // Field 3 is converted with Convert.ToInt32, which throws FormatException on
                    // text that is not a number.
                    if (_printerProps.AutoColor)
                    {
                        // In auto-colour mode, the ribbon the printer reports becomes the
                        // configured ribbon.
                        PrinterDevmode.SetAutoConfigRibbon(_printerProps, Convert.ToInt32(arRibbonInfo[3])); 
                    }
                    // A device ID not in the RIP ribbon list leaves the type label unchanged, but
                    // the reorder and remaining labels are still updated.
                    var ribbon = _printerProps.RipConfig.GetRibbons().FirstOrDefault(X => X.DeviceID == Convert.ToInt32(arRibbonInfo[3]));
                    if (ribbon != null)
                    {
                        _printerProps.DeviceConfig.RibbonID = ribbon.DeviceID;
                        string strName = "";
                        // Half-panel ribbons reuse the full ribbon name with the half-panel suffix
                        // added. Any name not listed shows "#" and the device ID.
                        switch (ribbon.eName)
                        {
                            case RipRibbonName.eRibbonNone:
                                strName = Resources.RibbonNone;
                                break;

                            case RipRibbonName.eRibbonKPrem:
                                strName = Resources.RibbonKPrem;
                                break;

                            case RipRibbonName.eRibbonYMCKK:
                                strName = Resources.RibbonYMCKK;
                                break;

                            case RipRibbonName.eRibbonYMC:
                                strName = Resources.RibbonYMC;
                                break;

                            case RipRibbonName.eRibbonYMCKH:
                                strName = Resources.RibbonYMCKH;
                                break;

                            case RipRibbonName.eRibbonYMCKI:
                                strName = Resources.RibbonYMCKI;
                                break;

                            case RipRibbonName.eRibbonYMCKIKI:
                                strName = Resources.RibbonYMCKIKI;
                                break;

                            case RipRibbonName.eRibbonYMCK:
                                strName = Resources.RibbonYMCK;
                                break;

                            case RipRibbonName.eRibbonYMCFK:
                                strName = Resources.RibbonYMCFK;
                                break;

                            case RipRibbonName.eRibbonHalfYMCK:
                                strName = Resources.RibbonYMCK + " " + Resources.HalfPanel;
                                break;

                            case RipRibbonName.eRibbonHalfYMCKK:
                                strName = Resources.RibbonYMCKK + " " + Resources.HalfPanel;
                                break;

                            case RipRibbonName.eRibbonYMCKHC:
                                strName = Resources.RibbonYMCIKH;
                                break;

                            case RipRibbonName.eRibbonKI:
                                strName = Resources.RibbonKI;
                                break;

                            default:
                                strName = "#" + arRibbonInfo[3];
                                break;
                        }
                        labelParts = label_ribbonType.Text.Split(':');
                        label_ribbonType.Text = labelParts[0] + ": " + strName;
                    }
                    labelParts = label_ribbonRemaining.Text.Split(':');
                    // Field 5 is shown as it is, followed by a percent sign.
                    label_ribbonRemaining.Text = labelParts[0] + ": " + arRibbonInfo[5] + "%";
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the same comma fields after "Film Info:" as the ribbon reply does. The film's
        /// device ID is always applied through SetAutoConfigXferFilm, then looked up in the RIP
        /// transfer-film list to get its name. A null or empty reply resets the labels to show no
        /// film.
        /// </summary>
        private void UpdateFilmInfo(byte[] arInfo)
        {
            if (arInfo == null || arInfo.Length == 0)
            {
                label_filmType.Text = label_filmType.Text.Split(':')[0] + ": " + Resources.FilmNone;
                label_filmRemaining.Text = label_filmRemaining.Text.Split(':')[0] + ": ";
                label_filmReorder.Text = label_filmReorder.Text.Split(':')[0] + ": ";
                return;
            }
            byte[] cmdSuccess = System.Text.Encoding.ASCII.GetBytes("Film Info:");
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    int idx = i + cmdSuccess.Length;
                    string strFilmInfo = System.Text.Encoding.ASCII.GetString(arInfo, idx, arInfo.Length - (idx + 2));
                    strFilmInfo = strFilmInfo.Replace(";", "");

                    string[] arFilmInfo = strFilmInfo.Split(',');    // drop ';&' end, split
                    string[] labelParts = label_filmReorder.Text.Split(':');
                    label_filmReorder.Text = labelParts[0] + ": " + arFilmInfo[0];
                    // Unlike ribbon, the film reported by the printer is always applied to the
                    // configuration, whatever the colour mode.
                    PrinterDevmode.SetAutoConfigXferFilm(_printerProps, Convert.ToInt32(arFilmInfo[3]));
                    string strName = "";
                    // Field 3 is converted again for this lookup, in the same way as for the
                    // auto-config call above.
                    var film = _printerProps.RipConfig.GetXferFilms().FirstOrDefault(x => x.DeviceID == Convert.ToInt32(arFilmInfo[3]));
                    if (film != null)
                    {
                        switch (film.eName)
                        {
                            case RipXferFilmName.eFilmNone:
                                strName = Resources.FilmNone;
                                break;

                            case RipXferFilmName.eFilmClear:
                                strName = Resources.FilmClear;
                                break;

                            case RipXferFilmName.eFilmHolo:
                                strName = Resources.FilmHolo;
                                break;

                            case RipXferFilmName.eFilmDurable:
                                strName = Resources.FilmDur;
                                break;

                            case RipXferFilmName.eFilmDurableHolo:
                                strName = Resources.FilmDurHolo;
                                break;

                            default:
                                // A film that is in the list but has no name case here shows "#"
                                // and the device ID.
                                strName = "#" + arFilmInfo[3];
                                break;
                        }
                    }
                    // This runs even when no film matched, in which case the type label shows an
                    // empty value.
                    labelParts = label_filmType.Text.Split(':');
                    label_filmType.Text = labelParts[0] + ": " + strName;
                    labelParts = label_filmRemaining.Text.Split(':');
                    label_filmRemaining.Text = labelParts[0] + ": " + arFilmInfo[5] + "%";
                    break;
                }
            }
        }

        /// <summary>
        /// Parses a "Lam Info:" reply for laminator 0 or 1 into that laminator's labels, using the
        /// same comma fields as the ribbon reply. A laminate reported as absent clears that
        /// module's flag. The group boxes then follow both flags, and UpdateLaminatePresence runs
        /// after any non-empty reply.
        /// </summary>
        private void UpdateLaminateInfo(byte[] arInfo, int nLaminator)
        {
            // nLaminator is 0 for the first laminator; any other value selects the second.
            DevExpress.XtraEditors.LabelControl labelType = (nLaminator == 0) ? label_lam1Type : label_lam2Type;
            DevExpress.XtraEditors.LabelControl labelRemaining = (nLaminator == 0) ? label_lam1Remaining : label_lam2Remaining;
            DevExpress.XtraEditors.LabelControl labelReorder = (nLaminator == 0) ? label_lam1Reorder : label_lam2Reorder;
            if (arInfo == null || arInfo.Length == 0)
            {
                labelType.Text = labelType.Text.Split(':')[0] + ": " + Resources.FilmNone;
                labelRemaining.Text = labelRemaining.Text.Split(':')[0] + ": ";
                labelReorder.Text = labelReorder.Text.Split(':')[0] + ": ";
                return;
            }
            byte[] cmdSuccess = System.Text.Encoding.ASCII.GetBytes("Lam Info:");
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    int idx = i + cmdSuccess.Length;
                    string strLaminateInfo = System.Text.Encoding.ASCII.GetString(arInfo, idx, arInfo.Length - (idx + 2));
                    strLaminateInfo = strLaminateInfo.Replace(";", "");

                    string[] arLaminateInfo = strLaminateInfo.Split(',');    // drop ';&' end, split
                    string[] labelParts = label_lam1Reorder.Text.Split(':');
                    labelReorder.Text = labelParts[0] + ": " + arLaminateInfo[0];
                    string strName = "";
                    // A device ID missing from the RIP laminate list leaves strName empty, so the
                    // type label shows only the caption.
                    var laminate = _printerProps.RipConfig.GetLaminates().FirstOrDefault(x => x.DeviceID == Convert.ToInt32(arLaminateInfo[3]));
                    if (laminate != null)
                    {
                        switch (laminate.eName)
                        {
                            // When the printer reports a laminator as absent, that module is
                            // switched off in the device config.
                            case RipLaminateName.eLaminateAbsent:
                                // Shows Disabled for that laminator and clears its module flag,
                                // which the group-box update below then reflects.
                                strName = Resources.Disabled;
                                if (nLaminator == 0)
                                {
                                    _printerProps.DeviceConfig.LaminationModule1 = false;
                                }
                                else
                                {
                                    _printerProps.DeviceConfig.LaminationModule2 = false;
                                }

                                break;


                            case RipLaminateName.eLaminateNone:
                                strName = Resources.None;
                                break;

                            case RipLaminateName.eLaminateClearFull:
                                strName = Resources.LaminateClearFull;
                                break;

                            case RipLaminateName.eLaminateClearFullUV:
                                strName = Resources.LaminateClearFullUV;
                                break;

                            case RipLaminateName.eLaminateCustHoloFull:
                                strName = Resources.LaminateHoloOrbitFull;
                                break;

                            case RipLaminateName.eLaminateCustomFull:
                                strName = Resources.LaminateHoloCustomFull;
                                break;

                            case RipLaminateName.eLaminateClearHalf:
                                strName = Resources.LaminateClearHalf;
                                break;

                            case RipLaminateName.eLaminateClearHalfUV:
                                strName = Resources.LaminateClearHalfUV;
                                break;

                            case RipLaminateName.eLaminateCustomHalf:
                                strName = Resources.LaminateHoloCustomHalf;
                                break;

                            case RipLaminateName.eLaminateClearIC:
                                strName = Resources.LaminateClearIC;
                                break;

                            case RipLaminateName.eLaminateClearICUV:
                                strName = Resources.LaminateClearICUV;
                                break;

                            case RipLaminateName.eLaminateCustomIC:
                                strName = Resources.LaminateHoloCustomIC;
                                break;

                            default:
                                // A laminate that is in the list but has no name case here shows
                                // "#" and the device ID.
                                strName = "#" + arLaminateInfo[3];
                                break;
                        }
                    }
                    labelParts = labelType.Text.Split(':');
                    // The line break puts the long laminate name below the caption.
                    labelType.Text = labelParts[0] + ": \n" + strName;
                    labelParts = labelRemaining.Text.Split(':');
                    labelRemaining.Text = labelParts[0] + ": " + arLaminateInfo[5] + "%";

                    // The group boxes are enabled only for the modules still marked as present.
                    groupBox_lam1.Enabled = _printerProps.DeviceConfig.LaminationModule1;
                    groupBox_lam2.Enabled = _printerProps.DeviceConfig.LaminationModule2;
                    
                    break;
                }
            }
            // This runs after any non-empty reply, with or without the marker, so a module cleared
            // above can lead to the no-lamination reset.
            UpdateLaminatePresence();
        }

        /// <summary>
        /// Called from UpdateOptions, UpdateLaminateInfo and the lamination check box. When both
        /// module flags are off, it writes eLamThickness twice, and the false value is the last
        /// write.
        /// </summary>
        void UpdateLaminatePresence()
        {
            // This only acts when neither lamination module is present.
            if (!_printerProps.DeviceConfig.LaminationModule1 && !_printerProps.DeviceConfig.LaminationModule2)
            {
                _printerProps.RipConfig.SetPropValue(RipLamination.eLamThickness, true);
                _printerProps.RipConfig.SetPropValue(RipLamination.eLamThickness, false);
            }
        }
        
        /// <summary>
        /// Takes the firmware text after the success marker and stores it both as the Firmware
        /// detail and as DeviceConfig.FirmwareVersion. A reply without the marker leaves both
        /// unchanged.
        /// </summary>
        private void UpdateFwVersion(byte[] arInfo)
        {
            byte[] cmdSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    // As with the card count, the text starts six bytes past the success marker.
                    int start = i + 6 + cmdSuccess.Length;
                    int drop = 2;
                    // Two trailing bytes are always dropped, plus one more when the byte before
                    // them is a NUL. For example, "...V1.2\0" followed by two bytes gives "V1.2".
                    if (arInfo[arInfo.Length - (drop + 1)] == 0)
                    {
                        ++drop;
                    }
                    DetailDescription[ConfigDetails.Firmware] = Encoding.ASCII.GetString(arInfo, start, arInfo.Length - (start + drop));
                    _printerProps.DeviceConfig.FirmwareVersion = DetailDescription[ConfigDetails.Firmware];
                    break;
                }
            }
        }

        /// <summary>
        /// Does the same extraction as UpdateFwVersion for the laminator firmware. It stores the
        /// result as the FirmwareLam detail and as DeviceConfig.FirmwareVersionLam.
        /// </summary>
        private void UpdateFwVersionLam(byte[] arInfo)
        {
            byte[] cmdSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    // The offset is the 18-byte marker plus the six-byte gap. For example, a
                    // marker at offset 0 gives start 24.
                    int start = i + 6 + cmdSuccess.Length;
                    int drop = 2;
                    if (arInfo[arInfo.Length - (drop + 1)] == 0)
                    {
                        ++drop;
                    }
                    DetailDescription[ConfigDetails.FirmwareLam] = Encoding.ASCII.GetString(arInfo, start, arInfo.Length - (start + drop));
                    _printerProps.DeviceConfig.FirmwareVersionLam = DetailDescription[ConfigDetails.FirmwareLam];
                    break;
                }
            }
        }

        /// <summary>
        /// Does the same extraction into the Model detail only, and changes nothing in
        /// DeviceConfig. A non-empty model also brings the Printer heading into RefreshDetailView.
        /// </summary>
        private void UpdateModelDescription(byte[] arInfo)
        {
            byte[] cmdSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    int start = i + 6 + cmdSuccess.Length;
                    int drop = 2;
                    if (arInfo[arInfo.Length - (drop + 1)] == 0)
                    {
                        ++drop;
                    }
                    DetailDescription[ConfigDetails.Model] = Encoding.ASCII.GetString(arInfo, start, arInfo.Length - (start + drop));
                    break;
                }
            }
        }

        /// <summary>
        /// Does the same extraction into the SerialNumber detail only.
        /// </summary>
        private void UpdateSerialNumber(byte[] arInfo)
        {
            byte[] cmdSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int i = 0; i < arInfo.Length; ++i)
            {
                if (arInfo.Skip(i).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
                {
                    int start = i + 6 + cmdSuccess.Length;
                    int drop = 2;
                    if (arInfo[arInfo.Length - (drop + 1)] == 0)
                    {
                        ++drop;
                    }
                    DetailDescription[ConfigDetails.SerialNumber] = Encoding.ASCII.GetString(arInfo, start, arInfo.Length - (start + drop));
                    break;
                }
            }
        }

        /// <summary>
        /// Asks the spooler for the level-6 driver record and formats its 64-bit driver version as
        /// four 16-bit parts separated by dots. The result is stored in both DetailDescription and
        /// DeviceConfig. It follows the usual two-call pattern: one call to learn the size, then
        /// one with a buffer of that size. A failed open, a failed call or a caught exception
        /// leaves both unchanged.
        /// </summary>
        private void UpdateDriverVersion()
        {
            IntPtr printerHandle;

            //Open printer handle and check for invalid handles.
            if (OpenPrinter(_printerProps.PrinterName, out printerHandle, IntPtr.Zero) == 0)
            {
                // On failure, the error code is read but not used, and the version stays empty.
                Marshal.GetLastWin32Error();
                return;
            }

            try
            {
                int pcbNeeded;
                // Level 6 selects DRIVER_INFO_6. With no buffer and a size of 0, this call only
                // fills in pcbNeeded.
                bool res = GetPrinterDriver(printerHandle, IntPtr.Zero, 6, IntPtr.Zero, 0, out pcbNeeded);
                // Read straight after the call, before any other interop call can overwrite the
                // last error.
                int error = Marshal.GetLastWin32Error();

                // 122 is ERROR_INSUFFICIENT_BUFFER. The first call passes no buffer only to learn
                // the size needed in pcbNeeded.
                if (res || error == 122) // insufficient buffer error, initial call
                {
                    if (pcbNeeded != 0)
                    {
                        // The buffer has exactly the reported size. The string pointers in the
                        // record point into it, so the structure is read before the buffer is
                        // freed.
                        IntPtr printerDriverMemoryHandle = Marshal.AllocHGlobal(pcbNeeded);
                        if (GetPrinterDriver(printerHandle, IntPtr.Zero, 6, printerDriverMemoryHandle, pcbNeeded, out pcbNeeded))
                        {
                            DRIVER_INFO_6 DriverInfo = (DRIVER_INFO_6)Marshal.PtrToStructure(printerDriverMemoryHandle, typeof(DRIVER_INFO_6));

                            // Decode the driver major, minor, build, and patch versions.
                            ulong driverVersionLS = DriverInfo.dwlDriverVersion;
                            int lowword = (int)driverVersionLS;
                            int hiword = (int)(driverVersionLS >> 32);
                            short ver_minor = (short)(hiword >> 16);
                            short ver_major = (short)(hiword & 0xffff);
                            short ver_build = (short)((lowword) >> 16);
                            short ver_patch = (short)(lowword & 0xffff);

                            // The string lists the parts from the highest 16 bits down to the
                            // lowest.
                            DetailDescription[ConfigDetails.DriverVersion] = ver_minor.ToString() + "." + ver_major.ToString() + "." + ver_build.ToString() + "." + ver_patch.ToString();
                            _printerProps.DeviceConfig.DriverVersion = DetailDescription[ConfigDetails.DriverVersion];
                        }
                        // This is freed whether or not the second call succeeded.
                        Marshal.FreeHGlobal(printerDriverMemoryHandle);
                    }
                }
            }
            catch (Exception) { }   // Don't fail for exceptions for now...

            // Reached after success, after a failed level-6 call and after a caught exception.
            // Only a failed open returns before this point.
            ClosePrinter(printerHandle);
        }

        #endregion printer installed configuration information update

        #region event handling

        /// <summary>
        /// Disables the button until the run's completion handler enables it again. If a query is
        /// already running, the click does nothing more, and the button waits for that run to
        /// finish.
        /// </summary>
        private void button_refresh_Click(object sender, EventArgs e)
        {
            button_refresh.Enabled = false;

            // After OnClose has cleared the worker, a refresh goes through InitializeView, which
            // builds and starts a new one.
            if (_workerThread == null)
            {
                // InitializeView finds no worker, so it reloads the check boxes and creates, wires
                // and starts a new worker.
                InitializeView(_printerProps);
            }
            else
            {
                if (_workerThread.IsBusy)
                    return;

                // Reset before the start, so the check-box handlers treat the control as busy.
                _threadEnded.Reset();
                _workerThread.RunWorkerAsync(new WorkerConfig { PrinterProps = _printerProps, CustomQueries = null });
            }
        }

        /// <summary>
        /// Writes the flipper flag to DeviceConfig. Clearing it also resets the RIP settings that
        /// depend on it. The main form's printer-setup page is refreshed only when no query is
        /// running.
        /// </summary>
        private void checkEdit_flipper_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.FlipperModule = checkEdit_flipper.Checked;
            if (!_printerProps.DeviceConfig.FlipperModule)
            {
                // Without a flipper, back-side rotation, card flipping, two-sided printing and
                // split ribbon are all turned off.
                _printerProps.RipConfig.SetPropValue(RipProps.eRotateBack, Convert.ToString(false));
                _printerProps.RipConfig.SetPropValue(RipProps.eFlipCard, Convert.ToString(false));
                _printerProps.RipConfig.SetPropValue(RipProps.eCardSides, Convert.ToString(false));
                _printerProps.SplitRibbon = false;
            }

            // WaitOne(0) returns true only when no query is running. Check-box changes caused by
            // InitOptions during a query therefore do not trigger a PrinterSetup refresh.
            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                // WaitOne(0) on a ManualResetEvent does not reset it, so this Set leaves the state
                // as it was.
                _threadEnded.Set();
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }

        /// <summary>
        /// Clearing the flattener also turns off card flattening in the RIP settings. The refresh
        /// rule is the same as for the flipper.
        /// </summary>
        private void checkEdit_flattener_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.Flattener = checkEdit_flattener.Checked;
            if (!_printerProps.DeviceConfig.Flattener)
            {
                _printerProps.RipConfig.SetPropValue(RipProps.eFlattenCard, Convert.ToString(false));
            }
            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                _threadEnded.Set();
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }

        /// <summary>
        /// Only the magnetic encoder flag changes. No dependent setting is touched.
        /// </summary>
        private void checkEdit_mag_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.MagneticEncoder = checkEdit_mag.Checked;

            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                _threadEnded.Set();
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }

        /// <summary>
        /// Sets only the iClass encoder flag from the smart-card box.
        /// </summary>
        private void checkEdit_smartCard_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.iClassEncoder = checkEdit_smartCard.Checked;

            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                _threadEnded.Set();
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }

        /// <summary>
        /// Sets both lamination flags from the one box, then runs UpdateLaminatePresence, which
        /// acts only when both flags are now off.
        /// </summary>
        private void checkEdit_lam_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.LaminationModule1 = Convert.ToBoolean(checkEdit_lam.Checked);
            _printerProps.DeviceConfig.LaminationModule2 = Convert.ToBoolean(checkEdit_lam.Checked);
            UpdateLaminatePresence();

            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                _threadEnded.Set();
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }

        /// <summary>
        /// Turning the dual hopper on leaves the hopper setting as it is. Only turning it off
        /// changes that setting.
        /// </summary>
        private void checkEdit_dualHopper_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.DualHopper = Convert.ToBoolean(checkEdit_dualHopper.Checked);
            if (_printerProps.DeviceConfig.DualHopper == false)
            {
                // Without a dual hopper, the input falls back to the first available hopper.
                _printerProps.RipConfig.SetPropValue(RipInputHopper.eFirstAvailable);
            }

            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                _threadEnded.Set();
                _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }
        }
        #endregion event handling

        /// <summary>
        /// Builds the full query list in the order it is sent: card count, film, firmware, model,
        /// ribbon and serial number. The three laminator queries are added when either module flag
        /// is set. In DoWork, this runs after UpdateOptions has applied the printer's options
        /// reply.
        /// </summary>
        private List<QueryType> GetDefaultQueries()
        {
            List<QueryType> queries = new List<QueryType> {
                            QueryType.CardCount,
                            QueryType.FilmInfo,
                            QueryType.FwVersion,
                            QueryType.Model,
                            QueryType.RibbonInfo,
                            QueryType.SerialNumber
            };

            // The laminator queries are added only when a lamination module is present.
            if (_printerProps.DeviceConfig.LaminationModule1 || _printerProps.DeviceConfig.LaminationModule2)
            {
                queries.Add(QueryType.FwVersionLam);
                queries.Add(QueryType.LamInfo1);
                queries.Add(QueryType.LamInfo2);
            }

            return queries;
        }

        /// <summary>
        /// Re-reads the ribbon after the main form changes its ribbon colour mode, so that
        /// UpdateRibbonInfo can apply the printer's ribbon when auto colour is on. DoWork still
        /// sends the options query first, so the installed options are re-read as well. With no
        /// worker, before the first InitializeView or after OnClose, nothing happens.
        /// </summary>
        private void OnRibbonColorChanged(object sender, EventArgs e)
        {
            if (_workerThread != null)
            {
                button_refresh.Enabled = false;

                // If a query is already running, the button stays disabled and this request is
                // dropped. The running query's completion enables the button again.
                if (_workerThread.IsBusy)
                    return;
                
                // Reset before the start, so option changes made while the ribbon query runs do
                // not refresh the printer-setup page.
                _threadEnded.Reset();
                _workerThread.RunWorkerAsync(new WorkerConfig
                                            { 
                                                PrinterProps = _printerProps, 
                                                CustomQueries = new List<QueryType>{ QueryType.RibbonInfo }
                                             });
            }
        }

        /// <summary>
        /// Returns nonzero on success, and UpdateDriverVersion treats 0 as failure. On Windows,
        /// CharSet.Auto resolves to the Unicode entry point.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern int ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// The managed layout of the spooler's level-6 driver record. Field order and types must
        /// match the native structure for PtrToStructure to place dwlDriverVersion correctly. Only
        /// dwlDriverVersion is read in this file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct DRIVER_INFO_6
        {
            public uint cVersion;
            [MarshalAs(UnmanagedType.LPTStr)] public String pName;
            /// <summary>
            /// With no MarshalAs, this string uses the structure's CharSet.Auto default, which
            /// matches the LPTStr fields around it.
            /// </summary>
            public string pEnvironment;
            [MarshalAs(UnmanagedType.LPTStr)] public String pDriverPath;
            [MarshalAs(UnmanagedType.LPTStr)] public String pDataFile;
            [MarshalAs(UnmanagedType.LPTStr)] public String pConfigFile;
            [MarshalAs(UnmanagedType.LPTStr)] public String pHelpFile;
            [MarshalAs(UnmanagedType.LPTStr)] public String pDependentFiles;
            [MarshalAs(UnmanagedType.LPTStr)] public String pMonitorName;
            [MarshalAs(UnmanagedType.LPTStr)] public String pDefaultDataType;
            [MarshalAs(UnmanagedType.LPTStr)] public String pszzPreviousNames;

            /// <summary>
            /// The driver date is not used here. It sits between the string pointers and the
            /// version field.
            /// </summary>
            public System.Runtime.InteropServices.ComTypes.FILETIME ftDriverDate;
            /// <summary>
            /// The packed version: four 16-bit parts, which UpdateDriverVersion decodes.
            /// </summary>
            public ulong dwlDriverVersion;
            [MarshalAs(UnmanagedType.LPTStr)] public String pszMfgName;
            [MarshalAs(UnmanagedType.LPTStr)] public String pszOEMUrl;
            [MarshalAs(UnmanagedType.LPTStr)] public String pszHardwareID;
            [MarshalAs(UnmanagedType.LPTStr)] public String pszProvider;
        }
        /// <summary>
        /// Returns true when the buffer was large enough. With cbBuf set to 0 it fails and reports
        /// the size needed through cbNeeded, as UpdateDriverVersion relies on.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool GetPrinterDriver(
            IntPtr hPrinter,
            IntPtr pEnvironment,
            int dwLevel,
            IntPtr pDriverInfo,
            int cbBuf,
            out int cbNeeded);
    }
}
