using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace NorviRix
{
    // this class interfaces tothe Spool Queue of a given printer 
    // (or instance of a printer) to determine if jobs are being added or deleted  
    public class PrinterEventMonitorEmulator : PrinterInstanceSpoolQueueEventMonitor
    {
        private static Random _random = new Random();
        private AppConfig _appConfig;
        private System.Timers.Timer _eventTimer = new System.Timers.Timer();

        public PrinterEventMonitorEmulator(AppConfig appConfig, string spoolerName)
            : base(spoolerName)
        {
            m_spoolerName = spoolerName;
            _appConfig = appConfig;
            _eventTimer.Elapsed += new ElapsedEventHandler(OnEventTimer);
            // One-shot delay picked at random from 1 to 10 seconds. AutoReset is false, so it
            // fires at most once per start.
            _eventTimer.Interval = _random.Next(1000, 10000);
            _eventTimer.AutoReset = false;
            _eventTimer.Enabled = false;
        }

        // No spooler handle is opened: the timer stands in for the spool queue.
        public override bool StartMonitoringForPrinterDeleteAndSpoolQueueEvents()
        {
            return StartMonitoringForSpoolQueueEvents();
        }

        public override bool StartMonitoringForSpoolQueueEvents()
        {
            bool bReturn = true;
            _eventTimer.Enabled = true;
            return (bReturn);
        }

        public override bool StopMonitoringForPrinterDeleteAndSpoolQueueEvents(int timeout)
        {
            bool bReturn = true;
            _eventTimer.Enabled = false;
            return (bReturn);
        }

        private void OnEventTimer(object source, ElapsedEventArgs e)
        {
            // An emulated job arrives in the spool queue.
            FireSpoolQueueEvent(this, new SpoolQueueEventArgs(m_spoolerName, SpoolQueueEventArgs.SpoolQueueEventType.eAddPrintJobToSpoolQueue, "Job In Spooler", false));
        }
    }
}
