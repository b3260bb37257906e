/*
 * Holds one magnetic stripe track and turns its text into a device command string. SetData or the
 * DecodedData setter stores the text and rebuilds MagCommand from the start macro, the track
 * number, optional ISO sentinels, the text and the end macro. DecodeTrackData works the other way.
 * It picks sentinels, bit layout and parity from EncodingFormat and TrackNumber, passes
 * EncodedData to DecodeMag, and stores the result through DecodedData so the command is rebuilt.
 * MagCommand is recomputed only on those writes, so TrackNumber, EncodingFormat, UseSentinels and
 * the macros must be set before the data. Raw mode reads process-wide static settings from
 * RawEncodeMode.
 */
namespace DriverUI.enc.Magnetic
{
    using FileReaders;

    public class MagneticEncodingTrack
    {
        /// <summary>
        /// Prefix of every command, "~" by default. The end macro defaults to empty, so by default
        /// the command ends right after the data or the end sentinel.
        /// </summary>
        private string cmdMacroStart = "~";
        private string cmdMacroEnd = string.Empty;
        private string data;
        /// <summary>
        /// Defaults to true. DecodeTrackData overwrites it per format through SetDefaultSentinels
        /// and SetEncodingFormatType, which decides whether CreateMagCommand adds sentinels.
        /// </summary>
        private bool useSentinels = true;
        private string encodedData;
        private string magCommand;
        private string decodedData;

        public MagneticEncodingTrack()
        {
        }

        /// <summary>
        /// EncodingFormat is set before SetData so the first command sees it. TrackNumber still
        /// holds its default here, so a caller that sets it afterwards must call SetData again to
        /// get the right track into MagCommand.
        /// </summary>
        public MagneticEncodingTrack(TrackEncodingFormat format, string rawData)
        {
            EncodingFormat = format;
            SetData(rawData);
        }

        public string MagCommand
        {
            get { return magCommand; }
        }

        public string MagStartCommand
        {
            get { return cmdMacroStart; }
            set { cmdMacroStart = value; }
        }

        public string MagEndCommand
        {
            get { return cmdMacroEnd; }
            set { cmdMacroEnd = value; }
        }

        /// <summary>
        /// Setting this does not decode anything; DecodeTrackData must be called to turn it into
        /// DecodedData.
        /// </summary>
        public string EncodedData
        {
            get { return encodedData; }
            set  
            { 
                // set the encoded data to whatever is contained in the string.  Low level decoder will handle bad characters.
                
                encodedData = value;
            }
            
        }

        public string DecodedData
        {
            get { return decodedData; }
            // Unlike the Data setter, this rebuilds MagCommand, but it leaves Data unchanged.
            set
            {
                decodedData = value;
                CreateMagCommand();
            }

        }

        /// <summary>
        /// Plain storage: setting Data alone changes neither DecodedData nor MagCommand.
        /// </summary>
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public string StartSentinel { get; set; }

        public string EndSentinel { get; set; }

        public MagneticTrackNumber TrackNumber { get; set; }

        public TrackEncodingFormat EncodingFormat { get; set; }

        public bool UseSentinels
        {
            get { return useSentinels; }
            set { useSentinels = value; }
        }

        public void SetData(string encodingInput)
        {
            data = encodingInput;
            decodedData = encodingInput;
            // Setting Data also sets decodedData, so the new input appears in MagCommand.
            CreateMagCommand();
        }

