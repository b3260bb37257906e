/*
 * Watches the local print server for printers being added, changed or deleted, and raises managed
 * events for each change. StartMonitoringForPrinterAddOrDeleteEvents builds an unmanaged
 * notify-options buffer, opens the server and creates a change-notification handle. It hands that
 * handle to the thread pool through a ManualResetEvent wrapper with a one-shot wait.
 * PrinterAddEventsNotifyCallback reads the change bits and notify data, fires add or delete
 * events, frees the data, then closes the handle and registers a fresh one.
 * StopMonitoringForPrinterAddOrDeleteEvents closes the wrapper, which the callback treats as the
 * signal not to rearm, and all of this handle state is shared under _threadLock.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

using HRESULT = System.Int32;
using WORD = System.UInt16;
using DWORD = System.UInt32;
using LPWSTR = System.String;
using LPCWSTR = System.String;
using SIZE_T = System.Int32;
using PWSTR = System.String;
using HANDLE = System.IntPtr;
using PHANDLE = System.IntPtr;
using ACCESS_MASK = System.UInt32;
using PRINTER_HANDLE = System.IntPtr;
using HWND = System.IntPtr;
using Microsoft.Win32.SafeHandles;
using System.Collections;


namespace NorviRix
{
    public class PrinterInstancesAddOrDeleteMonitor
    {
        /// <summary>
        /// Carrier event whose SafeWaitHandle is swapped for the change-notification handle. Its
        /// closed state is the stop signal the callback checks before rearming.
        /// </summary>
        private ManualResetEvent m_mrEventPrinterAdd;
        /// <summary>
        /// One-shot thread-pool registration on the wrapper, replaced after every callback.
        /// </summary>
        private System.Threading.RegisteredWaitHandle m_waitHandlePrinterAdd;
        /// <summary>
        /// Guarded by _threadLock; while true, a new start request is refused.
        /// </summary>
        private bool m_activeThreadPrinterAdd = false;
        /// <summary>
        /// Created by Start and set by the callback when a set-printer change arrives without
        /// notify data.
        /// </summary>
        private ManualResetEvent m_mrEventFilePort;
        /// <summary>
        /// Raised on a thread-pool thread, for both add-printer and set-printer changes.
        /// </summary>
        public virtual event PrinterInstanceAddEventHandler OnPrinterInstanceAddEvent;
        public virtual event PrinterInstanceDeleteEventHandler OnPrinterInstanceDeleteEvent;
        public static IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        /// <summary>
        /// INVALID_HANDLE_VALUE marks "no notification open"; Stop and the callback both test for
        /// it.
        /// </summary>
        IntPtr m_changeHandlePrinterAdd = INVALID_HANDLE_VALUE;
        /// <summary>
        /// Handle to the whole local print server, not to one printer, because Start opens it with
        /// a null name.
        /// </summary>
        IntPtr m_printerHandlePrinterAdd = IntPtr.Zero;
        /// <summary>
        /// Unmanaged options block built by InitPrinterNotifyOptions and passed to both FindFirst
        /// and FindNext calls.
        /// </summary>
        IntPtr m_pNotifyOptionsPrinterAdd = IntPtr.Zero;
        private readonly object _threadLock = new Object();

        /// <summary>
        /// These bit values are combined into the flags mask and also tested against the dwChange
        /// result in the callback.
        /// </summary>
        private const int PRINTER_CHANGE_ADD_PRINTER = 0x00000001;
        private const int PRINTER_CHANGE_SET_PRINTER = 0x00000002;
        private const int PRINTER_CHANGE_DELETE_PRINTER = 0x00000004;
        private const DWORD PRINTER_OPTION_NO_CACHE = 0x00000001;
        /// <summary>
        /// Mask for the flag the spooler sets in PRINTER_NOTIFY_INFO when notify data was dropped.
        /// </summary>
        private const DWORD PRINTER_NOTIFY_INFO_DISCARDED = 0x00000001;

        /// <summary>
        /// Called with a null printer name so that the handle refers to the local print server.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinter2W", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool OpenPrinter2([MarshalAs(UnmanagedType.LPWStr)] string szPrinter, out IntPtr hPrinter, [MarshalAs(UnmanagedType.Struct)] ref PRINTER_DEFAULTS_W pd, ref PRINTER_OPTIONS pOptions);

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Reports failure as INVALID_HANDLE_VALUE (-1), not zero.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "FindFirstPrinterChangeNotification", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr FindFirstPrinterChangeNotification(IntPtr hPrinter, int fwFlags, int fwOptions, IntPtr pPrinterNotifyOptions);

        /// <summary>
        /// Resets the signaled handle, returns the PRINTER_CHANGE bits that fired and may return a
        /// spooler-allocated info buffer, which must be released with FreePrinterNotifyInfo.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "FindNextPrinterChangeNotification", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool FindNextPrinterChangeNotification(IntPtr hChangeObject, out int pdwChange, IntPtr pPrinterNotifyOptions, out IntPtr lppPrinterNotifyInfo);

        [DllImport("winspool.drv", EntryPoint = "FindClosePrinterChangeNotification", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool FindClosePrinterChangeNotification(IntPtr hChangeObject);

        [DllImport("winspool.drv", EntryPoint = "FreePrinterNotifyInfo", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool FreePrinterNotifyInfo(IntPtr pPrinterNotifyInfo);

        public PrinterInstancesAddOrDeleteMonitor()
        {
        }

        /// <summary>
        /// Null until a start call gets as far as creating the events.
        /// </summary>
        public ManualResetEvent EventFilePort
        {
            get { return m_mrEventFilePort; }
        }
       
        public virtual bool StartMonitoringForPrinterAddOrDeleteEvents()
        {
            bool ret = true;
            bool isthreadAvailble;

            lock (_threadLock)
            {
                isthreadAvailble = m_activeThreadPrinterAdd;
            }
            // A second start while monitoring is active makes ret false. That skips both the open
            // and the cleanup call, so the running monitor is left as it is.
            if (isthreadAvailble)
            {
                ret = false;
            }

            int dwFlags = PRINTER_CHANGE_ADD_PRINTER;
            // Adds the set and delete bits to the add bit: 1 + (2 | 4) = 7, so one handle reports
            // all three kinds of change. The callback rearms with the same value.
            dwFlags += PRINTER_CHANGE_SET_PRINTER | PRINTER_CHANGE_DELETE_PRINTER;

            // The options buffer must exist before FindFirstPrinterChangeNotification receives it
            // and before any callback passes it to FindNextPrinterChangeNotification.
            if (!InitPrinterNotifyOptions())
            {
                ret = false;
            }

            if (ret == true)
            {
              
                string szPrinterName = null;
                PRINTER_DEFAULTS_W Defaults = new PRINTER_DEFAULTS_W();
                Defaults.pDevMode = IntPtr.Zero;
                Defaults.pDatatype = null;
                Defaults.DesiredAccess = 0;

                PRINTER_OPTIONS printer_option = new PRINTER_OPTIONS();
                // cbSize must hold the marshaled size of the struct itself, so it is set from
                // Marshal.SizeOf.
                printer_option.dwFlags = PRINTER_OPTION_NO_CACHE;
                printer_option.cbSize = Marshal.SizeOf(printer_option);

                bool lockTaken = false;
                try
                {
                    // The handle fields are written under the lock so that the callback and Stop
                    // never see a half-built set of handles.
                    System.Threading.Monitor.Enter(_threadLock, ref lockTaken);
                    if (!OpenPrinter2(szPrinterName, out m_printerHandlePrinterAdd, ref Defaults, ref printer_option))
                    {
                        ret = false;
                    }
                    else
                    {
                        if (m_printerHandlePrinterAdd == IntPtr.Zero)
                        {
                            ret = false;
                        }
                        else
                        {
                            m_changeHandlePrinterAdd = FindFirstPrinterChangeNotification(
                  m_printerHandlePrinterAdd,
                  dwFlags,
                  0,
                  m_pNotifyOptionsPrinterAdd);
                            // INVALID_HANDLE_VALUE is the API's failure value here, so a zero
                            // check would miss failures.
                            if (m_changeHandlePrinterAdd == INVALID_HANDLE_VALUE)
                            {
                                ret = false;
                            }
                            else
                            {
                                try
                                {
                                    m_mrEventPrinterAdd = new ManualResetEvent(false);
                                    m_mrEventFilePort = new ManualResetEvent(false);
                                    // The new event is only a carrier: its SafeWaitHandle is
                                    // replaced with the change handle so the thread pool waits on
                                    // it. ownsHandle is false, so closing or disposing the wrapper
                                    // never closes the notification;
                                    // FindClosePrinterChangeNotification does that.
                                    m_mrEventPrinterAdd.SafeWaitHandle = new SafeWaitHandle(m_changeHandlePrinterAdd, false);
                                    // executeOnlyOnce is true and the timeout is -1 (infinite).
                                    // The callback therefore runs once per signal with timedOut
                                    // false, and it must register again to hear the next change.
                                    m_waitHandlePrinterAdd = ThreadPool.RegisterWaitForSingleObject(m_mrEventPrinterAdd, PrinterAddEventsNotifyCallback, m_mrEventPrinterAdd, -1, true);
                                    m_activeThreadPrinterAdd = true;
                                }
                                catch (Exception)
                                {
                                }

                            }

                        }
                    }


                }
                finally
                {
                    if (lockTaken) Monitor.Exit(_threadLock);
                }
                // Stop only acts when a change handle was created, so it undoes a start that
                // failed after FindFirstPrinterChangeNotification succeeded.
                if (ret == false)
                {
                    StopMonitoringForPrinterAddOrDeleteEvents(100);
                }
            }

            return ret;

        }

        /// <summary>
        /// Lays out one contiguous unmanaged block: a PRINTER_NOTIFY_OPTIONS header, then one
        /// PRINTER_NOTIFY_OPTIONS_TYPE, then an array of 16-bit field codes, with each pointer
        /// aimed at the next part. With two fields, the size is sizeof(options) + sizeof(type) + 2
        /// * 2 bytes. The method always returns true.
        /// </summary>
        private bool InitPrinterNotifyOptions()
        {
            bool ret = true;
            ArrayList fields_to_watch = new ArrayList() { (int)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_PRINTER_NAME, (int)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_DRIVER_NAME };
            // field_count sizes the buffer and sets the type's Count, but the codes are written
            // one by one below. Any change to this list must be mirrored in those writes.
            int field_count = fields_to_watch.Count;
            lock (_threadLock)
            {
                int pnoSize = Marshal.SizeOf(typeof(PRINTER_NOTIFY_OPTIONS));
                pnoSize += Marshal.SizeOf(typeof(PRINTER_NOTIFY_OPTIONS_TYPE));
                pnoSize += field_count * 2;

                m_pNotifyOptionsPrinterAdd = Marshal.AllocHGlobal(pnoSize);

                // Initialize PRINTER_NOTIFY_OPTIONS for monitoring changes.
                IntPtr pTmp = IntPtr.Add(m_pNotifyOptionsPrinterAdd, Marshal.SizeOf(typeof(PRINTER_NOTIFY_OPTIONS)));
                IntPtr pNotifyFields = IntPtr.Add(pTmp, Marshal.SizeOf(typeof(PRINTER_NOTIFY_OPTIONS_TYPE)));

                PRINTER_NOTIFY_OPTIONS pNotifyOptions = new PRINTER_NOTIFY_OPTIONS();
                PRINTER_NOTIFY_OPTIONS_TYPE pNotifyOptionsType = new PRINTER_NOTIFY_OPTIONS_TYPE();
                // The notify API expects Version 2. Count 1 means a single type entry, located at
                // pTmp.
                pNotifyOptions.Version = 2;
                pNotifyOptions.Flags = 0;
                pNotifyOptions.Count = 1;
                pNotifyOptions.pTypes = pTmp;
                pNotifyOptionsType.Type = (WORD)PRINTER_NOTIFY_TYPE.PRINTER_NOTIFY_TYPE;
                pNotifyOptionsType.Count = (WORD)field_count;
                pNotifyOptionsType.pFields = pNotifyFields;

                // Set default fields values.
                int field_index = 0;
                // Field codes are WORDs, so each write takes two bytes: printer name at offset 0
                // and driver name at offset 2.
                Marshal.WriteInt16(pNotifyFields, field_index, (short)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_PRINTER_NAME);
                field_index += sizeof(short);
                Marshal.WriteInt16(pNotifyFields, field_index, (short)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_DRIVER_NAME);
                field_index += sizeof(short);

                // fDeleteOld is false because the newly allocated memory holds no earlier
                // structure to release.
                Marshal.StructureToPtr(pNotifyOptions, m_pNotifyOptionsPrinterAdd, false);
                Marshal.StructureToPtr(pNotifyOptionsType, pTmp, false);
            }

            return ret;
        }

        /// <summary>
        /// Runs on a thread-pool thread once per signal of the change handle. The handle and the
        /// options come from the fields, not from the state argument.
        /// </summary>
        private void PrinterAddEventsNotifyCallback(Object state, bool timedOut)
        {
            int dwChange = 0;
            IntPtr pChangePrinterNotifyInfo = IntPtr.Zero;
            IntPtr pPrinterName = IntPtr.Zero;
            IntPtr pDriverName = IntPtr.Zero;
            PrinterAddEventArgs printer_event = null;

            bool ret = true;

            lock (_threadLock)
            {

                // Stop may have closed the handle between the signal and this call. In that case
                // nothing is read, the monitor is marked inactive, and the callback ends without
                // rearming.
                if (m_changeHandlePrinterAdd == INVALID_HANDLE_VALUE)
                {
                    ret = false;
                }
                else
                {
                    ret = FindNextPrinterChangeNotification(m_changeHandlePrinterAdd, out dwChange, m_pNotifyOptionsPrinterAdd, out pChangePrinterNotifyInfo);
                }
                if (ret == false)
                {
                    m_activeThreadPrinterAdd = false;
                }
            }

            if (ret)
            {
                // The change bits are tested independently, so one signal can go down several
                // branches: dwChange 3 runs both the add and the set branch and fires two add
                // events. The name pointers are not reset between branches, so a later branch can
                // reuse one found earlier.
                if ((dwChange & PRINTER_CHANGE_ADD_PRINTER ) == PRINTER_CHANGE_ADD_PRINTER  && pChangePrinterNotifyInfo != IntPtr.Zero)
                {
                    PRINTER_NOTIFY_INFO pPrinterInfoRefreshed = (PRINTER_NOTIFY_INFO)Marshal.PtrToStructure(pChangePrinterNotifyInfo, typeof(PRINTER_NOTIFY_INFO));
                    DWORD pPrinterInfoRefreshedFlags = pPrinterInfoRefreshed.Flags & PRINTER_NOTIFY_INFO_DISCARDED;
                    long nBase = pChangePrinterNotifyInfo.ToInt64();
                    // aData is the variable-length array at the end of PRINTER_NOTIFY_INFO. Its
                    // start comes from the field offset, and then Count entries are walked by
                    // their marshaled size.
                    IntPtr temp = Marshal.OffsetOf(typeof(PRINTER_NOTIFY_INFO), "aData");
                    long nData = nBase + temp.ToInt64();
                    IntPtr pData = new IntPtr(nData);

                    for (DWORD i = 0; i<pPrinterInfoRefreshed.Count; ++i)
                    {
                        PRINTER_NOTIFY_INFO_DATA printerNotifyInfoData = (PRINTER_NOTIFY_INFO_DATA)Marshal.PtrToStructure(pData, typeof(PRINTER_NOTIFY_INFO_DATA));
                        pData = IntPtr.Add(pData, Marshal.SizeOf(typeof(PRINTER_NOTIFY_INFO_DATA)));
                        if (printerNotifyInfoData.Type == (WORD)PRINTER_NOTIFY_TYPE.PRINTER_NOTIFY_TYPE)
                        {
                            switch (printerNotifyInfoData.Field)
                            {
                                case (WORD)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_PRINTER_NAME:
                                    // pBuf points into the spooler's notify buffer, so it stays
                                    // valid only until FreePrinterNotifyInfo below; handlers run
                                    // synchronously before that call.
                                    pPrinterName = printerNotifyInfoData.NotifyData.Data.pBuf;
                                    break;

                                case (WORD)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_DRIVER_NAME:
                                    pDriverName = printerNotifyInfoData.NotifyData.Data.pBuf;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // A field that was not reported leaves its pointer at IntPtr.Zero, and it is
                    // passed on as such.
                    printer_event = new PrinterAddEventArgs(pDriverName, pPrinterName, PrinterAddEventArgs.PrinterAddEventType.eAddPrinterInstance);
                    FirePrinterAddEvent(this, printer_event);
                }

                // A set-printer change is reported to subscribers as an add-printer-instance
                // event.
                if ((dwChange & PRINTER_CHANGE_SET_PRINTER) == PRINTER_CHANGE_SET_PRINTER)
                {
                    if (pChangePrinterNotifyInfo != IntPtr.Zero)
                    {
                        PRINTER_NOTIFY_INFO pPrinterInfoRefreshed = (PRINTER_NOTIFY_INFO)Marshal.PtrToStructure(pChangePrinterNotifyInfo, typeof(PRINTER_NOTIFY_INFO));
                        DWORD pPrinterInfoRefreshedFlags = pPrinterInfoRefreshed.Flags & PRINTER_NOTIFY_INFO_DISCARDED;
                        long nBase = pChangePrinterNotifyInfo.ToInt64();
                        IntPtr temp = Marshal.OffsetOf(typeof(PRINTER_NOTIFY_INFO), "aData");
                        long nData = nBase + temp.ToInt64();
                        IntPtr pData = new IntPtr(nData);

                        for (DWORD i = 0; i < pPrinterInfoRefreshed.Count; ++i)
                        {
                            PRINTER_NOTIFY_INFO_DATA printerNotifyInfoData = (PRINTER_NOTIFY_INFO_DATA)Marshal.PtrToStructure(pData, typeof(PRINTER_NOTIFY_INFO_DATA));
                            pData = IntPtr.Add(pData, Marshal.SizeOf(typeof(PRINTER_NOTIFY_INFO_DATA)));
                            if (printerNotifyInfoData.Type == (WORD)PRINTER_NOTIFY_TYPE.PRINTER_NOTIFY_TYPE)
                            {
                                switch (printerNotifyInfoData.Field)
                                {
                                    case (WORD)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_COMMENT:
                                    break;
                                    case (WORD)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_DRIVER_NAME:
                                        pDriverName = printerNotifyInfoData.NotifyData.Data.pBuf;
                                        break;

                                    case (WORD)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_PRINTER_NAME:
                                        pPrinterName = printerNotifyInfoData.NotifyData.Data.pBuf;
                                        break;
                                    

                                    default:                                    
                                        break;
                                }
                            }
                        }

                        // When the data lacked a driver name, it is looked up by printer name and
                        // passed as a newly allocated BSTR, unlike the spooler-owned pointers
                        // above.
                        if (pDriverName == IntPtr.Zero)
                        {
                            TaskTrayApplication.PRINTER_INFO_2 pi2Data = TaskTrayApplication.GetPrinterInfo2(Marshal.PtrToStringUni(pPrinterName));
                            {
                                pDriverName = Marshal.StringToBSTR(pi2Data.pDriverName);
                            }
                        }
                        // send out printer add instance event
                        printer_event = new PrinterAddEventArgs(pDriverName, pPrinterName, PrinterAddEventArgs.PrinterAddEventType.eAddPrinterInstance);
                        FirePrinterAddEvent(this, printer_event);
                    }
                    else
                    {
                        // As a manual-reset event, EventFilePort stays signaled after this until
                        // something resets it.
                        m_mrEventFilePort.Set();
                    }
                    
                }
                // printer instance delete notification handling
                if ((dwChange & PRINTER_CHANGE_DELETE_PRINTER ) == PRINTER_CHANGE_DELETE_PRINTER)
                {
                    // Both paths fire a delete event. Without notify data, the name can only come
                    // from an earlier branch of this call. If no branch set it, PtrToStringUni on
                    // IntPtr.Zero returns null and the event carries a null name.
                    PrinterDeleteEventArgs pDeletePrinterEvent = null;
                    if (pChangePrinterNotifyInfo != IntPtr.Zero)
                    {
                        PRINTER_NOTIFY_INFO pPrinterInfo = (PRINTER_NOTIFY_INFO)Marshal.PtrToStructure(pChangePrinterNotifyInfo, typeof(PRINTER_NOTIFY_INFO));
                        UInt32 pPrinterInfoRefreshedFlags = pPrinterInfo.Flags & PRINTER_NOTIFY_INFO_DISCARDED;
                        long nBase = pChangePrinterNotifyInfo.ToInt64();
                        IntPtr temp = Marshal.OffsetOf(typeof(PRINTER_NOTIFY_INFO), "aData");
                        long nData = nBase + temp.ToInt64();
                        IntPtr pData = new IntPtr(nData);

                        for (int i = 0; i < pPrinterInfo.Count; ++i)
                        {
                            PRINTER_NOTIFY_INFO_DATA printerNotifyInfoData = (PRINTER_NOTIFY_INFO_DATA)Marshal.PtrToStructure(pData, typeof(PRINTER_NOTIFY_INFO_DATA));
                            pData = IntPtr.Add(pData, Marshal.SizeOf(typeof(PRINTER_NOTIFY_INFO_DATA)));
                            if (printerNotifyInfoData.Type == (WORD)PRINTER_NOTIFY_TYPE.PRINTER_NOTIFY_TYPE)
                            {
                                switch (printerNotifyInfoData.Field)
                                {
                                    case (WORD)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_COMMENT:
                                        break;
                                    case (WORD)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_DRIVER_NAME:
                                        pDriverName = printerNotifyInfoData.NotifyData.Data.pBuf;
                                        break;
                                    case (WORD)PRINTERPRINTERNOTIFICATIONTYPES.PRINTER_NOTIFY_FIELD_PRINTER_NAME:
                                        pPrinterName = printerNotifyInfoData.NotifyData.Data.pBuf;
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                        // The name is copied into a managed string here, before the spooler buffer
                        // is freed.
                        pDeletePrinterEvent = new PrinterDeleteEventArgs(Marshal.PtrToStringUni(pPrinterName), PrinterDeleteEventArgs.PrinterDeleteEventType.eDeletePrinterInstance, "");
                        FirePrinterDeleteEvent(this, pDeletePrinterEvent);
                    }
                    else
                    {
                        pDeletePrinterEvent = new PrinterDeleteEventArgs(Marshal.PtrToStringUni(pPrinterName), PrinterDeleteEventArgs.PrinterDeleteEventType.eDeletePrinterInstance, "");
                        FirePrinterDeleteEvent(this, pDeletePrinterEvent);
                    }
                }

                // Freed only after every handler has returned, since the pointers handed to them
                // refer into this buffer.
                if (pChangePrinterNotifyInfo != IntPtr.Zero )
                    FreePrinterNotifyInfo(pChangePrinterNotifyInfo);
                pChangePrinterNotifyInfo = IntPtr.Zero;

                // rearm the notification.
                lock (_threadLock)
                {
                    // Rearming closes the old change handle and opens a new one with the same
                    // flags (7) and options buffer. This happens under the lock so that Stop
                    // cannot interleave.
                    FindClosePrinterChangeNotification(m_changeHandlePrinterAdd);
                    m_changeHandlePrinterAdd = INVALID_HANDLE_VALUE;

                    if (m_waitHandlePrinterAdd != null)
                    {
                        // The one-shot registration has already fired, so unregistering here only
                        // releases it. This is skipped once the wrapper is closed.
                        if (m_mrEventPrinterAdd.SafeWaitHandle.IsClosed == false)
                        {
                            try
                            {
                                m_waitHandlePrinterAdd.Unregister(null);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        m_waitHandlePrinterAdd = null;
                    }
                    // A closed wrapper means Stop ran first, so the callback ends without opening
                    // a new handle; this is how stopping takes effect for a callback already in
                    // flight. If Stop runs after this lock is released, it finds and tears down
                    // the new handle and registration instead.
                    if (m_mrEventPrinterAdd.SafeWaitHandle.IsClosed == true)
                    {
                        m_activeThreadPrinterAdd = false;
                        return;
                    }
                    try
                    {
                        int dwFlags = PRINTER_CHANGE_ADD_PRINTER;
                        dwFlags += PRINTER_CHANGE_SET_PRINTER | PRINTER_CHANGE_DELETE_PRINTER;
                        m_changeHandlePrinterAdd = FindFirstPrinterChangeNotification(
              m_printerHandlePrinterAdd,
              dwFlags,
              0,
              m_pNotifyOptionsPrinterAdd);
                    }
                    catch (Exception)
                    {
                    }


                    try
                    {
                        // Disposing the old wrapper leaves the change handle alone because the
                        // wrapper never owned it. A new wrapper is then built around the new
                        // handle.
                        m_mrEventPrinterAdd.Dispose();
                        m_mrEventPrinterAdd = new ManualResetEvent(false);

                        m_mrEventPrinterAdd.SafeWaitHandle = new SafeWaitHandle(m_changeHandlePrinterAdd, false);
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // Registered one-shot again, so one callback follows each signal and this
                        // step is what keeps monitoring alive.
                        m_waitHandlePrinterAdd = ThreadPool.RegisterWaitForSingleObject(m_mrEventPrinterAdd, PrinterAddEventsNotifyCallback, m_mrEventPrinterAdd, -1, true);
                    }
                    catch (Exception)
                    {
                    }


                }
            }
        }

        /// <summary>
        /// Copying the delegate to a local first keeps a concurrent unsubscribe from leaving null
        /// between the check and the call. Handlers always receive this as the sender.
        /// </summary>
        protected void FirePrinterAddEvent(object Sender, PrinterAddEventArgs eventArgs)
        {

            PrinterInstanceAddEventHandler handler = OnPrinterInstanceAddEvent;
            if (handler != null) handler(this, eventArgs);

        }

        /// <summary>
        /// Same pattern as FirePrinterAddEvent, applied to delete events.
        /// </summary>
        protected void FirePrinterDeleteEvent(object Sender, PrinterDeleteEventArgs eventArgs)
        {

            PrinterInstanceDeleteEventHandler handler = OnPrinterInstanceDeleteEvent;
            if (handler != null) handler(this, eventArgs);

        }

        /// <summary>
        /// Tears down monitoring only when a change handle is open and does nothing otherwise. It
        /// returns true in every case.
        /// </summary>
        public virtual bool StopMonitoringForPrinterAddOrDeleteEvents(int timeout)
        {
            bool ret = true;

            lock (_threadLock)
            {
                if (INVALID_HANDLE_VALUE != m_changeHandlePrinterAdd)
                {
                    if (m_waitHandlePrinterAdd != null)
                    {
                        // Unregister(null) does not wait for a callback that is already running;
                        // such a callback sees the closed wrapper or the invalid handle under the
                        // lock and stops.
                        m_waitHandlePrinterAdd.Unregister(null);
                        m_waitHandlePrinterAdd = null;
                    }
                    m_activeThreadPrinterAdd = false;
                    // Closing the wrapper is the signal the callback checks before it
                    // rearms. Because the wrapper does not own the change handle, the change
                    // handle is closed separately.
                    if (!m_mrEventPrinterAdd.SafeWaitHandle.IsClosed)
                    {
                        // Closing the wrapper does not close the change handle, because the
                        // wrapper does not own it.
                        m_mrEventPrinterAdd.SafeWaitHandle.Close();
                    }
                    try
                    {


                        FindClosePrinterChangeNotification(m_changeHandlePrinterAdd);
                    }
                    catch (Exception)
                    {
                    }
                    // Resetting the field makes a callback that runs later treat monitoring as
                    // already stopped.
                    m_changeHandlePrinterAdd = INVALID_HANDLE_VALUE;
                }
            }

            return ret;


        }
       
    }
}
