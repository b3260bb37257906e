using System;
using System.Threading;

namespace NorviRix
{
    class PrinterPortEmulator : PrinterPort
    {
        static Random _random = new Random();

        /// <summary>
        /// Query the printer for its spool queue status
        /// </summary>
        public override DeviceStatus QueryDeviceForStatus()
        {
            // Sleeps 5 to 20 seconds (the upper bound is exclusive) to imitate slow replies; this
            // blocks the calling thread.
            Thread.Sleep(_random.Next(5000, 20000));
            DeviceStatus deviceStatus = new DeviceStatus();
            return deviceStatus;
        }

    }
}
