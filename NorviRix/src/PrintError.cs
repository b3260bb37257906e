namespace NorviRix
{
    /// <summary>
    /// One error as the device reports it ("ERR:error,severity,user,job;"). Two instances are
    /// equal when all four fields are equal, which DeviceStatus relies on to find changed errors.
    /// </summary>
    public class PrintError
    {
        private int _jobNumber;
        private string _userID = "";
        private int _error;
        private int _severity;

        public int JobNumber
        {
            get { return _jobNumber; }
        }

        public string UserID
        {
            get { return _userID; }
        }

        public int Error
        {
            get { return _error; }
        }

        public int Severity
        {
            get { return _severity; }
        }

        public PrintError(int jobNumber, string userID, int error, int severity)
        {
            _jobNumber = jobNumber;
            _userID = userID;
            _error = error;
            _severity = severity;
        }

        public override bool Equals(object obj)
        {
            PrintError other = obj as PrintError;
            return other != null && other._jobNumber == _jobNumber && other._userID == _userID && other._error == _error && other._severity == _severity;
        }

        public override int GetHashCode()
        {
            return _jobNumber ^ (_error << 8) ^ (_severity << 24) ^ (_userID ?? "").GetHashCode();
        }
    }
}
