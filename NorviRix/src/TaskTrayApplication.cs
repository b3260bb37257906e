/*
 * Runs a tray-resident status monitor for the configured printer models. It brings AppConfig's
 * list of printer instances into line with the local printers the spooler reports, at startup and
 * on add and delete events. It routes job-manager status and error events to handlers that log,
 * show desktop alerts or a password dialog, flash the tray icon and update MainForm. Spooler data
 * is read through P/Invoke wrappers that ask for a size, then fill a buffer inside UsePrinter and
 * UseUnmanagedBuffer. AutoRetryInsufficientBufferError repeats a whole enumeration when the needed
 * size grows between those calls. UI work from timer and event threads goes through the
 * SynchronizationContext captured in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Timers;

using DevExpress.XtraBars.Alerter;
using DevExpress.Data;
using DevExpress.XtraEditors;

namespace NorviRix
{
	/// <summary>
	/// ApplicationContext keeps the message loop running with no main window, so the app can live
	/// only in the tray until MainForm is shown.
	/// </summary>
	public class TaskTrayApplication : ApplicationContext
	{
		#region Win32 methods, private static variables
		/// <summary>
		/// The wide entry point is bound explicitly, and the printer name is marshalled as LPWStr
		/// by its own attribute, so the struct-level CharSet does not decide the string format
		/// here.
		/// </summary>
		[DllImport("winspool.Drv", 
			EntryPoint="OpenPrinterW",
			SetLastError=true, 
			CharSet=CharSet.Ansi, 
			ExactSpelling=true,
			CallingConvention=CallingConvention.StdCall)]
		private static extern bool OpenPrinterW([MarshalAs (UnmanagedType.LPWStr)]string szPrinter, out IntPtr hPrinter,
			[MarshalAs(UnmanagedType.Struct)]ref PRINTER_DEFAULTS_W pd);

        [DllImport("winspool.Drv", 
			EntryPoint="ClosePrinter",
			SetLastError=true, 
			ExactSpelling=true,
			CallingConvention=CallingConvention.StdCall)]
		private static extern bool ClosePrinter(IntPtr hPrinter);

		/// <summary>
		/// Command value passed to SetJob to remove a job from the spool queue; level 0 with a null
		/// job pointer means no job info is being set.
		/// </summary>
		private static readonly uint JOB_CONTROL_DELETE = 5;
		[DllImport("winspool.drv", EntryPoint = "SetJobA")]
		public static extern bool SetJob(IntPtr hPrinter,uint JobId,uint Level,IntPtr pJob,uint Command);

		/// <summary>
		/// Win32 error code the spooler returns when the buffer passed is too small. Size-query
		/// calls expect it, and the retry wrapper compares NativeErrorCode against it.
		/// </summary>
		private static readonly uint ERROR_INSUFFICIENT_BUFFER = 122;
		/// <summary>
		/// Limits EnumPrinters to printers on this machine, which includes connections added
		/// locally.
		/// </summary>
		private static readonly uint PRINTER_ENUM_LOCAL = 0x00000002;

		/// <summary>
		/// The ANSI "A" entry points return ANSI strings, which is why the _INTERNAL structs mark
		/// their string fields LPStr.
		/// </summary>
		[DllImport("winspool.drv", EntryPoint = "EnumJobsA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true,CallingConvention=CallingConvention.StdCall)]
		private static extern bool EnumJobs(
			IntPtr hPrinter,
			uint FirstJobs,
			uint NoJobs,
			uint Level,
			IntPtr pJob,
			uint cbBuf,
			out uint pcbNeeded,
			out uint pcReturned);

		[DllImport("winspool.drv", EntryPoint = "EnumPrintersA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true,CallingConvention=CallingConvention.StdCall)]
		private static extern bool EnumPrinters(
			uint Flags,
			string Name,
			uint Level,
			IntPtr pPrinterEnum,
			uint cbBuf,
			out uint pcbNeeded,
			out uint pcReturned);

		/// <summary>
		/// Level 2 of GetPrinter fills the same record layout as EnumPrinters level 2, so both are
		/// parsed into PRINTER_INFO_2_INTERNAL.
		/// </summary>
		[DllImport("winspool.drv", 
			EntryPoint="GetPrinterA",
			SetLastError=true, 
			CharSet=CharSet.Ansi, 
			ExactSpelling=true,
			CallingConvention=CallingConvention.StdCall)]
		private static extern bool GetPrinter(
			IntPtr hPrinter,
			uint Level,
			IntPtr pPrinter,
			uint cbBuf, out uint pcbNeeded);
		#endregion
		
		// used to prevent infinite loops for a large number of common API errors. 
		// some exceptions are ok and benign. do not set this too high.
		const int InsufficientBufferMaxRetries = 10;

		/// <summary>
		/// Bit values for the Flags argument of EnumPrinters; PRINTER_ENUM_CONNECTIONS and
		/// PRINTER_ENUM_FAVORITE share the value 4.
		/// </summary>
		[Flags]
		private enum PrinterEnumFlags : int
		{
			PRINTER_ENUM_DEFAULT = 0x00000001,
			PRINTER_ENUM_LOCAL = 0x00000002,
			PRINTER_ENUM_CONNECTIONS = 0x00000004,
			PRINTER_ENUM_FAVORITE = 0x00000004,
			PRINTER_ENUM_NAME = 0x00000008,
			PRINTER_ENUM_REMOTE = 0x00000010,
			PRINTER_ENUM_SHARED = 0x00000020,
			PRINTER_ENUM_NETWORK = 0x00000040,

			PRINTER_ENUM_EXPAND = 0x00004000,
			PRINTER_ENUM_CONTAINER = 0x00008000,

			PRINTER_ENUM_ICONMASK = 0x00ff0000,
			PRINTER_ENUM_ICON1 = 0x00010000,
			PRINTER_ENUM_ICON2 = 0x00020000,
			PRINTER_ENUM_ICON3 = 0x00040000,
			PRINTER_ENUM_ICON4 = 0x00080000,
			PRINTER_ENUM_ICON5 = 0x00100000,
			PRINTER_ENUM_ICON6 = 0x00200000,
			PRINTER_ENUM_ICON7 = 0x00400000,
			PRINTER_ENUM_ICON8 = 0x00800000,

			PRINTER_ENUM_HIDE = 0x01000000,

			PRINTER_ENUM_CATEGORY_ALL = 0x02000000,
			PRINTER_ENUM_CATEGORY_3D = 0x04000000
		}

		/// <summary>
		/// Receives a freshly allocated unmanaged block; the block is freed as soon as the delegate
		/// returns, so everything needed must be copied out inside it.
		/// </summary>
		private delegate void UnmanagedBufferUser(IntPtr pBuffer);
		/// <summary>
		/// Receives an open printer handle that is closed as soon as the delegate returns.
		/// </summary>
		private delegate void PrinterUser(IntPtr hPrinter);
		/// <summary>
		/// Parameterless body that AutoRetryInsufficientBufferError can call again from scratch on
		/// each attempt.
		/// </summary>
		private delegate T FunctionInvoker<T>();

		/// <summary>
		/// Starts hidden; ShowNotifyIcon makes it visible, and its icon swaps between AppIcon and
		/// ErrorIcon while the timer runs.
		/// </summary>
		private NotifyIcon m_notifyIcon = new NotifyIcon();
		/// <summary>
		/// Drives icon flashing; it stays disabled until EnableDisableNotifyIcon(true) is called
		/// after an alert.
		/// </summary>
		private System.Timers.Timer m_iconTimer = new System.Timers.Timer();
		/// <summary>
		/// Owns the open desktop alerts; its AlertFormList is what the Any* helpers and Close*
		/// methods scan, each form's Tag being a DesktopMessageParameters.
		/// </summary>
		AlertUserControl m_alertControl = new AlertUserControl();

		private TaskTrayApplication()
		{
		}

		private MainForm m_mainForm;
		private PrinterInstancesInstanceManager m_printerInstancesInstanceManager;
		private PrinterInstancesJobManager m_printerInstancesJobManager;

		private PrinterInstancesAddOrDeleteMonitor m_printerInstancesAddOrDeleteMonitor;

		private AppConfig m_appConfig;
		private SynchronizationContext m_uiContext;
		/// <summary>
		/// Order matters: the config is brought up to date before the instance manager is built
		/// from it, MainForm exists before its handlers are subscribed, and the UI context is read
		/// after MainForm is created.
		/// </summary>
		public TaskTrayApplication(AppConfig appConfig)
		{
			m_appConfig = appConfig;

			// Adds spooler instances missing from the config and drops vanished ones, so the
			// manager starts from the current set of printers.
			this.UpdatePrinterInstancesInAppConfig();

			m_printerInstancesInstanceManager = new PrinterInstancesInstanceManager(m_appConfig);

			// Initialize failing asks the message loop to exit, but construction still continues
			// through the lines below.
			if (!m_printerInstancesInstanceManager.Initialize())
			{
				Application.Exit();
			}

			m_mainForm = new MainForm(m_appConfig);

			// Both event sources come from the instance manager and may be null, so each
			// subscription is guarded.
			m_printerInstancesAddOrDeleteMonitor = m_printerInstancesInstanceManager.PrinterInstancesAddOrDeleteMonitor;
			if (m_printerInstancesAddOrDeleteMonitor != null)
			{
				// Multicast delegates run in subscription order, so this class updates the config
				// before the manager's own add handler runs.
				m_printerInstancesAddOrDeleteMonitor.OnPrinterInstanceAddEvent += new PrinterInstanceAddEventHandler(PrinterInstanceAddEventHandler);
				m_printerInstancesAddOrDeleteMonitor.OnPrinterInstanceAddEvent += new PrinterInstanceAddEventHandler(m_printerInstancesInstanceManager.PrinterInstanceAddEventHandler);
			}
			if (m_printerInstancesInstanceManager.PrinterInstancesAddOrDeleteMonitor != null)
			{
				m_printerInstancesAddOrDeleteMonitor.OnPrinterInstanceDeleteEvent += new PrinterInstanceDeleteEventHandler(PrinterInstanceDeleteEventHandler);
				m_printerInstancesAddOrDeleteMonitor.OnPrinterInstanceDeleteEvent += new PrinterInstanceDeleteEventHandler(m_printerInstancesInstanceManager.PrinterInstanceDeleteEventHandler);
			}
	
			// Creating MainForm installs the Windows Forms synchronization context on this thread,
			// so Current is the UI context here; the timer, desktop messages and icon reset all
			// use it.
			m_uiContext = SynchronizationContext.Current;

			m_printerInstancesJobManager = m_printerInstancesInstanceManager.PrinterInstancesJobManager;
			if (m_printerInstancesJobManager != null)
			{
				// The same error-list and status events feed both this class, which logs and
				// alerts, and MainForm, which updates its display; this class's handler is
				// subscribed first.
				m_printerInstancesJobManager.OnGenericInstancePrinterErrorListEvent += new GenericInstancePrinterErrorListEventHandler(GenericInstancePrinterErrorListEventHandler);
				m_printerInstancesJobManager.OnGenericInstancePrinterErrorListEvent += new GenericInstancePrinterErrorListEventHandler(m_mainForm.GenericInstancePrinterErrorListEventHandler);
			}
			if (m_printerInstancesJobManager != null)
			{
				m_printerInstancesJobManager.OnGenericInstanceGlobalStatusChangedEvent += new GenericInstanceGlobalStatusChangedEventHandler(GenericInstanceGlobalStatusChangedEventHandler);
				m_printerInstancesJobManager.OnGenericInstanceGlobalStatusChangedEvent += new GenericInstanceGlobalStatusChangedEventHandler(m_mainForm.GenericInstanceGlobalStatusChangedEventHandler);
			}
			if (m_printerInstancesJobManager != null)
				m_printerInstancesJobManager.OnGenericInstancePrintJobListEvent += new GenericInstancePrintJobListEventHandler(m_mainForm.PrintJobListEventHandler);

			// Tooltip and icon are set before showing; the context menu starts empty and is
			// rebuilt on every Popup.
			m_notifyIcon.Icon = Properties.Resources.AppIcon;
			m_notifyIcon.Text = NorviRix.Resources.MainFormResource.MainFormText; // tool tip text for the Status Monitor
			m_notifyIcon.DoubleClick += new EventHandler(notifyIcon__doubleClick);
			m_notifyIcon.ContextMenu = new ContextMenu();
			m_notifyIcon.ContextMenu.Popup += new EventHandler(this.notifyIcon_contextPopup);
			m_notifyIcon.Visible = false;

			// System.Timers.Timer raises Elapsed on a thread-pool thread, so each icon swap is
			// posted to the UI thread, which paints the icon.
			m_iconTimer.Elapsed += (s, e) => m_uiContext.Post(o => notifyIcon_onTimer(s, e), null);
			// One swap per second, so a full ErrorIcon-then-AppIcon flash takes two seconds.
			m_iconTimer.Interval = 1000;
			m_iconTimer.Enabled = false;

			// Alert buttons open MainForm on a page; clicking the alert body opens the help topic
			// for that printer's log item.
			m_alertControl.On_ButtonClick_activeJobs += new DesktopMessageClickedEventHandler(this.alertControl_ButtonClick_activeJobs);
			m_alertControl.On_ButtonClick_sysLog += new DesktopMessageClickedEventHandler(alertControl_ButtonClick_syslog);
			m_alertControl.On_AlertClick += new DesktopMessageClickedEventHandler(m_alertControl_On_AlertClick);

			m_alertControl.On_AlertClosed += new DesktopMessageClosedEventHandler(m_alertControl_On_AlertClosed);
		}

		/// <summary>
		/// Runs after an alert closes; once the last one is gone, flashing stops and the normal
		/// icon comes back.
		/// </summary>
		void m_alertControl_On_AlertClosed()
		{
			if (m_alertControl.AlertFormList.Count == 0)
			{
				EnableDisableNotifyIcon(false);
			}
		}

		// implements auto-retry
		public static PRINTER_INFO_2[] GetPrinters()
		{
			// Stays null if the retry wrapper throws; EnumPrinterInstances checks for null.
			PRINTER_INFO_2[] printers = null;

			try
			{
				printers = AutoRetryInsufficientBufferError(
					"EnumPrinters",
					() => GetPrintersInternal()
					);	
			}
			catch (Exception)
			{
				// if our auto-retry implementation ever throws a generic Exception, an infinite loop has been detected
				// return null, C# callers should be prepared for this.
			}

			return printers;
		}
		
		/// <summary>
		/// Calls EnumPrinters twice: first with no buffer to learn the size, then with a buffer of
		/// that size. A first call that fails with any error other than the insufficient-buffer
		/// error returns an empty array. A zero-printer system can also return an empty array.
		/// </summary>
		private static PRINTER_INFO_2[] GetPrintersInternal()
		{
			uint cbNeeded = 0;
			uint cReturned = 0;
			int nLastError = 0;

			UnmanagedBufferUser printerEnumerator = null;

			PRINTER_INFO_2[] printers = new PRINTER_INFO_2[0];

			bool bKeepGoing = true;

			// With a zero-length buffer the expected result is false with
			// ERROR_INSUFFICIENT_BUFFER and cbNeeded holding the byte count.
			if (!EnumPrinters(
				PRINTER_ENUM_LOCAL,
				null,
				2,
				IntPtr.Zero,
				0,
				out cbNeeded,
				out cReturned))
			{
				nLastError = Marshal.GetLastWin32Error();
				if (nLastError != ERROR_INSUFFICIENT_BUFFER)
				{
					bKeepGoing = false;
				}
			}

			if (bKeepGoing)
			{
				// The size is saved because cbNeeded is also the out parameter of the second call
				// and can change inside the delegate.
				uint cbSavedNeeded = cbNeeded;
				if (printerEnumerator == null)
				{
					// The buffer holds cReturned fixed-size records back to back, followed by the
					// strings and DEVMODEs they point to, all inside the same block.
					printerEnumerator = (pPrintersBuffer) =>
						{
							if (!EnumPrinters(
								PRINTER_ENUM_LOCAL,
								null,
								2,
								pPrintersBuffer,
								cbNeeded,
								out cbNeeded,
								out cReturned))
							{
								nLastError = Marshal.GetLastWin32Error();
								bKeepGoing = false;
							}
							if (bKeepGoing)
							{
								printers = new PRINTER_INFO_2[cReturned];

								// Records are read by stepping a raw address. On a 64-bit process
								// each PRINTER_INFO_2_INTERNAL is 13 pointers of 8 bytes plus 8
								// four-byte fields, 136 bytes, so three printers sit at offsets 0,
								// 136 and 272.
								long offset = pPrintersBuffer.ToInt64();
								for (int i = 0; i < cReturned; i++)
								{	
									// PtrToStructure copies the LPStr fields into managed strings,
									// so the copies outlive the buffer that UseUnmanagedBuffer
									// frees afterwards.
									var t = (PRINTER_INFO_2_INTERNAL)Marshal.PtrToStructure(new IntPtr(offset), typeof(PRINTER_INFO_2_INTERNAL));
									offset += Marshal.SizeOf(typeof(PRINTER_INFO_2_INTERNAL));

									printers[i] = new PRINTER_INFO_2(t);
								}
							}
						};
				}

				UseUnmanagedBuffer((int)cbSavedNeeded, printerEnumerator);

				// A printer added between the two calls makes the buffer too small; the caller
				// retries the whole enumeration.
				if (!bKeepGoing && nLastError == ERROR_INSUFFICIENT_BUFFER)
				{
					// Thrown here, after UseUnmanagedBuffer returns, because an exception inside
					// the delegate would be caught there and never reach the retry wrapper.
					throw new Win32Exception(nLastError);
				}
			}

			return printers;
		}

		/// <summary>
		/// Get a list of printer instances of the specified model
		/// </summary>
		/// <param name="printerModel">Printer model (or driver) for which the printer instances are being requested</param>
		/// <returns>A list of strings, where each string is the name of the printer instance as reported in the printers applet</returns>
		private List<string> EnumPrinterInstances(string printerModel)
		{
			// Matching is an exact, case-sensitive comparison of the driver name with the model
			// string; an enumeration failure yields an empty list.
			var PrinterInstances = new List<string>();

			PRINTER_INFO_2[] printers = GetPrinters();

			if (printers != null)
			{
				for (int i=0; i<printers.Length; i++)
				{
					if (printerModel == printers[i].pDriverName)
					{
						PrinterInstances.Add(printers[i].pPrinterName);
					}
				}
			}

			return PrinterInstances;
		}

		/// <summary>
		/// Any Win32Exception with the insufficient-buffer code that reaches the wrapper restarts
		/// the whole open-query-read sequence, up to the retry limit.
		/// </summary>
		public static PRINTER_INFO_2 GetPrinterInfo2(string printerName)
		{
			return AutoRetryInsufficientBufferError(
				"GetPrinter",
				() => GetPrinterInfo2Internal(printerName)
				);
		}

		/// <summary>
		/// Opens the printer, asks GetPrinter level 2 for the size, then reads into a buffer of
		/// that size. Errors thrown inside end at UsePrinter's catch, and in that case the
		/// default-initialized struct is returned.
		/// </summary>
		private static PRINTER_INFO_2 GetPrinterInfo2Internal(string printerName)
		{
			UInt32 cbNeeded, cbUsed;
			int dwError = 0;

			// Starts as an all-default struct and is replaced only when the second GetPrinter call
			// succeeds.
			var printer = new PRINTER_INFO_2();

			UsePrinter(
				printerName,
				(hPrinter) =>
				{

					if (!GetPrinter(hPrinter,
									2,
									IntPtr.Zero,
									0,
									out cbNeeded))
					{
						dwError = Marshal.GetLastWin32Error();
						if (dwError != ERROR_INSUFFICIENT_BUFFER)
						{
							throw new Win32Exception(dwError);
						}
					}

					// cbNeeded is definitely assigned by the first call's out parameter, even when
					// that call fails with the expected error.
					UseUnmanagedBuffer((int)cbNeeded, (pPrinter) =>
						{
							if (!GetPrinter(hPrinter,
											2,
											pPrinter,
											cbNeeded,
											out cbUsed))
							{
								throw new Win32Exception(Marshal.GetLastWin32Error());
							}

							// One level-2 record sits at the start of the buffer; its strings are
							// copied out before the buffer is freed.
							var printerInternal = (PRINTER_INFO_2_INTERNAL)Marshal.PtrToStructure(pPrinter, typeof(PRINTER_INFO_2_INTERNAL));

							printer = new PRINTER_INFO_2(printerInternal);
						}
					);
				}
			);

			return printer;
		}

		/// <summary>
		/// Runs before the instance manager's own add handler. It resyncs the config with the
		/// spooler, then has MainForm reload instances from the config.
		/// </summary>
		public void PrinterInstanceAddEventHandler(object Sender, PrinterAddEventArgs e)
		{
			// A printer changed to a model not configured leaves the config below, so it is
			// handled as a deleted one: its monitoring stops before its config entry goes.
			if (!m_appConfig.PrinterModels.Contains(e.ModelName))
				m_printerInstancesJobManager.StopEventMonitorForAnInstance(e.PrinterName);
			UpdatePrinterInstancesInAppConfig();
			m_mainForm.RefreshPrinterInstancesFromAppConfig();
		}

		/// <summary>
		/// A deleted printer is dropped by the resync, because it no longer appears in the spooler
		/// enumeration.
		/// </summary>
		public void PrinterInstanceDeleteEventHandler(object Sender, PrinterDeleteEventArgs e)
		{
			UpdatePrinterInstancesInAppConfig();
			m_mainForm.RefreshPrinterInstancesFromAppConfig();
		}

		/// <summary>
		/// Note our helper functions operate in name, not handle.
		/// 
		/// Thus this manual flow is preserved:
		/// 
		/// OpenPrinterHandle()
		/// {
		///		// your code goes here
		/// }
		/// ClosePrinterHandle()
		/// </summary>

		internal static IntPtr OpenPrinterHandle(string szPrinterName)
		{
			// PRINTER_ALL_ACCESS is requested; opening fails with a Win32Exception where the
			// caller lacks that access.
			IntPtr hPrinter = new IntPtr(0);

			var pd = new PRINTER_DEFAULTS_W();

			pd.DesiredAccess = ACCESS_MASK.PRINTER_ALL_ACCESS;

			if (!OpenPrinterW(szPrinterName, out hPrinter, ref pd))
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}

			return hPrinter;
		}

		/// <summary>
		/// Counterpart of OpenPrinterHandle; every handle it returned must be passed here once.
		/// </summary>
		internal static void ClosePrinterHandle(IntPtr hPrinter)
		{
			ClosePrinter(hPrinter);
		}

		/// <summary> just a helper function that takes care of the dirty work so I don't have to
		/// burden my code with mundane boilerplate. </summary>
		private static void UsePrinter(string printerName, PrinterUser del)
		{
			IntPtr hPrinter = new IntPtr(0);

			try
			{
				hPrinter = OpenPrinterHandle(printerName);

				if (hPrinter != IntPtr.Zero)
				{
					del(hPrinter);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				if (hPrinter != IntPtr.Zero)
				{
					ClosePrinter(hPrinter);
				}
			}
		}

		/**** Win32 just plain sucks for a lot of reasons, and this is yet another reason why. Who the hell puts
		their variable length data at the end of a variable-length datastructure? Ugh. **/
		private static void UseUnmanagedBuffer(int bytes, UnmanagedBufferUser del)
		{
			IntPtr hBuffer = IntPtr.Zero;

			try
			{
				hBuffer = Marshal.AllocHGlobal(bytes);

				if (hBuffer != IntPtr.Zero)
				{
					del(hBuffer);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				if (hBuffer != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(hBuffer);
				}
			}
		}

		//Job API
		[StructLayout(LayoutKind.Sequential)]
		internal struct JOB_INFO_2_INTERNAL
		{
			/// <summary>
			/// Sequential layout mirrors the spooler's level-2 job record. The ANSI string pointers
			/// are marshalled as LPStr and copied to managed strings when read.
			/// </summary>
			public UInt32 JobId;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pPrinterName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pMachineName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pUserName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pDocument;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pNotifyName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pDatatype;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pPrintProcessor;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pParameters;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pDriverName;

			// we unconditionally convert true DEVMODE to public struct DEVMODE. therefore, we just provide this
			// opaque pointer version.
			public IntPtr pDevModeInternal;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pStatus;
			/// <summary>
			/// Raw pointer into the enumeration buffer; it is copied as a number only and is not
			/// dereferenced here.
			/// </summary>
			public IntPtr pSecurityDescriptor;
			public JobStatus Status;
			public UInt32 Priority;
			public UInt32 Position;
			public UInt32 StartTime;
			public UInt32 UntilTime;
			public UInt32 TotalPages;
			public UInt32 Size;
			public SYSTEMTIME Submitted;
			public UInt32 Time;
			public UInt32 PagesPrinted;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct SYSTEMTIME
		{
			[MarshalAs(UnmanagedType.U2)]
			public short Year;
			[MarshalAs(UnmanagedType.U2)]
			public short Month;
			[MarshalAs(UnmanagedType.U2)]
			public short DayOfWeek;
			[MarshalAs(UnmanagedType.U2)]
			public short Day;
			[MarshalAs(UnmanagedType.U2)]
			public short Hour;
			[MarshalAs(UnmanagedType.U2)]
			public short Minute;
			[MarshalAs(UnmanagedType.U2)]
			public short Second;
			[MarshalAs(UnmanagedType.U2)]
			public short Milliseconds;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct FILETIME
		{
			public UInt32 dwLowDateTime;
			public UInt32 dwHighDateTime;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct PRINTER_INFO_2
		{
			public string pServerName;
			public string pPrinterName;
			public string pShareName;
			public string pPortName;
			public string pDriverName;
			public string pComment;
			public string pLocation;
			public DEVMODE pDevMode;
			public string pSepFile;
			public string pPrintProcessor;
			public string pDatatype;
			public string pParameters;
			public IntPtr pSecurityDescriptor;
			public PrinterAttributes Attributes;
			public UInt32 Priority;
			public UInt32 DefaultPriority;
			public UInt32 StartTime;
			public UInt32 UntilTime;
			public PrinterStatus Status;
			public UInt32 cJobs;
			public UInt32 AveragePPM;

			/// <summary>
			/// Copies each field; the DEVMODE is copied by value from its pointer, and a null
			/// pointer gives a zeroed DEVMODE, so callers never see a null.
			/// </summary>
			internal PRINTER_INFO_2(PRINTER_INFO_2_INTERNAL raw)
			{
				pServerName = raw.pServerName;
				pPrinterName = raw.pPrinterName;
				pShareName = raw.pShareName;
				pPortName = raw.pPortName;
				pDriverName = raw.pDriverName;
				pComment = raw.pComment;
				pLocation = raw.pLocation;

				if (raw.pDevModeInternal != IntPtr.Zero)
				{
					pDevMode = (DEVMODE)Marshal.PtrToStructure(raw.pDevModeInternal, typeof(DEVMODE));
				}
				else
				{
					pDevMode = new DEVMODE();
				}

				pSepFile = raw.pSepFile;
				pPrintProcessor = raw.pPrintProcessor;
				pDatatype = raw.pDatatype;
				pParameters = raw.pParameters;
				pSecurityDescriptor = raw.pSecurityDescriptor;
				Attributes = raw.Attributes;
				Priority = raw.Priority;
				DefaultPriority = raw.DefaultPriority;
				StartTime = raw.StartTime;
				UntilTime = raw.UntilTime;
				// The raw uint is reinterpreted as flags, so several bits can be set at once, for
				// example Paused plus Error.
				Status = (PrinterStatus)raw.Status;
				cJobs = raw.cJobs;
				AveragePPM = raw.AveragePPM;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct PRINTER_INFO_2_INTERNAL
		{
			[MarshalAs(UnmanagedType.LPStr)]
			public string pServerName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pPrinterName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pShareName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pPortName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pDriverName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pComment;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pLocation;

			public IntPtr pDevModeInternal;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pSepFile;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pPrintProcessor;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pDatatype;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pParameters;
			public IntPtr pSecurityDescriptor;
			public PrinterAttributes Attributes;
			public UInt32 Priority;
			public UInt32 DefaultPriority;
			public UInt32 StartTime;
			public UInt32 UntilTime;
			public UInt32 Status;
			public UInt32 cJobs;
			public UInt32 AveragePPM;
		}

		public enum Orientation : short
		{
			Portrait = 1,
			Landscape = 2
		}

		[Flags]
		public enum DevModeFields : uint
		{
			Orientation = 0x00000001,
			PaperSize = 0x00000002,
			PaperLength = 0x00000004,
			PaperWidth = 0x00000008,
			Scale = 0x00000010,
			Position = 0x00000020,
			Nup = 0x00000040,
			DisplayOrientation = 0x00000080,
			Copies = 0x00000100,
			DefaultSource = 0x00000200,
			PrintQuality = 0x00000400,
			Color = 0x00000800,
			Duplex = 0x00001000,
			YResolution = 0x00002000,
			TTOption = 0x00004000,
			Collate = 0x00008000,
			FormName = 0x00010000,
			LogPixels = 0x00020000,
			BitsPerPel = 0x00040000,
			PelsWidth = 0x00080000,
			PelsHeight = 0x00100000,
			DisplayFlags = 0x00200000,
			DisplayFrequency = 0x00400000,
			ICMMethod = 0x00800000,
			ICMIntent = 0x01000000,
			MediaType = 0x02000000,
			DitherType = 0x04000000,
			PanningWidth = 0x08000000,
			PanningHeight = 0x10000000,
			DisplayFixedOutput = 0x20000000
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DEVMODE
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string dmDeviceName;
			public short dmSpecVersion;
			public short dmDriverVersion;
			public short dmSize;
			public short dmDriverExtra;
			public DevModeFields dmFields;
			public Orientation dmOrientation;
			public short dmPaperSize;
			public short dmPaperLength;
			public short dmPaperWidth;
			public short dmScale;
			public short dmCopies;
			public short dmDefaultSource;
			public short dmPrintQuality;
			public short dmColor;
			public short dmDuplex;
			public short dmYResolution;
			public short dmTTOption;
			public short dmCollate;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string dmFormName;
			public short dmLogPixels;
			public short dmBitsPerPel;
			public int dmPelsWidth;
			public int dmPelsHeight;
			/// <summary>
			/// Shares its slot with display flags, depending on whether the record describes a
			/// printer or a display.
			/// </summary>
			public int dmNup; //aka dmDisplayFlags
			public int dmDisplayFrequency;
			public int dmICMMethod;
			public int dmICMIntent;
			public int dmMediaType;
			public int dmDitherType;
			public int dmReserved1;
			public int dmReserved2;
			public int dmPanningWidth;
			public int dmPanningHeight;
		}

		[Flags]
		public enum PrinterAttributes : uint
		{
			None = 0x0,
			Queued = 0x00000001,
			Direct = 0x00000002,
			Default = 0x00000004,
			Shared = 0x00000008,
			Network = 0x00000010,
			Hidden = 0x00000020,
			Local = 0x00000040,
			EnableDevQ = 0x00000080,
			KeepPrintedJobs = 0x00000100,
			DoCompleteFirst = 0x00000200,
			WorkOffline = 0x00000400,
			EnableBidi = 0x00000800,
			RawOnly = 0x00001000,
			Published = 0x00002000,
			Fax = 0x00004000,
			TS = 0x00008000
		}

		[Flags]
		public enum PrinterStatus : uint
		{
			/// <summary>
			/// A flags value of zero means no status bit is set, which is what Ready names.
			/// </summary>
			Ready = 0x00000000,
			Paused = 0x00000001,
			Error = 0x00000002,
			PendingDeletion = 0x00000004,
			PaperJam = 0x00000008,
			PaperOut = 0x00000010,
			ManualFeed = 0x00000020,
			PaperProblem = 0x00000040,
			Offline = 0x00000080,
			IoActivate = 0x00000100,
			Busy = 0x00000200,
			Printing = 0x00000400,
			OutputBinFull = 0x00000800,
			NotAvailable = 0x00001000,
			Waiting = 0x00002000,
			Processing = 0x00004000,
			Initializing = 0x00008000,
			WarmingUp = 0x00010000,
			TonerLow = 0x00020000,
			NoToner = 0x00040000,
			PagePunt = 0x00080000,
			UserIntervention = 0x00100000,
			OutOfMemory = 0x00200000,
			DoorOpen = 0x00400000,
			ServerUnknown = 0x00800000,
			PowerSave = 0x01000000
		}

		[Flags]
		public enum JobStatus : uint
		{
			Paused = 0x00000001,
			Error = 0x00000002,
			Deleting = 0x00000004,
			Spooling = 0x00000008,
			Printing = 0x00000010,
			Offline = 0x00000020,
			PaperOut = 0x00000040,
			Printed = 0x00000080,
			Deleted = 0x00000100,
			BlockedDevq = 0x00000200,
			UserIntervention = 0x00000400,
			Restart = 0x00000800,
			Complete = 0x00001000
		}

		public struct JOB_INFO_2
		{
			public UInt32 JobId;
			public string pPrinterName;
			public string pMachineName;
			public string pUserName;
			public string pDocument;
			public string pNotifyName;
			public string pDatatype;
			public string pPrintProcessor;
			public string pParameters;
			public string pDriverName;
			public DEVMODE pDevMode;
			public string pStatus;
			public IntPtr pSecurityDescriptor;
			public JobStatus Status;
			public UInt32 Priority;
			public UInt32 Position;
			public UInt32 StartTime;
			public UInt32 UntilTime;
			public UInt32 TotalPages;
			public UInt32 Size;
			public SYSTEMTIME Submitted;
			public UInt32 Time;
			public UInt32 PagesPrinted;

			internal JOB_INFO_2(JOB_INFO_2_INTERNAL raw)
			{
				JobId = raw.JobId;
				pPrinterName = raw.pPrinterName;
				pMachineName = raw.pMachineName;
				pUserName = raw.pUserName;
				pDocument = raw.pDocument;
				pNotifyName = raw.pNotifyName;
				pDatatype = raw.pDatatype;
				pPrintProcessor = raw.pPrintProcessor;
				pParameters = raw.pParameters;
				pDriverName = raw.pDriverName;

				// Same DEVMODE handling as PRINTER_INFO_2: copied when present, zeroed otherwise.
				if (raw.pDevModeInternal != IntPtr.Zero)
				{
					pDevMode = (DEVMODE)Marshal.PtrToStructure(raw.pDevModeInternal, typeof(DEVMODE));
				}
				else
				{
					pDevMode = new DEVMODE();
				}

				pStatus = raw.pStatus;
				pSecurityDescriptor = raw.pSecurityDescriptor;
				Status = raw.Status;
				Priority = raw.Priority;
				Position = raw.Position;
				StartTime = raw.StartTime;
				UntilTime = raw.UntilTime;
				TotalPages = raw.TotalPages;
				Size = raw.Size;
				Submitted = raw.Submitted;
				Time = raw.Time;
				PagesPrinted = raw.PagesPrinted;
			}
		}

		// implements auto-retry
		public static JOB_INFO_2[] GetJobs(string printerName)
		{
			// UInt32.MaxValue as the count, starting at position 0, asks for every queued job.
			return GetJobs(printerName, UInt32.MaxValue);
		}


		// implements auto-retry
		private static JOB_INFO_2[] GetJobs(string printerName, uint jobCount)
		{
			return AutoRetryInsufficientBufferError(
				"EnumJobs",
				() => GetJobsInternal(printerName, jobCount)
				);
		}

		/// <summary>
		/// Same two-call pattern as GetPrintersInternal but inside UsePrinter. Failures of either
		/// EnumJobs call leave the empty array, so callers always get a non-null array.
		/// </summary>
		private static JOB_INFO_2[] GetJobsInternal(string printerName, uint jobCount)
		{
			UnmanagedBufferUser jobEnumerator = null;

			// not convinced this cannot be done with GetJob() and JOB_INFO_2
			uint cbNeeded = 0;
			uint cReturned = 0;
			int dwError = 0;

			JOB_INFO_2[] jobs = new JOB_INFO_2[0];

			UsePrinter(printerName, (hPrinter) =>
				{
					// Declared inside the printer delegate so the nested buffer delegate can clear
					// it when the second call fails.
					bool bKeepGoing = true;

					if (!EnumJobs(hPrinter,
									0,
									jobCount,
									2,
									IntPtr.Zero,
									0,
									out cbNeeded,
									out cReturned))
					{
						dwError = Marshal.GetLastWin32Error();
						if (dwError != ERROR_INSUFFICIENT_BUFFER)
						{
							bKeepGoing = false;
						}
					}

					if (bKeepGoing)
					{
						// Saved before the second call overwrites cbNeeded through its out
						// parameter.
						uint cbSavedNeeded = cbNeeded;
						if (jobEnumerator == null)
						{
							jobEnumerator = (pJobsBuffer) =>
							{
								if (!EnumJobs(hPrinter,
												0,
												jobCount,
												2,
												pJobsBuffer,
												cbNeeded,
												out cbNeeded,
												out cReturned))
								{
									bKeepGoing = false;
								}

								if (bKeepGoing)
								{
									jobs = new JOB_INFO_2[cReturned];

									// Records sit back to back at Marshal.SizeOf stride from the
									// buffer start, as with printers.
									long offset = pJobsBuffer.ToInt64();
									for (int i = 0; i < cReturned; i++)
									{
										var t =
											(JOB_INFO_2_INTERNAL)Marshal.PtrToStructure(new IntPtr(offset),
																						typeof(JOB_INFO_2_INTERNAL));
										offset += Marshal.SizeOf(typeof (JOB_INFO_2_INTERNAL));

										jobs[i] = new JOB_INFO_2(t);
									}
								}
							};
						}

						//only make room for the ones you got
						UseUnmanagedBuffer((int)cbSavedNeeded, jobEnumerator);
					}
				}
				);

			return jobs;
		}

		/// <summary>
		/// Deletes one job by id; a failing SetJob throws, but UsePrinter catches it, so the caller
		/// continues.
		/// </summary>
		private static void CancelIndividualJobFromSpoolQueue(string printerName, uint jobId)
		{
			UsePrinter(printerName, (hPrinter) =>
				{
					if (!SetJob(hPrinter,
								jobId,
								0,
								IntPtr.Zero,
								JOB_CONTROL_DELETE))
					{
						throw new Win32Exception(Marshal.GetLastWin32Error());
					}
				}
				);
		}

		/// <summary>
		/// Cancels every job in the spool queue of the given printer instance.
		/// </summary>
		/// <param name="printerName">any printer instance name</param>
		internal static void CancelAllJobsFromSpoolQueue(string printerName)
		{
			// The job list is read once up front; jobs added after this call are not cancelled,
			// and a job that fails to delete does not stop the loop.
			var jobs = GetJobs(printerName);

			foreach (var job in jobs)
			{
				CancelIndividualJobFromSpoolQueue(printerName, job.JobId);
			}
		}

		// wraps automatic retry of callers where API's will fail out while requesting an appropriate message length,
		// but will succeed upon later retries. up to a maximum number of tries to prevent infinite looping.
		private static T AutoRetryInsufficientBufferError<T>(string functionName, FunctionInvoker<T> del)
		{
			T result;

			for (int retriesLeft = InsufficientBufferMaxRetries; retriesLeft > 0; retriesLeft--)
			{
				try
				{
					result = del();
				}
					// if there is more data than expected, internal logic in the API will fail out because it wants
					// to indicate how much data is needed.
				catch (Win32Exception ex)
				{
					if (ex.NativeErrorCode != ERROR_INSUFFICIENT_BUFFER)
					{
						throw;
					}

					// no need to do this,, the next time the function is retried it will autoadapt
					continue;
				}

				// there is no way to check for success because .NET can throw exceptions
				// thus, the assumption is made that if you hit this and do not return early
				// you incurred no failure

				// result must be definitely assigned, because if it were not success would not be assumed
				return result;
			}

			throw new ApplicationException(string.Format("{0} failed {1} time(s)", functionName, InsufficientBufferMaxRetries));
		}

		public void ShowNotifyIcon()
		{
			m_notifyIcon.Visible = true;
		}

		/// <summary>
		/// For each configured model, this first adds spooler instances the config lacks, then
		/// deletes config instances the spooler no longer reports. Each successful change is
		/// flushed to file at once. It returns false if any add or delete failed, but still
		/// processes the rest.
		/// </summary>
		public bool UpdatePrinterInstancesInAppConfig()
		{
			bool returnCode = true;
			var printerModels = m_appConfig.PrinterModels;

			foreach (var model in printerModels)
			{
				// Enumerates all local printers once per model. When enumeration fails the list is
				// empty, and every configured instance of that model then counts as gone.
				var instances = this.EnumPrinterInstances(model);

				foreach (var instance in instances)
				{
					if (!m_appConfig.FindPrinterInstance(model, instance))
					{
						if (!m_appConfig.AddPrinterInstance(model, instance))
						{
							returnCode = false;
						}
						else
						{
							m_appConfig.FlushToFile();
						}
					}
				}

				// For Delete-able when instance disappears but is still in Status Monitor's application configuration file
				var cfgInstances = m_appConfig.GetPrinterInstancesOfThisModel(model);
				// A config entry counts as present only if Equals matches one of the spooler names
				// just found.
				foreach (var cfgInstance in cfgInstances)
				{
					bool recentPrinterInstanceFound = false;
					foreach (var instance in instances)
					{
						if (cfgInstance.Equals(instance))
						{
							recentPrinterInstanceFound = true;
							break;
						}
					}
					if (!recentPrinterInstanceFound)
					{
						if (!m_appConfig.DeletePrinterInstance(cfgInstance))
						{
							returnCode = false;
						}
						else
						{
							m_appConfig.FlushToFile();
						}
					}
				}
			}

			return returnCode;
		}

		private void m_alertControl_On_AlertClick(object Sender, DesktopMessageParameters e)
		{
			m_mainForm.LaunchLogItemHelpTopic(e.PrinterName, e.DeviceID);
		}

		/// <summary>
		/// Toggles the item's check mark and passes the new state on; the menu is rebuilt on each
		/// popup, so the mark is re-read from Program then.
		/// </summary>
		private void MenuEventHandler_enableLaunchOnStartup(object sender, EventArgs e)
		{
			var mi = (MenuItem)sender;

			mi.Checked = !mi.Checked;

			Program.SetLaunchOnStartup(mi.Checked);
		}

		/// <summary>
		/// The new setting is saved to the config file at once, so it persists across restarts.
		/// </summary>
		private void MenuEventHandler_enableDesktopAlert(object sender, EventArgs e)
		{
			var mi = (MenuItem)sender;

			mi.Checked = !mi.Checked;

			m_appConfig.AlertMsgEnable = mi.Checked;
			Program.SaveConfigurationToFile();
		}

		private void MenuEventHandler_enableFlashIcon(object sender, EventArgs e)
		{
			var mi = (MenuItem)sender;

			mi.Checked = !mi.Checked;

			m_appConfig.AlertFlashIcon = mi.Checked;
			Program.SaveConfigurationToFile();
		}

		private void MenuEventHandler_configExit(object sender, EventArgs e)
		{
			m_mainForm.Hide();
		}

		/// <summary>
		/// Close, hide the icon, release the instance manager, dispose MainForm, then exit. The
		/// icon is hidden first so the tray entry is removed before the process ends.
		/// </summary>
		private void MenuEventHandler_stopStatusMonitor(object sender, EventArgs e)
		{
			m_mainForm.Close();
			m_notifyIcon.Visible = false;
			m_printerInstancesInstanceManager.Dispose();
			m_mainForm.Dispose();
			Application.Exit();
		}

		public void HideNotifyIcon()
		{
			m_notifyIcon.Visible = false;
		}

		private void notifyIcon__doubleClick(object sender, EventArgs e)
		{
			EnableDisableNotifyIcon(false);
			ShowMainForm(null, null);
			m_mainForm.ShowSystemLogPage();
		}

		/// <summary>
		/// Turns the flash timer on or off and resets the icon to AppIcon. Send runs synchronously,
		/// so the reset is done before the method returns, even from a non-UI thread.
		/// </summary>
		private void EnableDisableNotifyIcon(bool bEnable)
		{
			m_iconTimer.Enabled = bEnable;
			m_uiContext.Send(s => m_notifyIcon.Icon = Properties.Resources.AppIcon, null);
		}

		/// <summary>
		/// Which icon the next tick shows: false means ErrorIcon next, true means AppIcon next.
		/// </summary>
		private bool m_bIconToggle = false;
		private void notifyIcon_onTimer(object source, System.Timers.ElapsedEventArgs e)
		{
			// Trace: false shows ErrorIcon and sets true; the next tick shows AppIcon and sets
			// false, so the icon alternates each second.
			if (m_bIconToggle)
			{
				m_notifyIcon.Icon = Properties.Resources.AppIcon;
				m_bIconToggle = false;
				return;
			}

			m_notifyIcon.Icon = Properties.Resources.ErrorIcon;
			m_bIconToggle = true;
		}

		/// <summary>
		/// Rebuilds the whole menu on every popup so the check marks reflect the current config and
		/// startup setting. While MainForm is visible, only Exit Configuration and Quit are
		/// offered.
		/// </summary>
		private void notifyIcon_contextPopup(Object sender, EventArgs e)
		{
            var desktopAlertItem = new MenuItem(global::NorviRix.Properties.Resources.EnableDesktopAlert, MenuEventHandler_enableDesktopAlert);
			desktopAlertItem.Checked = m_appConfig.AlertMsgEnable;
            var flashIconItem = new MenuItem(global::NorviRix.Properties.Resources.EnableIconAlert, MenuEventHandler_enableFlashIcon);
			flashIconItem.Checked = m_appConfig.AlertFlashIcon;
            var launchOnStartupItem = new MenuItem(global::NorviRix.Properties.Resources.LaunchOnStartup, MenuEventHandler_enableLaunchOnStartup);
			launchOnStartupItem.Checked = Program.GetLaunchOnStartup();

			m_notifyIcon.ContextMenu.MenuItems.Clear();

            if (!m_mainForm.Visible)
            {
                // Added as text only, with no click handler.
                m_notifyIcon.ContextMenu.MenuItems.Add(global::NorviRix.Resources.MainFormResource.MainFormText);
                m_notifyIcon.ContextMenu.MenuItems.Add("-");
                m_notifyIcon.ContextMenu.MenuItems.Add(desktopAlertItem);
                m_notifyIcon.ContextMenu.MenuItems.Add(flashIconItem);
                m_notifyIcon.ContextMenu.MenuItems.Add(launchOnStartupItem);
                m_notifyIcon.ContextMenu.MenuItems.Add(
                    new MenuItem(global::NorviRix.Properties.Resources.Configuration, ShowMainForm));
            }
            else
            {
                m_notifyIcon.ContextMenu.MenuItems.Add(
                    new MenuItem(global::NorviRix.Properties.Resources.ExitConfiguration,
                                 MenuEventHandler_configExit));
            }
            m_notifyIcon.ContextMenu.MenuItems.Add(
                new MenuItem(global::NorviRix.Properties.Resources.QuitStatusMonitor, MenuEventHandler_stopStatusMonitor));
		}

		void alertControl_ButtonClick_syslog(object sender, DesktopMessageParameters printerErrorListEvent)
		{
			ShowMainForm(null, null);
			m_mainForm.ShowSystemLogPage();
		}

		void alertControl_ButtonClick_activeJobs(object sender, DesktopMessageParameters printerErrorListEvent)
		{
			ShowMainForm(null, null);
			m_mainForm.ShowActiveJobs(printerErrorListEvent.PrinterName);
		}

		/// <summary>
		/// Reloads configuration before every show, so the form reflects changes made through the
		/// tray menu; a visible but minimized form is restored and focused.
		/// </summary>
		private void ShowMainForm(Object sender, EventArgs e)
		{
			m_mainForm.ReloadConfiguration();

			if (m_mainForm.Visible)
			{
				if (m_mainForm.WindowState == FormWindowState.Minimized)
				{
					m_mainForm.WindowState = FormWindowState.Normal;
				}

				m_mainForm.Focus();
			}
			else
			{
				m_mainForm.Show();
			}
		}

		/* For the Desktop Notification Messages */
		public void ShowDesktopMessage(
			String stringID,
			LogEventConfig.CategoryType categoryType,
			DesktopMessageParameters desktopMessageParameters
			)
		{
			// Text is looked up by printer and string id on the calling thread; only the alert
			// display runs on the UI thread.
			String description, eventButton1, eventButton2;
			m_appConfig.GetEventString(desktopMessageParameters.PrinterName,
				stringID, out description, out eventButton1, out eventButton2);
			desktopMessageParameters.Description = description;

			// Send blocks until the alert is shown. Opacity and duration are read from the config
			// each time, so setting changes affect the next alert.
			m_uiContext.Send(
				s =>
				{
					m_alertControl.Opacity = m_appConfig.AlertMsgOpacity;
					m_alertControl.Duration = m_appConfig.AlertMsgDuration;
					m_alertControl.DisplayDesktopMessage(desktopMessageParameters, description);
				},
				null
				);
		}

		/// <summary>
		/// Assumes every alert form's Tag is a DesktopMessageParameters; it closes only this
		/// printer's device-error alerts.
		/// </summary>
		public void CloseAllDesktopDeviceErrorMessagesForThisInstance(string printerName)
		{
			var afList = m_alertControl.AlertFormList;
			foreach (var af in afList)
			{
				if ((((DesktopMessageParameters)af.Tag).PrinterName == printerName) && (((DesktopMessageParameters)af.Tag).MessageType == DesktopMessageType.eDeviceError))
				{
					CloseThisDesktopMessage(((DesktopMessageParameters)af.Tag));
				}
			}
		}

		public void CloseAllDesktopDeviceStatusMessagesForThisInstance(string printerName)
		{
			var afList = m_alertControl.AlertFormList;
			foreach (var af in afList)
			{
				if ((((DesktopMessageParameters)af.Tag).PrinterName == printerName) && (((DesktopMessageParameters)af.Tag).MessageType == DesktopMessageType.eDeviceStatus))
				{
					CloseThisDesktopMessage(((DesktopMessageParameters)af.Tag));
				}
			}
		}

		public void CloseThisDesktopMessage(DesktopMessageParameters desktopMessageParameters)
		{
			m_uiContext.Send(
				s =>
				{
					m_alertControl.CloseDesktopMessage(desktopMessageParameters);
				},
				null
				);
		}

		/// <summary>
		/// Picks the log and alert switches from the printer's config. The password category uses
		/// its own pair whatever the event type; other categories go by the event type, and any
		/// type besides Error, Warning or Information leaves both off. Logging, the alert or
		/// dialog, and icon flashing are then decided separately.
		/// </summary>
		private void LogShowDesktopOrShowPassword(
			LogEventConfig logConfig,
			PrinterConfig prnConfig,
			DesktopMessageParameters desktopMessageParameters)
		{
			bool shouldLog = false;
			bool shouldAlert = false;

			if (logConfig.Category == LogEventConfig.CategoryType.ePassword)
			{
				shouldLog = prnConfig.LogPassword;
				shouldAlert = prnConfig.AlertPassword;
			}
			else
			{
				switch (logConfig.EventType)
				{
					case EventLogEntryType.Error:
						shouldLog = prnConfig.LogError;
						shouldAlert = prnConfig.AlertError;
						break;
					case EventLogEntryType.Warning:
						shouldLog = prnConfig.LogWarning;
						shouldAlert = prnConfig.AlertWarning;
						break;
					case EventLogEntryType.Information:
						shouldLog = prnConfig.LogInformation;
						shouldAlert = prnConfig.AlertInformation;
						break;
				}
			}

			if (shouldLog)
			{
				Program.LogSystemEvent(
					desktopMessageParameters.PrinterName,
					desktopMessageParameters.DeviceID,
					logConfig.StringID,
					logConfig.EventType, logConfig.Category
					);
			}

			if (m_appConfig.AlertMsgEnable)
			{
				if (shouldAlert)
				{
					if (LogEventConfig.CategoryType.ePassword == logConfig.Category)
					{
						// A password event shows a modal dialog in place of a desktop alert, and
						// ShowDialog blocks this handler until the dialog closes.
						var pwForm = new Password();
						pwForm.ShowDialog();
					}
					else
					{
						ShowDesktopMessage(logConfig.StringID, logConfig.Category, desktopMessageParameters);
					}
				}
			}

			// Flashing depends only on AlertFlashIcon and the printer's alert switch, so the icon
			// can flash even when desktop messages are turned off.
			if (m_appConfig.AlertFlashIcon)
			{
				if (shouldAlert)
				{
					EnableDisableNotifyIcon(true);
				}
			}
		}

		/// <summary>
		/// True only if this printer has an open information-type alert whose severity is
		/// informational or warning.
		/// </summary>
		private bool AnyDesktopInformationMessagesForThisInstance(string printerName)
		{
			bool anyDeviceInfo = false;
			var afList = m_alertControl.AlertFormList;
			foreach (var af in afList)
			{
				if (printerName == ((DesktopMessageParameters)af.Tag).PrinterName &&
					((DesktopMessageParameters)af.Tag).MessageType == DesktopMessageType.eDeviceInformation)
				{
					// Only the informational and warning severities count here, the ones the
					// error-list handler maps to the information and warning types.
					if (((DesktopMessageParameters)af.Tag).Severity == (int)GenericInstancePrinterErrorListEventArgs.PrinterErrorSeverityType.eInformational ||
						((DesktopMessageParameters)af.Tag).Severity == (int)GenericInstancePrinterErrorListEventArgs.PrinterErrorSeverityType.eWarning)
					{
						anyDeviceInfo = true;
						break;
					}
				}
			}
			return anyDeviceInfo;
		}
		/// <summary>
		/// True as soon as any open alert belongs to a different printer.
		/// </summary>
		private bool AnyDesktopMessagesForOtherInstances(string printerName)
		{
			bool anyDeviceMsgsForOtherInstances = false;
			var afList = m_alertControl.AlertFormList;
			foreach (var af in afList)
			{
				if (printerName != ((DesktopMessageParameters)af.Tag).PrinterName)
				{
					anyDeviceMsgsForOtherInstances = true;
					break;
				}
			}
			return anyDeviceMsgsForOtherInstances;
		}
		private bool AnyDesktopErrorMessagesDisplayed()
		{
			bool anyDeviceErrors = false;
			var afList = m_alertControl.AlertFormList;
			foreach (var af in afList)
			{
				if (((DesktopMessageParameters)af.Tag).MessageType == DesktopMessageType.eDeviceError)
				{
					anyDeviceErrors = true;
					break;
				}
			}
			return anyDeviceErrors;
		}
		/// <summary>
		/// True when any alert form is still open; alert close, double-click and the handlers below
		/// use it to decide whether to stop flashing.
		/// </summary>
		private bool AnyDesktopMessages()
		{
			return m_alertControl.AlertFormList.Count == 0 ? false : true;

		}

		/// <summary>
		/// Handles a printer status change. It looks up log config for the status and the printer's
		/// config, and stops if either is missing. It then builds status-type message parameters,
		/// with the status as DeviceID, job 0, no user and informational severity, and acts on the
		/// status value.
		/// </summary>
		public void GenericInstanceGlobalStatusChangedEventHandler(object Sender, GenericInstanceGlobalStatusChangedEventArgs globalStatusChangedEventArgs)
		{
			LogEventConfig logConfig = null;
			PrinterConfig printerConfig = null;

			logConfig = m_appConfig.GetStatusLogConfig(globalStatusChangedEventArgs.PrinterName, globalStatusChangedEventArgs.PrinterStatus);
			if (logConfig == null)
			{
				// ignore other jobs, they be ok
				return;
			}

			printerConfig = m_appConfig.GetPrinterConfig(globalStatusChangedEventArgs.PrinterName);
			if (printerConfig == null)
			{
				logConfig = null;
				return;
			}
			bool continueExecution = true;
			DesktopMessageParameters desktopMessageParameters = new DesktopMessageParameters(
				globalStatusChangedEventArgs.PrinterName,
				DesktopMessageType.eDeviceStatus,
				0,
				"",
				globalStatusChangedEventArgs.PrinterStatus,
				(int)GenericInstancePrinterErrorListEventArgs.PrinterErrorSeverityType.eInformational);

			switch (globalStatusChangedEventArgs.PrinterStatus)
			{
				// Ready clears this printer's error and status alerts; flashing stops only if no
				// alert for any printer remains open.
				case (int)LycheeGlobalStatusType.DEV_STAT_READY:
					{
						CloseAllDesktopDeviceErrorMessagesForThisInstance(globalStatusChangedEventArgs.PrinterName);
						CloseAllDesktopDeviceStatusMessagesForThisInstance(globalStatusChangedEventArgs.PrinterName);

						// Make sure no other alert messages exist that haven't been closed yet.
						continueExecution = AnyDesktopMessages() ? true : false;
						if (continueExecution == false)
						{
							// There are no other alert messages badgering at the user
							EnableDisableNotifyIcon(false);
						}
						break;
					}
				// Clears this printer's alerts as on Ready, but leaves the icon's flashing state
				// unchanged.
				case 63:
					{
						CloseAllDesktopDeviceErrorMessagesForThisInstance(globalStatusChangedEventArgs.PrinterName);
						CloseAllDesktopDeviceStatusMessagesForThisInstance(globalStatusChangedEventArgs.PrinterName);
						break;
					}
				// Logs and alerts first, then cancels every job in this printer's queue, on the
				// event thread.
				case 62:
					{
						LogShowDesktopOrShowPassword(logConfig, printerConfig, desktopMessageParameters);
						CancelAllJobsFromSpoolQueue(globalStatusChangedEventArgs.PrinterName);
						break;
					}
				case 29:
				case 31:
				case 35:
				case 39:
				case 65:
					{
						LogShowDesktopOrShowPassword(logConfig, printerConfig, desktopMessageParameters);
						break;
					}
				default:
					{
						// no-op
						break;
					}
			}
		}

		/// <summary>
		/// Handles an error-list event: finds the log config for the device id and the printer's
		/// config, maps the category and severity to an alert type, and adds, removes or replaces
		/// the matching alert.
		/// </summary>
		private void GenericInstancePrinterErrorListEventHandler(object Sender, GenericInstancePrinterErrorListEventArgs printerErrorListEventArgs)
		{
			LogEventConfig logConfig = null;
			PrinterConfig printerConfig = null;

			logConfig = m_appConfig.GetErrorLogConfig(printerErrorListEventArgs.PrinterName, printerErrorListEventArgs.DeviceID);
			if (logConfig == null)
			{
				// ignore other jobs, they be ok
				return;
			}

			printerConfig = m_appConfig.GetPrinterConfig(printerErrorListEventArgs.PrinterName);
			if (printerConfig == null)
			{
				logConfig = null;
				return;
			}

			DesktopMessageType messageType;
			// Status and password categories always become status alerts. Error and any other
			// category go by severity; for example, eError with eWarning severity becomes
			// eDeviceWarning, and severities other than informational or warning become
			// eDeviceError.
			switch (logConfig.Category)
			{
				case LogEventConfig.CategoryType.eStatus:
				case LogEventConfig.CategoryType.ePassword:
					messageType = DesktopMessageType.eDeviceStatus;
					break;
				case LogEventConfig.CategoryType.eError:
				default:
					if (printerErrorListEventArgs.Severity == (int)GenericInstancePrinterErrorListEventArgs.PrinterErrorSeverityType.eInformational)
					{
						messageType = DesktopMessageType.eDeviceInformation;
					}
					else if (printerErrorListEventArgs.Severity == (int)GenericInstancePrinterErrorListEventArgs.PrinterErrorSeverityType.eWarning)
					{
						messageType = DesktopMessageType.eDeviceWarning;
					}
					else
					{
						messageType = DesktopMessageType.eDeviceError;
					}
					break;
			}

			// Job number and user id come from the event, so the parameters identify this specific
			// error for closing it later.
			DesktopMessageParameters desktopMessageParameters = new DesktopMessageParameters(
				printerErrorListEventArgs.PrinterName,
				messageType,
				printerErrorListEventArgs.JobNumber,
				printerErrorListEventArgs.UserID,
				printerErrorListEventArgs.DeviceID,
				printerErrorListEventArgs.Severity);

			switch (printerErrorListEventArgs.PrinterErrorListEvent)
			{
				case GenericInstancePrinterErrorListEventArgs.GenericInstancePrinterErrorListEventType.eAddPrintError:
					LogShowDesktopOrShowPassword(logConfig, printerConfig, desktopMessageParameters);
					break;
				case GenericInstancePrinterErrorListEventArgs.GenericInstancePrinterErrorListEventType.eDeletePrintError:
					// Closes the alert for this error, then stops flashing when no alert for any
					// printer is left.
					CloseThisDesktopMessage(desktopMessageParameters);
					// Make sure no other alert messages exist that haven't been closed yet.
					var continueExecution = AnyDesktopMessages() ? true : false;
					if (continueExecution == false)
					{
						// There are no other alert messages badgering at the user
						EnableDisableNotifyIcon(false);
					}
					break;
				case GenericInstancePrinterErrorListEventArgs.GenericInstancePrinterErrorListEventType.ePrintErrorChanged:
					// A changed error replaces its alert: the old one is closed before the updated
					// one is logged and shown.
					CloseThisDesktopMessage(desktopMessageParameters);
					LogShowDesktopOrShowPassword(logConfig, printerConfig, desktopMessageParameters);
					break;
				default:
					break;
			}
		}
	}
}
