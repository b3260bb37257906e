/*
 * Carries a deleted printer's name, a message and a single-valued event type to handlers of
 * PrinterInstanceDeleteEventHandler. All three are fixed at construction and are exposed
 * read-only.
 */
using System;

namespace NorviRix
{
    public delegate void PrinterInstanceDeleteEventHandler(object Sender, PrinterDeleteEventArgs e);

    /// <summary>
    /// A printer instance was deleted from the print server.
    /// </summary>
    public class PrinterDeleteEventArgs : EventArgs
    {
        public enum PrinterDeleteEventType
        {
            eDeletePrinterInstance
        }

        private PrinterDeleteEventType _eventType;
        private string _printerName = "";
        private string _eventMsg = "";

        public PrinterDeleteEventType PrinterDeleteEvent
        {
            get { return _eventType; }
        }

        public string PrinterName
        {
            get { return _printerName; }
        }

        public string EventMsg
        {
            get { return _eventMsg; }
        }

        #region Constructors

        public PrinterDeleteEventArgs(string printerName, PrinterDeleteEventType eventType, string eventMsg)
        {
            // A null name becomes an empty string, so PrinterName is never null. eventMsg is
            // stored as given and can be null.
            _printerName = printerName ?? "";
            _eventType = eventType;
            _eventMsg = eventMsg;
        }

        #endregion
    }
}
