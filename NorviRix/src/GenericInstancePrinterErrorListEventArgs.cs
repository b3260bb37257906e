/*
 * Carries one printer error list change as event data: the printer name, whether an error was
 * added, changed or deleted, the job number, the user, a device ID and a severity. The constructor
 * fixes every value; PrinterName is the one property that can also be changed afterwards.
 */
using System;

namespace NorviRix
{
    public class GenericInstancePrinterErrorListEventArgs : EventArgs
    {
        public enum GenericInstancePrinterErrorListEventType
        {
            eAddPrintError,
            ePrintErrorChanged,
            eDeletePrintError
        }
        
        /// <summary>
        /// Severity codes are not consecutive (1, 4, 5, 6, 7), and Severity holds them as a plain
        /// int, so a value outside this list is stored unchanged.
        /// </summary>
        public enum PrinterErrorSeverityType
        {
            eInformational = 1,
            eWarning = 4,
            eCriticalCanCancelCanResume = 5,
            eCriticalCanCancelNoResume = 6,
            eCriticalNoCancelCanResume = 7,
        }

        private GenericInstancePrinterErrorListEventType _eventType;
        private string _printerName = "";
        private int _deviceID = 0;
        private int _jobNumber = 0;
        private string _userID = "";
        /// <summary>
        /// The initializer of 1 is always overwritten, because the only constructor assigns the
        /// severity it is passed.
        /// </summary>
        private int _severity = (int)PrinterErrorSeverityType.eInformational;

        /// <summary>
        /// Being the only setter, this lets a subscriber change the printer name that later
        /// subscribers of the same event object see.
        /// </summary>
        public string PrinterName
        {
            get
            {
                return _printerName;
            }
            set
            {
                _printerName = value;
            }
        }

        public GenericInstancePrinterErrorListEventType PrinterErrorListEvent
        {
            get
            {
                return _eventType;
            }
        }

        public int DeviceID
        {
            get
            {
                return _deviceID;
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

        public int Severity
        {
            get
            {
                return _severity;
            }
        }


        #region Constructors

        public GenericInstancePrinterErrorListEventArgs(string printerName, GenericInstancePrinterErrorListEventType eventType, int jobNumber, string userID, int deviceID, int severity)
        {
            _printerName = printerName;
            _eventType = eventType;
            _jobNumber = jobNumber;
            _userID = userID;
            _deviceID = deviceID;
            _severity = severity;
        }

        #endregion

    }
}