        /// <summary>
        /// Decodes EncodedData into DecodedData using settings chosen from EncodingFormat and
        /// TrackNumber, then rebuilds MagCommand.
        /// </summary>
        public void DecodeTrackData()
        {
            // Runs first so that empty sentinels are filled with per-track ISO defaults before
            // they are passed to Decode.
            SetDefaultSentinels();

            int RawCharBits = 0;
            bool rawReverseBits = false;
            bool LF = false;
            bool upCase = false;
            // These defaults stand if EncodingFormat matches none of the cases below.
            DecodeMag.EncodingFormatType decEncFormat = DecodeMag.EncodingFormatType.DEC_SIX_BIT_PLUS_PARITY;
            DecodeMag.ParityType parity = DecodeMag.ParityType.NO_PARITY;

            switch (EncodingFormat)
            {
                case TrackEncodingFormat.None:
                    decEncFormat = DecodeMag.EncodingFormatType.DO_NOT_DECODE;
                    break;
                case TrackEncodingFormat.Unknown:
                    decEncFormat = DecodeMag.EncodingFormatType.DO_NOT_DECODE;
                    break;
                case TrackEncodingFormat.ISO:
                    RawCharBits = 7;
                    rawReverseBits = false;
                    LF = false;
                    upCase = false;
                    parity = DecodeMag.ParityType.ODD_PARITY;
                    // ISO tracks use odd parity, and SetEncodingFormatType also forces
                    // UseSentinels to true here.
                    decEncFormat = SetEncodingFormatType();
                    break;
                case TrackEncodingFormat.Raw:
                    // Raw mode reads the settings of the current TrackNumber; a character
                    // size of 0 means 4-bit characters, anything else means 8.
                    int rawCharSize = TrackNumber == MagneticTrackNumber.Two ? RawEncodeMode.CharacterSizeTrack2
                        : TrackNumber == MagneticTrackNumber.Three ? RawEncodeMode.CharacterSizeTrack3
                        : RawEncodeMode.CharacterSizeTrack1;
                    // With the static defaults (size 0, reversal true), a raw track decodes as
                    // 4-bit characters with reversed bits.
                    RawCharBits = (rawCharSize == 0) ? 4 : 8;
                    rawReverseBits = TrackNumber == MagneticTrackNumber.Two ? RawEncodeMode.ReverseCharBitsTrack2
                        : TrackNumber == MagneticTrackNumber.Three ? RawEncodeMode.ReverseCharBitsTrack3
                        : RawEncodeMode.ReverseCharBitsTrack1;
                    LF = false;
                    upCase = false;
                    parity = DecodeMag.ParityType.NO_PARITY;
                    // A value of 4 selects the four-bit format and 8 selects the seven-bit raw
                    // format; RawCharBits has no other use.
                    decEncFormat = SetEncodingFormatType(RawCharBits);
                    break;
                case TrackEncodingFormat.JISII:
                    // JISII keeps no parity and non-reversed bits. Only track Two is decoded;
                    // other tracks get DO_NOT_DECODE.
                    decEncFormat = SetEncodingFormatType();
                    break;
            }
            
            // Assigning through the DecodedData property rather than the field is what rebuilds
            // MagCommand with the decoded text.
            DecodedData = new DecodeMag().Decode(
                    EncodedData, 
                    useSentinels, 
                    rawReverseBits, 
                    LF, 
                    upCase, 
                    StartSentinel, 
                    EndSentinel, 
                    parity, 
                    decEncFormat);
        }

        private void SetDefaultSentinels()
        {
            // Either sentinel being set counts as chosen by the caller, so nothing is changed. A
            // custom start with an empty end therefore keeps the end empty.
            if (!string.IsNullOrEmpty(StartSentinel) || !string.IsNullOrEmpty(EndSentinel))
            {
                return;
            }

            // For ISO only the sentinels are filled here; UseSentinels is left as is and set to
            // true later by SetEncodingFormatType.
            switch (EncodingFormat)
            {
                case TrackEncodingFormat.None:
                    UseSentinels = false;
                    break;
                case TrackEncodingFormat.Unknown:
                    UseSentinels = false;
                    break;
                case TrackEncodingFormat.ISO:
                    switch (TrackNumber)
                    {
                        case MagneticTrackNumber.One:
                            StartSentinel = SentinalDefaults.Track1Start;
                            EndSentinel = SentinalDefaults.Track1End;
                            break;
                        case MagneticTrackNumber.Two:
                            StartSentinel = SentinalDefaults.Track2Start;
                            EndSentinel = SentinalDefaults.Track2End;
                            break;
                        case MagneticTrackNumber.Three:
                            StartSentinel = SentinalDefaults.Track3Start;
                            EndSentinel = SentinalDefaults.Track3End;
                            break;
                    }
                    break;
                case TrackEncodingFormat.Raw:
                    UseSentinels = false;
                    break;
                case TrackEncodingFormat.JISII:
                    UseSentinels = false;
                    break;
            }
        }

