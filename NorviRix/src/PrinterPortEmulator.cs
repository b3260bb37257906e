using System;
using System.Collections.Generic;
using System.Threading;

namespace NorviRix
{
    class PrinterPortEmulator : PrinterPort
    {
        static Random _random = new Random();
        // Global statuses the emulated device goes through; polling runs out once it stays ready (32).
        static readonly int[] _globalStatuses = { 29, 31, 35, 39, 65, 32 };
        DeviceStatus m_deviceStatus = new DeviceStatus();

        /// <summary>
        /// Query the printer for its spool queue status
        /// </summary>
        public override DeviceStatus QueryDeviceForStatus()
        {
            // Sleeps 5 to 20 seconds (the upper bound is exclusive) to imitate slow replies; this
            // blocks the calling thread.
            Thread.Sleep(_random.Next(5000, 20000));
            m_deviceStatus.GlobalPrinterStatus = _globalStatuses[_random.Next(_globalStatuses.Length)];
            m_deviceStatus.UpdateGlobalStatusList(new List<GlobalStatus>() { new GlobalStatus(m_deviceStatus.GlobalPrinterStatus) });
            m_deviceStatus.UpdateJobAddedDeletedAndChangedLists(new List<JobStatus>());
            m_deviceStatus.UpdateErrorAddedAndDeletedLists(new List<PrintError>());
            return m_deviceStatus;
        }

    }
}
