/*
 * Carries a printer name and an integer printer status as read-only event data for a global status
 * change; only the constructor sets them.
 */
using System;

namespace NorviRix
{
    public class GenericInstanceGlobalStatusChangedEventArgs : EventArgs
    {
        private string m_modelName = "";
        private string _printerName = "";
        private string _eventMsg = "";
        private int _printerStatus = 0;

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

        public int PrinterStatus
        {
            get
            {
                return _printerStatus;
            }
        }
        
        #region Constructors

        /// <summary>
        /// ModelName and EventMsg are not set here, so every instance keeps their empty-string
        /// initial values; printerName is stored as passed, null included.
        /// </summary>
        public GenericInstanceGlobalStatusChangedEventArgs(string printerName, int printerStatus)
        {
            _printerName = printerName;
            _printerStatus = printerStatus;
        }

        #endregion

    }
}
