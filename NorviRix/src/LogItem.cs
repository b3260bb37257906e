/*
 * Holds one printer log entry, immutable once built: printer name, severity level, device number,
 * timestamp, description, cause and resolution. The public constructor sets every field, and
 * read-only properties return them unchanged.
 */
using System;

namespace NorviRix
{
    public sealed class LogItem
    {
        private int _fDeviceID;

        /// <summary>
        /// Has no initializer, so an instance from the private constructor carries
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _fDateTime;


        private string _fPrinterName = "";
        /// <summary>
        /// Error is the default only for the private constructor; the public one always supplies a
        /// level.
        /// </summary>
        private PrinterLogEntryType _fLevel = PrinterLogEntryType.Error;
        private string _fDescription = "";

        private string _fCause = "";
        private string _fResolution = "";

        /// <summary>
        /// Each member takes the numeric value of the matching EventLogEntryType member, so casting
        /// a level to that type keeps the same severity. The members Error, Warning and Information
        /// are mapped, and any other entry type has no named level here.
        /// </summary>
        public enum PrinterLogEntryType
        {
            Error = global::System.Diagnostics.EventLogEntryType.Error,
            Warning = global::System.Diagnostics.EventLogEntryType.Warning,
            Information = global::System.Diagnostics.EventLogEntryType.Information
        }


        public LogItem(string printerName, PrinterLogEntryType level, int deviceID, DateTime dateTime, string description, string cause, string resolution)
        {
            _fPrinterName = printerName;
            _fLevel = level;
            _fDeviceID = deviceID;
            _fDateTime = dateTime;
            _fDescription = description;
            _fCause = cause;
            _fResolution = resolution;
        }


        /// <summary>
        /// Keeps the defaults: empty strings, device 0, level Error and DateTime.MinValue.
        /// </summary>
        private LogItem()
        {
        }

        public string PrinterName
        {
            get
            {
                return _fPrinterName;
            }
        }

        public PrinterLogEntryType Level
        {
            get
            {
                return _fLevel;
            }
        }

        public int DeviceID
        {
            get
            {
                return _fDeviceID;
            }
        }

        public DateTime DateTime
        {
            get
            {
                return _fDateTime;
            }
        }

        public string Description
        {
            get
            {
                return _fDescription;
            }
        }

        public string Cause
        {
            get
            {
                return _fCause;
            }
        }

        public string Resolution
        {
            get
            {
                return _fResolution;
            }
        }
    }
}
