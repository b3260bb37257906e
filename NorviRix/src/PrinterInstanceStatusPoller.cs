/*
 * Runs one background thread per printer instance that polls the printer port and raises job,
 * error and global-status events from the differences the port reports. Spool notifications and
 * TerminatePolling put incidents on a synchronized queue and set an auto-reset signal. The loop
 * wakes on that signal or after the query interval, treats an empty queue as a timer tick, and
 * drains every queued incident. A spooled job opens a polling window counted in ticks, and ticks
 * query the device only while that window is open. All events are raised on the poller thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace NorviRix
{
    public class PrinterInstanceStatusPoller
    {
        /// <summary>
        /// Only used to build the synchronized wrapper; all reads and writes go through that
        /// wrapper, since both the poller thread and the callers of the notification methods touch
        /// the queue.
        /// </summary>
        private Queue                              m_notSyncedPrinterStatusPollerIncidentQueue;
        private Queue                              m_syncedPrinterStatusPollerIncidentQueue;
        /// <summary>
        /// Auto-reset, so each Set wakes the loop once. Several Sets before a wait collapse into
        /// one wake, which loses nothing because the loop drains the whole queue.
        /// </summary>
        private AutoResetEvent                     m_printerStatusPollerIncidentOccuredSignal;
        private bool                               m_keepGoing;
        private PrinterPort                        m_printerPort;
        private AppConfig                          m_appConfig;
        /// <summary>
        /// Ticks left in the current polling window; at zero, ticks are ignored. Only the poller
        /// thread reads or writes it.
        /// </summary>
        private int                                m_timeout;
        internal  string                           m_spoolerName = "";
        private readonly object                    m_eventMonitorThreadLock = new object();

        public static IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        public event GenericInstanceGlobalStatusChangedEventHandler OnGlobalStatusChangedEvent;
        public event GenericInstancePrintJobListEventHandler OnPrintJobListEvent;
        public event GenericInstancePrinterErrorListEventHandler OnPrinterErrorListEvent;

        public PrinterInstanceStatusPoller( AppConfig appConfig, string spoolerName )
        {
            m_spoolerName = spoolerName;
            m_appConfig = appConfig;
            m_keepGoing = true;
            // In emulation mode the emulated port replaces the real one, so the rest of this class
            // runs unchanged without a device.
            m_printerPort = m_appConfig.EmulationMode ? new PrinterPortEmulator() : new PrinterPort( m_spoolerName );
            m_printerStatusPollerIncidentOccuredSignal = new AutoResetEvent(false);
            m_notSyncedPrinterStatusPollerIncidentQueue = new Queue();
            m_syncedPrinterStatusPollerIncidentQueue = Queue.Synchronized(m_notSyncedPrinterStatusPollerIncidentQueue);
            Thread pollerTaskThread;
            pollerTaskThread = new Thread(new ThreadStart(PrinterInstanceStatusPollerMainLoop));
            pollerTaskThread.Name = "printerInstanceStatusPollerMainLoop_"+spoolerName;
            // Marked as background so it does not keep the process alive at exit.
            pollerTaskThread.IsBackground = true;
            pollerTaskThread.Start();
        }

        /// <summary>
        /// Starts no thread and leaves the config and port unset, so only SpoolerName works on an
        /// instance built this way.
        /// </summary>
        public PrinterInstanceStatusPoller()
        {
            m_spoolerName = "";
        }

        ~PrinterInstanceStatusPoller()
        {
            m_keepGoing = false;
        }

        public string SpoolerName
        {
            get { return (m_spoolerName); }
            set { m_spoolerName = value; }
        }


        /// <summary>
        /// Runs on the notifying thread. Only add-job notifications are queued, and every other
        /// spool event type is ignored. The Set wakes the loop before its interval ends.
        /// </summary>
        public void OnSpoolQueueEventHandler(Object Sender, SpoolQueueEventArgs e)
        {
            PrinterStatusPollerIncidentEncapsulationType WrapperObject;
            if (e.SpoolQueueEvent == SpoolQueueEventArgs.SpoolQueueEventType.eAddPrintJobToSpoolQueue)
            {
                WrapperObject = new PrinterStatusPollerIncidentEncapsulationType(PrinterStatusPollerIncidentSeenType.JOB_WAS_SPOOLED);
                m_syncedPrinterStatusPollerIncidentQueue.Enqueue(WrapperObject);
                m_printerStatusPollerIncidentOccuredSignal.Set();
            }
        }

        /// <summary>
        /// The terminate incident is handled after anything queued ahead of it, and the loop
        /// returns only once the queue is empty.
        /// </summary>
        public void TerminatePolling()
        {
            PrinterStatusPollerIncidentEncapsulationType WrapperObject;
            WrapperObject = new PrinterStatusPollerIncidentEncapsulationType(PrinterStatusPollerIncidentSeenType.TERMINATE_POLLING);
            m_syncedPrinterStatusPollerIncidentQueue.Enqueue(WrapperObject);
            m_printerStatusPollerIncidentOccuredSignal.Set();
        }

        private void PrinterInstanceStatusPollerMainLoop()
        {
            bool Terminate;
            PrinterStatusPollerIncidentEncapsulationType WrapperObject;

            // Both values are read once, when the thread starts. QueryInterval is used as
            // milliseconds for the wait, and QueryTimeout is multiplied by 1000 to compare with
            // it.
            Int32 timerInterval = m_appConfig.QueryInterval;
            int totalTimeout = m_appConfig.QueryTimeout;
            Terminate = false;
            
            while (m_keepGoing)
            {
                // The result is ignored: whether it returns through the signal or the timeout, the
                // queue count decides what happens.
                m_printerStatusPollerIncidentOccuredSignal.WaitOne(timerInterval);
                // A wake caused by a queued incident does not add a tick, so that round does not
                // poll.
                if (m_syncedPrinterStatusPollerIncidentQueue.Count == 0)
                {
                    WrapperObject = new PrinterStatusPollerIncidentEncapsulationType(PrinterStatusPollerIncidentSeenType.TIMER_TICK);
                    m_syncedPrinterStatusPollerIncidentQueue.Enqueue(WrapperObject);
                }
                while (m_syncedPrinterStatusPollerIncidentQueue.Count != 0)
                {
                    WrapperObject = (PrinterStatusPollerIncidentEncapsulationType)m_syncedPrinterStatusPollerIncidentQueue.Dequeue();
                    switch (WrapperObject.IncidentSeen)
                    {
                        case PrinterStatusPollerIncidentSeenType.JOB_WAS_SPOOLED:
                            // For example, QueryTimeout 60 and QueryInterval 5000 give 60000 /
                            // 5000 = 12 ticks. Integer division means an interval longer than the
                            // timeout gives 0 ticks and no polling, and an interval of 0 throws
                            // DivideByZeroException.
                            m_timeout = (totalTimeout*1000) / timerInterval;
                            break;
                        case PrinterStatusPollerIncidentSeenType.TIMER_TICK:
                            // With no spooled job the window stays at zero, so the device is never
                            // queried.
                            if (m_timeout > 0)
                            {
                                bool printerBackToFunctioning;
                                printerBackToFunctioning = PollAtTimerInterval();
                                // The window restarts after every poll that does not report
                                // POWER_ON, including a failed query and a poll skipped because no
                                // log or alert flag is set. It counts down only on POWER_ON polls,
                                // so 12 such polls in a row close a 12-tick window.
                                if (printerBackToFunctioning == false)
                                {
                                    m_timeout = (totalTimeout * 1000) / timerInterval;
                                }
                                else
                                {
                                    m_timeout--;
                                }
                            }
                            break;
                        case PrinterStatusPollerIncidentSeenType.TERMINATE_POLLING:
                            Terminate = true;
                            break;
                        // Any value outside the three known incidents also ends the loop.
                        default:
                            Terminate = true;
                            break;
                    }
                }
                // Checked only after the drain, so incidents queued behind the terminate are still
                // handled.
                if (Terminate == true)
                {
                    m_keepGoing = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Handlers run synchronously on the poller thread, and a slow handler delays the next
        /// wait. Because the calls happen inside PollAtTimerInterval's try, a handler exception
        /// cuts short the remaining events of that poll.
        /// </summary>
        protected void FireGlobalStatusChangedEvent(GenericInstanceGlobalStatusChangedEventArgs globalStatusChangedEventArgs)
        {
                // Copy to a temporary variable to be thread-safe.
                GenericInstanceGlobalStatusChangedEventHandler genericInstanceGlobalStatusChangedEvent = OnGlobalStatusChangedEvent;
                if (genericInstanceGlobalStatusChangedEvent != null)
                    genericInstanceGlobalStatusChangedEvent(this, globalStatusChangedEventArgs);
        }

        /// <summary>
        /// Same local-copy pattern as for the global status event.
        /// </summary>
        protected void FirePrintJobListEvent(GenericInstancePrintJobListEventArgs printerJobListEventArgs)
        {
                GenericInstancePrintJobListEventHandler genericInstancePrintJobListEvent = OnPrintJobListEvent;
                if (genericInstancePrintJobListEvent != null)
                    genericInstancePrintJobListEvent(this, printerJobListEventArgs);
        }

        /// <summary>
        /// Same local-copy pattern as for the global status event.
        /// </summary>
        protected void FirePrinterErrorListEvent(GenericInstancePrinterErrorListEventArgs printerErrorListEventArgs)
        {
                GenericInstancePrinterErrorListEventHandler genericInstanceErrorListEvent = OnPrinterErrorListEvent;
                if (genericInstanceErrorListEvent != null)
                    genericInstanceErrorListEvent(this, printerErrorListEventArgs);
        }

        /// <summary>
        /// Queries the device only if at least one log or alert flag is set in this printer's
        /// config. Returns true only when the device reports POWER_ON and the query got that far.
        /// </summary>
        private bool PollAtTimerInterval()
        {
            bool printerBackToFunctioning = false;
            PrinterConfig pc = m_appConfig.GetPrinterConfig(m_spoolerName);
            if (pc.LogError | pc.LogWarning | pc.LogInformation | pc.LogPassword | pc.AlertError | pc.AlertWarning | pc.AlertInformation | pc.AlertPassword)
            {
                try
                {
                    // The returned DeviceStatus carries diff lists that describe the change since
                    // the port's previous query.
                    DeviceStatus deviceStatus = m_printerPort.QueryDeviceForStatus();

                    // Raises one event per changed global status entry, with that entry's
                    // DeviceId.
                    foreach (GlobalStatus globalStatus in deviceStatus.GlobalStatusHasChangedList)
                    {
                        {
                            GenericInstanceGlobalStatusChangedEventArgs genericInstanceGlobalStatusChangedEventArgs;
                            genericInstanceGlobalStatusChangedEventArgs = new GenericInstanceGlobalStatusChangedEventArgs(m_spoolerName, globalStatus.DeviceId);
                            FireGlobalStatusChangedEvent(genericInstanceGlobalStatusChangedEventArgs);
                        }
                    }

                    // Job events go out in this order: added, then changed, then deleted. A job in
                    // the added list can also be in the changed list, so handlers can see two
                    // events for it.
                    GenericInstancePrintJobListEventArgs genericInstancePrintJobListEventArgs;
                    foreach (JobStatus js in deviceStatus.JobHasBeenAddedList)
                    {
                        genericInstancePrintJobListEventArgs = new GenericInstancePrintJobListEventArgs(m_spoolerName,
                                             GenericInstancePrintJobListEventArgs.GenericInstancePrintJobListEventType.eAddPrintJobToPrinterQueue,
                                                                     js.JobNumber,
                                                                     js.UserID,
                                                                     js.Status);
                        FirePrintJobListEvent(genericInstancePrintJobListEventArgs);
                    }

                    foreach (JobStatus js in deviceStatus.JobStatusHasChangedList)
                    {
                        genericInstancePrintJobListEventArgs = new GenericInstancePrintJobListEventArgs(m_spoolerName,
                                             GenericInstancePrintJobListEventArgs.GenericInstancePrintJobListEventType.eJobStatusChanged,
                                                                     js.JobNumber,
                                                                     js.UserID,
                                                                     js.Status);
                        FirePrintJobListEvent(genericInstancePrintJobListEventArgs);
                    }

                    foreach (JobStatus js in deviceStatus.JobHasBeenDeletedList)
                    {
                        genericInstancePrintJobListEventArgs = new GenericInstancePrintJobListEventArgs(m_spoolerName,
                                             GenericInstancePrintJobListEventArgs.GenericInstancePrintJobListEventType.eDeletePrintJobFromPrinterQueue,
                                                                     js.JobNumber,
                                                                     js.UserID,
                                                                     js.Status);
                        FirePrintJobListEvent(genericInstancePrintJobListEventArgs);
                    }

                    GenericInstancePrinterErrorListEventArgs genericInstancePrinterErrorListEventArgs;
                    // Only added and deleted errors raise events; the changed-error list is not
                    // used here.
                    foreach (PrintError pe in deviceStatus.ErrorHasBeenAddedList)
                    {
                        genericInstancePrinterErrorListEventArgs = new GenericInstancePrinterErrorListEventArgs(m_spoolerName,
                                             GenericInstancePrinterErrorListEventArgs.GenericInstancePrinterErrorListEventType.eAddPrintError,
                                                                        pe.JobNumber,
                                                                        pe.UserID,
                                                                        pe.Error,
                                                                        pe.Severity);
                        FirePrinterErrorListEvent(genericInstancePrinterErrorListEventArgs);
                    }

                    foreach (PrintError pe in deviceStatus.ErrorHasBeenDeletedList)
                    {
                        genericInstancePrinterErrorListEventArgs = new GenericInstancePrinterErrorListEventArgs(m_spoolerName,
                                             GenericInstancePrinterErrorListEventArgs.GenericInstancePrinterErrorListEventType.eDeletePrintError,
                                                                        pe.JobNumber,

                                                                        pe.UserID,
                                                                        pe.Error,
                                                                        pe.Severity);
                        FirePrinterErrorListEvent(genericInstancePrinterErrorListEventArgs);
                    }

                    GenericInstancePrintJobListEventArgs genericInstancePrintJobListEvent;

                    // POWER_DOWN, and any status other than POWER_ON, leaves the result false.
                    if (deviceStatus.GlobalPrinterStatus == (int)LycheeGlobalPrinterStatus.POWER_DOWN)
                    {

                    }
                    else if (deviceStatus.GlobalPrinterStatus == (int)LycheeGlobalPrinterStatus.POWER_ON)
                    {
                        printerBackToFunctioning = true;
                        // The ready event uses job number 0, an empty user and status 0, because
                        // it concerns the printer rather than a job.
                        genericInstancePrintJobListEvent = new GenericInstancePrintJobListEventArgs(m_spoolerName,
                            GenericInstancePrintJobListEventArgs.GenericInstancePrintJobListEventType.ePrinterBackToReady,
                            0, "", 0);
                        FirePrintJobListEvent ( genericInstancePrintJobListEvent );
                    }
                }
                catch( Exception )
                {
                }
            }
            
            // If the query or a handler threw, events raised before the throw stand, and the
            // result is false unless the POWER_ON branch had already set it.
            return (printerBackToFunctioning);
        }

        public enum PrinterStatusPollerIncidentSeenType { JOB_WAS_SPOOLED, TIMER_TICK , TERMINATE_POLLING }

        /// <summary>
        /// Wraps one incident for the non-generic Queue, which stores objects and needs a cast when
        /// an item is dequeued.
        /// </summary>
        public class PrinterStatusPollerIncidentEncapsulationType
        {
            private PrinterStatusPollerIncidentSeenType m_incidentSeen;

            public PrinterStatusPollerIncidentEncapsulationType(PrinterStatusPollerIncidentSeenType theIncident)
            {
                m_incidentSeen = theIncident;
            }

            public PrinterStatusPollerIncidentSeenType IncidentSeen
            {
                get { return m_incidentSeen; }
                set { m_incidentSeen = value; }
            }
        }

    }
}
