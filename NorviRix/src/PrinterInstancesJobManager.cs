/*
 * Keeps one spool queue event monitor and one status poller per printer name and relays the
 * poller's job list, error list and global status events to its own subscribers.
 * StartEventMonitorForAnInstance creates the pair on first use, wires the monitor's spool queue
 * events into the poller and then wakes the monitor; StopEventMonitorForAnInstance stops both and
 * removes them. Both lists are keyed by printer name, so a name has at most one monitor and one
 * poller at a time. The relay handlers pass the event data on unchanged but with this manager as
 * sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using NorviRix.Properties;

namespace NorviRix
{
    public class PrinterInstancesJobManager
    {
        #region Printer Instance Event System Variables
  
        /// <summary>
        /// Subscribers get events for every printer this manager watches; the printer name inside
        /// the event data tells them apart.
        /// </summary>
        public event GenericInstancePrintJobListEventHandler OnGenericInstancePrintJobListEvent;
        public event GenericInstancePrinterErrorListEventHandler OnGenericInstancePrinterErrorListEvent;
        public event GenericInstanceGlobalStatusChangedEventHandler OnGenericInstanceGlobalStatusChangedEvent;

        /// <summary>
        /// Same names and values as the severity enum in GenericInstancePrinterErrorListEventArgs,
        /// but a separate type, so moving a value between them needs a cast.
        /// </summary>
        public enum PrinterErrorSeverityType
        {
            eInformational = 1,
            eWarning = 4,
            eCriticalCanCancelCanResume = 5,
            eCriticalCanCancelNoResume = 6,
            eCriticalNoCancelCanResume = 7,
        }

        /// <summary>
        /// SortedList keys must be unique, so a second Add for the same name would throw
        /// ArgumentException; the start method checks ContainsKey before each Add for that reason.
        /// </summary>
        private SortedList<string, PrinterInstanceSpoolQueueEventMonitor> m_printerInstancesSpoolQueueEventMonitorList = new SortedList<string, PrinterInstanceSpoolQueueEventMonitor>();
        private SortedList<string, PrinterInstanceStatusPoller> m_printerInstancesStatusPollerList = new SortedList<string, PrinterInstanceStatusPoller>();
        private readonly object jobManagerThreadLock = new object();

        private AppConfig m_appConfig;
        private PrinterInstancesInstanceManager m_printerManager;


        #endregion

        #region Printer Instance Event System

        public PrinterInstancesJobManager(AppConfig appConfig, PrinterInstancesInstanceManager printerManager)
        {
            m_appConfig = appConfig;
            m_printerManager = printerManager;
        }
        
        /// <summary>
        /// Being private, it keeps code outside this class from building a manager without the
        /// configuration that the start method reads.
        /// </summary>
        private PrinterInstancesJobManager()
        {
        }

        /// <summary>
        /// Try to resume event monitoring for a printer instance that has been put to sleep.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool ResumeEventMonitorBecausePrinterIsReady(string printerName)
        {
            // The result is true in every case; it does not tell the caller whether a monitor was
            // found for the name.
            bool bReturnCode = true;
            /// Wake up sleep state in event monitor thread for printer instance.
            PrinterInstanceSpoolQueueEventMonitor printerInstanceSpoolQueueEventMonitor = null;
            PrinterInstanceStatusPoller printerInstanceStatusPoller = null;
            // Only an existing monitor gets the back-to-ready incident; an unknown name does
            // nothing, and a null name makes TryGetValue throw.
            if (m_printerInstancesSpoolQueueEventMonitorList.TryGetValue(printerName, out printerInstanceSpoolQueueEventMonitor))
                printerInstanceSpoolQueueEventMonitor.ReceievePrinterEventMonitorIncident(PrinterInstanceSpoolQueueEventMonitor.PrintEventMonitorIncidentSeenType.PRINTER_BACK_TO_READY_START_MONITOR);
            m_printerInstancesStatusPollerList.TryGetValue(printerName, out printerInstanceStatusPoller);
            return bReturnCode;
        }
        
        /// <summary>
        /// Create the internal event event monitor and status poller threads for a printer instance if they do not already exist.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool StartEventMonitorForAnInstance(string printerName)
        {
            // The monitor and the poller are checked separately, so a name that has only one of
            // them gets the missing one; the subscriptions and the resume call happen only when a
            // new poller is created.
            bool bReturnCode = true;


            PrinterInstanceSpoolQueueEventMonitor printerInstanceSpoolQueueEventMonitor;
            if (!m_printerInstancesSpoolQueueEventMonitorList.ContainsKey(printerName))
            {
                // In emulation mode the list holds a PrinterEventMonitorEmulator; this assignment
                // shows it is a PrinterInstanceSpoolQueueEventMonitor, so the rest of the manager
                // treats both kinds alike.
                printerInstanceSpoolQueueEventMonitor = m_appConfig.EmulationMode ? new PrinterEventMonitorEmulator(m_appConfig, printerName) : new PrinterInstanceSpoolQueueEventMonitor(printerName);
                m_printerInstancesSpoolQueueEventMonitorList.Add(printerName, printerInstanceSpoolQueueEventMonitor);
            }
            else
            {
                m_printerInstancesSpoolQueueEventMonitorList.TryGetValue(printerName, out printerInstanceSpoolQueueEventMonitor);
            }
            
            if (!m_printerInstancesStatusPollerList.ContainsKey(printerName))
            {
                PrinterInstanceStatusPoller printerInstanceStatusPoller = new PrinterInstanceStatusPoller(m_appConfig, printerName);
                m_printerInstancesStatusPollerList.Add(printerName, printerInstanceStatusPoller);
                // The poller's three events go to this manager's handlers, which raise them again
                // to the manager's own subscribers.
                printerInstanceStatusPoller.OnPrintJobListEvent += new GenericInstancePrintJobListEventHandler(OnPrinterInstanceStatusPollerPrintJobListEventHandler);
                printerInstanceStatusPoller.OnPrinterErrorListEvent += new GenericInstancePrinterErrorListEventHandler(OnPrinterInstanceStatusPollerErrorListEventHandler);
                printerInstanceStatusPoller.OnGlobalStatusChangedEvent += new GenericInstanceGlobalStatusChangedEventHandler(OnPrinterInstanceStatusPollerGlobalStatusChangedEvent);
                // Spool queue events from the monitor go straight to the new poller; the monitor
                // was found or created above, so this lookup succeeds here.
                if (m_printerInstancesSpoolQueueEventMonitorList.TryGetValue(printerName, out printerInstanceSpoolQueueEventMonitor))
                    printerInstanceSpoolQueueEventMonitor.OnSpoolQueueEvent += printerInstanceStatusPoller.OnSpoolQueueEventHandler;
                /* Try resuming event monitor, just in case it was started before the print queue came ready. */
                bReturnCode = ResumeEventMonitorBecausePrinterIsReady(printerName);
            }
            return bReturnCode;
        }
        
        /// <summary>
        /// This handler and the two below pass e on as received, with this manager instead of the
        /// poller as sender.
        /// </summary>
        void OnPrinterInstanceStatusPollerGlobalStatusChangedEvent(object Sender, GenericInstanceGlobalStatusChangedEventArgs e)
        {
            FireGenericInstanceGlobalStatusChangedEvent(this, e);
        }

        void OnPrinterInstanceStatusPollerErrorListEventHandler(object Sender, GenericInstancePrinterErrorListEventArgs e)
        {
                FireGenericInstancePrinterErrorListEvent(this, e);
        }

        void OnPrinterInstanceStatusPollerPrintJobListEventHandler(object Sender, GenericInstancePrintJobListEventArgs e)
        {
            FireGenericInstancePrintJobListEvent(this, e);
        }
        
        /// <summary>
        /// Stop and destroy event monitoring for a specific printer.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool StopEventMonitorForAnInstance(string printerName)
        {
            // Stops the monitor's spool queue watch and its thread and the poller's thread, and
            // drops both list entries, so a later start for the same name creates new ones.
            bool bReturnCode = true;
            PrinterInstanceSpoolQueueEventMonitor printerInstanceSpoolQueueEventMonitor = null;
            PrinterInstanceStatusPoller printerInstanceStatusPoller = null;
            // A null name skips all work; a null or unknown name still returns true.
            if (printerName != null)
            {
                if(m_printerInstancesSpoolQueueEventMonitorList.TryGetValue(printerName, out printerInstanceSpoolQueueEventMonitor))
                {
                    printerInstanceSpoolQueueEventMonitor.StopMonitoringForPrinterDeleteAndSpoolQueueEvents(1000);
                    printerInstanceSpoolQueueEventMonitor.TerminatePolling();
                    m_printerInstancesSpoolQueueEventMonitorList.Remove(printerName);
                }
                if (m_printerInstancesStatusPollerList.TryGetValue(printerName, out printerInstanceStatusPoller))
                {
                    printerInstanceStatusPoller.TerminatePolling();
                    m_printerInstancesStatusPollerList.Remove(printerName);
                }
            }
            return bReturnCode;
        }

        /// <summary>
        /// Each Fire method raises only when at least one subscriber is attached and always passes
        /// this manager as sender, whatever Sender argument it gets.
        /// </summary>
        protected void FireGenericInstancePrintJobListEvent(Object Sender, GenericInstancePrintJobListEventArgs printerJobListEventArgs)
        {
            if (OnGenericInstancePrintJobListEvent != null)
                OnGenericInstancePrintJobListEvent(this, printerJobListEventArgs);
        }
        
        protected void FireGenericInstancePrinterErrorListEvent(Object Sender, GenericInstancePrinterErrorListEventArgs printerErrorListEventArgs)
        {
            if (OnGenericInstancePrinterErrorListEvent != null)
                OnGenericInstancePrinterErrorListEvent(this, printerErrorListEventArgs);
        }

        protected void FireGenericInstanceGlobalStatusChangedEvent(Object Sender, GenericInstanceGlobalStatusChangedEventArgs globalStatusChangedEventArgs)
        {
            if (OnGenericInstanceGlobalStatusChangedEvent != null)
                OnGenericInstanceGlobalStatusChangedEvent(this, globalStatusChangedEventArgs);
        }

        #endregion
    }
}
