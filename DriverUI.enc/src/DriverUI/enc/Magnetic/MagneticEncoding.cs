namespace DriverUI.enc.Magnetic
{
    public enum TrackEncodingFormat
    {
        None,
        Unknown,
        ISO,
        Raw,
        JISII
    }

    /// <summary>
    /// The number of a track goes into its encode command ("~1..."), so One is 1.
    /// </summary>
    public enum MagneticTrackNumber
    {
        One = 1,
        Two = 2,
        Three = 3
    }

    /// <summary>
    /// The three tracks of a magnetic stripe.
    /// </summary>
    public class MagneticEncoding
    {
        public MagneticEncoding()
        {
            Track1 = new MagneticEncodingTrack { TrackNumber = MagneticTrackNumber.One };
            Track2 = new MagneticEncodingTrack { TrackNumber = MagneticTrackNumber.Two };
            Track3 = new MagneticEncodingTrack { TrackNumber = MagneticTrackNumber.Three };
        }

        public MagneticEncodingTrack Track1 { get; private set; }

        public MagneticEncodingTrack Track2 { get; private set; }

        public MagneticEncodingTrack Track3 { get; private set; }

        /// <summary>
        /// Decodes the data read from each track by that track's format and sentinels.
        /// </summary>
        public void DecodeTrackData(string track1Raw, string track2Raw, string track3Raw)
        {
            Track1.EncodedData = track1Raw;
            Track1.DecodeTrackData();
            Track2.EncodedData = track2Raw;
            Track2.DecodeTrackData();
            Track3.EncodedData = track3Raw;
            Track3.DecodeTrackData();
        }
    }

    /// <summary>
    /// The track modes of the model config (MagneticEncodingTrackN/Mode) as the index the mag test
    /// switches on: 0 ISO, 1 Custom (a format the test does not know), 2 Raw, 3 JIS.
    /// </summary>
    public static class PrinterMagEncode
    {
        public static int propToIndex(string mode)
        {
            switch (mode)
            {
                case "ISO":
                    return 0;
                case "Custom":
                    return 1;
                case "Raw":
                    return 2;
                case "JIS":
                    return 3;
                default:
                    return -1;
            }
        }
    }
}
