// Stand-in for the encoder reader's SAM SDK: the dispatcher, the SAM controller and the card
// programmers that work through the SAM. The SAM of a reader is kept as a small text file,
// $SAM_STATE/<reader name>.sam (lines "version=M.m" and "technologies=A,B"); a reader without
// that file has no SAM. The programmers read the card in the reader's field over PC/SC.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HidGlobal.Asn1.Messaging.Artemis
{
    public class ErrorCode
    {
        public enum EnumType
        {
            erCardNotFound,
            erCommandFailed,
            erSamNotFound,
            erTechnologyNotLoaded,
            erSecureSessionNotOpen
        }
    }

    public class ArtemisMessageException : Exception
    {
        public ArtemisMessageException(ErrorCode.EnumType errorCode)
            : base("SAM error: " + errorCode)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode.EnumType ErrorCode { get; private set; }
    }
}

namespace HidGlobal.Asn1.Messaging.Artemis.Support
{
    using System.Linq;

    public static class ByteArrayExtensions
    {
        public static string ByteArrayToHexString(this byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }
    }
}

namespace HidGlobal.Smartcard.CardEdge.Artemis
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using HidGlobal.Asn1.Messaging.Artemis;

    public class SamVersionInfo
    {
        public byte[] Version { get; set; }
    }

    /// <summary>The SAM of one reader: its firmware version and loaded technologies.</summary>
    public class ArtemisSam : IDisposable
    {
        private readonly string file;

        internal ArtemisSam(string reader)
        {
            Reader = reader;
            string folder = Environment.GetEnvironmentVariable("SAM_STATE") ?? Path.Combine(Path.GetTempPath(), "sam");
            string name = new string(reader.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
            file = Path.Combine(folder, name + ".sam");
            if (!File.Exists(file))
                throw new ArtemisMessageException(ErrorCode.EnumType.erSamNotFound);
        }

        internal string Reader { get; private set; }

        internal Version FirmwareVersion
        {
            get { return new Version(Read("version") ?? "0.0"); }
            set { Write("version", value.ToString(2)); }
        }

        internal List<string> Technologies
        {
            get { return (Read("technologies") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(); }
            set { Write("technologies", string.Join(",", value)); }
        }

        public SamVersionInfo GetVersionInfo()
        {
            Version version = FirmwareVersion;
            return new SamVersionInfo { Version = new byte[] { (byte)version.Major, (byte)version.Minor } };
        }

        private Dictionary<string, string> Load()
        {
            return File.ReadAllLines(file).Where(l => l.Contains('='))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
        }

        private string Read(string key)
        {
            string value;
            return Load().TryGetValue(key, out value) ? value : null;
        }

        private void Write(string key, string value)
        {
            Dictionary<string, string> values = Load();
            values[key] = value;
            File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }

        public void Dispose()
        {
        }
    }
}

namespace HidGlobal.Smartcard.CardEdge.DESfire
{
    public class DESfireInfo
    {
        public byte MajorVersion { get; set; }
        public byte MinorVersion { get; set; }
        public byte StorageSize { get; set; }
    }

    public class DESfireVersion
    {
        public DESfireInfo HardwareInfo { get; set; }
    }
}

namespace HidGlobal.Smartcard.CardEdge.Mifare
{
    using HidGlobal.UniversalEncoder;

    public static class MifareHelper
    {
        /// <summary>The chip family by the length of its serial number.</summary>
        public static string DetermineChipType(CardInfo card)
        {
            return card.Csn.Length == 7 ? "MIFARE (7-byte UID)" : "MIFARE (4-byte UID)";
        }
    }
}

namespace HidGlobal.UniversalEncoder
{
    using HidGlobal.Asn1.Messaging.Artemis;
    using HidGlobal.Smartcard.CardEdge.Artemis;

    public class CardInfo
    {
        public byte[] Csn { get; set; }
        public byte[] Cid { get; set; }
    }

    /// <summary>Opens the SAM of a reader.</summary>
    public class GPDispatcher : IDisposable
    {
        private readonly string reader;

        public GPDispatcher(string reader)
        {
            this.reader = reader;
        }

        public ArtemisSam GetArtemisSam()
        {
            return new ArtemisSam(reader);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A card programmer working through the SAM: a secure session needs a master key and the
    /// card technology loaded in the SAM; the card is then read in the reader's field.
    /// </summary>
    public abstract class Programmer : IDisposable
    {
        private readonly ArtemisSam sam;
        private readonly string technology;
        private bool sessionOpen;

        protected Programmer(ArtemisSam sam, string technology)
        {
            this.sam = sam;
            this.technology = technology;
        }

        public string SecureChannelMasterKey { get; set; }

        public void StartSecureSession()
        {
            if (string.IsNullOrEmpty(SecureChannelMasterKey))
                throw new ArtemisMessageException(ErrorCode.EnumType.erSecureSessionNotOpen);
            if (!sam.Technologies.Contains(technology))
                throw new ArtemisMessageException(ErrorCode.EnumType.erTechnologyNotLoaded);
            sessionOpen = true;
        }

        public void CloseSecureSession()
        {
            sessionOpen = false;
        }

        /// <summary>The serial number (GET DATA UID) of the card in the field.</summary>
        public CardInfo ScanFieldForCard()
        {
            using (Reader reader = OpenReader())
            {
                byte[] csn = reader.Transmit(0xFF, 0xCA, 0x00, 0x00, 0x00);
                return new CardInfo { Csn = csn, Cid = csn };
            }
        }

        internal Reader OpenReader()
        {
            if (!sessionOpen)
                throw new ArtemisMessageException(ErrorCode.EnumType.erSecureSessionNotOpen);
            return new Reader(sam.Reader);
        }

        public void Dispose()
        {
            sessionOpen = false;
        }
    }
}

namespace HidGlobal.UniversalEncoder.Stubs.MifareProgrammer
{
    public class MifareProgrammer : HidGlobal.UniversalEncoder.Programmer
    {
        public MifareProgrammer(HidGlobal.Smartcard.CardEdge.Artemis.ArtemisSam sam) : base(sam, "MIFARE") { }
    }
}

namespace HidGlobal.UniversalEncoder.Stubs.SeosProgrammer
{
    public class SeosProgrammer : HidGlobal.UniversalEncoder.Programmer
    {
        public SeosProgrammer(HidGlobal.Smartcard.CardEdge.Artemis.ArtemisSam sam) : base(sam, "Seos") { }
    }
}

namespace HidGlobal.UniversalEncoder.Stubs.PicopassProgrammer
{
    public class PicopassProgrammer : HidGlobal.UniversalEncoder.Programmer
    {
        public PicopassProgrammer(HidGlobal.Smartcard.CardEdge.Artemis.ArtemisSam sam) : base(sam, "iCLASS") { }
    }
}

namespace HidGlobal.UniversalEncoder.Stubs.ProxProgrammer
{
    using HidGlobal.Asn1.Messaging.Artemis;

    /// <summary>Prox: the field is turned on and set up for reading before a block is read.</summary>
    public class ProxProgrammer : HidGlobal.UniversalEncoder.Programmer
    {
        private bool fieldOn;
        private bool reading;

        public ProxProgrammer(HidGlobal.Smartcard.CardEdge.Artemis.ArtemisSam sam) : base(sam, "Prox") { }

        public void TurnOn() { fieldOn = true; }

        public void TurnOff() { fieldOn = reading = false; }

        public void SetGain(int gain) { }

        public void ConfigureForReading() { reading = fieldOn; }

        /// <summary>The card's data as hex; block 0 is its serial number.</summary>
        public string ReadBlock(int block)
        {
            if (!reading)
                throw new ArtemisMessageException(ErrorCode.EnumType.erCommandFailed);
            using (HidGlobal.UniversalEncoder.Reader reader = OpenReader())
            {
                return HidGlobal.Asn1.Messaging.Artemis.Support.ByteArrayExtensions.ByteArrayToHexString(
                    reader.Transmit(0xFF, 0xCA, 0x00, (byte)block, 0x00)).ToUpper();
            }
        }
    }
}

namespace HidGlobal.UniversalEncoder.Stubs.DESFireProgrammer
{
    using HidGlobal.Smartcard.CardEdge.DESfire;

    /// <summary>DESFire: native commands wrapped in ISO 7816 APDUs (CLA 90).</summary>
    public class DESFireProgrammer : HidGlobal.UniversalEncoder.Programmer
    {
        public DESFireProgrammer(HidGlobal.Smartcard.CardEdge.Artemis.ArtemisSam sam) : base(sam, "DESFire") { }

        public void SelectApp(int aid)
        {
            using (HidGlobal.UniversalEncoder.Reader reader = OpenReader())
            {
                reader.Transmit(0x90, 0x5A, 0x00, 0x00, 0x03, (byte)aid, (byte)(aid >> 8), (byte)(aid >> 16), 0x00);
            }
        }

        /// <summary>GET VERSION: the first frame is the hardware information.</summary>
        public DESfireVersion GetCardVersion()
        {
            using (HidGlobal.UniversalEncoder.Reader reader = OpenReader())
            {
                byte[] hardware = reader.Transmit(0x90, 0x60, 0x00, 0x00, 0x00);
                return new DESfireVersion
                {
                    HardwareInfo = new DESfireInfo { MajorVersion = hardware[3], MinorVersion = hardware[4], StorageSize = hardware[5] }
                };
            }
        }
    }
}
