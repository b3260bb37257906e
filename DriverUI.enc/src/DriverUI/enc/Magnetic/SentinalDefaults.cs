/*
 * Per-track start and end sentinel characters, used by ISO tracks when the caller leaves sentinels
 * empty.
 */
namespace DriverUI.enc.Magnetic
{
    public static class SentinalDefaults
    {
        public static string Track1Start = "%";
        public static string Track2Start = ";";
        public static string Track3Start = ";";
        public static string Track1End = "?";
        public static string Track2End = "?";
        public static string Track3End = "?";
    }
}
