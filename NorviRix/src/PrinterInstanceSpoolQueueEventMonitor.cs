using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections;

namespace NorviRix
{
    /// <summary>
    /// Watches one printer's spool queue for added jobs. The spooler change handle is waited on
    /// through the thread pool and re-armed after every signal. A separate background thread drains
    /// a queue of incidents that can restart monitoring or end polling.
    /// </summary>
    public class PrinterInstanceSpoolQueueEventMonitor
    {

        /// <summary>
        /// Raised from a thread pool callback thread, never from the UI thread. Windows Forms
        /// handlers must marshal back to the UI thread themselves.
        /// </summary>
        public virtual event SpoolQueueEventHandler OnSpoolQueueEvent;
        /// <summary>
        /// INVALID_HANDLE_VALUE, not zero, marks "no change notification". This is the value
        /// FindFirstPrinterChangeNotification returns on failure.
        /// </summary>
        IntPtr m_changeHandleSpoolQueue = INVALID_HANDLE_VALUE;
        /// <summary>
        /// Its SafeWaitHandle is replaced with a wrapper around the spooler change handle, so
        /// waiting on this event means waiting on the spooler.
        /// </summary>
        ManualResetEvent m_mrEventSpoolQueue = new ManualResetEvent(false);
        RegisteredWaitHandle m_waitHandleSpoolQueue = null;
        IntPtr m_printerHandleSpoolQueue = IntPtr.Zero;
        IntPtr m_pNotifyOptionsSpoolQueue = IntPtr.Zero;
        readonly object m_eventMonitorThreadLock = new object();
        internal string m_spoolerName = "";
        bool m_activeThreadSpoolQueue = false;
        /// <summary>
        /// Only the synchronized wrapper is used after construction. Callers enqueue from any
        /// thread and the worker thread dequeues.
        /// </summary>
        Queue m_notSyncedPrinterEventMonitorIncidentQueue = null;
        Queue m_syncedPrinterEventMonitorIncidentQueue = null;
        AutoResetEvent m_printerEventMonitorIncidentOccuredSignal = null;
        bool m_keepGoing = false;

        /// <summary>
        /// Boxes one incident so it can travel through the non-generic Queue.
        /// </summary>
        public class PrinterEventMonitorIncidentEncapsulationType
        {

            public PrinterEventMonitorIncidentEncapsulationType(PrintEventMonitorIncidentSeenType theIncident)
            {
                m_incidentSeen = theIncident;
            }
            private PrintEventMonitorIncidentSeenType m_incidentSeen;
            public PrintEventMonitorIncidentSeenType IncidentSeen
            {
                get { return m_incidentSeen; }
                set { m_incidentSeen = value; }
            }
        }

        /// <summary>
        /// Incidents consumed by the worker loop. TERMINATE_POLLING, and any value not listed, ends
        /// that loop.
        /// </summary>
        public enum PrintEventMonitorIncidentSeenType
        {
            JOB_WAS_SPOOLED_STOP_MONITOR,
            PRINTER_BACK_TO_READY_START_MONITOR,
            TERMINATE_POLLING
        }
	//
	//	enumeration of the various fields in PRINTER_NOTIFY_INFO_DATA.
	//
	//	The notification for each of this fields is bit mapped in the PRINTER_NOTIFY_OPTIONS_TYPE's Fields array.
	//
	//	Array data:
	//		| <element_one> | PRINTER_NOTIFY_INFO_DATA | PRINTER_NOTIFY_INFO_DATA | . . . 
	//		| fFields: (32bits x 2) | <element_one const_data> | <element_one dynamic_data> | <element_two const_data> | <element_two dynamic_data> | . . . 
	//		Note:
	//			fFields always occupies 64 bits (2 x 32) to represent a bit mapping for up to fifty one (51) members.
	//
	//  Bit field in Fields[ 0 ] corresponds to the Job status
	//
	public enum PRINTERJOBNOTIFYFIELDTYPES
	{
	
