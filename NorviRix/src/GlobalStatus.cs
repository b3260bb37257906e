namespace NorviRix
{
    /// <summary>
    /// The device's global status code (the last field of a four-field "JOB:" record). Equal
    /// codes are equal statuses, so an unchanged status is not reported again.
    /// </summary>
    public class GlobalStatus
    {
        private int _deviceId;

        public int DeviceId
        {
            get { return _deviceId; }
        }

        public GlobalStatus(int deviceId)
        {
            _deviceId = deviceId;
        }

        public override bool Equals(object obj)
        {
            GlobalStatus other = obj as GlobalStatus;
            return other != null && other._deviceId == _deviceId;
        }

        public override int GetHashCode()
        {
            return _deviceId;
        }
    }

    /// <summary>
    /// Global status codes of the device. 32 is ready; the status before any reply is power down.
    /// </summary>
    public enum LycheeGlobalStatusType
    {
        DEV_STAT_POWDN = 0,
        DEV_STAT_READY = 32
    }

    public enum LycheeGlobalPrinterStatus
    {
        POWER_DOWN = LycheeGlobalStatusType.DEV_STAT_POWDN,
        POWER_ON = LycheeGlobalStatusType.DEV_STAT_READY
    }
}
