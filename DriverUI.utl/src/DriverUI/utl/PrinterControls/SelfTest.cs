/*
 * Hosts a printer diagnostics panel with three jobs: running mechanical and self-test commands
 * picked from two lists, showing live sensor states in a grid, and mirroring the printer's front
 * display as an image. Polling runs as a chain: a one-shot UI timer starts a BackgroundWorker,
 * which queries the printer and reports each raw response back to the UI thread through
 * ProgressChanged. When the worker completes, the timer is re-armed with the user's chosen
 * interval. InitializeView must be called first, and OnClose must be called to stop the timers and
 * wait for the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DriverUI.dvm;

using DriverUI.utl.Properties;
using Timer = System.Windows.Forms.Timer;

namespace DriverUI.utl.PrinterControls
{
	public partial class SelfTest : DevExpress.XtraEditors.XtraUserControl, IPrinterControl
	{
		/// <summary>
		/// Set by InitializeView; the worker, the test link and the display buttons all read the
		/// printer name from it, so none of them can run before that call.
		/// </summary>
		private PrinterProperties _printerProps;
		/// <summary>
		/// Starts signaled, meaning no query is running; queryTimer_Tick resets it before starting
		/// the worker and DoWork sets it again at the end, which lets OnClose wait on it.
		/// </summary>
		private EventWaitHandle _threadEnded = new EventWaitHandle(true, EventResetMode.ManualReset);
		/// <summary>
		/// One-shot timer that drives polling: each tick stops it, and it is re-armed by the tick
		/// itself or by RunWorkerCompleted.
		/// </summary>
		private Timer _queryTimer = null;
		/// <summary>
		/// One-shot timer that re-enables the run-test link after a test's timeout has elapsed.
		/// </summary>
		private Timer _statusTimer = null;
		/// <summary>
		/// Created lazily on the first query tick and reused for every later poll; OnClose sets it
		/// back to null.
		/// </summary>
		private BackgroundWorker _workerThread = null;
		/// <summary>
		/// Marker searched for in raw printer responses; payload offsets in both response handlers
		/// are computed from its 18-byte ASCII length.
		/// </summary>
		private readonly string _cmdSuccess = "USR_CMD_SUCCESSFUL";
		private static readonly byte[] _cmdJobLabel = { Convert.ToByte('J'), Convert.ToByte('O'), Convert.ToByte('B'), Convert.ToByte(':') };

		/// <summary>
		/// The numeric value of each member is passed through ReportProgress as the progress
		/// percentage, so that ProgressChanged can tell which query a response belongs to.
		/// </summary>
		private enum QueryType { Display, Sensors }

		public SelfTest()
		{
			// Removing the handler before adding it keeps at most one subscription however many
			// instances are built, and it is done before InitializeComponent so it is in place
			// when the controls are created.
			AppDomain.CurrentDomain.AssemblyResolve -= EmbeddedAssemblyLoader.FindAssembly;
			AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssemblyLoader.FindAssembly;
			InitializeComponent();
		}

		public bool InitializeView(PrinterProperties printerProps)
		{
			_printerProps = printerProps;

			// The display buttons stay disabled until a display image has been received, because
			// ProgressChanged only enables them on a Display response.
			button_left.Enabled = false;
			button_right.Enabled = false;
			InitMechanicalTestListBox();
			InitSelfTestListBox();
			// Arms the query timer with a 1 ms interval, so the first poll starts almost at once,
			// provided the control already sits on a form.
			startQueryTimer();
			return true;
		}

		/// <summary>
		/// The order matters: both timers are stopped first so that no new poll can start while
		/// shutdown waits on the worker.
		/// </summary>
		public void OnClose(object sender, EventArgs e)
		{
			if (null != _statusTimer)
				_statusTimer.Stop();

			if (null != _queryTimer)
				_queryTimer.Stop();

			if (null != _workerThread)
			{
				// must un register the events before waiting on the background thread, they're all register on the main thread
				//	so we don't want the background thread to complete before we remove them because it posts message back
				//	to us and if the main thread is blocked waiting on the background thread to complete, we have a deadlock
				_workerThread.ProgressChanged -= workerThread_ProgressChanged;
				_workerThread.RunWorkerCompleted -= workerThread_RunWorkerCompleted;
				// The wait is capped at 5000 ms, so shutdown carries on even if the printer query
				// never returns; DoWork checks for cancellation only between its two queries.
				_workerThread.CancelAsync();
				_threadEnded.WaitOne(5000);
				_workerThread = null;
			}
		}

		#region ... List Sources ...
		/// <summary>
		/// Each item pairs a display name with a command and a timeout in seconds;
		/// hyp_runTest_OpenLink multiplies that timeout by 1000, so 18 here gives an 18000 ms wait.
		/// </summary>
		private void InitMechanicalTestListBox()
		{
			var dataSource = new List<TestItem>();
			dataSource.Add(new TestItem(Resources.RaiseThePrinthead, Resources.PrintHeadRaise_cmd, 1));
			dataSource.Add(new TestItem(Resources.LowerThePrinthead, Resources.PrintHeadLower_cmd, 1));
			dataSource.Add(new TestItem(Resources.HomeTheFlipperTable, Resources.FlipperHome_cmd, 1));
			dataSource.Add(new TestItem(Resources.RibbonSensorCalibration, Resources.CalRibbon_cmd, 3));
			dataSource.Add(new TestItem(Resources.AdvanceTheStepperMotor, Resources.AdvanceStepper_cmd, 18));
			dataSource.Add(new TestItem(Resources.ReverseTheStepperMotor, Resources.ReverseStepper_cmd, 18));
			dataSource.Add(new TestItem(Resources.RunRibbonTakeupMotor, Resources.RibbonTakeup_cmd, 2));
			dataSource.Add(new TestItem(Resources.RunRibbonSupplyMotor, Resources.RibbonSupply_cmd, 2));
			dataSource.Add(new TestItem(Resources.RunPrintheadLiftMotor, Resources.PrintHeadMove_cmd, 2));
			dataSource.Add(new TestItem(Resources.CalibrateTheFilmSensors, Resources.CalFilm_cmd, 50));
			dataSource.Add(new TestItem(Resources.RestartThePrinter, Resources.RestartPrinter_cmd, 50));
			dataSource.Add(new TestItem(Resources.CycleTransferLiftMotor, Resources.MotorTransferRoller_cmd, 1));
			dataSource.Add(new TestItem(Resources.RunFilmSupplyMotor, Resources.FilmSupply_cmd, 2));
			dataSource.Add(new TestItem(Resources.RunFilmTakeupMotor, Resources.FilmTakeup_cmd, 2));

			// ValueMember "Value" makes SelectedValue return the TestItem.ItemValue, which
			// hyp_runTest_OpenLink casts and sends.
			listBox_mechanicalTests.DisplayMember = "Name";
			listBox_mechanicalTests.ValueMember = "Value";
			listBox_mechanicalTests.DataSource = dataSource;
		}

		/// <summary>
		/// Same binding scheme as the mechanical list; the self tests use longer waits of 30 to 50
		/// seconds.
		/// </summary>
		private void InitSelfTestListBox()
		{
			var dataSource = new List<TestItem>();
			dataSource.Add(new TestItem(Resources.AlignmentSelfTest, Resources.SelfTestAlignment_cmd, 50));
			dataSource.Add(new TestItem(Resources.DeviceSettingsSelfTest, Resources.SelfTestSettings_cmd, 50));
			dataSource.Add(new TestItem(Resources.ResinSelfTest, Resources.SelfTestResin_cmd, 30));
			dataSource.Add(new TestItem(Resources.ColorPhoto1, Resources.SelfTestColor1_cmd, 50));
			dataSource.Add(new TestItem(Resources.ColorPhoto2, Resources.SelfTestColor2_cmd, 50));

			listBox_selfTests.DisplayMember = "Name";
			listBox_selfTests.ValueMember = "Value";
			listBox_selfTests.DataSource = dataSource;
		}
		#endregion

		#region ... Timers, Threads, etc...
		/// <summary>
		/// Reuses a single timer and attaches the Tick handler only on creation, so repeated runs
		/// do not stack handlers; a new call simply replaces the interval and restarts the timer.
		/// </summary>
		private void startWaitTimer(int nInterval)
		{
			if (null == _statusTimer)
			{
				_statusTimer = new Timer();
				_statusTimer.Tick += waitTimer_Tick;
			}

			_statusTimer.Interval = nInterval;
			_statusTimer.Start();
		}

		private void waitTimer_Tick(object sender, EventArgs e)
		{
			_statusTimer.Stop();
			hyp_runTest.Enabled = true;
		}

		/// <summary>
		/// The 1 ms interval is set only when the timer is created; later restarts keep whatever
		/// interval the last tick or completion set, for example 1000 ms after a retry.
		/// </summary>
		private void startQueryTimer()
		{
			if (_queryTimer == null)
			{
				_queryTimer = new Timer();
				_queryTimer.Tick += queryTimer_Tick;
				_queryTimer.Interval = 1;
			}

			_queryTimer.Start();
		}

		/// <summary>
		/// Stopping first makes the timer one-shot; every path below either starts the worker or
		/// re-arms the timer.
		/// </summary>
		private void queryTimer_Tick(object sender, EventArgs e)
		{
			_queryTimer.Stop();
			if (null == _workerThread)
			{
				_workerThread = new BackgroundWorker();
				_workerThread.WorkerReportsProgress = true;
				_workerThread.WorkerSupportsCancellation = true;
				_workerThread.DoWork += workerThread_DoWork;
				_workerThread.ProgressChanged += workerThread_ProgressChanged;
				_workerThread.RunWorkerCompleted += workerThread_RunWorkerCompleted;
			}

			// All three conditions must hold: the control is on a form, the previous DoWork has
			// signaled the handle, and the worker is not busy. Otherwise the tick retries one
			// second later.
			if (ParentForm != null && _threadEnded.WaitOne(0) && !_workerThread.IsBusy)
			{
				// reset the event to let others know it's in use
				_threadEnded.Reset();

				// only execute if the control sits on a form
				_workerThread.RunWorkerAsync(_printerProps);
			}
			else
			{
				// restart the timer to try again at one second intervals
				_queryTimer.Interval = 1000;
				_queryTimer.Start();
			}
		}

		/// <summary>
		/// Runs off the UI thread; results reach the UI only through ReportProgress, and the sensor
		/// query runs before the display query.
		/// </summary>
		private void workerThread_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker backgroundThread = sender as BackgroundWorker;
			var printerProps = e.Argument as PrinterProperties;
			byte[] response = null;
			if (null != printerProps)
			{
				// A zero-length response sets e.Cancel, which skips the display query and makes
				// RunWorkerCompleted stop polling altogether.
				if (!e.Cancel && !backgroundThread.CancellationPending && check_pollPrinter.Checked)
				{
					response = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.SensorStates_cmd);
					if (0 < response.Length)
						backgroundThread.ReportProgress((int)QueryType.Sensors, response);
					else
						e.Cancel = true;
				}

				if (!e.Cancel && !backgroundThread.CancellationPending && checkEdit_updateDisplay.Checked)
				{
					response = BidiPrinter.QueryPrinter(printerProps.PrinterName, Resources.GetDisplayBmp_cmd);
					if (0 < response.Length)
						backgroundThread.ReportProgress((int)QueryType.Display, response);
					else
						e.Cancel = true;
				}
			}

			// Signals completion on every path, including when printerProps is null, so that
			// queryTimer_Tick and OnClose are never left waiting.
			_threadEnded.Set();
		}

		/// <summary>
		/// A cancelled run stops polling and disables the display buttons; polling only resumes
		/// when a checkbox change calls startQueryTimer.
		/// </summary>
		private void workerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (true == e.Cancelled)
			{
				_queryTimer.Stop();
				button_left.Enabled = false;
				button_right.Enabled = false;
				return;
			}

			// The spin edit is limited to whole numbers from 1 to 30, so the next poll comes 1 to
			// 30 seconds later; for example a value of 5 gives 5000 ms.
			if ((true == check_pollPrinter.Checked) || (true == checkEdit_updateDisplay.Checked))
			{
				// restart the timer to try again at the designated interval
				_queryTimer.Interval = (int)(spinEdit_pollingInterval.Value * 1000);
				_queryTimer.Start();
			}
		}

		/// <summary>
		/// Runs on the UI thread, so it can update controls; responses that are not byte arrays are
		/// ignored.
		/// </summary>
		private void workerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			var arInfo = e.UserState as byte[];
			if (null == arInfo)
				return;

			switch ((QueryType)e.ProgressPercentage)
			{
				// The display buttons are only enabled once a screen image has arrived, which ties
				// button use to a printer that is responding.
				case QueryType.Display:
					UpdateDisplay(arInfo);
					button_left.Enabled = true;
					button_right.Enabled = true;
					break;

				case QueryType.Sensors:
					UpdateSensorState(arInfo);
					break;
			}
		}
		#endregion

		#region ... Raw Response Handlers ...
		/// <summary>
		/// The first index whose bytes match the success marker wins; if the marker is never found,
		/// the current image is left unchanged.
		/// </summary>
		private void UpdateDisplay(byte[] arInfo)
		{
			var cmdSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);
			var limit = arInfo.Length;
			var idxStart = 0;
			for (var idx = 0; idx < limit; idx++)
			{
				if (arInfo.Skip(idx).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
				{
					// The image bytes start 24 positions past the marker (6 plus 18); if the
					// marker is at index 10, the image starts at 34 and runs to the end of the
					// response.
					idxStart = idx + 6 + cmdSuccess.Length;
					var bitmap = arInfo.Skip(idxStart).ToArray();
					var ic = new ImageConverter();
					// ImageConverter builds an Image from a byte array that holds encoded image
					// data.
					pictureBox_displayLed.Image = (Image)ic.ConvertFrom(bitmap);
					return;
				}
			}
		}

		/// <summary>
		/// Row type for the sensor grid; its property names match the FieldName values of the two
		/// grid columns.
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
		/// List item for both test lists; Name is the text shown and Value carries the command and
		/// its wait time in seconds.
		/// </summary>
		private class TestItem
		{
			public TestItem(string name, byte[] cmd, int nTimeout)
			{
				Name = name;
				Value = new ItemValue(cmd, nTimeout);
			}

			public string Name { get; set; }
			public ItemValue Value { get; set; }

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

		// P E N; P P P; A C E; C I F; F P S; F P R; C F H; C F L; C M G; T L P; F T S; F C P;
		// F T R; H P U; H P D; H P P; C S C; C F I; F L P; R I B; H F S; F C O; T C O; D S 1; D S 2;
		private void UpdateSensorState(byte[] arInfo)
		{
			// Reuses the grid's existing list, so sensors already shown are updated in place and
			// keep their row order; after a reset to null a new list is built.
			var cmdSuccess = Encoding.ASCII.GetBytes(_cmdSuccess);
			var dataSource = gridControl_sensors.DataSource as List<SensorState>;
			if (null == dataSource)
				dataSource = new List<SensorState>();

			var limit = arInfo.Length;
			for (var idx = 0; idx < limit; idx++)
			{
				if (arInfo.Skip(idx).Take(cmdSuccess.Length).SequenceEqual(cmdSuccess))
				{
					// start at the current position + the size of the command response string
					//	+ the label length, the result begins after that and the last character
					//	should be an newline terminator .. don't need to skip the first
					//	character (intentionally)
					var idxStart = idx + 6 + cmdSuccess.Length;
					// The last two bytes of the response are left out of the text. For example,
					// with 100 bytes and idxStart 24, this reads 74 characters.
					var rawData = Encoding.ASCII.GetString(arInfo, idxStart, arInfo.Length - (idxStart + 2));
					// Everything from the last ';' onward is dropped, so the text after the final
					// separator is not parsed as a pair.
					rawData = rawData.Remove(rawData.LastIndexOf(';'));
					var keyPairs = rawData.Split(';');
					SensorState item;
					foreach (var kp in keyPairs)
					{
						item = null;
						// Each pair has the form KEY=value; rows are matched by their localized
						// display name, not by the key, and keys with no case here are skipped.
						var sl = kp.Split('=');
						switch (sl[0])
						{
							case "PEN":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.PrintEngagePositionSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.PrintEngagePositionSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "PPP":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.PrintPlatenPosition);
								if (null == item)
									dataSource.Add(new SensorState(Resources.PrintPlatenPosition, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "ACE":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.AccumulatorEmptySensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.AccumulatorEmptySensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "CIF":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.CardInfeedSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.CardInfeedSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "FPS":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.FilmPrintSlottedSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.FilmPrintSlottedSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "FPR":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.FilmPrintReflectiveSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.FilmPrintReflectiveSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "CFH":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.CardFlipperHomeSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.CardFlipperHomeSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "CFL":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.CardInFlipperSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.CardInFlipperSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "CMG":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.MagneticCardSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.MagneticCardSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "TLP":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.TransferLiftPosition);
								if (null == item)
									dataSource.Add(new SensorState(Resources.TransferLiftPosition, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "FTS":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.FilmTransferSlotted);
								if (null == item)
									dataSource.Add(new SensorState(Resources.FilmTransferSlotted, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "FCP":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.CardFlattenerPosition);
								if (null == item)
									dataSource.Add(new SensorState(Resources.CardFlattenerPosition, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "FTR":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.FilmTransferReflective);
								if (null == item)
									dataSource.Add(new SensorState(Resources.FilmTransferReflective, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "HPU":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.HopperUp);
								if (null == item)
									dataSource.Add(new SensorState(Resources.HopperUp, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "HPD":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.HopperDown);
								if (null == item)
									dataSource.Add(new SensorState(Resources.HopperDown, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "HPP":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.HopperPick);
								if (null == item)
									dataSource.Add(new SensorState(Resources.HopperPick, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "CSC":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.SmartCardSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.SmartCardSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "CFI":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.CardFlipperInputSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.CardFlipperInputSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "FLP":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.FlipperState);
								if (null == item)
									dataSource.Add(new SensorState(Resources.FlipperState, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "RIB":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.RibbonColorSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.RibbonColorSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "HFS":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.OutputHopperFullSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.OutputHopperFullSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "FCO":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.FrontCoverOpenSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.FrontCoverOpenSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "TCO":
								item = dataSource.FirstOrDefault(x => x.Name == Resources.TopCoverOpenSensor);
								if (null == item)
									dataSource.Add(new SensorState(Resources.TopCoverOpenSensor, sl[1]));
								else
									item.Value = sl[1];
								break;

							case "DS1":
							case "DS2":
								// these are currently not implemented
								break;
						}
					}
					// Only the first success marker in the response is parsed.
					break;
				}
			}

			// Reassigning the same list and then refreshing makes the grid show values that were
			// changed in place.
			gridControl_sensors.DataSource = dataSource;
			gridControl_sensors.RefreshDataSource();
		}
		#endregion

		/// <summary>
		/// Press and release are sent as separate commands on mouse down and up, so the printer
		/// sees the button held for as long as the user holds it; the call runs on the UI thread.
		/// </summary>
		private void button_left_MouseDown(object sender, MouseEventArgs e)
		{
			// if this push isn't successful, don't worry about it
			BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.ButtonPressLeft_cmd);
		}

		/// <summary>
		/// Pairs with button_left_MouseDown to end the left-button press.
		/// </summary>
		private void button_left_MouseUp(object sender, MouseEventArgs e)
		{
			// if this push isn't successful, don't worry about it
			BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.ButtonReleaseLeft_cmd);
		}

		/// <summary>
		/// Same press command pattern as the left button, for the right button.
		/// </summary>
		private void button_right_MouseDown(object sender, MouseEventArgs e)
		{
			// if this push isn't successful, don't worry about it
			BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.ButtonPressRight_cmd);
		}

		/// <summary>
		/// Pairs with button_right_MouseDown to end the right-button press.
		/// </summary>
		private void button_right_MouseUp(object sender, MouseEventArgs e)
		{
			// if this push isn't successful, don't worry about it
			BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.ButtonReleaseRight_cmd);
		}

		/// <summary>
		/// Both checkboxes share one timer: it is started only when the other box is off, since
		/// polling is already running otherwise, and it is stopped only when both boxes are off.
		/// </summary>
		private void check_pollPrinter_CheckedChanged(object sender, EventArgs e)
		{
			if (true == check_pollPrinter.Checked)
			{
				if (false == checkEdit_updateDisplay.Checked)
				{
					startQueryTimer();
					label_pollingInterval.Enabled = true;
					spinEdit_pollingInterval.Enabled = true;
				}
			}
			else
			{
				if (false == checkEdit_updateDisplay.Checked)
				{
					label_pollingInterval.Enabled = false;
					spinEdit_pollingInterval.Enabled = false;
					_queryTimer.Stop();
				}

				// Clearing the data source empties the grid, and the next sensor response builds a
				// new list.
				gridControl_sensors.DataSource = null;
			}
		}

		/// <summary>
		/// Mirror of check_pollPrinter_CheckedChanged for the display image; unchecking clears the
		/// picture instead of the grid.
		/// </summary>
		private void checkEdit_updateDisplay_CheckedChanged(object sender, EventArgs e)
		{
			if (true == checkEdit_updateDisplay.Checked)
			{
				if (false == check_pollPrinter.Checked)
				{
					startQueryTimer();
					label_pollingInterval.Enabled = true;
					spinEdit_pollingInterval.Enabled = true;
				}
			}
			else
			{
				if (false == check_pollPrinter.Checked)
				{
					label_pollingInterval.Enabled = false;
					spinEdit_pollingInterval.Enabled = false;
					_queryTimer.Stop();
				}

				pictureBox_displayLed.Image = null;
			}
		}

		private void hyp_runTest_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			// Many of the tests take longer that the one second timeout so we're going
			//	to wait to give it a chance to get any results instead
			TestItem.ItemValue iv = xtraTabControl_selfTest.SelectedTabPage.Equals(xtraTabPage_mechanicalTests)
				? (TestItem.ItemValue)listBox_mechanicalTests.SelectedValue
				: (TestItem.ItemValue)listBox_selfTests.SelectedValue;

			if (null == iv)
				return;

			// Even a successful send keeps the link disabled for the item's timeout, for example
			// 50 s for a self test, until waitTimer_Tick re-enables it.
			hyp_runTest.Enabled = false;	// disable this to prevent double-clicks
			byte[] response = BidiPrinter.QueryPrinter(_printerProps.PrinterName, iv.Command);
			// An empty response is treated as failure, so the link is re-enabled at once rather
			// than waiting out the timeout.
			if (0 < response.Length)
			{
				int interval = iv.Timeout * 1000;		// convert seconds to milliseconds
				startWaitTimer(interval);
			}
			else
				hyp_runTest.Enabled = true;
		}
	}
}