		/// <summary>
		/// Member order is significant. Each value must equal the Win32 job field index, because
		/// values are written into the notify options and compared against
		/// PRINTER_NOTIFY_INFO_DATA.Field by cast. PORT_NAME is 2.
		/// </summary>
		JOB_NOTIFY_FIELD_PRINTER_NAME,				// ( 0x0 ) Loc: Fields [ 0 ], bit 0, nFields [ 0 ]
		JOB_NOTIFY_FIELD_MACHINE_NAME,				// ( 0x1 ) Loc: Fields [ 0 ], bit 1, nFields [ 1 ]
		JOB_NOTIFY_FIELD_PORT_NAME,					// ( 0x2 ) Loc: Fields [ 0 ], bit 2, nFields [ 2 ]
		JOB_NOTIFY_FIELD_USER_NAME,					// ( 0x3 ) Loc: Fields [ 0 ], bit 3, nFields [ 3 ]
		JOB_NOTIFY_FIELD_NOTIFY_NAME,				// ( 0x4 ) Loc: Fields [ 0 ], bit 4, nFields [ 4 ]
		JOB_NOTIFY_FIELD_DATATYPE,					// ( 0x5 ) Loc: Fields [ 0 ], bit 5, nFields [ 5 ]
		JOB_NOTIFY_FIELD_PRINT_PROCESSOR,			// ( 0x6 ) Loc: Fields [ 0 ], bit 6, nFields [ 6 ]
		JOB_NOTIFY_FIELD_PARAMETERS,				// ( 0x7 ) Loc: Fields [ 0 ], bit 7, nFields [ 7 ]
		JOB_NOTIFY_FIELD_DRIVER_NAME,				// ( 0x8 ) Loc: Fields [ 0 ], bit 8, nFields [ 8 ]
		JOB_NOTIFY_FIELD_DEVMODE,					// ( 0x9 ) Loc: Fields [ 0 ], bit 9, nFields [ 9 ]
		JOB_NOTIFY_FIELD_STATUS,					// ( 0xA ) Loc: Fields [ 0 ], bit 10, nFields [ 10 ]
		JOB_NOTIFY_FIELD_STATUS_STRING,				// ( 0xB ) Loc: Fields [ 0 ], bit 11, nFields [ 11 ]
		JOB_NOTIFY_FIELD_SECURITY_DESCRIPTOR,		// ( 0xC ) Loc: Fields [ 0 ], bit 12, nFields [ 12 ]
		JOB_NOTIFY_FIELD_DOCUMENT,					// ( 0xD ) Loc: Fields [ 0 ], bit 13, nFields [ 13 ]
		JOB_NOTIFY_FIELD_PRIORITY,					// ( 0xE ) Loc: Fields [ 0 ], bit 14, nFields [ 14 ]
		JOB_NOTIFY_FIELD_POSITION,					// ( 0xF ) Loc: Fields [ 0 ], bit 15, nFields [ 15 ]
		JOB_NOTIFY_FIELD_SUBMITTED,					// ( 0x10 ) Loc: Fields [ 0 ], bit 16, nFields [ 16 ]
		JOB_NOTIFY_FIELD_START_TIME,				// ( 0x11 ) Loc: Fields [ 0 ], bit 17, nFields [ 17 ]
		JOB_NOTIFY_FIELD_UNTIL_TIME,				// ( 0x12 ) Loc: Fields [ 0 ], bit 18, nFields [ 18 ]
		JOB_NOTIFY_FIELD_TIME,						// ( 0x13 ) Loc: Fields [ 0 ], bit 19, nFields [ 19 ]
		JOB_NOTIFY_FIELD_TOTAL_PAGES,				// ( 0x14 ) Loc: Fields [ 0 ], bit 20, nFields [ 20 ]
		JOB_NOTIFY_FIELD_PAGES_PRINTED,				// ( 0x15 ) Loc: Fields [ 0 ], bit 21, nFields [ 21 ]
		JOB_NOTIFY_FIELD_TOTAL_BYTES,				// ( 0x16 ) Loc: Fields [ 0 ], bit 22, nFields [ 22 ]
		JOB_NOTIFY_FIELD_BYTES_PRINTED				// ( 0x17 ) Loc: Fields [ 0 ], bit 23, nFields [ 23 ]
	}

