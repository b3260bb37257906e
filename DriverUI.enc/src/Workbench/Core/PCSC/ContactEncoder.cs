using System;
using System.Linq;

namespace Workbench.Core.PCSC
{
    /// <summary>
    /// Reader attributes (PC/SC SCARD_ATTR_* identifiers).
    /// </summary>
    public enum SCardReaderCapability
    {
        VendorName = 0x10100,
        VendorIFDType = 0x10101,
        VendorIFDVersion = 0x10102,
        VendorIFDSerialNo = 0x10103,
        ProtocolMaxDataRate = 0x30124,
        DeviceFriendlyName = 0x7FFF0003,
        DeviceSystemName = 0x7FFF0004
    }

    /// <summary>
    /// An encoder that sends APDUs to the card in its station. Transmit returns the response data
    /// without the status word and is true when the card answered 90 00.
    /// </summary>
    public abstract class ContactEncoder
    {
        protected uint lastError;
        protected byte[] lastStatusWord = new byte[0];

        public abstract bool Transmit(byte[] command, out byte[] response);

        public abstract void Close();

        public string GetLastCommandStatusString()
        {
            if (lastError != WinSCard.SCARD_S_SUCCESS)
                return String.Format("Last command: PC/SC error 0x{0:X8} ({1})", lastError, WinSCard.ErrorText(lastError));
            if (lastStatusWord.Length == 2)
                return String.Format("Last command: status {0:X2} {1:X2}", lastStatusWord[0], lastStatusWord[1]);
            return "Last command: no status";
        }
    }

    /// <summary>
    /// A contact or contactless encoder reached through a PC/SC reader.
    /// </summary>
    public class PCSCContactEncoder : ContactEncoder
    {
        private SmartCardResMgr resMgr;
        private IntPtr card = IntPtr.Zero;
        private int protocol;

        /// <summary>
        /// Opens the reader: connects to its card, or, with no card in the reader, to the reader
        /// alone (so its attributes can still be read). A failed connection is kept as the last
        /// error and reported by the commands that need the card.
        /// </summary>
        public SmartCardResMgr Initialize(string reader)
        {
            resMgr = new SmartCardResMgr();
            resMgr.EstablishContext(SCardContextScope.System);

            IntPtr activeProtocol;
            uint rc = WinSCard.Code(WinSCard.SCardConnect(resMgr.Context, reader, (IntPtr)WinSCard.SCARD_SHARE_SHARED,
                (IntPtr)(WinSCard.SCARD_PROTOCOL_T0 | WinSCard.SCARD_PROTOCOL_T1), out card, out activeProtocol));
            if (rc == WinSCard.SCARD_S_SUCCESS)
            {
                protocol = (int)(long)activeProtocol;
            }
            else
            {
                lastError = rc;
                if (WinSCard.Code(WinSCard.SCardConnect(resMgr.Context, reader, (IntPtr)WinSCard.SCARD_SHARE_DIRECT,
                    IntPtr.Zero, out card, out activeProtocol)) != WinSCard.SCARD_S_SUCCESS)
                {
                    card = IntPtr.Zero;
                }
                protocol = 0;
            }
            return resMgr;
        }

        public override bool Transmit(byte[] command, out byte[] response)
        {
            response = new byte[0];
            lastStatusWord = new byte[0];
            if (card == IntPtr.Zero || protocol == 0)
            {
                if (lastError == WinSCard.SCARD_S_SUCCESS)
                    lastError = WinSCard.SCARD_E_NO_SMARTCARD;
                return false;
            }

            WinSCard.SCARD_IO_REQUEST pci = new WinSCard.SCARD_IO_REQUEST();
            pci.dwProtocol = (IntPtr)protocol;
            pci.cbPciLength = (IntPtr)(2 * IntPtr.Size);
            byte[] buffer = new byte[258];
            IntPtr length = (IntPtr)buffer.Length;
            lastError = WinSCard.Code(WinSCard.SCardTransmit(card, ref pci, command, (IntPtr)command.Length, IntPtr.Zero, buffer, ref length));
            if (lastError != WinSCard.SCARD_S_SUCCESS || (long)length < 2)
                return false;

            int count = (int)(long)length;
            lastStatusWord = new byte[] { buffer[count - 2], buffer[count - 1] };
            response = buffer.Take(count - 2).ToArray();
            return lastStatusWord[0] == 0x90 && lastStatusWord[1] == 0x00;
        }

        private byte[] GetAttrib(SCardReaderCapability capability)
        {
            if (card == IntPtr.Zero)
                throw new SmartCardException(lastError, "SCardConnect");

            IntPtr length = IntPtr.Zero;
            uint rc = WinSCard.Code(WinSCard.SCardGetAttrib(card, (IntPtr)(int)capability, null, ref length));
            if (rc != WinSCard.SCARD_S_SUCCESS)
                throw new SmartCardException(rc, "SCardGetAttrib");
            byte[] value = new byte[(long)length];
            rc = WinSCard.Code(WinSCard.SCardGetAttrib(card, (IntPtr)(int)capability, value, ref length));
            if (rc != WinSCard.SCARD_S_SUCCESS)
                throw new SmartCardException(rc, "SCardGetAttrib");
            return value.Take((int)(long)length).ToArray();
        }

        /// <summary>A text attribute, without its terminating NUL.</summary>
        public string GetReaderCapabilitiesString(SCardReaderCapability capability)
        {
            return System.Text.Encoding.UTF8.GetString(GetAttrib(capability)).TrimEnd('\0');
        }

        /// <summary>A byte attribute as hex bytes, e.g. "01 A2 FF".</summary>
        public string GetReaderCapabilitiesByteToString(SCardReaderCapability capability)
        {
            return String.Join(" ", GetAttrib(capability).Select(b => b.ToString("X2")));
        }

        /// <summary>A numeric (little-endian) attribute in decimal.</summary>
        public string GetReaderCapabilitiesIntToString(SCardReaderCapability capability)
        {
            return ToNumber(GetAttrib(capability)).ToString();
        }

        /// <summary>The reader's firmware version: a DWORD 0xMMmmbbbb shown as "MM.mm.bbbb".</summary>
        public string getVendorIFDVersion()
        {
            ulong version = ToNumber(GetAttrib(SCardReaderCapability.VendorIFDVersion));
            return String.Format("{0}.{1}.{2}", (version >> 24) & 0xFF, (version >> 16) & 0xFF, version & 0xFFFF);
        }

        private static ulong ToNumber(byte[] value)
        {
            ulong number = 0;
            for (int i = Math.Min(value.Length, 8) - 1; i >= 0; i--)
                number = (number << 8) | value[i];
            return number;
        }

        public override void Close()
        {
            if (card != IntPtr.Zero)
            {
                WinSCard.SCardDisconnect(card, (IntPtr)WinSCard.SCARD_LEAVE_CARD);
                card = IntPtr.Zero;
            }
            if (resMgr != null)
            {
                resMgr.Dispose();
                resMgr = null;
            }
        }
    }
}
