/*
 * Runs a printer diagnostics panel: it polls the printer for sensor states and its front-panel
 * display image, and sends chosen mechanical or self-test commands. InitializeView must run first,
 * because it stores the printer properties that the list builders and every query read, and it
 * starts the polling loop. Each poll is a chain: the query timer starts a BackgroundWorker, DoWork
 * sends up to three queries, and RunWorkerCompleted fills the grid and picture box, then restarts
 * the timer at the user's interval. Replies are parsed by finding the success marker, skipping six
 * bytes after it, then reading the payload. OnClose stops both timers and waits for a running
 * worker before returning.
 */
using ExtendedListBox;
using HDP6600.DriverUI.dvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace HDP6600.DriverUI.utl.PrinterControls
{
    public partial class SelfTest : DevExpress.XtraEditors.XtraUserControl, IPrinterControl
    {
        /// <summary>
        /// Set by InitializeView and read by the list builders, the worker, the run-test link and
        /// the display buttons, so none of them can run before InitializeView.
        /// </summary>
        private PrinterProperties _printerProps = null;
        /// <summary>
        /// Stays signaled while no poll is running; the initial true state lets the first tick
        /// start a worker. queryTimer_Tick resets it just before starting a worker, and DoWork sets
        /// it on exit. Manual reset keeps it signaled until the next Reset, so both the zero-wait
        /// check and OnClose's wait see it.
        /// </summary>
        private EventWaitHandle _threadEnded = new EventWaitHandle(true, EventResetMode.ManualReset);
        /// <summary>
        /// _queryTimer drives the polling loop and is reused, with its Interval changed between
        /// runs. _statusTimer is a one-shot that re-enables the run-test link once a test's timeout
        /// has passed.
        /// </summary>
        private Timer _queryTimer, _statusTimer;
        /// <summary>
        /// Created lazily on the first query tick and reused for every later poll. OnClose sets it
        /// to null, so a later tick would build a fresh one.
        /// </summary>
        private BackgroundWorker _workerThread;

        private static readonly byte[] _cmdJobLabel = new byte[]{
                Convert.ToByte('J'),
                Convert.ToByte('O'),
                Convert.ToByte('B'),
                Convert.ToByte(':')
            };

        /// <summary>
        /// Marker searched for in every printer reply. The useful payload starts six bytes after
        /// its end. It is 18 ASCII characters long, so the payload begins 24 bytes after the
        /// marker's start.
        /// </summary>
        private readonly string _cmdSuccess = "USR_CMD_SUCCESSFUL";

        #region Listbox Definitions
        /// <summary>
        /// One row of the sensor grid. The designer binds its columns to the FieldNames "Name" and
        /// "Value", so renaming these properties breaks the grid binding.
        /// </summary>
        private class SensorState
        {
            public SensorState(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; set; }
            public string Value { get; set; }
        }
        /// <summary>
        /// One entry in a test list box. The list box shows Name and returns Value as its
        /// SelectedValue, because DisplayMember is "Name" and ValueMember is "Value".
        /// </summary>
        class TestItem
        {
            public TestItem(string name, byte[] cmd, int nTimeout)
            {
                Name = name;
                Value = new ItemValue(cmd, nTimeout);
            }

            public string Name { get; set; }
            public ItemValue Value { get; set; }

            /// <summary>
            /// The command bytes to send, and the number of seconds the run-test link stays
            /// disabled after the printer accepts the command.
            /// </summary>
            public class ItemValue
            {
                public ItemValue(byte[] cmd, int nTimeout)
                {
                    Command = cmd;
                    Timeout = nTimeout;
                }
                public byte[] Command { get; set; }
                public int Timeout { get; set; }
            }
        }
        /// <summary>
        /// Raw replies from one polling pass. A property stays null when its query was skipped
        /// because its checkbox was off, because no lamination module is configured, or because an
        /// earlier query failed.
        /// </summary>
        private class PrinterStatusResult
        {
            public byte[] DisplayData { get; set; }
            public byte[] PrinterSensorsData { get; set; }
            public byte[] LaminatorSensorsData { get; set; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The -= before += keeps exactly one copy of the handler on the AppDomain, however many
        /// SelfTest instances are built. Both delegates target the same static method, so they
        /// compare equal, and removing a handler that is not registered does nothing.
        /// </summary>
        public SelfTest()
        {
            // OOB File Loader.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(EmbeddedAssemblyLoader.FindAssembly);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(EmbeddedAssemblyLoader.FindAssembly);

            // The resolver is hooked before InitializeComponent so that any assembly the designer
            // code loads can be resolved by it.
            InitializeComponent();
        }
        /// <summary>
        /// Initialize the printer and the various UI control objects. 
        /// </summary>
        /// <param name="printerProps"></param>
        /// <returns></returns>
        public bool InitializeView(PrinterProperties printerProps)
        {
            // Must be set before the list initializers below, which read DeviceConfig to decide
            // whether laminator entries are added.
            _printerProps = printerProps;

            // The display buttons stay disabled until a poll returns display data; UpdateDisplay
            // turns them on.
            button_left.Enabled = false;
            button_right.Enabled = false;

            InitMechanicalTestListBox();
            InitSelfTestListBox();

            // Starts the first poll. On a new timer the interval is 1 ms, so the first query runs
            // almost at once.
            startQueryTimer();

            // Always returns true; no step above reports failure.
            return true;
        }
        /// <summary>
        /// Clean-up processing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnClose(object sender, EventArgs e)
        {
            // Both timers are stopped first so no tick can start a new worker while the running
            // one is cancelled.
            if (_statusTimer != null)
            {
                _statusTimer.Stop();
            }

            if (_queryTimer != null)
            {
                _queryTimer.Stop();
            }

            // Cancel querying the printer.
            if (_workerThread != null)
            {
                // Detached before cancelling so the completion handler does not run against the
                // timers and controls while the view closes.
                _workerThread.RunWorkerCompleted -= workerThread_RunWorkerCompleted;
                _workerThread.CancelAsync();
                // Waits at most 5000 ms for DoWork to set the handle. If the worker is still
                // inside a printer query, the wait times out, the false result is ignored, and
                // closing continues.
                _threadEnded.WaitOne(5000);     // Give the thread a change to end.
                // Dropping the reference means a later tick would create a new worker instead of
                // reusing this cancelled one.
                _workerThread = null;
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Builds the mechanical test list. Each item pairs a resource caption with a command, plus
        /// a timeout in seconds that is used once the printer accepts the command.
        /// </summary>
        private void InitMechanicalTestListBox()
        {
            List<TestItem> testList = new List<TestItem>();

            testList.Add(new TestItem(Properties.Resources.RaiseThePrinthead, Properties.Resources.PrintHeadRaise_cmd, 1));
            testList.Add(new TestItem(Properties.Resources.LowerThePrinthead, Properties.Resources.PrintHeadLower_cmd, 1));
            testList.Add(new TestItem(Properties.Resources.HomeTheFlipperTable, Properties.Resources.FlipperHome_cmd, 1));
            // Stepper advance and reverse keep the link disabled for 18 seconds, longer than the
            // 1–2 seconds used for the other motor tests.
            testList.Add(new TestItem(Properties.Resources.AdvanceTheStepperMotor, Properties.Resources.AdvanceStepper_cmd, 18));
            testList.Add(new TestItem(Properties.Resources.ReverseTheStepperMotor, Properties.Resources.ReverseStepper_cmd, 18));
            testList.Add(new TestItem(Properties.Resources.RunRibbonTakeupMotor, Properties.Resources.RibbonTakeup_cmd, 2));
            testList.Add(new TestItem(Properties.Resources.RunRibbonSupplyMotor, Properties.Resources.RibbonSupply_cmd, 2));
            testList.Add(new TestItem(Properties.Resources.RunPrintheadLiftMotor, Properties.Resources.PrintHeadMove_cmd, 2));
            // Restart waits 50 seconds, so the user cannot send another command while the printer
            // comes back up.
            testList.Add(new TestItem(Properties.Resources.RestartThePrinter, Properties.Resources.RestartPrinter_cmd, 50));
            testList.Add(new TestItem(Properties.Resources.CycleTransferLiftMotor, Properties.Resources.MotorTransferRoller_cmd, 1));
            testList.Add(new TestItem(Properties.Resources.RunFilmSupplyMotor, Properties.Resources.FilmSupply_cmd, 2));
            testList.Add(new TestItem(Properties.Resources.RunFilmTakeupMotor, Properties.Resources.FilmTakeup_cmd, 2));

            // Laminator tests are offered only when either lamination module is configured;
            // otherwise the list holds the twelve entries above.
            if (_printerProps.DeviceConfig.LaminationModule1 || _printerProps.DeviceConfig.LaminationModule2)
            {
                testList.Add(new TestItem(Properties.Resources.AdvanceLamSteppers, Properties.Resources.LamAdvSteppers_cmd, 1));
                testList.Add(new TestItem(Properties.Resources.DisengageLamHead, Properties.Resources.LamDisengageHead_cmd, 1));
                testList.Add(new TestItem(Properties.Resources.HomeLamFlipper, Properties.Resources.LamHomeFlipper_cmd, 1));
                testList.Add(new TestItem(Properties.Resources.InvertLamFlipper, Properties.Resources.LamInvertFlipper_cmd, 1));
                testList.Add(new TestItem(Properties.Resources.ReverseLamSteppers, Properties.Resources.LamRevSteppers_cmd, 1));
                testList.Add(new TestItem(Properties.Resources.RotateLamLandscape, Properties.Resources.LamRotateLandscape_cmd, 1));
                testList.Add(new TestItem(Properties.Resources.RotateLamPortrait, Properties.Resources.LamRotatePortrait_cmd, 1));
            }

            // DisplayMember and ValueMember are set before DataSource, so the list binds straight
            // to Name and Value when the data is attached.
            listBox_mechanicalTests.DisplayMember = "Name";
            listBox_mechanicalTests.ValueMember = "Value";
            listBox_mechanicalTests.DataSource = testList;
        }

        /// <summary>
        /// Builds the print self-test list the same way as the mechanical list. It has five
        /// entries, plus a sixth when a lamination module is configured.
        /// </summary>
        private void InitSelfTestListBox()
        {
            List<TestItem> testList = new List<TestItem>();

            testList.Add(new TestItem(Properties.Resources.AlignmentSelfTest, Properties.Resources.SelfTestAlignment_cmd, 50));
            testList.Add(new TestItem(Properties.Resources.DeviceSettingsSelfTest, Properties.Resources.SelfTestSettings_cmd, 50));
            testList.Add(new TestItem(Properties.Resources.ResinSelfTest, Properties.Resources.SelfTestResin_cmd, 30));
            testList.Add(new TestItem(Properties.Resources.ColorPhoto1, Properties.Resources.SelfTestColor1_cmd, 50));
            testList.Add(new TestItem(Properties.Resources.ColorPhoto2, Properties.Resources.SelfTestColor2_cmd, 50));

            if (_printerProps.DeviceConfig.LaminationModule1 || _printerProps.DeviceConfig.LaminationModule2)
            {
                testList.Add(new TestItem(Properties.Resources.LamSelfTest, Properties.Resources.LamSelfTest_cmd, 30));
            }

            listBox_selfTests.DisplayMember = "Name";
            listBox_selfTests.ValueMember = "Value";
            listBox_selfTests.DataSource = testList;
        }

        /// <summary>
        /// Interval is in milliseconds; hyp_runTest_OpenLink passes the test timeout × 1000. For
        /// example, a timeout of 30 gives 30000.
        /// </summary>
        private void startWaitTimer(int nInterval)
        {
            // One timer is created and reused, so the Tick handler is attached only once.
            if (_statusTimer == null)
            {
                _statusTimer = new Timer();
                _statusTimer.Tick += waitTimer_Tick;
            }

            _statusTimer.Interval = nInterval;
            _statusTimer.Start();
        }

        /// <summary>
        /// The timer stops itself on its first tick, so it acts as a one-shot delay.
        /// </summary>
        private void waitTimer_Tick(object sender, EventArgs e)
        {
            _statusTimer.Stop();
            hyp_runTest.Enabled = true;
        }

        /// <summary>
        /// Interval is set to 1 ms only when the timer is created. Later calls restart it with
        /// whatever interval was last assigned: 1000 after a busy retry, or the spin value × 1000
        /// after a completed poll.
        /// </summary>
        private void startQueryTimer()
        {
            if (_queryTimer == null)
            {
                _queryTimer = new Timer();
                _queryTimer.Tick += queryTimer_Tick;
                _queryTimer.Interval = 1;   // Query the printer as quickly as possible.
            }

            // Start on a timer that is already running has no further effect, so calling this
            // while polling is harmless.
            _queryTimer.Start();
        }

        /// <summary>
        /// Each tick either starts exactly one background poll or reschedules itself one second
        /// later. RunWorkerCompleted restarts the timer for the next poll.
        /// </summary>
        private void queryTimer_Tick(object sender, EventArgs e)
        {
            // Stopped right away so the timer does not fire again while a poll is in flight; the
            // next start comes from the completion handler or the retry branch below.
            _queryTimer.Stop();     // Clear existing timer to restart the process.

            // Built lazily. WorkerSupportsCancellation is needed for the CancelAsync call in
            // OnClose.
            if (_workerThread == null)
            {
                _workerThread = new BackgroundWorker();
                _workerThread.WorkerReportsProgress = true;
                _workerThread.WorkerSupportsCancellation = true;
                _workerThread.DoWork += workerThread_DoWork;
                _workerThread.RunWorkerCompleted += workerThread_RunWorkerCompleted;
            }

            // Only start the worker if not already running.
            if (ParentForm != null && _threadEnded.WaitOne((0)) && !_workerThread.IsBusy)
            {
                // Reset before RunWorkerAsync, so the handle shows a running worker even if
                // OnClose checks it before DoWork begins.
                _threadEnded.Reset();
                // The printer properties go in as the argument. DoWork returns without a result if
                // this is null.
                _workerThread.RunWorkerAsync(_printerProps);
            }
            else
            {
                // Reached while the control has no parent form, or while a previous worker has not
                // yet signaled or finished. It retries every 1000 ms, and the 1000 ms interval
                // stays in place until a completed poll sets the user's interval.
                _queryTimer.Interval = 1000;   // Wait 1 second to check if the thread is available.
                _queryTimer.Start();
            }
        }

        /// <summary>
        /// Runs on a worker thread. It sends the enabled queries in a fixed order: printer sensors,
        /// display bitmap, then laminator sensors. An empty reply sets e.Cancel, which skips the
        /// remaining queries and makes the completion handler see a cancelled run.
        /// </summary>
        private void workerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            PrinterProperties printerProps = e.Argument as PrinterProperties;
            // With a null argument no queries run and no result is set, but the handle below is
            // still signaled.
            if (printerProps != null)
            {
                PrinterStatusResult results = new PrinterStatusResult();

                // Query the printer state and translate the sensor states.
                if (!e.Cancel && !worker.CancellationPending && check_pollPrinter.Checked)
                {
                    // Get the printer sensor values.
                    results.PrinterSensorsData = BidiPrinter.QueryPrinter(printerProps.PrinterName, Properties.Resources.SensorStates_cmd);
                    // An empty reply marks the whole pass as cancelled, and the completion handler
                    // then stops polling.
                    if (results.PrinterSensorsData.Length == 0)
                    {
                        e.Cancel = true;
                    }
                }

                // Obtain the latest LED display image.
                if (!e.Cancel && !worker.CancellationPending && checkEdit_updateDisplay.Checked)
                {
                    results.DisplayData = BidiPrinter.QueryPrinter(printerProps.PrinterName, Properties.Resources.GetDisplayBmp_cmd);
                    if (results.DisplayData.Length == 0)
                    {
                        e.Cancel = true;
                    }
                }

                // Query the Laminator state and translate the sensor states.
                if (_printerProps.DeviceConfig.LaminationModule1 || _printerProps.DeviceConfig.LaminationModule2)
                {
                    // Runs only when a lamination module is configured, and only if the earlier
                    // queries did not cancel the pass.
                    if (!e.Cancel && !worker.CancellationPending && check_pollPrinter.Checked)
                    {
                        // Get the printer sensor values.
                        results.LaminatorSensorsData = BidiPrinter.QueryPrinter(printerProps.PrinterName, Properties.Resources.LamSensors_cmd);
                        if (results.LaminatorSensorsData.Length == 0)
                        {
                            e.Cancel = true;
                        }
                    }
                }

                // Set even when e.Cancel is true, but the completion handler reads Result only
                // when the run was not cancelled.
                e.Result = results;
            }

            // Runs on every path out of DoWork. This is what OnClose waits for and what lets the
            // next query tick start a new poll.
            _threadEnded.Set();     // Let the main thread know I'm going out.
        }

        /// <summary>
        /// Runs on the UI thread. A cancelled pass ends the polling loop until a checkbox restarts
        /// it. A normal pass updates the grid and display, then schedules the next poll.
        /// </summary>
        private void workerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This is true after CancelAsync or after any query returned an empty reply, so a
            // single failed query stops polling.
            if (e.Cancelled)
            {
                // Quit the query timer if the window was closed.
                _queryTimer.Stop();
                // No fresh display image is coming, so the buttons that forward presses to the
                // printer are disabled.
                button_left.Enabled = false;
                button_right.Enabled = false;
            }
            else
            {
                PrinterStatusResult result = e.Result as PrinterStatusResult;
                // Handle Sensors updates.
                UpdateSensorStatusList(result);
                // DisplayData is null when display updates are off, and UpdateDisplay then
                // disables the panel buttons.
                UpdateDisplay(result.DisplayData);

                // The next poll is scheduled only while at least one checkbox is on. Unchecking
                // both while a poll runs lets the loop end here.
                if (check_pollPrinter.Checked || checkEdit_updateDisplay.Checked)
                {
                    // The spin value is in seconds, limited to 1–30 by the designer, so the
                    // interval ranges from 1000 to 30000 ms. A value of 5 gives 5000.
                    _queryTimer.Interval = (int)(spinEdit_pollingInterval.Value * 1000);
                    _queryTimer.Start();
                }
            }
        }

        /// <summary>
        /// Pulls the bitmap out of a display reply and shows it. Any data at all enables the
        /// buttons, even when the marker is not found and the old image stays in place.
        /// </summary>
        private void UpdateDisplay(byte[] displayData)
        {
            if (displayData != null && displayData.Length > 0)
            {
                // Enable buttons.
                button_left.Enabled = true;
                button_right.Enabled = true;

                // The scan starts at byte 0 and stops at the first match, so an earlier stray copy
                // of the marker would win.
                byte[] successPattern = GetCommandSuccessPattern();

                // Find the position of the command success.
                for (int successPos = 0; successPos < displayData.Length; successPos++)
                {
                    // Near the end of the array, Take returns fewer bytes than the marker length,
                    // so SequenceEqual fails there and reads never go past the end.
                    if (displayData.Skip(successPos).Take(successPattern.Length).SequenceEqual(successPattern))
                    {
                        // Skip the six header bytes that precede the bitmap.
                        int bitmapStartPos = successPos + 6 + successPattern.Length;
                        // Get the Bitmap
                        byte[] bmpData = displayData.Skip(bitmapStartPos).ToArray();
                        // The bytes after the header are handed to ImageConverter as a complete
                        // image file. The converter decides the format from the bytes themselves.
                        ImageConverter converter = new ImageConverter();
                        // The new image replaces the previous one on every poll. Unchecking
                        // display updates clears it.
                        pictureBox_displayLed.Image = (Image)converter.ConvertFrom(bmpData);

                        // Only the first marker is used.
                        break;
                    }
                }
            }
            else
            {
                // Reached when the display query was skipped or returned nothing, so the buttons
                // cannot forward presses to a display that is not being shown.
                button_left.Enabled = false;
                button_right.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch on each poll. Printer rows come first and laminator rows
        /// after them. If both inputs are null, the grid is bound to an empty list.
        /// </summary>
        private void UpdateSensorStatusList(PrinterStatusResult printerStatusResult)
        {
            // Translate Printer sensors
            IList<SensorState> sensorsList = GetPrinterSensorsStates(printerStatusResult.PrinterSensorsData);

            // Translate Laminator sensors
            IList<SensorState> lamSensorsList = GetLaminatorSensorsStates(printerStatusResult.LaminatorSensorsData);

            // The capacity is the exact total, so the two AddRange calls need no reallocation.
            List<SensorState> combinedList = new List<SensorState>(sensorsList.Count + lamSensorsList.Count);
            combinedList.AddRange(sensorsList);
            combinedList.AddRange(lamSensorsList);

            // Redisplay the sensors with the latest states.
            gridControl_sensors.DataSource = combinedList;
            // Called after the new DataSource is set, so the grid redraws with the new values even
            // when the row count is unchanged.
            gridControl_sensors.RefreshDataSource();
        }

        /// <summary>
        /// Turns a sensor reply into grid rows, one per known key, in the order keys first appear.
        /// It returns an empty list for null data or when the marker is missing.
        /// </summary>
        private IList<SensorState> GetPrinterSensorsStates(byte[] sensorsData)
        {
            List<SensorState> sensorsList = new List<SensorState>();

            if (sensorsData != null)
            {
                byte[] successPattern = GetCommandSuccessPattern();

                // find an occurance of the success pattern.
                for (int successPos = 0; successPos < sensorsData.Length; successPos++)
                {
                    // Same marker scan as UpdateDisplay; only the first match is parsed.
                    if (sensorsData.Skip(successPos).Take(successPattern.Length).SequenceEqual(successPattern))
                    {
                        // Now read the string upto the ';'
                        string[] sensorValues = ParseSensorsValues(successPos, sensorsData);

                        // Each entry is a KEY=VALUE pair, for example "CIF=0".
                        foreach (string s in sensorValues)
                        {
                            SensorState state = null;
                            // The value is taken from index 1, so each entry must contain an '='.
                            // An entry without one fails here with an index exception.
                            string[] keyAndValue = s.Split('=');
                            string key = keyAndValue[0];
                            string value = keyAndValue[1];

                            // Unknown keys match no case and are dropped, so a new sensor needs a
                            // case here before it can appear in the grid.
                            switch (keyAndValue[0])
                            {
                                // DS1 and DS2 are recognized but deliberately produce no row.
                                case "DS1":
                                    break;
                                case "DS2":
                                    break;
                                case "PEN":
                                    // If a key appears twice, its existing row is updated rather
                                    // than duplicated, so each resource name has at most one row
                                    // and the last value wins.
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.PrintEngagePositionSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.PrintEngagePositionSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "PPP":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.PrintPlatenPosition)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.PrintPlatenPosition, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "ACE":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.AccumulatorEmptySensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.AccumulatorEmptySensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "CIF":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.CardInfeedSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.CardInfeedSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "FPS":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.FilmPrintSlottedSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.FilmPrintSlottedSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "FPR":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.FilmPrintReflectiveSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.FilmPrintReflectiveSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "CFH":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.CardFlipperHomeSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.CardFlipperHomeSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "CFL":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.CardInFlipperSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.CardInFlipperSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "CMG":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.MagneticCardSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.MagneticCardSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "TLP":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.TransferLiftPosition)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.TransferLiftPosition, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "FTS":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.FilmTransferSlotted)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.FilmTransferSlotted, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "FCP":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.CardFlattenerPosition)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.CardFlattenerPosition, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "FTR":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.FilmTransferReflective)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.FilmTransferReflective, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "HPU":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.HopperUp)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.HopperUp, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "HPD":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.HopperDown)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.HopperDown, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "HPP":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.HopperPick)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.HopperPick, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "CSC":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.SmartCardSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.SmartCardSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "CFI":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.CardFlipperInputSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.CardFlipperInputSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "FLP":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.FlipperState)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.FlipperState, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "RIB":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.RibbonColorSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.RibbonColorSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "HFS":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.OutputHopperFullSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.OutputHopperFullSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "FCO":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.FrontCoverOpenSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.FrontCoverOpenSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "TCO":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.TopCoverOpenSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.TopCoverOpenSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                            }

                        }

                        // Found the sensors, no need to search further.
                        break;
                    }
                }
            }

            // Never null, so UpdateSensorStatusList can read Count without checking.
            return sensorsList;
        }

        /// <summary>
        /// Same parsing as GetPrinterSensorsStates, but for laminator keys. "L0…" keys map to the
        /// Lam… resource names and "L1…1" keys map to the Lam2… names.
        /// </summary>
        private IList<SensorState> GetLaminatorSensorsStates(byte[] sensorsData)
        {
            List<SensorState> sensorsList = new List<SensorState>();

            // Null when no lamination module is configured or polling is off; the method then
            // returns an empty list.
            if (sensorsData != null)
            {
                byte[] successPattern = GetCommandSuccessPattern();

                // find an occurance of the success pattern.
                for (int successPos = 0; successPos < sensorsData.Length; successPos++)
                {
                    // The scan stops at the first marker found, as in the printer sensor parser.
                    if (sensorsData.Skip(successPos).Take(successPattern.Length).SequenceEqual(successPattern))
                    {
                        // Now read the string upto the ';'
                        string[] sensorValues = ParseSensorsValues(successPos, sensorsData);

                        foreach (string s in sensorValues)
                        {
                            SensorState state = null;
                            string[] keyAndValue = s.Split('=');
                            string key = keyAndValue[0];
                            string value = keyAndValue[1];

                            switch (keyAndValue[0])
                            {
                                // Keys must match exactly, including case and the trailing "1" on
                                // the L1 keys. Any other spelling is ignored.
                                case "L0BH":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.LamBottomHeadSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.LamBottomHeadSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L0BM":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.LamBottomMarkSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.LamBottomMarkSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L0CP":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.LamCardPathSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.LamCardPathSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L0DS":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.LamDoorSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.LamDoorSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L0TH":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.LamTopHeadSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.LamTopHeadSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L0TM":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.LamTopMarkSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.LamTopMarkSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L1BH1":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.Lam2BottomHeadSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.Lam2BottomHeadSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L1BM1":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.Lam2BottomMarkSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.Lam2BottomMarkSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L1CP1":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.Lam2CardPathSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.Lam2CardPathSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L1DS1":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.Lam2DoorSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.Lam2DoorSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L1TH1":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.Lam2TopHeadSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.Lam2TopHeadSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                                case "L1TM1":
                                    if ((state = sensorsList.FirstOrDefault(x => x.Name == Properties.Resources.Lam2TopMarkSensor)) == null)
                                    {
                                        sensorsList.Add(new SensorState(Properties.Resources.Lam2TopMarkSensor, value));
                                    }
                                    else
                                    {
                                        state.Value = value;
                                    }
                                    break;
                            }
                        }

                        // Found the sensors, no need to search further.
                        break;
                    }
                }
            }

            // Never null, so UpdateSensorStatusList can read Count without checking.
            return sensorsList;
        }

        /// <summary>
        /// Encodes the marker again on each call. The result is the 18 ASCII bytes of _cmdSuccess.
        /// </summary>
        private byte[] GetCommandSuccessPattern()
        {
            return Encoding.ASCII.GetBytes(_cmdSuccess);
        }

        /// <summary>
        /// Cuts the KEY=VALUE text out of a reply and returns its entries. The text runs from six
        /// bytes after the marker up to, but not including, the final two bytes.
        /// </summary>
        private string[] ParseSensorsValues(int startOffset, byte[] sensorsData)
        {
            // Worked example: the marker at 0, six header bytes, "PEN=1;CIF=0;", then two trailer
            // bytes gives 38 bytes. The offset is 0 + 6 + 18 = 24, and the length is 38 − 26 = 12,
            // which covers exactly "PEN=1;CIF=0;".
            int sensorOffset = startOffset + 6 + GetCommandSuccessPattern().Length;
            // If the reply is shorter than the offset plus two, the count goes negative and
            // GetString throws.
            string sensorsString = Encoding.ASCII.GetString(sensorsData, sensorOffset, sensorsData.Length - (sensorOffset + 2));     // Subtract two bytes for the ending "ETX(0x03)ACK(0x06)"

            // Remove the ending ';' before searching.
            sensorsString = sensorsString.Remove(sensorsString.LastIndexOf(';'));

            // In the example, Remove drops everything from the last ';' and leaves "PEN=1;CIF=0",
            // which splits into two entries. Text with no ';' makes LastIndexOf return −1, which
            // Remove rejects with an exception.
            return sensorsString.Split(';');
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Sends a press on mouse down and a release on mouse up, so holding the on-screen button
        /// holds the printer's panel button. These calls block the UI thread until the printer
        /// replies.
        /// </summary>
        private void button_left_MouseDown(object sender, MouseEventArgs e)
        {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Properties.Resources.ButtonPressLeft_cmd);
        }

        /// <summary>
        /// A release is sent on mouse up even if the pointer has left the button, so a press is
        /// always followed by a release.
        /// </summary>
        private void button_left_MouseUp(object sender, MouseEventArgs e)
        {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Properties.Resources.ButtonReleaseLeft_cmd);
        }

        private void button_right_MouseDown(object sender, MouseEventArgs e)
        {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Properties.Resources.ButtonPressRight_cmd);
        }

        private void button_right_MouseUp(object sender, MouseEventArgs e)
        {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Properties.Resources.ButtonReleaseRight_cmd);
        }

        /// <summary>
        /// The two checkboxes share one polling loop. Checking one starts the loop only if the
        /// other was off; unchecking one stops the loop only if the other is off too.
        /// </summary>
        private void check_pollPrinter_CheckedChanged(object sender, EventArgs e)
        {
            if (check_pollPrinter.Checked)
            {
                // If display updates were already on, the loop is running, so it is not started a
                // second time.
                if (!checkEdit_updateDisplay.Checked)
                {
                    startQueryTimer();
                    label_pollingInterval.Enabled = true;
                    spinEdit_pollingInterval.Enabled = true;
                }
            }
            else
            {
                if (!checkEdit_updateDisplay.Checked)
                {
                    label_pollingInterval.Enabled = false;
                    spinEdit_pollingInterval.Enabled = false;
                    // If a poll is in flight, its completion handler sees both boxes off and does
                    // not restart the timer.
                    _queryTimer.Stop();
                }
                // The grid is cleared at once. A later poll that still runs for the display would
                // bind an empty list, because the sensor queries are skipped.
                gridControl_sensors.DataSource = null;
            }
        }

        /// <summary>
        /// Mirrors check_pollPrinter_CheckedChanged. This checkbox controls the display query
        /// instead of the sensor queries.
        /// </summary>
        private void checkEdit_updateDisplay_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEdit_updateDisplay.Checked)
            {
                // Starts the loop only when sensor polling is off; otherwise the loop is already
                // running.
                if (!check_pollPrinter.Checked)
                {
                    startQueryTimer();
                    label_pollingInterval.Enabled = true;
                    spinEdit_pollingInterval.Enabled = true;
                }
            }
            else
            {
                if (!check_pollPrinter.Checked)
                {
                    label_pollingInterval.Enabled = false;
                    spinEdit_pollingInterval.Enabled = false;
                    _queryTimer.Stop();
                }
                // The image is cleared at once, and later polls skip the display query, so the
                // buttons are disabled on the next completion.
                pictureBox_displayLed.Image = null;
            }
        }

        /// <summary>
        /// Sends the selected item from whichever tab is showing. The link stays disabled for the
        /// item's timeout after a non-empty reply, to stop commands from overlapping.
        /// </summary>
        private void hyp_runTest_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Run currently selected Test
            TestItem.ItemValue selectedItem = xtraTabControl_selfTest.SelectedTabPage.Equals(xtraTabPage_mechanicalTests) ? listBox_mechanicalTests.SelectedValue as TestItem.ItemValue : listBox_selfTests.SelectedValue as TestItem.ItemValue;
            // Nothing happens if no item is selected in the active list.
            if (selectedItem != null)
            {
                hyp_runTest.Enabled = false;
                // This call blocks the UI thread until the printer replies. Only the length of the
                // reply is checked, not its content.
                byte[] successPattern = BidiPrinter.QueryPrinter(_printerProps.PrinterName, selectedItem.Command);
                if (successPattern.Length > 0)
                {
                    // Timeout is in seconds. For example, the restart entry's 50 becomes 50000 ms
                    // before the link is enabled again.
                    int nMilliseconds = selectedItem.Timeout * 1000;
                    startWaitTimer(nMilliseconds);
                }
                else
                {
                    // An empty reply means the command was not accepted, so the link is enabled
                    // again at once for a retry.
                    hyp_runTest.Enabled = true;
                }
            }
        }
        #endregion // Event Handlers
    }
}