        /// <summary>
        /// Starts the worker thread at once. Incidents can be queued as soon as the constructor
        /// returns.
        /// </summary>
        public PrinterInstanceSpoolQueueEventMonitor(string spoolerName)
        {
            m_spoolerName = spoolerName;
            m_keepGoing = true;
            m_printerEventMonitorIncidentOccuredSignal = new AutoResetEvent(false);
            m_notSyncedPrinterEventMonitorIncidentQueue = new Queue();
            m_syncedPrinterEventMonitorIncidentQueue = Queue.Synchronized(m_notSyncedPrinterEventMonitorIncidentQueue);
            Thread workerThreadSpoolQueue = new Thread(
                  new ThreadStart(printerInstanceSpoolQueueEventMonitorMainLoop));
            workerThreadSpoolQueue.Name = "printerInstanceSpoolQueueEventMonitor_" + spoolerName;
            // Background thread, so an idle wait here never keeps the process alive.
            workerThreadSpoolQueue.IsBackground = true;
            workerThreadSpoolQueue.Start();
        }

        /// <summary>
        /// Creates no queue, signal or thread. ReceievePrinterEventMonitorIncident and
        /// TerminatePolling would dereference null fields on an instance built this way.
        /// </summary>
        public PrinterInstanceSpoolQueueEventMonitor()
        {
            m_spoolerName = "";
        }

        ~PrinterInstanceSpoolQueueEventMonitor()
        {
            // A null queue means the parameterless constructor ran, so there is no worker to stop.
            if (null == m_syncedPrinterEventMonitorIncidentQueue)
                return;
            m_keepGoing = false;
            TerminatePolling();
            // Waits at most 30 seconds, in 1 second steps. The loop ends early once the worker
            // sets m_keepGoing back to true as it exits on TERMINATE_POLLING.
            for (int i = 30; ((false == m_keepGoing) && (i > 0)); i--)
                Thread.Sleep(1000);
        }

        public string SpoolerName
        {
            get { return m_spoolerName; }
            set
            {
                m_spoolerName = value;
            }
        }

        /// <summary>
        /// The same -1 handle value that the spooler uses for a failed change notification.
        /// </summary>
        public static IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        // Structure Initialization
        bool initPrinterInstanceSpoolQueueNotificationOptions()
        {
            bool bRetVal = true;
            lock (m_eventMonitorThreadLock)
            {
                // allocate global heap memory for the PRINTER_NOTIFY_OPTIONS and PRINTER_NOTIFY_OPTIONS_TYPE structures and the fields array
                int DataStructSize = Marshal.SizeOf(typeof(PRINTER_NOTIFY_OPTIONS));
                // The block holds PRINTER_NOTIFY_OPTIONS, then one PRINTER_NOTIFY_OPTIONS_TYPE,
                // then the fields array, laid out back to back. pTypes and pFields point inside
                // this one allocation.
                DataStructSize += Marshal.SizeOf(typeof(PRINTER_NOTIFY_OPTIONS_TYPE));
                DataStructSize += sizeof(Int16);
                m_pNotifyOptionsSpoolQueue = Marshal.AllocHGlobal(DataStructSize);

                // move pointer past PRINTER_NOTIFY_OPTIONS structure
                IntPtr dataTypeStart = (IntPtr)((Int64)m_pNotifyOptionsSpoolQueue + Marshal.SizeOf(typeof(PRINTER_NOTIFY_OPTIONS)));

                // move pointer past PRINTER_NOTIFY_OPTIONS_TYPE structure
                IntPtr fieldsStart = (IntPtr)((Int64)dataTypeStart + Marshal.SizeOf(typeof(PRINTER_NOTIFY_OPTIONS_TYPE)));

                PRINTER_NOTIFY_OPTIONS opts = new PRINTER_NOTIFY_OPTIONS();
                PRINTER_NOTIFY_OPTIONS_TYPE type = new PRINTER_NOTIFY_OPTIONS_TYPE();

                // version must be (2) setup the options structure
                opts.Version = 2;
                opts.Flags = 0;
                // One type entry, for job notifications.
                opts.Count = 1;
                opts.pTypes = dataTypeStart;

                // Request the notify events of documents that have been moved to the printer queue
                type.Type = (byte)ConstantsForPInvokes.JOB_NOTIFY_TYPE;
                // One field is requested, so the fields array holds a single 16-bit value:
                // JOB_NOTIFY_FIELD_PORT_NAME (2).
                type.Count = 1;
                type.pFields = fieldsStart;
                Marshal.WriteInt16(fieldsStart, 0, (Int16)PRINTERJOBNOTIFYFIELDTYPES.JOB_NOTIFY_FIELD_PORT_NAME);

                // fDeleteOld is false because the memory was just allocated and holds no earlier
                // structure. The inner type is written before the outer options that point to it.
                Marshal.StructureToPtr(type, dataTypeStart, false);
                Marshal.StructureToPtr(opts, m_pNotifyOptionsSpoolQueue, false);
            }
            return bRetVal;
        }

