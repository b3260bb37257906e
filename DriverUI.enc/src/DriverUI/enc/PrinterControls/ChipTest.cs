/*
 * A page of the printing-preferences window for testing a printer's chip encoders through PC/SC
 * smart-card readers. InitializeView enables the encoder radios from the printer's DeviceConfig
 * and, on first call only, lists the readers. Choosing a radio or a reader builds a PCSC encoder
 * for that reader and card type and fills the test list; the execute link runs the chosen test
 * asynchronously, and responses are appended to the results memo from any thread. The dock and
 * eject links send move-card commands to the printer through BidiPrinter.QueryPrinter. For readers
 * whose names mark a SAM, two links check SAM firmware and load technologies through SamManager,
 * with a wait form shown around the long calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DriverUI.dvm;
using DriverUI.enc.Properties;
using Workbench.Core.Encoding;
using Workbench.Core.Encoding.SAMEncoder;
using Workbench.Core.Encoding.SmartCards;
using System.ServiceProcess;

namespace DriverUI.enc.PrinterControls
{
    /// <summary>
    /// Used as a page through IPrinterControl; the Form given to the public constructor becomes the
    /// owner of the wait form.
    /// </summary>
    public class ChipTest : XtraUserControl, IPrinterControl
    {
        private List<SmartCard> SmartCards = new List<SmartCard>();
        /// <summary>
        /// Built in InitializeView for the printer alone and rebuilt by GetEncoder around each
        /// resolved encoder; it supplies the reader list, and its being null tells InitializeView
        /// that the call is the first.
        /// </summary>
        private PC_SC_Contact_Card scCard;
        /// <summary>
        /// Owner of the wait form that ShowWaitForm opens.
        /// </summary>
        private Form _mainForm;
        /// <summary>
        /// Replaced on each InitializeView call and read for the printer name and DeviceConfig, so
        /// InitializeView must run before any handler that uses it.
        /// </summary>
        private PrinterProperties _printerProps;
        /// <summary>
        /// True from construction until the first InitializeView finishes; while true,
        /// cmb_ports_SelectedIndexChanged does nothing.
        /// </summary>
        bool loadingControl = true;

        /// <summary>
        /// Designer container; InitializeComponent never assigns it, so Dispose finds it null and
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl grp_middle;
        private DevExpress.XtraEditors.MemoEdit mem_results;
        private DevExpress.XtraEditors.HyperLinkEdit chkViewIntalledTech;
        private DevExpress.XtraEditors.HyperLinkEdit hyp_SAMVersion;
        private DevExpress.XtraEditors.CheckEdit rad_DesFire;
        private DevExpress.XtraEditors.CheckEdit rad_Seos;
        private DevExpress.XtraEditors.ComboBoxEdit cmb_ports;
        private DevExpress.XtraEditors.ComboBoxEdit cmb_commands;
        private DevExpress.XtraEditors.HyperLinkEdit hyp_execute;
        private DevExpress.XtraEditors.GroupControl grp_top;
        private DevExpress.XtraEditors.LabelControl lbl_test;
        private DevExpress.XtraEditors.LabelControl lbl_connection;
        private DevExpress.XtraEditors.HyperLinkEdit hyp_eject;
        private DevExpress.XtraEditors.HyperLinkEdit hyp_dock;
        private DevExpress.XtraEditors.CheckEdit rad_prox;
        private DevExpress.XtraEditors.CheckEdit rad_iClass;
        private DevExpress.XtraEditors.CheckEdit rad_mifare;
        private DevExpress.XtraEditors.CheckEdit rad_contactSmartCard;
        private DevExpress.XtraEditors.GroupControl grp_bottom;
        private DevExpress.XtraEditors.HyperLinkEdit hyp_clear;
        private DevExpress.XtraEditors.CheckEdit chk_autoScroll;

        #region Constructor

        /// <summary>
        /// Builds the controls and wires their handlers; InitializeView must follow before any
        /// handler that reads _printerProps or scCard can run.
        /// </summary>
        public ChipTest(Form mainForm)
        {
            // AssemblyResolve is process-wide. Removing the handler before adding it keeps a
            // single subscription however many pages are built, because removing a handler that
            // was never added does nothing.
            AppDomain.CurrentDomain.AssemblyResolve -= EmbeddedAssemblyLoader.FindAssembly;
            AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssemblyLoader.FindAssembly;
            _mainForm = mainForm;

            InitializeComponent();
        }

        /// <summary>
        /// Leaves every control null. Only the Form constructor builds the UI.
        /// </summary>
        private ChipTest()
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Stores the printer's settings and, on the first call only, enables the radios, creates
        /// the reader object and fills the reader list. Returns true whenever it returns normally.
        /// </summary>
        public bool InitializeView(PrinterProperties printerProps)
        {
            _printerProps = printerProps;
            var resourceName = @"DriverUI.enc.Chip.Technologies.Bootload-ArtemisSam_for_snmploader.snmp";
            var tempPath = Path.GetTempFileName();
            using (var resourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            using (var file = File.OpenWrite(tempPath))
            {
                resourceStream.CopyTo(file);
            }
            File.Delete(tempPath);
            if (SmartCards == null)
                SmartCards = new List<SmartCard>();
            // A null scCard marks the first call. Later calls only replace _printerProps and keep
            // the reader list and radio states.
            if (scCard == null)
            {
                // Must come after _printerProps is assigned, because it reads DeviceConfig.
                DisableEncoders();
                // Created without an encoder; until GetEncoder replaces it, it serves only to list
                // readers.
                scCard = new PC_SC_Contact_Card(_printerProps.PrinterName);
                PopulateConnection();
                // This is cleared only after PopulateConnection. That way the SelectedIndex = 0
                // set while filling the reader list does not run cmb_ports_SelectedIndexChanged on
                // first load.
                loadingControl = false;
            }
            return true;
        }

        public void OnClose(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The single entry point for refilling readers, used on first load and by every radio
        /// handler.
        /// </summary>
        private void PopulateConnection()
        {
            GetPCSCReaders();
        }

        /// <summary>
        /// Each radio is enabled exactly when DeviceConfig reports that encoder. rad_Seos and
        /// rad_DesFire keep their designer state.
        /// </summary>
        private void DisableEncoders()
        {
            rad_prox.Enabled = _printerProps.DeviceConfig.ProximityEncoder;
            rad_iClass.Enabled = _printerProps.DeviceConfig.iClassEncoder;
           
            rad_mifare.Enabled = _printerProps.DeviceConfig.MifareEncoder;
            rad_contactSmartCard.Enabled = _printerProps.DeviceConfig.ContactEncoder;
        }

        /// <summary>
        /// Clearing first keeps repeated refills from collecting duplicate reader entries.
        /// </summary>
        private void GetPCSCReaders()
        {
            cmb_ports.Properties.Items.Clear();

            // When the smart-card service is not running, the list stays empty and the SAM links
            // keep their previous Enabled state.
            if (!DoesSCServiceExist())
                return;

            // Each entry's ToString text becomes the list item, and later the reader name that
            // PCSC and SamManager receive.
            var devs = scCard.getReaderList();

            if (devs.Count >= 1)
            {
                for (int i = 0; i < devs.Count; i++)
                {
                    cmb_ports.Properties.Items.Add(devs[i].ToString());
                }
                // Setting index 0 raises SelectedIndexChanged. After load, that rebuilds the
                // encoder and the test list, so every refill resets the choice to the first
                // reader.
                cmb_ports.SelectedIndex = 0;
            }

            // Both SAM links follow the name of the selected reader; with no reader selected both
            // are disabled.
            hyp_SAMVersion.Enabled = chkViewIntalledTech.Enabled = this.IsEncoderContainsSAM();
        }

        /// <summary>
        /// True only when the smart-card service is running and at least one reader is listed; the
        /// reader list is not queried while the service is down.
        /// </summary>
        private bool IsPCSCReaderPresent()
        {
            bool ReaderStatus = false;

            if (DoesSCServiceExist())
            {
                if (scCard.getReaderList().Count > 0)
                {
                    ReaderStatus = true;
                }
            }

            return ReaderStatus;
        }

        /// <summary>
        /// Only a Running status counts. Stopped, Paused or pending states report the service as
        /// absent.
        /// </summary>
        private bool DoesSCServiceExist()
        {
            // SCardSvr is the Windows smart-card service name. The using block releases the
            // controller's service handle on every return path.
            using (ServiceController scServ = new ServiceController(@"SCardSvr"))
            {
                try
                {
                    if (scServ.Status == ServiceControllerStatus.Running)
                        return true;
                    else
                        return false;
                }
                catch (NotImplementedException)
                {
                    // Mono has no service manager: the smart-card service runs when PC/SC answers.
                    return Workbench.Core.PCSC.SmartCardResMgr.IsServiceRunning();
                }
            }
        }

        /// <summary>
        /// Refreshes the readers and then resolves the encoder, which rebuilds scCard when both a
        /// radio and a reader are selected.
        /// </summary>
        private void chk_pcscEncoderConnection_CheckedChanged(object sender, EventArgs e)
        {
            PopulateConnection();
            GetEncoder();
        }

        /// <summary>
        /// With no encoder checked, this falls back to Station.Eject.
        /// </summary>
        private Station GetCurrentStation()
        {
            // The radios are tested in a fixed order, but because they share one radio group, at
            // most one can be checked.
            if (rad_iClass.Checked)
                return Station.iCLASS;
            if (rad_contactSmartCard.Checked)
                return Station.ContactCard;
            if (rad_mifare.Checked)
                return Station.MIFARE;
            if (rad_prox.Checked)
                return Station.Proximity;
            if (rad_Seos.Checked)
                return Station.Seos;
            if (rad_DesFire.Checked)
                return Station.DesFire;
            return Station.Eject;
        }

        /// <summary>
        /// True when any of the six radios is checked; GetEncoder returns null when this is false.
        /// </summary>
        private bool EncoderSelected()
        {
            return (rad_iClass.Checked || rad_mifare.Checked || rad_contactSmartCard.Checked || rad_prox.Checked || rad_Seos.Checked || rad_DesFire.Checked);
        }

        /// <summary>
        /// Only the four DeviceConfig flags count; Seos and DesFire have no flag and do not affect
        /// the result.
        /// </summary>
        private bool HasEncoders()
        {
            return (_printerProps.DeviceConfig.ContactEncoder ||
                    _printerProps.DeviceConfig.iClassEncoder ||
                    _printerProps.DeviceConfig.MifareEncoder ||
                    _printerProps.DeviceConfig.ProximityEncoder);
        }

        /// <summary>
        /// Returns null when no encoder radio is checked, a bare object when no reader is selected,
        /// and otherwise a PCSC for the checked card type. Callers test "is SmartCard" to tell
        /// these apart.
        /// </summary>
        private object GetEncoder()
        {
            if (!EncoderSelected())
            {
                if (HasEncoders())
                    HideWaitForm();
                return null;
            }

            // This is a plain object, not a SmartCard, so a missing reader fails the callers' "is
            // SmartCard" check rather than arriving as null.
            object Encoder = new object();
            // EditValue is null when no reader is selected, for example when the list stayed empty
            // because the service is stopped; scCard is then left as it was.
            if (cmb_ports.EditValue != null)
            {
                string reader = cmb_ports.EditValue.ToString();


                // All encoder radios share RadioGroupIndex 1, so at most one of these assignments
                // runs.
                if (this.rad_iClass.Checked)
                    Encoder = new PCSC(_printerProps.PrinterName, reader, SmartCardType.iClass);
                if (this.rad_contactSmartCard.Checked)
                    Encoder = new PCSC(_printerProps.PrinterName, reader, SmartCardType.Contact);
                if (this.rad_mifare.Checked)

                    Encoder = new PCSC(_printerProps.PrinterName, reader, SmartCardType.MIFARE);
                if (this.rad_prox.Checked)

                    Encoder = new PCSC(_printerProps.PrinterName, reader, SmartCardType.PROX);
                if (this.rad_Seos.Checked)
                    Encoder = new PCSC(_printerProps.PrinterName, reader, SmartCardType.Seos);
                if (this.rad_DesFire.Checked)
                    Encoder = new PCSC(_printerProps.PrinterName, reader, SmartCardType.DesFire);

                // scCard is rebuilt around each resolved encoder, so it tracks the last reader and
                // card type chosen.
                scCard = new PC_SC_Contact_Card(_printerProps.PrinterName, Encoder as SmartCard);
            }
            // Every call builds a new PCSC instance, so event handlers attached to an earlier
            // instance do not carry over to this one.
            return Encoder;
        }

        /// <summary>
        /// Resolves the encoder fresh for this click, finds the test named in cmb_commands, and
        /// starts it while logging a header line.
        /// </summary>
        private void hyp_execute_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            object Encoder = GetEncoder();
            // Both null (no radio) and a bare object (no reader) fail this check, so the click
            // then neither runs a test nor logs anything.
            if (!(Encoder is SmartCard)) return;
            // The test is matched by its display name, the text that PopulateEncoderTests put into
            // cmb_commands.
            SmartCardTest Test = ((SmartCard)Encoder).SmartCardTests.FirstOrDefault(t => t.TestName == cmb_commands.EditValue.ToString());
            if (Test != null)
            {
                ((SmartCard)Encoder).SmartCardResponseReceived += Encoding_SmartCardResponseReceived;
                if (Test != null)
                    ((SmartCard)Encoder).RunTestAsync(Test);
                // When a response is raised off the UI thread, it goes through BeginInvoke and is
                // queued behind this append.
                AddToResults(String.Format("\r\n" + Resources.RunningTest, ((SmartCard)Encoder).CardTypeName, Test.TestName));
            }
            else
            {
                // Reached when the selected name matches no test of the freshly built encoder.
                AddToResults(Resources.SelectATestToExecute);
            }
        }

        /// <summary>
        /// Callable from any thread. Calls from other threads are queued with BeginInvoke and
        /// applied in order.
        /// </summary>
        private void AddToResults(string message)
        {
            // Each call captures its own message, so queued appends add their own text in the
            // order they were posted.
            InvokeOnUIThread(() => mem_results.Text += message);
        }

        private void Encoding_SmartCardResponseReceived(object sender, SmartCardResponseEventArgs e)
        {
            // Each response starts on a new line of the log.
            AddToResults(String.Format("\r\n{0}", e.Message));
        }

        /// <summary>
        /// The list is cleared first, so it stays empty when no encoder or no reader is selected.
        /// Otherwise the first test is preselected.
        /// </summary>
        private void PopulateEncoderTests()
        {
            cmb_commands.Properties.Items.Clear();
            // Besides returning the encoder, GetEncoder rebuilds scCard when a reader is selected.
            object Encoder = GetEncoder();
            if (!(Encoder is SmartCard)) return;
            foreach (SmartCardTest t in ((SmartCard)Encoder).SmartCardTests)
            {
                // These names are the keys hyp_execute_OpenLink matches on, so if two tests share
                // a name the first one is run.
                cmb_commands.Properties.Items.Add(t.TestName);
            }
            if (cmb_commands.Properties.Items.Count > 0)
                cmb_commands.SelectedItem = cmb_commands.Properties.Items[0];
        }

        /// <summary>
        /// All six encoder handlers do the same work. Each run rebuilds the reader list and the
        /// test list from whichever radio is checked at that moment.
        /// </summary>
        private void rad_prox_CheckedChanged(object sender, EventArgs e)
        {
            Station station = this.GetCurrentStation();
            // Switching radios raises CheckedChanged on both the radio cleared and the radio set,
            // so this work may run twice per switch; the result depends only on the radio checked
            // at that moment.
            PopulateConnection();
            PopulateEncoderTests();
            // Enabled on any change, even when no reader or test was found; the execute handler
            // then returns without effect.
            hyp_execute.Enabled = true;
        }

        private void hyp_dock_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The link is disabled for the duration of the query and re-enabled even when no
            // command was sent.
            hyp_dock.Enabled = false;
            byte[] Command = null;
            if (rad_iClass.Checked)
                Command = Resources.MoveCardiClass_cmd;
            else if (rad_contactSmartCard.Checked)
                Command = Resources.MoveCardSmartCard_cmd;
            else if (rad_mifare.Checked)
                Command = Resources.MoveCardMifare_cmd;
            else if (rad_prox.Checked)
                Command = Resources.MoveCardProx_cmd;
            else if (rad_Seos.Checked)
                Command = Resources.MoveCardContactless_cmd;
            else if (rad_DesFire.Checked)
                Command = Resources.MoveCardContactless_cmd;
            // With no radio checked, nothing is sent. Seos and DesFire share the contactless move
            // command.
            if (Command != null)
            {
                // Cursor.Current takes effect only while the UI thread stays busy in the blocking
                // query.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                dvm.BidiPrinter.QueryPrinter(_printerProps.PrinterName, Command);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            hyp_dock.Enabled = true;
        }

        /// <summary>
        /// Same pattern as hyp_dock_OpenLink, but with a single fixed command and no radio check.
        /// </summary>
        private void hyp_eject_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            hyp_eject.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            // Eject is sent whichever encoder is checked.
            dvm.BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.MoveCardEject_cmd);
            Cursor.Current = Cursors.Default;
            hyp_eject.Enabled = true;
        }

        private void rad_iClass_CheckedChanged(object sender, EventArgs e)
        {
            Station station = this.GetCurrentStation();
            PopulateConnection();
            PopulateEncoderTests();

            hyp_execute.Enabled = true;
        }

        private void rad_mifare_CheckedChanged(object sender, EventArgs e)
        {
            Station station = this.GetCurrentStation();
            PopulateConnection();
            PopulateEncoderTests();

            hyp_execute.Enabled = true;
        }

        private void rad_contactSmartCard_CheckedChanged(object sender, EventArgs e)
        {
            Station station = this.GetCurrentStation();
            PopulateConnection();
            PopulateEncoderTests();

            hyp_execute.Enabled = true;
        }

        private void rad_Seos_CheckedChanged(object sender, EventArgs e)
        {
            Station station = this.GetCurrentStation();
            PopulateConnection();
            PopulateEncoderTests();

            hyp_execute.Enabled = true;
        }

        private void rad_DesFire_CheckedChanged(object sender, EventArgs e)
        {
            Station station = this.GetCurrentStation();
            PopulateConnection();
            PopulateEncoderTests();

            hyp_execute.Enabled = true;
        }

        /// <summary>
        /// Clearing raises TextChanged, so with auto-scroll on the caret moves to the now-empty
        /// end.
        /// </summary>
        private void hyp_clear_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            mem_results.Text = string.Empty;
        }

        private void mem_results_TextChanged(object sender, EventArgs e)
        {
            // This runs on every append, so with auto-scroll on the caret follows the newest line.
            if (chk_autoScroll.Checked)
                this.SetSelection();
        }

        /// <summary>
        /// Places the caret after the last character and scrolls it into view.
        /// </summary>
        private void SetSelection()
        {
            mem_results.SelectionStart = mem_results.Text.Length;
            mem_results.ScrollToCaret();
        }

        /// <summary>
        /// Does the same rebuild as a radio change but without refilling the readers; a refill
        /// would set SelectedIndex again and re-enter this handler.
        /// </summary>
        private void cmb_ports_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loadingControl)
            {
                GetEncoder();
                PopulateEncoderTests();
                // The SAM links are re-evaluated against the newly chosen reader's name.
                hyp_SAMVersion.Enabled = chkViewIntalledTech.Enabled = this.IsEncoderContainsSAM();
            }
        }

        /// <summary>
        /// Only UpgradeRequired opens dialogs: first confirm the upgrade, then choose a technology
        /// to load. Cancelling either one ends the flow. Any exception closes the wait form and
        /// adds an error message to the log.
        /// </summary>
        private void hyp_SAMVersion_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            {
                try
                {
                    ShowWaitForm();
                    // A new manager for each click, bound to the reader through selectedEncoder
                    // before any query is made.
                    Workbench.Core.Encoding.SAMEncoder.SamManager objSamMngr = new Workbench.Core.Encoding.SAMEncoder.SamManager();
                    // This is the reader name from cmb_ports. The link is enabled only for readers
                    // that IsEncoderContainsSAM accepts.
                    objSamMngr.selectedEncoder = cmb_ports.SelectedItem.ToString();
                    // The returned status selects the branch below; any status without a case adds
                    // nothing to the log.
                    Workbench.Core.Encoding.SAMEncoder.FirmwareStatus result = objSamMngr.GetFirmwareStatus();
                    // The wait form is closed before the switch so it does not cover the upgrade
                    // dialogs.
                    HideWaitForm();

                    switch (result)
                    {
                        case Workbench.Core.Encoding.SAMEncoder.FirmwareStatus.Current:
                            AddToResults(Resources.FirmwareStatus_Current);
                            break;

                        case Workbench.Core.Encoding.SAMEncoder.FirmwareStatus.DowngradeNotPossible:
                            AddToResults(Resources.FirmwareStatus_DowngradeNotPossible);
                            break;

                        case Workbench.Core.Encoding.SAMEncoder.FirmwareStatus.Error:
                            AddToResults(Resources.FirmwareStatus_Error);
                            break;

                        case Workbench.Core.Encoding.SAMEncoder.FirmwareStatus.MissingCoreLibs:
                            AddToResults(Resources.FirmwareStatus_MissingCoreLibs);
                            break;

                        case Workbench.Core.Encoding.SAMEncoder.FirmwareStatus.UpgradeRequired:
                            // Each dialog is disposed by its using block, whether it is confirmed
                            // or cancelled.
                            using (SamFirmwareUpgradeForm frmSamFwUpgrade = new SamFirmwareUpgradeForm())
                            {
                                if (frmSamFwUpgrade.ShowDialog() == DialogResult.OK)
                                {
                                    ShowWaitForm();
                                    // The status read above is passed back into the upgrade call.
                                    objSamMngr.UpgradeFirmwareToCurrentVersion(result);
                                    HideWaitForm();

                                    using (SelectTechnology selTech = new SelectTechnology())
                                    {
                                        if (selTech.ShowDialog() == DialogResult.OK)
                                        {
                                            ShowWaitForm();
                                            // The technologies chosen in the dialog are read back
                                            // through GetSelectedTechnology and loaded into the
                                            // module.
                                            objSamMngr.LoadTechnologyToSAM(selTech.GetSelectedTechnology);
                                            HideWaitForm();
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // This can run while a wait form from any of the three ShowWaitForm calls is
                    // still open, so it is closed here to release the UI.
                    HideWaitForm();
                    AddToResults(Resources.FirmwareStatus_Error);
                    AddToResults(String.Format("\r\n{0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// Loading is offered only when GetFirmwareVersionToEnableControl passes. The dialog opens
        /// preset with the technologies already in the module, and OK loads whatever is then
        /// selected.
        /// </summary>
        private void chkViewIntalledTech_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            {
                try
                {
                    List<object> Technologies = new List<object>();
                    Workbench.Core.Encoding.SAMEncoder.SamManager objSamMngr = new Workbench.Core.Encoding.SAMEncoder.SamManager();

                    objSamMngr.selectedEncoder = cmb_ports.SelectedItem.ToString();
                    if (objSamMngr.GetFirmwareVersionToEnableControl())
                    {
                        Technologies = objSamMngr.CheckLoadedTechnology();
                        using (SelectTechnology selTech = new SelectTechnology())
                        {
                            selTech.GetSelectedTechnology = Technologies;

                            if (selTech.ShowDialog() == DialogResult.OK)
                            {
                                ShowWaitForm();
                                objSamMngr.LoadTechnologyToSAM(selTech.GetSelectedTechnology);
                                HideWaitForm();
                            }
                        }                 
                    }
                    else
                    {
                        XtraMessageBox.Show(Resources.SamVersionIsnotCompatibleToEnableControl,Resources.MessageAlert);
                    }
                }
                catch (Exception ex)
                {
                    // Here errors are shown in a message box, whereas hyp_SAMVersion_OpenLink
                    // writes them to the results log.
                    HideWaitForm();
                    XtraMessageBox.Show(ex.Message, Resources.MessageAlert);
                }
            }
        }

        /// <summary>
        /// False when no reader is selected; otherwise the answer comes from the reader name check.
        /// </summary>
        private bool IsEncoderContainsSAM()
        {
            {
                if (cmb_ports.EditValue != null)
                {
                    if (IsEncoderContainsSAM(cmb_ports.EditValue.ToString()))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Case-sensitive substring match on the reader name. For example, any name containing
        /// "5427" returns true.
        /// </summary>
        public static bool IsEncoderContainsSAM(string strPortName)
        {
            if (strPortName.Contains("5127 CK SC") || strPortName.Contains("5427"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// When already on the UI thread, the action runs inline. Otherwise BeginInvoke returns
        /// without waiting for it.
        /// </summary>
        private void InvokeOnUIThread(Action a)
        {
            // InvokeRequired is true when the caller is not on the thread that owns the control's
            // handle.
            if (InvokeRequired)
            {
                BeginInvoke(a);
            }
            else
            {
                a();
            }
        }

        /// <summary>
        /// Callable from any thread, because the show is routed through InvokeOnUIThread.
        /// </summary>
        public void ShowWaitForm()
        {
            InvokeOnUIThread(delegate()
            {
                // Marshalled to the UI thread and parented to the form passed to the constructor.
                SplashScreenManager.ShowForm(_mainForm, typeof(WaitForm), true, true, false);
            });
        }

        /// <summary>
        /// CloseForm errors are swallowed so this can be called when no wait form is open, as
        /// GetEncoder and the catch blocks do.
        /// </summary>
        public void HideWaitForm()
        {
            try
            {
                SplashScreenManager.CloseForm(false);
            }
            catch (Exception)
            {
            }
        }

        #endregion Methods

        #region Component Designer generated code

        /// <summary>
        /// The base Dispose also disposes the child controls in Controls, which includes the three
        /// group panels and everything they hold.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code. All six encoder radios share RadioGroupIndex 1, which makes them mutually
        /// exclusive. chk_autoScroll has no handler; its state is read in mem_results_TextChanged.
        /// cmb_commands has no handler either, and its value is read only when a test is executed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChipTest));
            this.grp_middle = new DevExpress.XtraEditors.GroupControl();
            this.mem_results = new DevExpress.XtraEditors.MemoEdit();
            this.chkViewIntalledTech = new DevExpress.XtraEditors.HyperLinkEdit();
            this.hyp_SAMVersion = new DevExpress.XtraEditors.HyperLinkEdit();
            this.rad_DesFire = new DevExpress.XtraEditors.CheckEdit();
            this.rad_Seos = new DevExpress.XtraEditors.CheckEdit();
            this.cmb_ports = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmb_commands = new DevExpress.XtraEditors.ComboBoxEdit();
            this.hyp_execute = new DevExpress.XtraEditors.HyperLinkEdit();
            this.grp_top = new DevExpress.XtraEditors.GroupControl();
            this.lbl_test = new DevExpress.XtraEditors.LabelControl();
            this.lbl_connection = new DevExpress.XtraEditors.LabelControl();
            this.hyp_eject = new DevExpress.XtraEditors.HyperLinkEdit();
            this.hyp_dock = new DevExpress.XtraEditors.HyperLinkEdit();
            this.rad_prox = new DevExpress.XtraEditors.CheckEdit();
            this.rad_iClass = new DevExpress.XtraEditors.CheckEdit();
            this.rad_mifare = new DevExpress.XtraEditors.CheckEdit();
            this.rad_contactSmartCard = new DevExpress.XtraEditors.CheckEdit();
            this.grp_bottom = new DevExpress.XtraEditors.GroupControl();
            this.hyp_clear = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chk_autoScroll = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_middle)).BeginInit();
            this.grp_middle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mem_results.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkViewIntalledTech.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_SAMVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_DesFire.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_Seos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_ports.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_commands.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_execute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_top)).BeginInit();
            this.grp_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_eject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_dock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_prox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_iClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_mifare.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_contactSmartCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_bottom)).BeginInit();
            this.grp_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_clear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_autoScroll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grp_middle
            // 
            this.grp_middle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grp_middle.Controls.Add(this.mem_results);
            resources.ApplyResources(this.grp_middle, "grp_middle");
            this.grp_middle.Name = "grp_middle";
            this.grp_middle.ShowCaption = false;
            // 
            // mem_results
            // 
            resources.ApplyResources(this.mem_results, "mem_results");
            this.mem_results.Name = "mem_results";
            this.mem_results.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mem_results.Properties.Appearance.Font")));
            this.mem_results.Properties.Appearance.Options.UseFont = true;
            this.mem_results.TextChanged += new System.EventHandler(this.mem_results_TextChanged);
            // 
            // chkViewIntalledTech
            // 
            resources.ApplyResources(this.chkViewIntalledTech, "chkViewIntalledTech");
            this.chkViewIntalledTech.Name = "chkViewIntalledTech";
            this.chkViewIntalledTech.Properties.AllowFocused = false;
            this.chkViewIntalledTech.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkViewIntalledTech.Properties.Appearance.BackColor")));
            this.chkViewIntalledTech.Properties.Appearance.Options.UseBackColor = true;
            this.chkViewIntalledTech.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.chkViewIntalledTech.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.chkViewIntalledTech_OpenLink);
            // 
            // hyp_SAMVersion
            // 
            resources.ApplyResources(this.hyp_SAMVersion, "hyp_SAMVersion");
            this.hyp_SAMVersion.Name = "hyp_SAMVersion";
            this.hyp_SAMVersion.Properties.AllowFocused = false;
            this.hyp_SAMVersion.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_SAMVersion.Properties.Appearance.BackColor")));
            this.hyp_SAMVersion.Properties.Appearance.Options.UseBackColor = true;
            this.hyp_SAMVersion.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyp_SAMVersion.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_SAMVersion_OpenLink);
            // 
            // rad_DesFire
            // 
            resources.ApplyResources(this.rad_DesFire, "rad_DesFire");
            this.rad_DesFire.Name = "rad_DesFire";
            this.rad_DesFire.Properties.AllowFocused = false;
            this.rad_DesFire.Properties.Caption = resources.GetString("rad_DesFire.Properties.Caption");
            this.rad_DesFire.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rad_DesFire.Properties.RadioGroupIndex = 1;
            this.rad_DesFire.TabStop = false;
            this.rad_DesFire.CheckedChanged += new System.EventHandler(this.rad_DesFire_CheckedChanged);
            // 
            // rad_Seos
            // 
            resources.ApplyResources(this.rad_Seos, "rad_Seos");
            this.rad_Seos.Name = "rad_Seos";
            this.rad_Seos.Properties.AllowFocused = false;
            this.rad_Seos.Properties.Caption = resources.GetString("rad_Seos.Properties.Caption");
            this.rad_Seos.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rad_Seos.Properties.RadioGroupIndex = 1;
            this.rad_Seos.TabStop = false;
            this.rad_Seos.CheckedChanged += new System.EventHandler(this.rad_Seos_CheckedChanged);
            // 
            // cmb_ports
            // 
            resources.ApplyResources(this.cmb_ports, "cmb_ports");
            this.cmb_ports.Name = "cmb_ports";
            this.cmb_ports.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cmb_ports.Properties.Appearance.Font")));
            this.cmb_ports.Properties.Appearance.Options.UseFont = true;
            this.cmb_ports.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmb_ports.Properties.Buttons"))))});
            this.cmb_ports.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmb_ports.SelectedIndexChanged += new System.EventHandler(this.cmb_ports_SelectedIndexChanged);
            // 
            // cmb_commands
            // 
            resources.ApplyResources(this.cmb_commands, "cmb_commands");
            this.cmb_commands.Name = "cmb_commands";
            this.cmb_commands.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cmb_commands.Properties.Appearance.Font")));
            this.cmb_commands.Properties.Appearance.Options.UseFont = true;
            this.cmb_commands.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmb_commands.Properties.Buttons"))))});
            this.cmb_commands.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // hyp_execute
            // 
            resources.ApplyResources(this.hyp_execute, "hyp_execute");
            this.hyp_execute.Name = "hyp_execute";
            this.hyp_execute.Properties.AllowFocused = false;
            this.hyp_execute.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_execute.Properties.Appearance.BackColor")));
            this.hyp_execute.Properties.Appearance.Options.UseBackColor = true;
            this.hyp_execute.Properties.Appearance.Options.UseTextOptions = true;
            this.hyp_execute.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.hyp_execute.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyp_execute.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_execute_OpenLink);
            // 
            // grp_top
            // 
            this.grp_top.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grp_top.Controls.Add(this.chkViewIntalledTech);
            this.grp_top.Controls.Add(this.hyp_SAMVersion);
            this.grp_top.Controls.Add(this.rad_DesFire);
            this.grp_top.Controls.Add(this.rad_Seos);
            this.grp_top.Controls.Add(this.lbl_test);
            this.grp_top.Controls.Add(this.cmb_ports);
            this.grp_top.Controls.Add(this.lbl_connection);
            this.grp_top.Controls.Add(this.cmb_commands);
            this.grp_top.Controls.Add(this.hyp_eject);
            this.grp_top.Controls.Add(this.hyp_execute);
            this.grp_top.Controls.Add(this.hyp_dock);
            this.grp_top.Controls.Add(this.rad_prox);
            this.grp_top.Controls.Add(this.rad_iClass);
            this.grp_top.Controls.Add(this.rad_mifare);
            this.grp_top.Controls.Add(this.rad_contactSmartCard);
            resources.ApplyResources(this.grp_top, "grp_top");
            this.grp_top.Name = "grp_top";
            this.grp_top.ShowCaption = false;
            // 
            // lbl_test
            // 
            resources.ApplyResources(this.lbl_test, "lbl_test");
            this.lbl_test.Name = "lbl_test";
            // 
            // lbl_connection
            // 
            resources.ApplyResources(this.lbl_connection, "lbl_connection");
            this.lbl_connection.Name = "lbl_connection";
            // 
            // hyp_eject
            // 
            resources.ApplyResources(this.hyp_eject, "hyp_eject");
            this.hyp_eject.Name = "hyp_eject";
            this.hyp_eject.Properties.AllowFocused = false;
            this.hyp_eject.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_eject.Properties.Appearance.BackColor")));
            this.hyp_eject.Properties.Appearance.Options.UseBackColor = true;
            this.hyp_eject.Properties.Appearance.Options.UseTextOptions = true;
            this.hyp_eject.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.hyp_eject.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyp_eject.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_eject_OpenLink);
            // 
            // hyp_dock
            // 
            resources.ApplyResources(this.hyp_dock, "hyp_dock");
            this.hyp_dock.Name = "hyp_dock";
            this.hyp_dock.Properties.AllowFocused = false;
            this.hyp_dock.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_dock.Properties.Appearance.BackColor")));
            this.hyp_dock.Properties.Appearance.Options.UseBackColor = true;
            this.hyp_dock.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyp_dock.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_dock_OpenLink);
            // 
            // rad_prox
            // 
            resources.ApplyResources(this.rad_prox, "rad_prox");
            this.rad_prox.Name = "rad_prox";
            this.rad_prox.Properties.AllowFocused = false;
            this.rad_prox.Properties.Caption = resources.GetString("rad_prox.Properties.Caption");
            this.rad_prox.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rad_prox.Properties.RadioGroupIndex = 1;
            this.rad_prox.TabStop = false;
            this.rad_prox.CheckedChanged += new System.EventHandler(this.rad_prox_CheckedChanged);
            // 
            // rad_iClass
            // 
            resources.ApplyResources(this.rad_iClass, "rad_iClass");
            this.rad_iClass.Name = "rad_iClass";
            this.rad_iClass.Properties.AllowFocused = false;
            this.rad_iClass.Properties.Caption = resources.GetString("rad_iClass.Properties.Caption");
            this.rad_iClass.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rad_iClass.Properties.RadioGroupIndex = 1;
            this.rad_iClass.TabStop = false;
            this.rad_iClass.CheckedChanged += new System.EventHandler(this.rad_iClass_CheckedChanged);
            // 
            // rad_mifare
            // 
            resources.ApplyResources(this.rad_mifare, "rad_mifare");
            this.rad_mifare.Name = "rad_mifare";
            this.rad_mifare.Properties.AllowFocused = false;
            this.rad_mifare.Properties.Caption = resources.GetString("rad_mifare.Properties.Caption");
            this.rad_mifare.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rad_mifare.Properties.RadioGroupIndex = 1;
            this.rad_mifare.TabStop = false;
            this.rad_mifare.CheckedChanged += new System.EventHandler(this.rad_mifare_CheckedChanged);
            // 
            // rad_contactSmartCard
            // 
            resources.ApplyResources(this.rad_contactSmartCard, "rad_contactSmartCard");
            this.rad_contactSmartCard.Name = "rad_contactSmartCard";
            this.rad_contactSmartCard.Properties.AllowFocused = false;
            this.rad_contactSmartCard.Properties.Appearance.Options.UseTextOptions = true;
            this.rad_contactSmartCard.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.rad_contactSmartCard.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.rad_contactSmartCard.Properties.Caption = resources.GetString("rad_contactSmartCard.Properties.Caption");
            this.rad_contactSmartCard.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rad_contactSmartCard.Properties.RadioGroupIndex = 1;
            this.rad_contactSmartCard.TabStop = false;
            this.rad_contactSmartCard.CheckedChanged += new System.EventHandler(this.rad_contactSmartCard_CheckedChanged);
            // 
            // grp_bottom
            // 
            this.grp_bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grp_bottom.Controls.Add(this.hyp_clear);
            this.grp_bottom.Controls.Add(this.chk_autoScroll);
            resources.ApplyResources(this.grp_bottom, "grp_bottom");
            this.grp_bottom.Name = "grp_bottom";
            this.grp_bottom.ShowCaption = false;
            // 
            // hyp_clear
            // 
            resources.ApplyResources(this.hyp_clear, "hyp_clear");
            this.hyp_clear.Name = "hyp_clear";
            this.hyp_clear.Properties.AllowFocused = false;
            this.hyp_clear.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyp_clear.Properties.Appearance.BackColor")));
            this.hyp_clear.Properties.Appearance.Options.UseBackColor = true;
            this.hyp_clear.Properties.Appearance.Options.UseTextOptions = true;
            this.hyp_clear.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.hyp_clear.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyp_clear.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyp_clear_OpenLink);
            // 
            // chk_autoScroll
            // 
            resources.ApplyResources(this.chk_autoScroll, "chk_autoScroll");
            this.chk_autoScroll.Name = "chk_autoScroll";
            this.chk_autoScroll.Properties.Caption = resources.GetString("chk_autoScroll.Properties.Caption");
            // 
            // ChipTest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grp_middle);
            this.Controls.Add(this.grp_top);
            this.Controls.Add(this.grp_bottom);
            this.Name = "ChipTest";
            ((System.ComponentModel.ISupportInitialize)(this.grp_middle)).EndInit();
            this.grp_middle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mem_results.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkViewIntalledTech.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_SAMVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_DesFire.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_Seos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_ports.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_commands.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_execute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_top)).EndInit();
            this.grp_top.ResumeLayout(false);
            this.grp_top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_eject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyp_dock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_prox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_iClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_mifare.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rad_contactSmartCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_bottom)).EndInit();
            this.grp_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hyp_clear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_autoScroll.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
