using System;
using System.Linq;
using Workbench.Core.PCSC;

namespace Workbench.Core.Printers.Encoding
{
    /// <summary>
    /// A card reached through the PC/SC part 3 storage-card commands of a contactless encoder:
    /// its UID and the reading and writing of its blocks.
    /// </summary>
    public abstract class StorageCard
    {
        protected ContactEncoder encoder;

        public void InitializeEncoder(ContactEncoder contactEncoder)
        {
            encoder = contactEncoder;
        }

        /// <summary>GET DATA (FF CA 00 00 00): the card's UID.</summary>
        public bool GetUID(out byte[] uid)
        {
            return encoder.Transmit(new byte[] { 0xFF, 0xCA, 0x00, 0x00, 0x00 }, out uid);
        }

        /// <summary>UPDATE BINARY (FF D6) of one block.</summary>
        public bool UpdateBinary(int blockNumber, byte[] data)
        {
            byte[] command = new byte[] { 0xFF, 0xD6, 0x00, (byte)blockNumber, (byte)data.Length }.Concat(data).ToArray();
            byte[] response;
            return encoder.Transmit(command, out response);
        }

        /// <summary>READ BINARY (FF B0) of length bytes from a block.</summary>
        public bool ReadBinary(int blockNumber, int length, out byte[] data)
        {
            return encoder.Transmit(new byte[] { 0xFF, 0xB0, 0x00, (byte)blockNumber, (byte)length }, out data);
        }
    }

    /// <summary>
    /// A MIFARE (ISO 14443 A) card through the PC/SC part 3 storage-card commands of a
    /// contactless encoder.
    /// </summary>
    public class MIFARE1430Card : StorageCard
    {
        /// <summary>
        /// LOAD KEYS (FF 82): puts a 6-byte key into the reader's key slot keyNumber, as a card key
        /// or a reader key, into volatile or non-volatile memory, encrypted with the reader key
        /// keyEncryptionKey when not a card key. keyA names the key type the slot is meant for;
        /// the type is given again when authenticating.
        /// </summary>
        public bool LoadKeys(bool cardKey, bool keyA, bool useVolatileStorage, int keyNumber, int keyEncryptionKey, byte[] key)
        {
            byte keyStructure = (byte)((cardKey ? 0x00 : 0x80 | (keyEncryptionKey & 0x0F)) | (useVolatileStorage ? 0x00 : 0x20));
            byte[] command = new byte[] { 0xFF, 0x82, keyStructure, (byte)keyNumber, (byte)key.Length }.Concat(key).ToArray();
            byte[] response;
            return encoder.Transmit(command, out response);
        }

        /// <summary>GENERAL AUTHENTICATE (FF 86) of a block with the key in slot keyNumber.</summary>
        public bool Authenticate(int blockNumber, bool keyA, int keyNumber)
        {
            byte[] command = new byte[] { 0xFF, 0x86, 0x00, 0x00, 0x05, 0x01, 0x00, (byte)blockNumber, (byte)(keyA ? 0x60 : 0x61), (byte)keyNumber };
            byte[] response;
            return encoder.Transmit(command, out response);
        }
    }

    /// <summary>
    /// An iCLASS (PicoPass) card through the PC/SC storage-card commands of a contactless
    /// encoder; its blocks are 8 bytes long.
    /// </summary>
    public class iClassCard : StorageCard
    {
        /// <summary>
        /// AUTHENTICATE (FF 88) of the application with the reader key keyNumber: the credit key
        /// (Kc) or the debit key (Kd).
        /// </summary>
        public bool Authenticate(bool creditKey, int keyNumber)
        {
            byte[] command = new byte[] { 0xFF, 0x88, 0x00, 0x00, (byte)(creditKey ? 0x61 : 0x60), (byte)keyNumber };
            byte[] response;
            return encoder.Transmit(command, out response);
        }
    }

    /// <summary>
    /// A GemClub-Memo memory card in the contact station: 4-byte words, guarded by secret codes,
    /// reached with the ISO 7816-4 VERIFY, UPDATE BINARY and READ BINARY commands.
    /// </summary>
    public class GemClubMemoCard
    {
        private const int WordLength = 4;
        private ContactEncoder encoder;

        public enum CardSecretCode
        {
            CardSecretCode0 = 0,
            CardSecretCode1 = 1
        }

        public void InitializeContactEncoder(ContactEncoder contactEncoder)
        {
            encoder = contactEncoder;
        }

        public bool Verify(CardSecretCode code, byte[] secret)
        {
            byte[] command = new byte[] { 0x00, 0x20, 0x00, (byte)code, (byte)secret.Length }.Concat(secret).ToArray();
            byte[] response;
            return encoder.Transmit(command, out response);
        }

        public bool Update(int word, byte[] data)
        {
            byte[] command = new byte[] { 0x00, 0xD6, 0x00, (byte)word, WordLength }.Concat(data.Take(WordLength)).ToArray();
            byte[] response;
            return encoder.Transmit(command, out response);
        }

        public bool Read(int word, out byte[] data)
        {
            return encoder.Transmit(new byte[] { 0x00, 0xB0, 0x00, (byte)word, WordLength }, out data);
        }
    }

    /// <summary>
    /// A prox card format as the encoder reports it in the card's ATR: the ATR starts with the
    /// format's prefix, followed by the facility code and then the card number, each a big-endian
    /// number of the given length in bytes (a length of 0: the format has no such field).
    /// </summary>
    public class ProxFormat
    {
        private readonly byte[] atrPrefix;
        private readonly int facilityCodeLength;
        private readonly int cardNumberLength;

        public ProxFormat(string name, byte[] atrPrefix, int facilityCodeLength, int cardNumberLength)
        {
            Name = name;
            this.atrPrefix = atrPrefix;
            this.facilityCodeLength = facilityCodeLength;
            this.cardNumberLength = cardNumberLength;
        }

        public string Name { get; private set; }

        public bool TryParse(byte[] atr, out string facilityCode, out string cardNumber)
        {
            facilityCode = string.Empty;
            cardNumber = string.Empty;
            if (atr.Length < atrPrefix.Length + facilityCodeLength + cardNumberLength ||
                !atr.Take(atrPrefix.Length).SequenceEqual(atrPrefix))
            {
                return false;
            }

            if (facilityCodeLength > 0)
                facilityCode = ToNumber(atr, atrPrefix.Length, facilityCodeLength).ToString();
            cardNumber = ToNumber(atr, atrPrefix.Length + facilityCodeLength, cardNumberLength).ToString();
            return true;
        }

        private static ulong ToNumber(byte[] bytes, int start, int length)
        {
            ulong number = 0;
            for (int i = start; i < start + length; i++)
                number = (number << 8) | bytes[i];
            return number;
        }
    }
}