        public virtual bool OpenHandleForPrinterDeleteAndSpoolQueueEvents()
        {

            bool bRetVal = true;
            PRINTER_DEFAULTS_W pDefaults = new PRINTER_DEFAULTS_W();
            pDefaults.pDevMode = IntPtr.Zero;
            pDefaults.pDatatype = null;
            // Read and use rights are enough to receive change notifications.
            pDefaults.DesiredAccess = ACCESS_MASK.STANDARD_RIGHTS_READ |
                                      ACCESS_MASK.PRINTER_ACCESS_USE;

            PRINTER_OPTIONS popts = new PRINTER_OPTIONS();
            // PRINTER_OPTION_NO_CACHE opens the printer without the client-side cache, so
            // notifications come from the spooler itself.
            popts.dwFlags = ConstantsForPInvokes.PRINTER_OPTION_NO_CACHE;
            popts.cbSize = Marshal.SizeOf(popts);

            if (!OpenPrinter2(m_spoolerName, out m_printerHandleSpoolQueue, ref pDefaults, ref popts))
            {
                bRetVal = false;
            }
            // A zero handle counts as failure even if OpenPrinter2 reported success.
            if (m_printerHandleSpoolQueue == IntPtr.Zero)
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        public virtual bool CloseHandleForPrinterDeleteAndSpoolQueueEvents()
        {
            bool bRetVal = true;
            if (IntPtr.Zero != m_printerHandleSpoolQueue)
            {
                bool bResult = ClosePrinter(m_printerHandleSpoolQueue);
                // Zeroed after closing so that a repeated call does nothing.
                m_printerHandleSpoolQueue = IntPtr.Zero;
            }

            return bRetVal;

        }

        // Start monitoring the printer for the job that has been spooled and seen it in the printer's spool queue
        public virtual bool StartMonitoringForSpoolQueueEvents()
        {
            bool bRetVal = true;
            bool bActiveThreadSpoolQueue = false;
            bool bResult;
            UInt32 fwFlags = AccessRights.ConstantsForPInvokes.PRINTER_CHANGE_ADD_JOB;
            // Returns success without registering again when a wait is already active. The check
            // and the registration happen under two separate locks.
            lock (m_eventMonitorThreadLock) { bActiveThreadSpoolQueue = this.ActiveThreadSpoolQueue; }
            if (true == bActiveThreadSpoolQueue)
                bRetVal = true;
            else
            {
                lock (m_eventMonitorThreadLock)
                {
                    // Request notification of printer's print queue event that indicates there is a job in the printer's print queue
                    m_changeHandleSpoolQueue = FindFirstPrinterChangeNotification(m_printerHandleSpoolQueue, (Int32)fwFlags, 0, m_pNotifyOptionsSpoolQueue);
                    if (INVALID_HANDLE_VALUE == m_changeHandleSpoolQueue)
                    {
                        bRetVal = false;
                    }
                    else
                    {
                        try
                        {
                            // ownsHandle is false, so disposing this wrapper never closes the
                            // change handle. Only FindClosePrinterChangeNotification does.
                            m_mrEventSpoolQueue.SafeWaitHandle = new Microsoft.Win32.SafeHandles.SafeWaitHandle(m_changeHandleSpoolQueue, false);
                            // Timeout -1 waits forever. executeOnlyOnce is true, so every callback
                            // must register a new wait to keep receiving notifications.
                            m_waitHandleSpoolQueue = ThreadPool.RegisterWaitForSingleObject(m_mrEventSpoolQueue, new WaitOrTimerCallback(SpoolQueueEventsNotifyCallback), m_mrEventSpoolQueue, -1, true);
                            // Left false when registration throws, so a later start tries again.
                            m_activeThreadSpoolQueue = true;
                        }
                        catch (Exception e)
                        {
                        }
                    }
                }
            }

            return bRetVal;
        }

        public virtual bool StopMonitoringForSpoolQueueEvents(Int32 timeout)
        {
            bool bRetVal = true;

            UnregisterSpoolQueueEvents();

            return bRetVal;
        }

        public virtual void UnregisterSpoolQueueEvents()
        {
            bool bResult;
            lock (m_eventMonitorThreadLock)
            {

                /*
                 * Unregister the callback and close the handle that is returned from
                 * FindFirstPrinterChangeNotification().  Closing the handle to the change object does not cause
                 * the process to hang because the registered wait operation is still active. When change object
                 * handle is closed then the registered wait operation is completed.
                 */
                if (INVALID_HANDLE_VALUE != m_changeHandleSpoolQueue)
                {
                    bResult = FindClosePrinterChangeNotification(m_changeHandleSpoolQueue);
                    // Reset so a second unregister does not close the handle twice.
                    m_changeHandleSpoolQueue = INVALID_HANDLE_VALUE;
                }

                if (null != m_waitHandleSpoolQueue)
                {
                    try
                    {
                        // No event is passed to Unregister: Mono would signal it after the
                        // callback, when its handle is already closed below.
                        if (!(m_mrEventSpoolQueue.SafeWaitHandle.IsClosed))
                        {
                            // Unregister the ThreadPool wait handle that was registered with RegisterWaitForSingleObject() from FindFirstPrinterChangeNotification event
                            bResult = m_waitHandleSpoolQueue.Unregister(null);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                    m_waitHandleSpoolQueue = null;
                }

                /* Closing the ManualResetEvent will cause the ThreadPool thread to wake up while
                    * it's still executing the WaitHandle callback. This prevents the ThreadPool
                    * thread from using the ManualResetEvent after it has been deleted.
                    */
                try
                {
                    if (!(m_mrEventSpoolQueue.SafeWaitHandle.IsClosed))
                    {
                        m_mrEventSpoolQueue.SafeWaitHandle.Close();
                        // The next wrapper goes on a fresh event: the finished wait still
                        // releases the closed wrapper through the old one.
                        m_mrEventSpoolQueue = new ManualResetEvent(false);
                    }
                }
                catch (Exception e)
                {
                }

                // Allows StartMonitoringForSpoolQueueEvents to register again.
                m_activeThreadSpoolQueue = false;
            }
        }

        public virtual bool StartMonitoringForPrinterDeleteAndSpoolQueueEvents()
        {
            bool bRetVal = true;

            // Must run before the handle is opened and monitoring starts, because
            // FindFirstPrinterChangeNotification reads the options block.
            initPrinterInstanceSpoolQueueNotificationOptions();

            // When the printer cannot be opened, monitoring is not started and true is still
            // returned.
            if (true == OpenHandleForPrinterDeleteAndSpoolQueueEvents())
            {
                if (false == StartMonitoringForSpoolQueueEvents())
                    bRetVal = false;
            }
            return bRetVal;
        }

        public virtual bool StopMonitoringForPrinterDeleteAndSpoolQueueEvents(Int32 timeout)
        {
            bool bRetVal = true;
            bool bRetVal1 = true;
            bRetVal = StopMonitoringForSpoolQueueEvents(timeout);
            // The printer handle is closed only after the change notification is closed, since
            // that notification was created from it.
            CloseHandleForPrinterDeleteAndSpoolQueueEvents();
            if (true == bRetVal)
                return bRetVal1;
            else
                return false;
        }

        protected void FireSpoolQueueEvent(object Sender, SpoolQueueEventArgs eventArgs)
        {
            if (OnSpoolQueueEvent != null)
            {
                // Sender is always this instance. The Sender argument is ignored.
                OnSpoolQueueEvent(this, eventArgs); // pass the event so it may be dispatched
            }
        }

        public bool ActiveThreadSpoolQueue
        {
            get
            {
                bool bRetVal;
                lock (m_eventMonitorThreadLock)
                {
                    bRetVal = m_activeThreadSpoolQueue;
                }
                return bRetVal;
            }
        }

        /// <summary>
        /// Callback method executed when the wait on the change notification completes
        /// </summary>
        /// <param name="state">Will contain the ManualResetEvent object passed to RegisterWaitForSingleObject</param>
        /// <param name="timedOut">true if the WaitHandle timed out, false if it was signaled</param>
        void SpoolQueueEventsNotifyCallback(object state, bool timedOut)
        {
            Int32 fwChanges = 0;
            IntPtr pPrinterNotifyInfo = IntPtr.Zero;
            bool bResult = true;
            bool bUnregistered;
            lock (m_eventMonitorThreadLock)
            {
                /* Even though the wait has completed, the memory for the PRINTER_NOTIFY_INFO
                    * structure is not allocated until FindNextPrinterChangeNotification is called.
                    Depending on the printer this function can fail.

                    */
                bResult = FindNextPrinterChangeNotification(m_changeHandleSpoolQueue,
                                              out fwChanges, IntPtr.Zero, out pPrinterNotifyInfo);


                /*
                 * If FindNextPrinterChangeNotification() fails, then the registered wait is ended and no
                 * more callback functions can occur.  Because the previous wait has completed by returning
                 * the WAIT_OBJECT_0 value, the registered wait for the event is no longer active.
                 */
                if (false == bResult)
                {
                    m_activeThreadSpoolQueue = false;
                    // continue on with the rest of the function.
                }
            }

            // Runs whether or not FindNextPrinterChangeNotification succeeded. The completed wait
            // is always released; it is re-armed on the same change handle only after a success.
            lock (m_eventMonitorThreadLock)
            {

                /*
                 * The registered wait is one time only, so unregister the completed wait
                 * and register a new wait on the change notification handle.
                 */

                if (null != m_waitHandleSpoolQueue)
                {
                    try
                    {
                        if (!(m_mrEventSpoolQueue.SafeWaitHandle.IsClosed))
                        {
                            // Unregister the ThreadPool wait handle that was registered with RegisterWaitForSingleObject()
                            bUnregistered = m_waitHandleSpoolQueue.Unregister(null);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                    m_waitHandleSpoolQueue = null;
                }

                /* Closing the ManualResetEvent will cause the ThreadPool thread to wake up while
                 * it's still executing the WaitHandle callback. This prevents the ThreadPool
                 * thread from using the ManualResetEvent after it has been deleted.
                 */
                try
                {
                    if (!(m_mrEventSpoolQueue.SafeWaitHandle.IsClosed))
                    {
                        m_mrEventSpoolQueue.SafeWaitHandle.Close();
                        // The next wrapper goes on a fresh event: the finished wait still
                        // releases the closed wrapper through the old one.
                        m_mrEventSpoolQueue = new ManualResetEvent(false);
                    }
                }
                catch (Exception e)
                {
                }

                if (true == bResult)
                {
                    // A fresh non-owning wrapper is needed because the previous one was closed just
                    // above.
                    m_mrEventSpoolQueue.SafeWaitHandle = new Microsoft.Win32.SafeHandles.SafeWaitHandle(m_changeHandleSpoolQueue, false);

                    // Re-arms the one-shot wait. Without this, only the first added job would ever be
                    // reported.
                    m_waitHandleSpoolQueue = ThreadPool.RegisterWaitForSingleObject(m_mrEventSpoolQueue, new WaitOrTimerCallback(SpoolQueueEventsNotifyCallback), m_mrEventSpoolQueue, -1, true);
                }
            }



            // fwChanges and pPrinterNotifyInfo hold meaningful values only when the call
            // succeeded.
            if (true == bResult)  // if notifications was setup correctly then process the events
            {
                // If a job has been added to a printer's spool queue then that means this job is about to be printed
                if (0 != (fwChanges & (UInt32)AccessRights.ConstantsForPInvokes.PRINTER_CHANGE_ADD_JOB))
                {
                    string sm_spoolerNameInCaps = string.Empty;
                    // notification details are only available when pPrinterNotifyInfo is not NULL
                    if (pPrinterNotifyInfo != IntPtr.Zero)
                    {

                        PRINTER_NOTIFY_INFO pni = (PRINTER_NOTIFY_INFO)Marshal.PtrToStructure(pPrinterNotifyInfo, typeof(PRINTER_NOTIFY_INFO));
                        UInt32 notifyInfoDiscarded = pni.Flags & (UInt32)ConstantsForPInvokes.PRINTER_NOTIFY_INFO_DISCARDED;
                        // The PRINTER_NOTIFY_INFO_DATA records start at the aData field and are
                        // stepped by their marshalled size. Count gives the number of records.
                        Int64 i64offset = pPrinterNotifyInfo.ToInt64() + (Int64)Marshal.OffsetOf(typeof(PRINTER_NOTIFY_INFO), "aData");
                        IntPtr aDataOffset = new IntPtr(i64offset);
                        for (UInt32 i = 0; i < pni.Count; i++)
                        {
                            PRINTER_NOTIFY_INFO_DATA aData = (PRINTER_NOTIFY_INFO_DATA)Marshal.PtrToStructure(aDataOffset, typeof(PRINTER_NOTIFY_INFO_DATA));
                            aDataOffset = (IntPtr)((Int64)aDataOffset + Marshal.SizeOf(typeof(PRINTER_NOTIFY_INFO_DATA)));

                            if (aData.Type == ConstantsForPInvokes.JOB_NOTIFY_TYPE)
                            {
                                switch ((PRINTERJOBNOTIFYFIELDTYPES)aData.Field)
                                {
                                    case PRINTERJOBNOTIFYFIELDTYPES.JOB_NOTIFY_FIELD_PORT_NAME:
                                        {
                                            // Only the port name is kept. When several records
                                            // carry it, the last one wins.
                                            sm_spoolerNameInCaps = Marshal.PtrToStringUni(aData.NotifyData.Data.pBuf);
                                            // Upper-casing makes the next check case-insensitive.
                                            // For example, "c:\out.prn" becomes "C:\OUT.PRN" and
                                            // counts as printing to a file.
                                            sm_spoolerNameInCaps = sm_spoolerNameInCaps.ToUpper();
                                            break;
                                        }
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                        }
                        bool fileSpoolingDetected = false;
                        if (sm_spoolerNameInCaps.Contains(".PRN"))
                            fileSpoolingDetected = true;
                        SpoolQueueEventArgs e = new SpoolQueueEventArgs(m_spoolerName, SpoolQueueEventArgs.SpoolQueueEventType.eAddPrintJobToSpoolQueue, "Job In Spooler", fileSpoolingDetected);
                        FireSpoolQueueEvent(this, e); // Raise the event
                    }
                }
                // The spooler allocated this buffer, so it must be released with
                // FreePrinterNotifyInfo once its strings have been read.
                if (pPrinterNotifyInfo != IntPtr.Zero)
                    FreePrinterNotifyInfo(pPrinterNotifyInfo);
            }
        }


        public void ReceievePrinterEventMonitorIncident(PrintEventMonitorIncidentSeenType incidentType)
        {
            PrinterEventMonitorIncidentEncapsulationType pIncidentType =
                new PrinterEventMonitorIncidentEncapsulationType(incidentType);
            m_syncedPrinterEventMonitorIncidentQueue.Enqueue(pIncidentType);
            // AutoResetEvent can merge several Set calls into one wake-up, which is why the worker
            // drains the whole queue on each wake.
            m_printerEventMonitorIncidentOccuredSignal.Set();
            return;
        }

        public void TerminatePolling()
        {
            PrinterEventMonitorIncidentEncapsulationType curPrinterEventMonitorIncident =
               new PrinterEventMonitorIncidentEncapsulationType(PrinterInstanceSpoolQueueEventMonitor.PrintEventMonitorIncidentSeenType.TERMINATE_POLLING);
            m_syncedPrinterEventMonitorIncidentQueue.Enqueue(curPrinterEventMonitorIncident);
            m_printerEventMonitorIncidentOccuredSignal.Set();
            return;
        }

        protected void printerInstanceSpoolQueueEventMonitorMainLoop()
        {
            bool keepGoing = false;
            while (true == m_keepGoing)
            {
                // Wakes at least every 30 seconds even without a signal, then re-checks the queue.
                m_printerEventMonitorIncidentOccuredSignal.WaitOne(30 * 1000);       // 30 second time-out

                // Every queued incident is handled before termination is acted on. A
                // TERMINATE_POLLING in the middle does not drop the incidents behind it.
                while (m_syncedPrinterEventMonitorIncidentQueue.Count != 0)        // dequeue everything for this printer
                {
                    PrinterEventMonitorIncidentEncapsulationType pIncident =
                        (PrinterEventMonitorIncidentEncapsulationType)m_syncedPrinterEventMonitorIncidentQueue.Dequeue();
                    switch (pIncident.IncidentSeen)
                    {
                        case PrintEventMonitorIncidentSeenType.PRINTER_BACK_TO_READY_START_MONITOR:
                            {
                                // the printer is ready again, so resume monitoring the spool queue
                                StartMonitoringForPrinterDeleteAndSpoolQueueEvents();
                                break;
                            }

                        case PrintEventMonitorIncidentSeenType.TERMINATE_POLLING:
                            {
                                keepGoing = true;
                                break;
                            }
                        case PrintEventMonitorIncidentSeenType.JOB_WAS_SPOOLED_STOP_MONITOR:
                            {
                                // Has no effect here. Monitoring is stopped only through the Stop
                                // methods.
                                break;
                            }
                        default:
                            keepGoing = true;
                            break;
                    }
                }
                if (true == keepGoing)
                {
                    // Sets m_keepGoing back to true on exit. The finalizer's wait loop ends as
                    // soon as it sees this; a finalizer run after this exit would wait for a
                    // worker that is gone, so it is not run.
                    m_keepGoing = true;
                    GC.SuppressFinalize(this);
                    return;
                }
            }

        }



        [DllImport("winspool.Drv", EntryPoint = "OpenPrinter2W", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Auto)]
        static extern bool OpenPrinter2([MarshalAs(UnmanagedType.LPWStr)]string szPrinter,
                                     out IntPtr hPrinter,
                                     [MarshalAs(UnmanagedType.Struct)]
                                     ref PRINTER_DEFAULTS_W pd,
                                     ref PRINTER_OPTIONS pOptions);

        [DllImport("winspool.Drv", SetLastError = true, ExactSpelling = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);

        // get notification for spool queue
        [DllImport("winspool.drv", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Auto)]
        static extern IntPtr FindFirstPrinterChangeNotification(IntPtr hPrinter, Int32 fwFlags, Int32 fwOptions,
                          IntPtr pPrinterNotifyOptions);

        [DllImport("winspool.drv", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Auto)]
        static extern bool FindNextPrinterChangeNotification(IntPtr hChangeObject, out Int32 pdwChange,
                      IntPtr pPrinterNotifyOptions, out IntPtr lppPrinterNotifyInfo);

        [DllImport("winspool.drv", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Auto)]
        static extern bool FindClosePrinterChangeNotification(IntPtr hChangeObject);

        [DllImport("winspool.drv", SetLastError = true, ExactSpelling = true, CharSet = CharSet.Auto)]
        static extern bool FreePrinterNotifyInfo(IntPtr pPrinterNotifyInfo);
    }
}