        /// <summary>
        /// Returns the decoder format for the current format and track, and as a side effect sets
        /// UseSentinels to true for ISO and false otherwise. charBits matters only for Raw.
        /// </summary>
        private DecodeMag.EncodingFormatType SetEncodingFormatType(int charBits = 0)    // added for Raw format
        {
            switch (EncodingFormat)
            {
                case TrackEncodingFormat.None:
                    UseSentinels = false;
                    break;
                case TrackEncodingFormat.Unknown:
                    UseSentinels = false;
                    break;
                case TrackEncodingFormat.ISO:
                    UseSentinels = true;
                    switch (TrackNumber)
                    {
                        case MagneticTrackNumber.One:
                            return DecodeMag.EncodingFormatType.DEC_SIX_BIT_PLUS_PARITY;
                        case MagneticTrackNumber.Two:
                            return DecodeMag.EncodingFormatType.ABA_FOUR_BIT_PLUS_PARITY;
                        case MagneticTrackNumber.Three:
                            return DecodeMag.EncodingFormatType.ABA_FOUR_BIT_PLUS_PARITY;
                    }     
                    // An ISO track number other than One, Two or Three falls through to
                    // DO_NOT_DECODE.
                    break;
                case TrackEncodingFormat.Raw:
                    UseSentinels = false;
                    switch (charBits)
                    {
                        case 4:
                            return DecodeMag.EncodingFormatType.ABA_FOUR_BIT_PLUS_PARITY;
                            
                        default:
                            return DecodeMag.EncodingFormatType.RAW_SEVEN_BIT_PLUS_PARITY;
                    }
                case TrackEncodingFormat.JISII:
                    UseSentinels = false;
                    switch (TrackNumber)
                    {
                        case MagneticTrackNumber.One:
                            return DecodeMag.EncodingFormatType.DO_NOT_DECODE;
                        case MagneticTrackNumber.Two:
                            return DecodeMag.EncodingFormatType.JIS_SEVEN_BIT_PLUS_PARITY;
                        case MagneticTrackNumber.Three:
                            return DecodeMag.EncodingFormatType.DO_NOT_DECODE;
                    }
                    break;
            }

            return DecodeMag.EncodingFormatType.DO_NOT_DECODE;
        }

        // creates a command to be sent to the device
        private void CreateMagCommand()
        {
            string startSentinel = string.Empty;
            string endSentinel = string.Empty;

            if (UseSentinels)
            {
                if (EncodingFormat == TrackEncodingFormat.ISO)
                {
                    // A sentinel the caller has set wins, and an empty one is replaced by the
                    // track default. For example, ISO track Two with data 123 and the default
                    // macros gives ~, the track number, then ;123?.
                    switch (TrackNumber)
                    {
                        case MagneticTrackNumber.One:
                            startSentinel = string.IsNullOrEmpty(StartSentinel) ? SentinalDefaults.Track1Start : StartSentinel;
                            endSentinel = string.IsNullOrEmpty(EndSentinel) ? SentinalDefaults.Track1End : EndSentinel;
                            break;
                        case MagneticTrackNumber.Two:
                            startSentinel = string.IsNullOrEmpty(StartSentinel) ? SentinalDefaults.Track2Start : StartSentinel;
                            endSentinel = string.IsNullOrEmpty(EndSentinel) ? SentinalDefaults.Track2End : EndSentinel;
                            break;
                        case MagneticTrackNumber.Three:
                            startSentinel = string.IsNullOrEmpty(StartSentinel) ? SentinalDefaults.Track3Start : StartSentinel;
                            endSentinel = string.IsNullOrEmpty(EndSentinel) ? SentinalDefaults.Track3End : EndSentinel;
                            break;
                    }
                    // The track is written as the enum's integer value.
                    magCommand = string.Format("{0}{1}{2}{3}{4}{5}", MagStartCommand, (int) TrackNumber, startSentinel, decodedData, endSentinel, MagEndCommand);
                }
                else
                {
                    // Non-ISO formats get no sentinels even when UseSentinels is true.
                    magCommand = string.Format("{0}{1}{2}{3}", MagStartCommand, (int)TrackNumber, decodedData, MagEndCommand);
                }
            }
            else
            {
                magCommand = string.Format("{0}{1}{2}{3}", MagStartCommand, (int)TrackNumber, decodedData, MagEndCommand);
            }
        }
    }
    /// <summary>
    /// Static settings shared by every track in the process, so changing them affects the next
    /// DecodeTrackData of any raw track.
    /// </summary>
    internal class RawEncodeMode
    {
        /// <summary>
        /// 0 means 4-bit characters; any other value means 8-bit.
        /// </summary>
        public static int CharacterSizeTrack1 = 0;
        public static int CharacterSizeTrack2 = 0;
        public static int CharacterSizeTrack3 = 0;

        /// <summary>
        /// Passed to Decode as the reverse-bits flag for raw tracks.
        /// </summary>
        public static bool ReverseCharBitsTrack1 = true;
        public static bool ReverseCharBitsTrack2 = true;
        public static bool ReverseCharBitsTrack3 = true;
    }
}
