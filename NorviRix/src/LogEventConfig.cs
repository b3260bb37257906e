/*
 * Holds a fixed description of one log event: device number, string identifier, category,
 * event-log entry type and text, plus a printer name. The public constructor sets all of these
 * once, and read-only properties expose them.
 */
using System;

namespace NorviRix
{
    /// <summary>
    /// ... token to uniquely identify the device.  
    /// Category of message
    /// message description text
    /// </summary>
    public sealed class LogEventConfig
    {
        private String _description = "";
        private int _deviceID;
        private String _stringID = "";
        private CategoryType _eCategory;
        /// <summary>
        /// Set by the constructor, but no property exposes it.
        /// </summary>
        private String m_printerName = string.Empty;
        /// <summary>
        /// Error is the default only for an instance built by the private constructor, since the
        /// public one always sets the type.
        /// </summary>
        private global::System.Diagnostics.EventLogEntryType _eType = global::System.Diagnostics.EventLogEntryType.Error;

        public String Description
        {
            get { return _description; }
        }

        public int DeviceID
        {
            get { return _deviceID; }
        }

        public String StringID
        {
            get { return _stringID; }
        }

        public CategoryType Category
        {
            get { return _eCategory; }
        }

        public global::System.Diagnostics.EventLogEntryType EventType
        {
            get { return _eType; }
        }

        public LogEventConfig(int deviceID, String stringID, CategoryType eCategory, global::System.Diagnostics.EventLogEntryType eType, String description, String printerName)
        {
            _deviceID = deviceID;
            _stringID = stringID;
            _eCategory = eCategory;
            _eType = eType;
            _description = description;
            this.m_printerName = printerName;
        }

        /// <summary>
        /// Leaves the fields at their defaults: empty strings, device 0, category eNone and type
        /// Error.
        /// </summary>
        private LogEventConfig()
        {
        }

        /// <summary>
        /// Numbered from 0 with eNone as the zero value, so an unset category reads as eNone.
        /// </summary>
        public enum CategoryType : int
        {
            eNone = 0,
            eError = 1,
            eStatus = 2,
            ePassword = 3
        }
    }
}
