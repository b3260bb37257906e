/*
 * Shows a card printer's configuration and status: media and laminate tabs, module check boxes,
 * and a read-only rich-text details pane. InitializeView reads card type, card size, hopper,
 * ribbon mode, flip, password, encryption and driver version from the RIP and device configuration
 * into DetailDescription, then rebuilds the pane. On its first call it also starts a
 * BackgroundWorker that sends seven printer queries in a fixed order and hands each reply, tagged
 * by QueryType, to a parser that fills DetailDescription, the media labels or DeviceConfig.
 * _threadEnded is reset before every run and set when DoWork ends; OnClose waits on it and the
 * check-box handlers read it. A cancelled run records a no-connection note and re-enters
 * InitializeView, while a finished run asks the main form to update its views.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using System.Collections.Generic;
using DriverUI.dvm;
using DriverUI.frm.Properties;

namespace DriverUI.frm.PrinterControls
{
    public partial class Configuration : XtraUserControl, IPrinterControl
    {
        /// <summary>
        /// One text per ConfigDetails item; an empty string means RefreshDetailView leaves that
        /// line out. The constructor seeds every key, so indexer reads never miss a key.
        /// </summary>
        public ConcurrentDictionary<ConfigDetails, string> DetailDescription { get; set; }

        /// <summary>
        /// Manual-reset event that starts signaled, so before the first run the check-box handlers
        /// treat the worker as finished; it is reset just before each RunWorkerAsync and set at the
        /// end of DoWork.
        /// </summary>
        private EventWaitHandle _threadEnded = new EventWaitHandle(true, EventResetMode.ManualReset);
        /// <summary>
        /// Marker searched for in the raw query replies; the card count, options, firmware, model
        /// and serial parsers all locate their payload relative to it.
        /// </summary>
        private readonly string _cmdSuccess = "USR_CMD_SUCCESSFUL";
        /// <summary>
        /// Supplies the menu captions shown in the details pane and the UpdateView calls made after
        /// a run or a module change.
        /// </summary>
        private MainForm _mainForm = null;
        /// <summary>
        /// Shared by the UI thread and the reply parsers; the same object is passed to the worker
        /// as its argument, and the parsers write module flags, ribbon ID and firmware version into
        /// its DeviceConfig.
        /// </summary>
        private PrinterProperties _printerProps;
        /// <summary>
        /// Null until the first InitializeView and again after OnClose; that null check decides
        /// whether InitializeView and the refresh button create a new worker or reuse the existing
        /// one.
        /// </summary>
        private BackgroundWorker _workerThread;

        #region Construction


        //private constructor to prevent none argument construction.
        private Configuration()
        {
        }   // empty constructor 

        /// <summary>
        /// constructor with arguments.
        /// </summary>
        /// <param name="mainform"></param>
        public Configuration(MainForm mainform)
        {
            // Must run first, because everything below touches controls it creates.
            this.InitializeComponent();

            // Every item from 0 up to ConfigDetails.Count is added with an empty value, which
            // relies on the enum values being contiguous from zero; a gap would leave a key
            // missing and the indexer reads in RefreshDetailView would throw.
            DetailDescription = new ConcurrentDictionary<ConfigDetails, string>();
            for (int ix = 0; ix < (int)ConfigDetails.Count; ix++)
                DetailDescription.GetOrAdd((ConfigDetails)ix, "");
            // Each rebuild of the details pane changes its RTF, so the main form's handler runs
            // every time RefreshDetailView or AddLabel writes to it.
            this.richEdit_details.RtfTextChanged += new EventHandler(mainform.richEdit_details_RtfTextChanged);
            // Stored after the event wiring; nothing in the constructor reads it, but
            // InitializeView and the handlers need it.
            _mainForm = mainform;

        }   // public Configuration(MainForm mainform)

        #endregion // construction 


        #region Required Methods

        /// <summary>
        /// Initialize the view and the printer details, show/hide modules.
        /// </summary>
        /// <param name="printerProps"></param>
        /// <returns></returns>
        public bool InitializeView(PrinterProperties printerProps)
        {
            // Reused below for the card type name and then for the card side and cipher strings.
            string strValue = "";
            // Kept in a field because the reply parsers and check-box handlers work on this same
            // object after this call returns.
            this._printerProps = printerProps;  // save it to be used for returning the custom size.

            // Only the first call, or the first after OnClose cleared the worker, queries the
            // printer; later calls, including the one from RunWorkerCompleted after a cancelled
            // run, just redraw from stored values.
            if (this._workerThread == null)
            {
                // get the default options from the pjl query.
                InitOptions();

                // Start the queries on a thread 
                this._workerThread = new BackgroundWorker();
                // Must be true, otherwise the ReportProgress calls in DoWork throw.
                this._workerThread.WorkerReportsProgress = true;
                // Must be true for CancelAsync in OnClose to set CancellationPending, which DoWork
                // checks between queries.
                this._workerThread.WorkerSupportsCancellation = true;
                this._workerThread.DoWork += new DoWorkEventHandler(workerThread_DoWork);
                this._workerThread.ProgressChanged += new ProgressChangedEventHandler(workerThread_ProgressChanged);
                this._workerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerThread_RunWorkerCompleted);
                // mannual reset must be done before starting the thread.
                this._threadEnded.Reset();
                // Stays disabled until RunWorkerCompleted or OnClose re-enables it, so the click
                // handler cannot restart a worker that is still running.
                this.button_refresh.Enabled = false;
                // The properties object travels to DoWork as e.Argument; the queries use its
                // PrinterName.
                this._workerThread.RunWorkerAsync(printerProps);
            }   // if (this._workerThread == null)

            // The laminate tab follows the device configuration, which UpdateOptions may change
            // later from the printer's options reply.
            this.tabPage_laminate.PageVisible = printerProps.DeviceConfig.LaminationModule;

            // Card Type
            RipCardType eCardType = RipCardType.Unknown;
            // If the card type cannot be read, the label keeps its existing text.
            if (_printerProps.RipConfig.GetPropValue(ref eCardType))
            {
                strValue = "";
                // Card types not listed here leave the value empty, so the label shows only its
                // caption and colon.
                switch (eCardType)
                {
                    case RipCardType.ULTRACARD:
                        strValue = Resources.CardGarderioUltraCard;
                        break;
                    case RipCardType.ULTRACARD_PC:
                        strValue = Resources.CardGarderioUltraCardPC;
                        break;
                    case RipCardType.ULTRACARD_PLUS:
                        strValue = Resources.CardGarderioUltraCardPremium;
                        break;
                    case RipCardType.Smart_Composite:
                        strValue = Resources.CardHIDTechCardComposite;
                        break;
                    case RipCardType.Smart_PVC:
                        strValue = Resources.CardHIDTechCardPVC;
                        break;
                }
                // Keeps the designer caption up to the first colon and puts the value on its own
                // indented line; for example "Card Type: X" becomes "Card Type: " plus a newline
                // and two spaces before the new name, and repeated calls do not stack values.
                this.label_cardType.Text = this.label_cardType.Text.Split(new char[] { ':' })[0] + ": "
                            + Environment.NewLine + "  " + strValue;
            }   // if (_printerProps.RipConfig.GetPropValue(ref eCardType))

            // Custom Card size
            RipForms eForms = RipForms.Forms_Unknown;
            // The return value is ignored; on failure eForms stays Forms_Unknown and falls to the
            // CR80 case below.
            _printerProps.RipConfig.GetPropValue(ref eForms);
            string strPageSize = "";
            // Only Forms_CUSTOM gets the custom name; CR80 and every other value, including
            // unknown, show the CR80 name.
            switch (eForms)
            {
                case RipForms.Forms_CUSTOM:
                    strPageSize = Resources.FormCustom;
                    break;
                case RipForms.Forms_CR80:
                default:
                    strPageSize = Resources.FormCR80;
                    break;
            }   // switch (eForms)

            string strHeight = "";
            string strWidth = "";
            // Both dimensions must be readable for the size label to change; each is parsed with
            // Convert.ToInt32, so a non-numeric value throws here.
            if (_printerProps.RipConfig.GetPropValue(RipProps.RIP_prop_CPHeight, ref strHeight) &&
                _printerProps.RipConfig.GetPropValue(RipProps.RIP_prop_CPWidth, ref strWidth))
            {
                // The unit follows the current Windows region, not the form setting.
                if (System.Globalization.RegionInfo.CurrentRegion.IsMetric)
                {
                    // Width comes before height; both are converted by
                    // PageSetup.MiconsToMillimeters and printed with default formatting.
                    this.label_cardSize.Text = this.label_cardSize.Text.Split(new char[] { ':' })[0] + ": " 
                        + strPageSize + " ("+
                        Dialogs.PageSetup.MiconsToMillimeters(Convert.ToInt32(strWidth)).ToString() + " x " +
                        Dialogs.PageSetup.MiconsToMillimeters(Convert.ToInt32(strHeight)).ToString() + " mm)";
                }
                else
                {
                    // The "##.###" format keeps at most three decimals and drops a leading zero,
                    // so 2.125 prints as "2.125" and 0.5 prints as ".5"; the inch mark follows
                    // each number.
                    this.label_cardSize.Text = this.label_cardSize.Text.Split(new char[] { ':' })[0] + ": " 
                        + strPageSize + " ("+
                        Dialogs.PageSetup.MiconsToInches(Convert.ToInt32(strWidth)).ToString("##.###") + "\" x " +
                        Dialogs.PageSetup.MiconsToInches(Convert.ToInt32(strHeight)).ToString("##.###") + "\")";
                }
            }   // if (_printerProps.RipConfig.GetPropValue(RipProps.RIP_prop_CPHeight, ref strHeight) ...

            // Stays InputHopper_Unknown when the printer has no dual hopper, which maps to the
            // default case and an empty text, so RefreshDetailView omits the hopper line.
            RipInputHopper eHopper = RipInputHopper.InputHopper_Unknown;
            if (_printerProps.DeviceConfig.DualHopper)
              _printerProps.RipConfig.GetPropValue(ref eHopper);
            // Each known hopper choice maps to its resource text; anything else clears the entry.
            switch (eHopper)
            {
                case RipInputHopper.InputHopper_FirstAvailable:
                    DetailDescription[ConfigDetails.InputHopper] = Resources.FirstAvailable;
                    break;
                case RipInputHopper.InputHopper_Top:
                    DetailDescription[ConfigDetails.InputHopper] = Resources.Top;
                    break;
                case RipInputHopper.InputHopper_Bottom:
                    DetailDescription[ConfigDetails.InputHopper] = Resources.Bottom;
                    break;
                default:
                    DetailDescription[ConfigDetails.InputHopper] = "";
                    break;
            }   // switch (eHopper)

            // When both flags are set, the split-ribbon caption wins over the auto-color caption.
            if (printerProps.AutoColor || printerProps.SplitRibbon)
            {
                DetailDescription[ConfigDetails.Ribbon] = printerProps.SplitRibbon
                    ? _mainForm.barCheckItem_autoSplit.Caption : _mainForm.barCheckItem_autoColor.Caption;
            }
            else
            {
                // Neither automatic mode is on, so the manual-color menu caption is shown.
                DetailDescription[ConfigDetails.Ribbon] = _mainForm.barCheckItem_manualColor.Caption;
            }   // if (printerProps.AutoColor || printerProps.SplitRibbon) 

            // Cleared first so a card side that is now off removes the line left from an earlier
            // call.
            DetailDescription[ConfigDetails.FlipCard] = "";
            // Convert.ToBoolean accepts only "True" or "False" in any case; any other non-empty
            // text throws, and the check short-circuits when the property cannot be read.
            if (printerProps.RipConfig.GetPropValue(RipProps.RIP_prop_CardSide, ref strValue) &&
                Convert.ToBoolean(strValue))
            {
                // The stored text is only tested for being non-empty; RefreshDetailView shows the
                // main form's flip-card caption, not this value.
                DetailDescription[ConfigDetails.FlipCard] = strValue;
            }   // if (printerProps.RipConfig.GetPropValue(RipProps.RIP_prop_CardSide, ref strValue))

            // An empty string here hides the password line in the details pane.
            DetailDescription[ConfigDetails.Password] = _printerProps.DeviceConfig.Password ? Resources.Enabled : "";
            // Reset before the check for the same reason as the flip-card entry: a cipher that was
            // turned off must drop its line.
            DetailDescription[ConfigDetails.Encryption] = "";
            if (_printerProps.RipConfig.GetPropValue(RipProps.RIP_prop_Cipher, ref strValue) &&
                Convert.ToBoolean(strValue))
            {
                DetailDescription[ConfigDetails.Encryption] = Resources.Enabled;
            }   // if (printerProps.RipConfig.GetPropValue(RipProps.RIP_prop_Cipher, ref strValue))

            // Takes whatever version the device configuration already holds, which may be empty on
            // first use.
            DetailDescription[ConfigDetails.DriverVersion] = printerProps.DeviceConfig.DriverVersion;
            if (DetailDescription[ConfigDetails.DriverVersion].Length == 0)
            {
                // Asks the spooler for the installed driver version; on success it also stores the
                // text in DeviceConfig, so later calls skip the spooler.
                UpdateDriverVersion();
            }
            // Runs before any reply arrives, so the first pass shows only the driver section; the
            // printer values appear once a later call redraws from DetailDescription.
            this.RefreshDetailView();   // now we start refreshing as the information are recieved.

            // Every path returns true; failures to read a property only leave the matching label
            // or entry unchanged or empty.
            return true;

        }   // public bool InitializeView(PrinterProperties printerProps)

        /// <summary>
        /// set the module check boxes from the device configuration.
        /// </summary>
        private void InitOptions()
        {
            // Setting Checked raises the CheckedChanged handlers below, which write DeviceConfig
            // and RIP properties, so the dirty flag is saved here and restored afterwards.
            bool bDirty = _printerProps.IsDirty;
            // The smart-card box below is bound to iClassEncoder, not to ContactEncoder.
            this.checkEdit_flipper.Checked = _printerProps.DeviceConfig.FlipperModule;
            this.checkEdit_mag.Checked = _printerProps.DeviceConfig.MagneticEncoder;
            this.checkEdit_smartCard.Checked = _printerProps.DeviceConfig.iClassEncoder;
            this.checkEdit_flattener.Checked = _printerProps.DeviceConfig.Flattener;
            _printerProps.IsDirty = bDirty;    // setting the check boxes must not mark the properties dirty.
        }   // private void InitOptions()

        /// <summary>
        /// close the thread, if it's still running.
        /// </summary>
        public void OnClose(object sender, System.EventArgs e)
        {
            // Nothing to stop when no run was ever started or the control was already closed.
            if (_workerThread != null)
            {
                // Handlers are detached first so no reply or completion touches the control after
                // it closes; the DoWork handler stays on the discarded worker.
                this._workerThread.ProgressChanged -= new ProgressChangedEventHandler(workerThread_ProgressChanged);
                this._workerThread.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(workerThread_RunWorkerCompleted);
                // Only sets CancellationPending; DoWork checks it between queries, so a query
                // already in progress still runs to its end.
                this._workerThread.CancelAsync();
                // Waits at most five seconds for DoWork to set the event; the result is ignored
                // and the worker is dropped either way.
                this._threadEnded.WaitOne(5000);
                // Clearing the field makes the next InitializeView or refresh click build and
                // start a new worker.
                this._workerThread = null;
                // Re-enabled here because RunWorkerCompleted, now detached, will not do it.
                this.button_refresh.Enabled = true;
            }   // if (_workerThread != null)
        }   //  public void OnClose(object sender, System.EventArgs e)

        #endregion  // Required fuctions.

        /// <summary>
        /// fill rictext with updated info.
        /// </summary>
        public void RefreshDetailView()
        {
            // Rebuilds the pane from scratch on every call, so repeated calls never append
            // duplicate lines.
            this.richEdit_details.Text = "";
            // Title at 11 points, bold; the erase flag clears the text again inside AddLabel
            // before inserting.
            this.AddLabel(Resources.Details, 11, true, true);
            // An empty 8-point label yields a blank line between the title and the driver heading.
            this.AddLabel("", 8);
            this.AddLabel(Resources.Driver + ":", 8, true);

            string strValue = "";
            // Lines come out in ConfigDetails order, so that enum's order sets the layout of the
            // pane; entries with empty text are skipped.
            for (int ix = 0; ix < (int)ConfigDetails.Count; ix++)
            {
                bool bAdd = false;
                switch ((ConfigDetails)ix)
                {
                    case ConfigDetails.DriverVersion:
                        if (DetailDescription[ConfigDetails.DriverVersion].Length > 0)
                        {
                            strValue = Resources.Version + ": " + DetailDescription[ConfigDetails.DriverVersion];
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.Encryption:
                        if (DetailDescription[ConfigDetails.Encryption].Length > 0)
                        {
                            strValue = Resources.PrintJobEncryption + ": " + DetailDescription[ConfigDetails.Encryption];
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.InputHopper:
                        if (DetailDescription[ConfigDetails.InputHopper].Length > 0)
                        {
                            strValue = Resources.InputHopper + ": " + DetailDescription[ConfigDetails.InputHopper];
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.Ribbon:
                        if (DetailDescription[ConfigDetails.Ribbon].Length > 0)
                        {
                            // Shows the ribbon-mode caption chosen in InitializeView from the main
                            // form's menu items.
                            strValue = Resources.Ribbon+ ": "+ DetailDescription[ConfigDetails.Ribbon];
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.FlipCard:
                        if (DetailDescription[ConfigDetails.FlipCard].Length > 0)
                        {
                            // Only the non-empty test uses the stored value; the text shown is the
                            // main form's current flip-card caption.
                            strValue = Resources.Mode + ": " + _mainForm.barCheckItem_flipCard.Caption;
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.Password:
                        if (DetailDescription[ConfigDetails.Password].Length > 0)
                        {
                            strValue = Resources.Password + ": " + DetailDescription[ConfigDetails.Password];
                            bAdd = true;
                        }
                        break;
                    // A non-empty model also writes a bold "Printer:" heading first, so the
                    // printer values that follow in enum order sit under it; an empty model leaves
                    // the heading out.
                    case ConfigDetails.Model:
                        if (DetailDescription[ConfigDetails.Model].Length > 0)
                        {
                            strValue = Resources.Printer + ":";
                            this.AddLabel(strValue, 8, true);
                            strValue = Resources.Model + ": " + DetailDescription[ConfigDetails.Model];
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.SerialNumber:
                        if (DetailDescription[ConfigDetails.SerialNumber].Length > 0)
                        {
                            strValue = Resources.SerialNumber + ": " + DetailDescription[ConfigDetails.SerialNumber];
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.Firmware:
                        if (DetailDescription[ConfigDetails.Firmware].Length > 0)
                        {
                            strValue = Resources.Firmware + ": " + DetailDescription[ConfigDetails.Firmware];
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.CardCount:
                        if (DetailDescription[ConfigDetails.CardCount].Length > 0)
                        {
                            // Resources.CardCount is a format string whose {0} takes the count
                            // text that UpdateCardCount stored.
                            strValue = String.Format(Resources.CardCount, DetailDescription[ConfigDetails.CardCount]);
                            bAdd = true;
                        }
                        break;
                    case ConfigDetails.Note:
                        if (DetailDescription[ConfigDetails.Note].Length > 0)
                        {
                            // The note starts with a newline for spacing and is written in red
                            // without the four-space indent, so it is added here and bAdd stays
                            // false.
                            strValue = "\n" + Resources.Note + ": " + DetailDescription[ConfigDetails.Note];
                            this.AddLabel(strValue, 8, false, false, Color.Red);
                            bAdd = false;
                        }
                        break;
                }   // switch ((ConfigDetails)ix)
                // Every ordinary line is indented by four spaces at 8 points; strValue is only
                // read when a case set bAdd.
                if (bAdd)
                    this.AddLabel("    " + strValue, 8);

            }   // for (int ix = 0; ix < (int)ConfigDetails.Count; ix++)
        }   // public void RefreshDetailView()

        /// <summary>
        /// Add a background label to the details on media tab.
        /// </summary>
        public void AddLabel(string strLabel, int fontSize, bool bBold = false, bool bErasePrev = false, Color clr = new Color())
        {
            // Resets the default size to the control's own font size so inserted text does not
            // inherit the size of the last formatted label.
            this.richEdit_details.Document.DefaultCharacterProperties.FontSize = this.richEdit_details.Font.Size;
            // do we need to erase the previous label?
            if (bErasePrev)
                this.richEdit_details.Text = "";
            //temporarily save the length, position, before inserting new label
            var length = this.richEdit_details.Document.CaretPosition.ToInt();
            // The range formatted below covers only the label itself, not the newline appended
            // after it.
            var strLength = strLabel.Length;

            this.richEdit_details.Document.DefaultCharacterProperties.FontSize = this.richEdit_details.Font.Size;
            // Text is inserted at the caret, whose offset was recorded just above, so that offset
            // marks the start of the new label.
            this.richEdit_details.Document.InsertText(this.richEdit_details.Document.CaretPosition, strLabel);
            // The newline is appended outside the formatted range and keeps the default character
            // properties.
            this.richEdit_details.Document.AppendText(Environment.NewLine);

            // fancy new label and highlight
            //Find the newly inserted string
            var textRange = this.richEdit_details.Document.CreateRange(
                this.richEdit_details.Document.CreatePosition(length), strLength);
            //begin updating text formatting
            var docTextStyle = this.richEdit_details.Document.BeginUpdateCharacters(textRange);
            //set font size and background color
            docTextStyle.FontSize = fontSize;
            // Size, weight and color apply only to the range just inserted; earlier lines keep
            // their own formatting.
            docTextStyle.Bold = bBold;
            // Callers that omit the color pass a default Color value, which is Color.Empty.
            docTextStyle.ForeColor = clr;
            //end updating the formatting
            this.richEdit_details.Document.EndUpdateCharacters(docTextStyle);
            
        }   // public void AddLabel(strLabel)
        /// <summary>
        /// Simpler overload with fixed sizes: 10-point bold for a header, otherwise 8-point
        /// regular, and a header gets an extra blank line after it. Calls with an int size, as in
        /// RefreshDetailView, bind to the other overload.
        /// </summary>
        public void AddLabel(string strLabel, bool bHeader = false)
        {
            // Same pattern as the other overload: record the caret offset, insert, then format
            // exactly that span.
            var length = this.richEdit_details.Document.CaretPosition.ToInt();
            var strLength = strLabel.Length;
            this.richEdit_details.Document.InsertText(this.richEdit_details.Document.CaretPosition, strLabel);

            // fancy new label and highlight
            //Find the newly inserted string
            var textRange = this.richEdit_details.Document.CreateRange(
                this.richEdit_details.Document.CreatePosition(length), strLength);
            //begin updating text formatting
            var docTextStyle = this.richEdit_details.Document.BeginUpdateCharacters(textRange);
            //set font size and background color
            docTextStyle.FontSize = bHeader ? 10 : 8;
            // Non-header text is set to regular weight explicitly, so it does not stay bold after
            // a header.
            docTextStyle.Bold = bHeader ? true : false;
            //end updating the formatting
            this.richEdit_details.Document.EndUpdateCharacters(docTextStyle);

            // Unlike the other overload, the newline is appended after formatting, and no default
            // size is reset first.
            this.richEdit_details.Document.AppendText(Environment.NewLine);
            if (bHeader)
                this.richEdit_details.Document.AppendText(Environment.NewLine);
        }   // public void AddLabel(strLabel)

        #region Thread Functions

        // Worker thread, delays the showing of confirmation form.
        // Start the pjl queries.
        void workerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread and touches no controls; each reply goes back through
            // ReportProgress and is parsed in the ProgressChanged handler.
            var backgroundWorker = sender as BackgroundWorker;
            // A missing or wrong-typed argument skips every query, but the ended event is still
            // set below.
            var printerProps = e.Argument as PrinterProperties;
            // Each query's raw reply bytes are sent with ReportProgress as UserState, tagged by
            // QueryType through the progress-percentage slot.
            byte[] arInfo = null;

            if (printerProps != null)
            {
                // CardCount query
                if (!e.Cancel && !backgroundWorker.CancellationPending)
                {
                    // An empty reply is treated as no connection: setting e.Cancel skips every
                    // later query and makes RunWorkerCompleted see Cancelled.
                    arInfo = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.CardCount_cmd);
                    if (arInfo.Length > 0)
                        backgroundWorker.ReportProgress((int)QueryType.CardCount, arInfo);
                    else
                        e.Cancel = true;
                }   // if (!e.Cancel)
 
                // SerialNumber query
                if (!e.Cancel && !backgroundWorker.CancellationPending)
                {
                    // Sent only if the card count query returned data and no cancellation was
                    // requested; the same gate guards each query below.
                    arInfo = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.SerialNumber_cmd);
                    if (arInfo.Length > 0)
                        backgroundWorker.ReportProgress((int)QueryType.SerialNumber, arInfo);
                    else
                        e.Cancel = true;
                }   // if (!e.Cancel)
 
               // Model Description query
                if (!e.Cancel && !backgroundWorker.CancellationPending)
                {
                    arInfo = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.Model_cmd);
                    if (arInfo.Length > 0)
                        backgroundWorker.ReportProgress((int)QueryType.Model, arInfo);
                    else
                        e.Cancel = true;
                }   // if (!e.Cancel)

                // FW query
                if (!e.Cancel && !backgroundWorker.CancellationPending)
                {
                    arInfo = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.FwVersion_cmd);
                    if (arInfo.Length > 0)
                        backgroundWorker.ReportProgress((int)QueryType.FwVersion, arInfo);
                    else
                        e.Cancel = true;
                }   // if (!e.Cancel)

                // Options query
                if (!e.Cancel && !backgroundWorker.CancellationPending)
                {
                    // The options reply changes DeviceConfig module flags and the check boxes
                    // through UpdateOptions.
                    arInfo = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.Options_cmd);
                    if (arInfo.Length > 0)
                        backgroundWorker.ReportProgress((int)QueryType.Options, arInfo);
                    else
                        e.Cancel = true;
                }   // if (!e.Cancel)

                // ribbon info query
                if (!e.Cancel && !backgroundWorker.CancellationPending)
                {
                    // Unlike the first five queries, an empty ribbon reply does not cancel the
                    // run; it is still reported so UpdateRibbonInfo can show "none".
                    arInfo = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.RibbonInfo_cmd);
                    backgroundWorker.ReportProgress((int)QueryType.RibbonInfo, arInfo); // report in case of empty
                }

                // film info query
                if (!e.Cancel && !backgroundWorker.CancellationPending)
                {
                    // Film is handled like ribbon: an empty reply is reported so UpdateFilmInfo
                    // can show "none", and it is the last query.
                    arInfo = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.FilmInfo_cmd);
                    backgroundWorker.ReportProgress((int)QueryType.FilmInfo, arInfo);   // report in case of empty
                }
            }   // if (printerProps != null)
            // Signals OnClose, and the check-box handlers' WaitOne(0) test, that this run has
            // stopped querying, whether it finished, was cancelled or had no argument.
            this._threadEnded.Set();   // set the thread ended event.
        }   // void workerThread_DoWork(object sender, DoWorkEventArgs e)

        /// <summary>
        /// update the view once the thread is done quering.
        /// </summary>
        void workerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enabled on every outcome, so the user can retry after a failed connection.
            this.button_refresh.Enabled = true;

            // True when DoWork set e.Cancel after an empty reply; cancellation through CancelAsync
            // never reaches here, because OnClose detaches this handler first.
            if (e.Cancelled)
            {
                // The note is set before the redraw, so RefreshDetailView shows it in red at the
                // end of the pane.
                this.DetailDescription[ConfigDetails.Note] = Resources.NoPrinterConnection;
                // The worker field is not null here, so this call only redraws from stored values
                // and does not start another run.
                InitializeView(_printerProps);
                return;
            }
            else
            {
                // Clears a note left by an earlier failed attempt.
                this.DetailDescription[ConfigDetails.Note] = "";
            }

            // to get the emulation
            _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            // Both main form views are refreshed after every successful run, using the module
            // flags the options reply may have changed.
            _mainForm.UpdateView(MainForm.PrinterControl.BasicSetup);

        }   // private void workerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)

        /// <summary>
        /// call the progress routins.
        /// </summary>
        void workerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Called once for each ReportProgress in DoWork; the tag is read from
            // ProgressPercentage and the reply from UserState.
            byte[] arInfo = e.UserState as byte[];
            // A null reply is ignored, while an empty array still reaches the ribbon and film
            // parsers, which treat it as no media.
            if (arInfo == null)
                return;

            switch ((QueryType)e.ProgressPercentage)
            {
            // Each parser updates DetailDescription, DeviceConfig or the media labels; none
            // redraws the details pane itself.
            case QueryType.CardCount:
                UpdateCardCount(arInfo);
                break;
            case QueryType.FilmInfo:
                UpdateFilmInfo(arInfo);
                break;
            case QueryType.FwVersion:
                UpdateFwVersion(arInfo);
                break;
            // No parser exists for this tag, and DoWork never sends it.
            case QueryType.LamInfo:
                break;
            case QueryType.Model:
                UpdateModelDescription(arInfo);
                break;
            case QueryType.Options:
                UpdateOptions(arInfo);
                break;
            case QueryType.RibbonInfo:
                UpdateRibbonInfo(arInfo);
                break;
            case QueryType.SerialNumber:
                UpdateSerialNumber(arInfo);
                break;
            }   // switch ((QueryType)e.ProgressPercentage)
        }   // private void workerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)

        /// <summary>
        /// Card Count information
        /// </summary>
        /// <param name="arInfo">printer's queried information</param>
        private void UpdateCardCount(byte[] arInfo)
        {
            // The card count parser, like the other marker parsers, scans every start position
            // with Skip/Take/SequenceEqual and acts only on the first match; without a match
            // nothing changes.
            byte[] arToken = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int ix = 0; ix < arInfo.Length; ix++)
            {
                if ((arInfo.Skip(ix).Take(arToken.Length)).SequenceEqual(arToken))
                {
                    // The marker is 18 bytes, so a marker at index 10 puts the count at offset 10
                    // + 4 + 2 + 18 = 34, and bytes 34 through 37 are read as a 32-bit integer in
                    // the machine's byte order.
                    int iOffSet = ix + 4 + 2 + arToken.Length;
                    this.DetailDescription[ConfigDetails.CardCount] = BitConverter.ToInt32(arInfo, iOffSet).ToString();
                    break;
                }   // if (token matches)
            }   // for (int ix = 0; ix < arInfo.Length; ix++)
        }   // private void UpdateCardCount(byte[] arInfo)

        /// <summary>
        /// Options information
        /// </summary>
        /// <param name="arInfo">printer's queried information</param>
        private void UpdateOptions(byte[] arInfo)
        {
            // Parses the options reply into DeviceConfig module flags and then resyncs the check
            // boxes.
            byte[] arToken = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int ix = 0; ix < arInfo.Length; ix++)
            {
                if ((arInfo.Skip(ix).Take(arToken.Length)).SequenceEqual(arToken))
                {
                    // The payload starts six bytes past the end of the marker and stops two bytes
                    // before the end of the reply.
                    int iOffSet = ix + 6 + arToken.Length;
                    string strToken = System.Text.Encoding.ASCII.GetString(arInfo, iOffSet, arInfo.Length - (iOffSet + 2));
                    // Drops everything from the last semicolon on; the payload must contain at
                    // least one semicolon, since Remove(-1) throws.
                    strToken = strToken.Remove(strToken.LastIndexOf(';'));

                    // Each item is "KEY:VALUE"; for "LM:1;FL:0;" the text becomes "LM:1;FL:0", so
                    // LaminationModule turns true and FlipperModule false.
                    var tokens = strToken.Split(';');
                    foreach (var token in tokens)
                    {
                        var keyValue = token.Split(':');
                        switch (keyValue[0])
                        {
                            case "LM":  // lamination module
                                // Only the exact value "1" turns a module on; any other value
                                // turns it off, and keys not listed below are ignored.
                                this._printerProps.DeviceConfig.LaminationModule = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "FL":  // flipper module
                                this._printerProps.DeviceConfig.FlipperModule = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "MG":  // magnetic module
                                this._printerProps.DeviceConfig.MagneticEncoder = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "PE":  // password enable 
                                this._printerProps.DeviceConfig.Password = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "SC":  // smart card module
                                this._printerProps.DeviceConfig.ContactEncoder = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "MF":  // Mifare module
                                this._printerProps.DeviceConfig.MifareEncoder = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "HD":  // proximity module
                                this._printerProps.DeviceConfig.ProximityEncoder = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "IC":  // iClass module
                                this._printerProps.DeviceConfig.iClassEncoder = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "FT":  // Laminator flattener
                                this._printerProps.DeviceConfig.Flattener = ("1" == keyValue[1]) ? true : false;
                                break;
                            case "DH":  // Dual Hopper
                                this._printerProps.DeviceConfig.DualHopper = ("1" == keyValue[1]) ? true : false;
                                break;
                        }   // switch (keyValue[0])
                    }   // foreach (var token in tokens)

                    // Pushes the new flags into the check boxes while keeping the dirty flag.
                    // During a run the ended event is reset, so the handlers this fires skip their
                    // main form update.
                    InitOptions();
                    break;
                }   // if (token matches)
            }   // for (int ix = 0; ix < arInfo.Length; ix++)
        }   // private void UpdateOptions(byte[] arInfo)

        /// <summary>
        /// Update the ribbon query's information
        /// </summary>
        /// <param name="arInfo">printer queried ribbon information</param>
        private void UpdateRibbonInfo(byte[] arInfo)
        {
            // No reply means no ribbon: the type shows the none text, and the remaining and
            // reorder labels keep only their captions.
            if (arInfo == null || arInfo.Length == 0)
            {
                this.label_ribbonType.Text = this.label_ribbonType.Text.Split(new char[] { ':' })[0] + ": " 
                    + Resources.RibbonNone;
                this.label_ribbonRemaining.Text = this.label_ribbonRemaining.Text.Split(new char[] { ':' })[0] + ": ";
                this.label_ribbonReorder.Text = this.label_ribbonReorder.Text.Split(new char[] { ':' })[0] + ": ";
                return;
            }   // if (arInfo == null)

            // The reply is located by this marker, not by the success marker used for the other
            // queries.
            byte[] arToken = Encoding.ASCII.GetBytes("Ribbon Info:");
            for (int ix = 0; ix < arInfo.Length; ix++)
            {
                if ((arInfo.Skip(ix).Take(arToken.Length)).SequenceEqual(arToken))
                {
                    int iOffSet = ix + arToken.Length;
                    // Takes everything after the marker except the last two bytes, removes
                    // semicolons, and splits on commas; at least six fields are needed, since
                    // indexes 0, 3 and 5 are read.
                    string strRibbonInfo = System.Text.Encoding.ASCII.GetString(arInfo, iOffSet, arInfo.Length - (iOffSet + 2)).Replace(";", "");
                    string[] arRibbonInfo = strRibbonInfo.Split(',');
                    string[] split;

                    // reorder point
                    split = this.label_ribbonReorder.Text.Split(new char[] { ':' });
                    // Field 0 is the reorder value; for fields "5,a,b,12,c,80" the labels get
                    // reorder 5, ribbon ID 12 and 80% remaining.
                    this.label_ribbonReorder.Text = split[0] + ": " + arRibbonInfo[0];
                    // update the devmode auto color ribbon part.
                    if (_printerProps.AutoColor)
                        PrinterDevmode.SetAutoConfigRibbon(_printerProps, Convert.ToInt32(arRibbonInfo[3]));
                    // get deviceID & name.
                    List<RipConfigRibbon> ribbons = _printerProps.RipConfig.GetRibbons();
                    // Field 3 is matched against the RIP configuration's ribbon DeviceIDs; a
                    // non-numeric field throws in Convert.ToInt32.
                    RipConfigRibbon deviceColor = ribbons.FirstOrDefault(X => X.DeviceID == Convert.ToInt32(arRibbonInfo[3]));
                    // With no matching ribbon the type label and DeviceConfig.RibbonID keep their
                    // previous values.
                    if (deviceColor != null)
                    {
                        _printerProps.DeviceConfig.RibbonID = deviceColor.DeviceID;
                        string strValue = "";
                        switch (deviceColor.eName)
                        {
                            case RipRibbonName.RIBBON_NONE:
                                strValue = Resources.RibbonNone;
                                break;
                            case RipRibbonName.RIBBON_K_PREMIUM:
                                strValue = Resources.RibbonKPrem;
                                break;
                            case RipRibbonName.RIBBON_YMCKK:
                                strValue = Resources.RibbonYMCKK;
                                break;
                            case RipRibbonName.RIBBON_YMC:
                                strValue = Resources.RibbonYMC;
                                break;
                            case RipRibbonName.RIBBON_YMCKH:
                                strValue = Resources.RibbonYMCKH;
                                break;
                            case RipRibbonName.RIBBON_YMCKI:
                                strValue = Resources.RibbonYMCKI;
                                break;
                            case RipRibbonName.RIBBON_YMCKIKI:
                                strValue = Resources.RibbonYMCKIKI;
                                break;
                            case RipRibbonName.RIBBON_YMCK:
                                strValue = Resources.RibbonYMCK;
                                break;
                            case RipRibbonName.RIBBON_YMCFK:
                                strValue = Resources.RibbonYMCFK;
                                break;
                            case RipRibbonName.RIBBON_YMCK_HALF:
                                strValue = Resources.RibbonYMCK + " " + Resources.HalfPanel;
                                break;
                            case RipRibbonName.RIBBON_YMCKK_HALF:
                                strValue = Resources.RibbonYMCKK + " " + Resources.HalfPanel;
                                break;
                            case RipRibbonName.RIBBON_YMCIKH:
                                strValue = Resources.RibbonYMCIKH;
                                break;
                            case RipRibbonName.RIBBON_KI:
                                strValue = Resources.RibbonKI;
                                break;
                            default:
                                // A ribbon that is configured but has no display name here is
                                // shown as "#" followed by its numeric ID.
                                strValue = "#" + arRibbonInfo[3];
                                break;
                        }   // switch (deviceColor.eName)
                        split = this.label_ribbonType.Text.Split(new char[] { ':' });
                        this.label_ribbonType.Text = split[0] + ": " + strValue;
                    }   // if (deviceColor != null)

                    // remaining ribbon percentage
                    split = this.label_ribbonRemaining.Text.Split(new char[] { ':' });
                    // Field 5 is shown as a percentage whether or not the ribbon ID was found.
                    this.label_ribbonRemaining.Text = split[0] + ": " + arRibbonInfo[5] + "%";
                    break;
                }
            }   // for (int ix = 0; ix < arInfo.Length; ix++)
        }   // private void UpdateRibbonInfo(byte[] arInfo)

        /// <summary>
        /// Update the film query  information
        /// </summary>
        /// <param name="arInfo">printer queried information</param>
        private void UpdateFilmInfo(byte[] arInfo)
        {
            // no film received
            if (arInfo == null || arInfo.Length == 0)
            {
                // No reply means no film: the type shows the none text, and the other two labels
                // keep only their captions.
                this.label_filmType.Text = this.label_filmType.Text.Split(new char[] { ':' })[0] + ": " + Resources.FilmNone;
                this.label_filmRemaining.Text = this.label_filmRemaining.Text.Split(new char[] { ':' })[0] + ": ";
                this.label_filmReorder.Text = this.label_filmReorder.Text.Split(new char[] { ':' })[0] + ": ";
                return;
            }   // if (arInfo == null)

            byte[] arToken = Encoding.ASCII.GetBytes("Film Info:");
            for (int ix = 0; ix < arInfo.Length; ix++)
            {
                if ((arInfo.Skip(ix).Take(arToken.Length)).SequenceEqual(arToken))
                {
                    int iOffSet = ix + arToken.Length;
                    // Same layout as the ribbon reply: the last two bytes are dropped, semicolons
                    // removed, and comma fields 0, 3 and 5 used.
                    string strFilmInfo = System.Text.Encoding.ASCII.GetString(arInfo, iOffSet, arInfo.Length - (iOffSet + 2)).Replace(";", "");
                    string[] arFilmInfo = strFilmInfo.Split(',');
                    string[] split;

                    // reorder point
                    split = this.label_filmReorder.Text.Split(new char[] { ':' });
                    // Unlike the ribbon parser, the automatic film setting below is updated every
                    // time, not only in auto-color mode.
                    this.label_filmReorder.Text = split[0] + ": " + arFilmInfo[0];
                    // update the devmode auto transfer film part.
                    PrinterDevmode.SetAutoConfigXferFilm(_printerProps, Convert.ToInt32(arFilmInfo[3]));
                    // get deviceID & name.
                    string strValue = "";
                    List<RipConfigXferFilm> Films = _printerProps.RipConfig.GetXferFilms();
                    // Field 3 is matched against the configured transfer films' DeviceIDs.
                    RipConfigXferFilm deviceFilm = Films.FirstOrDefault(x => x.DeviceID == Convert.ToInt32(arFilmInfo[3]));
                    // If no film matches, strValue stays empty, so the type label shows only its
                    // caption; the ribbon parser keeps the old text instead.
                    if (deviceFilm != null)
                    {
                        switch (deviceFilm.eName)
                        {
                            case RipXferFilmName.XFER_NONE:
                                strValue = Resources.FilmNone;
                                break;
                            case RipXferFilmName.XFER_CLEAR:
                                strValue = Resources.FilmClear;
                                break;
                            case RipXferFilmName.XFER_HOLO:
                                strValue = Resources.FilmHolo;
                                break;
                            case RipXferFilmName.XFER_DUR:
                                strValue = Resources.FilmDur;
                                break;
                            case RipXferFilmName.XFER_DUR_HOLO:
                                strValue = Resources.FilmDurHolo;
                                break;
                            default:
                                // A known film without a display name here is shown as "#" plus
                                // its ID.
                                strValue = "#" + arFilmInfo[3];
                                break;
                        }   // switch (deviceFilm.eName)
                    }   // if (deviceFilm != null)

                    split = this.label_filmType.Text.Split(new char[] { ':' });
                    this.label_filmType.Text = split[0] + ": " + strValue;
                    // remaining film percentage
                    split = this.label_filmRemaining.Text.Split(new char[] { ':' });
                    // Field 5 is shown as the percentage of film remaining.
                    this.label_filmRemaining.Text = split[0] + ": " + arFilmInfo[5] + "%";
                    break;
                }
            }   // for (int ix = 0; ix < arInfo.Length; ix++)
        }   // private void UpdateFilmInfo(byte[] arInfo)

        /// <summary>
        /// FW rev information
        /// </summary>
        /// <param name="arInfo">printer's queried information</param>
        private void UpdateFwVersion(byte[] arInfo)
        {
            byte[] arToken = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int ix = 0; ix < arInfo.Length; ix++)
            {
                if ((arInfo.Skip(ix).Take(arToken.Length)).SequenceEqual(arToken))
                {
                    // The text starts six bytes after the 18-byte marker, the same layout as the
                    // card count reply.
                    int iOffSet = ix + 4 + 2 + arToken.Length;
                    int iTrim = 2;  // get rid of CR FeedForm
                    // A zero byte right before the last two bytes is also cut off; for a 40-byte
                    // reply with the marker at 0 and byte 37 equal to zero, the text is bytes 24
                    // through 36.
                    if (arInfo[arInfo.Length - (iTrim + 1)] == 0)
                        iTrim++;
                    this.DetailDescription[ConfigDetails.Firmware] =
                        System.Text.Encoding.ASCII.GetString(arInfo, iOffSet, arInfo.Length - (iOffSet + iTrim));
                    // Stored in DeviceConfig as well, so code outside this control can read the
                    // firmware version.
                    this._printerProps.DeviceConfig.FirmwareVersion = this.DetailDescription[ConfigDetails.Firmware];
                    break;
                }   // if (token matches)
            }   // for (int ix = 0; ix < arInfo.Length; ix++)
        }   // private void UpdateFwVersion(byte[] arInfo)

        /// <summary>
        /// Model description
        /// </summary>
        /// <param name="arInfo">printer's queried information</param>
        private void UpdateModelDescription(byte[] arInfo)
        {
            // Same layout and trimming as the firmware parser; the model is kept only in
            // DetailDescription.
            byte[] arToken = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int ix = 0; ix < arInfo.Length; ix++)
            {
                if ((arInfo.Skip(ix).Take(arToken.Length)).SequenceEqual(arToken))
                {
                    int iOffSet = ix + 4 + 2 + arToken.Length;
                    int iTrim = 2;  // get rid of CR FeedForm
                    if (arInfo[arInfo.Length - (iTrim + 1)] == 0)
                        iTrim++;
                    this.DetailDescription[ConfigDetails.Model] =
                        System.Text.Encoding.ASCII.GetString(arInfo, iOffSet, arInfo.Length - (iOffSet + iTrim));
                    break;
                }   // if (token matches)
            }   // for (int ix = 0; ix < arInfo.Length; ix++)
        }   // private void UpdateModelDescription(byte[] arInfo)

        /// <summary>
        /// Serial number
        /// </summary>
        /// <param name="arInfo">printer's queried information</param>
        private void UpdateSerialNumber(byte[] arInfo)
        {
            // Same layout and trimming again; the serial number is kept only in DetailDescription.
            byte[] arToken = Encoding.ASCII.GetBytes(_cmdSuccess);
            for (int ix = 0; ix < arInfo.Length; ix++)
            {
                if ((arInfo.Skip(ix).Take(arToken.Length)).SequenceEqual(arToken))
                {
                    int iOffSet = ix + 4 + 2 + arToken.Length;
                    int iTrim = 2;  // get rid of CR FeedForm
                    if (arInfo[arInfo.Length - (iTrim + 1)] == 0)
                        iTrim++;
                    this.DetailDescription[ConfigDetails.SerialNumber] =
                        System.Text.Encoding.ASCII.GetString(arInfo, iOffSet, arInfo.Length - (iOffSet + iTrim));
                    break;
                }   // if (token matches)
            }   // for (int ix = 0; ix < arInfo.Length; ix++)
        }   // private void UpdateSerialNumber(byte[] arInfo)

        /// <summary>
        ///  get the driver version
        /// </summary>
        private void UpdateDriverVersion()
        {
            // Reads the installed driver's version from the Windows spooler instead of asking the
            // printer.
            IntPtr printerHandle;
            // OpenPrinter returns zero on failure; the error code is fetched but not used, and the
            // version stays empty.
            if (OpenPrinter(_printerProps.PrinterName, out printerHandle, IntPtr.Zero) == 0)
            {
                Marshal.GetLastWin32Error();
                return;
            }
            try
            {
                // http://msdn.microsoft.com/en-us/library/cc230510.aspx
                int bytesNeeded;
                // First call with no buffer only learns the needed size; it fails with error 122,
                // insufficient buffer, which is the expected outcome.
                bool bSuccess = GetPrinterDriver(printerHandle, IntPtr.Zero, 6, IntPtr.Zero, 0, out bytesNeeded);
                // Must be read right after the call, before any other call that sets the last
                // error.
                int error = Marshal.GetLastWin32Error();
                if (bSuccess || error == 122)
                {
                    if (bytesNeeded > 0)
                    {
                        IntPtr driverInfoPtr = Marshal.AllocHGlobal(bytesNeeded);
                        // Second call fills a buffer of the size the first call reported.
                        bSuccess = GetPrinterDriver(printerHandle, IntPtr.Zero, 6, driverInfoPtr, bytesNeeded, out bytesNeeded);
                        if (bSuccess)
                        {
                            // Copies the DRIVER_INFO_6 layout out of the unmanaged buffer; its
                            // strings point inside that buffer, so this happens before it is
                            // freed.
                            var driverInfo6 = (DRIVER_INFO_6)Marshal.PtrToStructure(driverInfoPtr, typeof(DRIVER_INFO_6));

                            // version.Revision
                            int low = (int)driverInfo6.dwlDriverVersion;
                            // version.Build
                            int high = (int)(driverInfo6.dwlDriverVersion >> 32);
                            // version.Major
                            Int16 major = (Int16)(high >> 16);
                            // version.Minor
                            Int16 minor = (Int16)(high & 0xFFFF);
                            // version.MajorRevision
                            Int16 build = (Int16)(low >> 16);
                            // version.MinorRevision
                            Int16 minorBuild = (Int16)(low & 0xFFFF);
                            this.DetailDescription[ConfigDetails.DriverVersion] = major.ToString() + "." + minor.ToString() + "."
                                + build.ToString() + "." + minorBuild.ToString();
                            // Saved back so the next InitializeView finds a version and skips the
                            // spooler.
                            this._printerProps.DeviceConfig.DriverVersion = this.DetailDescription[ConfigDetails.DriverVersion];
                        }   // if (bSuccess)
                        // Freed whether or not the second call succeeded.
                        Marshal.FreeHGlobal(driverInfoPtr);
                    }   // if (bytesNeeded > 0)
                }   // if (bSuccess || error == ERROR_INSUFFICIENT_BUFFER)
            }   // try
            catch (Exception)
            {
            }   // catch (Exception)

            // The handle from OpenPrinter is closed after the try, including when an exception was
            // swallowed.
            ClosePrinter(printerHandle);
        }   // private void UpdateDriverVersion()

        #region DLL Functions

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report the failure code of this call.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        /// <summary>
        /// Releases the handle that OpenPrinter returned.
        /// </summary>
        [DllImport("winspool.drv", SetLastError = true)]
        static extern int ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// With a null environment the spooler uses the current one; level 6 selects the
        /// DRIVER_INFO_6 layout declared below.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool GetPrinterDriver(IntPtr hPrinter, IntPtr pEnvironment, int dwLevel,
            IntPtr pDriverInfo, int cbBuf, out int cbNeeded);

        /// <summary>
        /// Field order and types must match the Win32 DRIVER_INFO_6 layout exactly, since
        /// PtrToStructure copies it field by field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DRIVER_INFO_6
        {
            public UInt32 cVersion;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pName;
            /// <summary>
            /// Without an explicit attribute this string field still marshals by the struct's
            /// CharSet, like the pointer strings around it.
            /// </summary>
            public string pEnvironment;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDriverPath;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDataFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pConfigFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pHelpFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDependentFiles;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pMonitorName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDefaultDataType;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszzPreviousNames;
            /// <summary>
            /// Present only to keep later fields at their correct offsets; the code never reads it.
            /// </summary>
            public System.Runtime.InteropServices.ComTypes.FILETIME ftDriverDate;
            /// <summary>
            /// Four packed 16-bit version parts; UpdateDriverVersion splits them into the dotted
            /// version text.
            /// </summary>
            public UInt64 dwlDriverVersion;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszMfgName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszOEMUrl;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszHardwareID;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszProvider;
        }   // DRIVER_INFO_6

        #endregion  // DLL Functions

        /// <summary>
        /// Tags the replies passed through ProgressPercentage; all values fall within 0 to 7,
        /// inside the progress range.
        /// </summary>
        private enum QueryType
        {
            CardCount = 0x00,
            FilmInfo = 0x01,
            FwVersion = 0x02,
            LamInfo = 0x03,
            Model = 0x04,
            Options = 0x05,
            RibbonInfo = 0x06,
            SerialNumber = 0x07,
        }   // private enum QueryType

        #endregion // Thread Functions

        #region Control Events

        /// <summary>
        /// start thread when refresh button is pressed.
        /// </summary>
        private void button_refresh_Click(object sender, EventArgs e)
        {
            // Disabled before either path so a second click cannot start overlapping work;
            // RunWorkerCompleted enables it again.
            this.button_refresh.Enabled = false;
            // A null worker means OnClose ran or no run was started, so InitializeView builds and
            // starts a fresh one.
            if (this._workerThread == null)
            {
                this.InitializeView(_printerProps); // no connection was established previously.
                return;
            }   // if (this._workerThread == null)
            // mannual reset must be done before starting the thread.
            this._threadEnded.Reset();
            // Reuses the existing worker and its handlers; the event is reset first so the
            // check-box handlers see a run in progress.
            this._workerThread.RunWorkerAsync(this._printerProps);
        }   // private void button_refresh_Click(object sender, EventArgs e)

        /// <summary>
        /// Copies the check box into DeviceConfig, and when the flipper is off also clears the RIP
        /// settings that use it.
        /// </summary>
        void checkEdit_flipper_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.FlipperModule = checkEdit_flipper.Checked;
            if (!this._printerProps.DeviceConfig.FlipperModule)
            {
                // Split color, card side and overlay are all turned off, along with the
                // split-ribbon flag.
                _printerProps.RipConfig.SetPropValue(RipProps.RIP_clr_Split, Convert.ToString(false));
                _printerProps.RipConfig.SetPropValue(RipProps.RIP_prop_CardSide, Convert.ToString(false));
                _printerProps.RipConfig.SetPropValue(RipProps.RIP_prop_Overlay, Convert.ToString(false));
                _printerProps.SplitRibbon = false;
            }   // if (!this._printerProps.DeviceConfig.FlipperModule)

            // The main form is updated only when a worker exists and no run is in progress, so
            // changes made by InitOptions before the first start or during a run do not trigger
            // it.
            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                // The event is already signaled when this branch runs, so it stays signaled.
                _threadEnded.Set();
                this._mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }   // if (_threadEnded.WaitOne(0))
        }   // private void checkEdit_flipper_CheckedChanged(object sender, System.EventArgs e)

        /// <summary>
        /// With the flattener off, the RIP flatten setting is cleared; turning it on leaves that
        /// setting unchanged.
        /// </summary>
        void checkEdit_flattener_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.Flattener = checkEdit_flattener.Checked;
            if (!this._printerProps.DeviceConfig.Flattener)
            {
                _printerProps.RipConfig.SetPropValue(RipProps.RIP_prop_Flatten, Convert.ToString(false));
            }   // if (!this._printerProps.DeviceConfig.Flattener)

            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                _threadEnded.Set();
                this._mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }   // if (_threadEnded.WaitOne(0))
        }   // private void checkEdit_flattener_CheckedChanged(object sender, System.EventArgs e)

        /// <summary>
        /// Only copies the magnetic encoder flag; no RIP settings depend on it here.
        /// </summary>
        private void checkEdit_mag_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.MagneticEncoder = checkEdit_mag.Checked;
            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                _threadEnded.Set();
            _mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }   // if (_threadEnded.WaitOne(0))
        }   // private void checkEdit_mag_CheckedChanged(object sender, System.EventArgs e)

        /// <summary>
        /// Writes iClassEncoder; the other encoder flags set by UpdateOptions are left unchanged.
        /// </summary>
        private void checkEdit_smartCard_CheckedChanged(object sender, EventArgs e)
        {
            _printerProps.DeviceConfig.iClassEncoder = checkEdit_smartCard.Checked;
            if (_workerThread != null && _threadEnded.WaitOne(0))
            {
                _threadEnded.Set();
                this._mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
            }   // if (_threadEnded.WaitOne(0))
        }   // private void checkEdit_smartCard_CheckedChanged(object sender, System.EventArgs e)

        #endregion  // Control Events


    }   // public partial class Configuration
}   // namespace DriverUI.frm.PrinterControls
