/*
 * Describes what one desktop alert is about, plus the delegates AlertUserControl uses to report
 * clicks and closes. The constructor fixes every field except Description, which can be set
 * afterwards. Equality and hashing leave Description out, so CloseDesktopMessage can find an open
 * alert from parameters rebuilt for the same event.
 */
namespace NorviRix
{
    public enum DesktopMessageType
    {
        eDeviceError,
        eDeviceStatus,
        eDeviceInformation,
        eDeviceWarning
    }

    /// <summary>
    /// Handlers receive the alert's own parameters, so they can tell which printer and job the
    /// click concerned.
    /// </summary>
    public delegate void DesktopMessageClickedEventHandler(object sender, DesktopMessageParameters e);
    /// <summary>
    /// Takes no arguments, so a handler learns only that some alert closed, not which one.
    /// </summary>
    public delegate void DesktopMessageClosedEventHandler();

    /// <summary>
    /// What one desktop alert is about. Two instances are equal when everything but the
    /// description is equal, so an alert can be closed with parameters built anew from the same
    /// event.
    /// </summary>
    public class DesktopMessageParameters
    {
        private string _printerName = "";
        private DesktopMessageType _messageType;
        private int _jobNumber;
        private string _userID = "";
        private int _deviceID;
        private int _severity;
        private string _description = "";

        public DesktopMessageParameters(string printerName, DesktopMessageType messageType, int jobNumber, string userID, int deviceID, int severity)
        {
            _printerName = printerName;
            _messageType = messageType;
            _jobNumber = jobNumber;
            _userID = userID;
            _deviceID = deviceID;
            _severity = severity;
        }

        public string PrinterName
        {
            get { return _printerName; }
        }

        public DesktopMessageType MessageType
        {
            get { return _messageType; }
        }

        public int JobNumber
        {
            get { return _jobNumber; }
        }

        public string UserID
        {
            get { return _userID; }
        }

        public int DeviceID
        {
            get { return _deviceID; }
        }

        public int Severity
        {
            get { return _severity; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Compares six fields by value and ignores Description. Null or an object of another type
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            DesktopMessageParameters other = obj as DesktopMessageParameters;
            return other != null && other._printerName == _printerName && other._messageType == _messageType &&
                other._jobNumber == _jobNumber && other._userID == _userID && other._deviceID == _deviceID &&
                other._severity == _severity;
        }

        /// <summary>
        /// Hashes only printer name, device ID and job number, all of which Equals also compares,
        /// so equal instances always hash alike. A null name hashes as empty. Example: device 3 and
        /// job 2 give 3 ^ (2 &lt;&lt; 16) = 131075, which is then XORed with the name's hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (_printerName ?? "").GetHashCode() ^ _deviceID ^ (_jobNumber << 16);
        }
    }
}
