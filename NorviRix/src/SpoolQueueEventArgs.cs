using System;

namespace NorviRix
{
    public delegate void SpoolQueueEventHandler(object Sender, SpoolQueueEventArgs e);

    /// <summary>
    /// A job arrived in a printer's spool queue. FileSpooling is true when the job goes to a
    /// ".PRN" port, that is to a file rather than to the device.
    /// </summary>
    public class SpoolQueueEventArgs : EventArgs
    {
        public enum SpoolQueueEventType
        {
            eAddPrintJobToSpoolQueue
        }

        private SpoolQueueEventType _eventType;
        private string _spoolerName = "";
        private string _eventMsg = "";
        private bool _fileSpooling = false;

        public SpoolQueueEventType SpoolQueueEvent
        {
            get { return _eventType; }
        }

        public string SpoolerName
        {
            get { return _spoolerName; }
        }

        public string EventMsg
        {
            get { return _eventMsg; }
        }

        public bool FileSpooling
        {
            get { return _fileSpooling; }
        }

        #region Constructors

        public SpoolQueueEventArgs(string spoolerName, SpoolQueueEventType eventType, string eventMsg, bool fileSpooling)
        {
            _spoolerName = spoolerName;
            _eventType = eventType;
            _eventMsg = eventMsg;
            _fileSpooling = fileSpooling;
        }

        #endregion
    }
}
