using System;
using System.Runtime.InteropServices;

namespace NorviRix
{
    public delegate void PrinterInstanceAddEventHandler(object Sender, PrinterAddEventArgs e);

    /// <summary>
    /// A printer instance was added (or changed) on the print server. Both names arrive as
    /// pointers to Unicode strings: from the notification buffer, or a BSTR when the driver name
    /// was looked up.
    /// </summary>
    public class PrinterAddEventArgs : EventArgs
    {
        public enum PrinterAddEventType
        {
            eAddPrinterInstance
        }

        private PrinterAddEventType _eventType;
        private string _modelName = "";
        private string _printerName = "";

        public PrinterAddEventType PrinterAddEvent
        {
            get { return _eventType; }
        }

        /// <summary>
        /// The driver name, which is the model name in the configuration.
        /// </summary>
        public string ModelName
        {
            get { return _modelName; }
        }

        public string PrinterName
        {
            get { return _printerName; }
        }

        #region Constructors

        public PrinterAddEventArgs(IntPtr driverName, IntPtr printerName, PrinterAddEventType eventType)
        {
            // The buffers are freed right after the event, so the strings are copied here.
            _modelName = driverName == IntPtr.Zero ? "" : Marshal.PtrToStringUni(driverName);
            _printerName = printerName == IntPtr.Zero ? "" : Marshal.PtrToStringUni(printerName);
            _eventType = eventType;
        }

        #endregion
    }
}
