/*
 * Carries one print queue job change as read-only event data: the printer name, which kind of
 * change happened, the job number, the owning user and a job status integer. Every value is fixed
 * by the constructor and no property has a setter, so a handler cannot alter the data that later
 * handlers of the same event see.
 */
using System;

namespace NorviRix
{
    public class GenericInstancePrintJobListEventArgs : EventArgs
    {
        /// <summary>
        /// Kind of job change being reported; eNone is the first member, so it is also the default
        /// value of this type.
        /// </summary>
        public enum GenericInstancePrintJobListEventType
        {
            eNone,
            eAddPrintJobToPrinterQueue,
            eJobStatusChanged,
            eDeletePrintJobFromPrinterQueue,
            ePrinterBackToReady
        }
        
        private GenericInstancePrintJobListEventType _eventType;
        private string m_modelName = "";
        private string _printerName = "";
        private string _eventMsg = "";
        private int _jobStatus = 0;
        private int _jobNumber = 0;
        private string _userID = "";
        
        public string ModelName
        {
            get
            {
                return m_modelName;
            }
        }

        public string PrinterName
        {
            get
            {
                return _printerName;
            }
        }

        public string EventMsg
        {
            get
            {
                return _eventMsg;
            }
        }

        public GenericInstancePrintJobListEventType PrintJobListEvent
        {
            get
            {
                return _eventType;
            }
        }

        public int JobStatus
        {
            get
            {
                return _jobStatus;
            }
        }

        public int JobNumber
        {
            get
            {
                return _jobNumber;
            }
        }
        
        public string UserID
        {
            get
            {
                return _userID;
            }
        }
        
        #region Constructors

        /// <summary>
        /// ModelName and EventMsg are not assigned here and keep their empty-string initial values
        /// for every instance.
        /// </summary>
        public GenericInstancePrintJobListEventArgs(string printerName, GenericInstancePrintJobListEventType eventType, int jobNumber, string userID, int jobStatus)
        {
            _printerName = printerName;
            _eventType = eventType;
            _jobNumber = jobNumber;
            _userID = userID;
            _jobStatus = jobStatus;
        }

        #endregion

    }
}
