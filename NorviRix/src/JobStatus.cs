namespace NorviRix
{
    /// <summary>
    /// One job as the device reports it ("JOB:number,user,status;"). Two instances are equal when
    /// all three fields are equal, which DeviceStatus relies on to find changed jobs.
    /// </summary>
    public class JobStatus
    {
        private int _jobNumber;
        private string _userID = "";
        private int _status;

        public int JobNumber
        {
            get { return _jobNumber; }
        }

        public string UserID
        {
            get { return _userID; }
        }

        public int Status
        {
            get { return _status; }
        }

        public JobStatus(int jobNumber, string userID, int status)
        {
            _jobNumber = jobNumber;
            _userID = userID;
            _status = status;
        }

        public override bool Equals(object obj)
        {
            JobStatus other = obj as JobStatus;
            return other != null && other._jobNumber == _jobNumber && other._userID == _userID && other._status == _status;
        }

        public override int GetHashCode()
        {
            return _jobNumber ^ (_status << 16) ^ (_userID ?? "").GetHashCode();
        }
    }
}
