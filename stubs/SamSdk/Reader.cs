// Stand-in for the reader access of the encoder reader's SAM SDK: the few PC/SC calls (pcsc-lite,
// 64-bit Linux: DWORD/LONG/handles are C long) its programmers use to reach the card in the field.
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace HidGlobal.UniversalEncoder
{
    internal class Reader : IDisposable
    {
        private const string Lib = "libpcsclite.so.1";

        [StructLayout(LayoutKind.Sequential)]
        private struct IoRequest
        {
            public IntPtr Protocol;
            public IntPtr Length;
        }

        [DllImport(Lib)]
        private static extern IntPtr SCardEstablishContext(IntPtr scope, IntPtr r1, IntPtr r2, out IntPtr context);

        [DllImport(Lib)]
        private static extern IntPtr SCardReleaseContext(IntPtr context);

        [DllImport(Lib)]
        private static extern IntPtr SCardConnect(IntPtr context, [MarshalAs(UnmanagedType.LPStr)] string reader, IntPtr share,
            IntPtr protocols, out IntPtr card, out IntPtr protocol);

        [DllImport(Lib)]
        private static extern IntPtr SCardDisconnect(IntPtr card, IntPtr disposition);

        [DllImport(Lib)]
        private static extern IntPtr SCardTransmit(IntPtr card, ref IoRequest sendPci, byte[] send, IntPtr sendLength,
            IntPtr recvPci, byte[] recv, ref IntPtr recvLength);

        private IntPtr context;
        private IntPtr card;
        private IntPtr protocol;

        /// <summary>Connects to the card in the reader's field; no card gives erCardNotFound.</summary>
        public Reader(string name)
        {
            if ((long)SCardEstablishContext((IntPtr)2, IntPtr.Zero, IntPtr.Zero, out context) != 0)
                throw new InvalidOperationException("The smart-card service is not available");
            if ((long)SCardConnect(context, name, (IntPtr)2, (IntPtr)3, out card, out protocol) != 0)
            {
                Dispose();
                throw new HidGlobal.Asn1.Messaging.Artemis.ArtemisMessageException(
                    HidGlobal.Asn1.Messaging.Artemis.ErrorCode.EnumType.erCardNotFound);
            }
        }

        /// <summary>Sends an APDU; returns the data of a 90 00 answer, else throws.</summary>
        public byte[] Transmit(params byte[] apdu)
        {
            IoRequest pci = new IoRequest { Protocol = protocol, Length = (IntPtr)(2 * IntPtr.Size) };
            byte[] buffer = new byte[258];
            IntPtr length = (IntPtr)buffer.Length;
            if ((long)SCardTransmit(card, ref pci, apdu, (IntPtr)apdu.Length, IntPtr.Zero, buffer, ref length) != 0 || (long)length < 2)
                throw new HidGlobal.Asn1.Messaging.Artemis.ArtemisMessageException(
                    HidGlobal.Asn1.Messaging.Artemis.ErrorCode.EnumType.erCardNotFound);
            int count = (int)(long)length;
            byte sw1 = buffer[count - 2], sw2 = buffer[count - 1];
            // 90 00: done; 91 00 / 91 AF: a DESFire native command done / more frames.
            if (!(sw1 == 0x90 && sw2 == 0x00) && !(sw1 == 0x91 && (sw2 == 0x00 || sw2 == 0xAF)))
                throw new HidGlobal.Asn1.Messaging.Artemis.ArtemisMessageException(
                    HidGlobal.Asn1.Messaging.Artemis.ErrorCode.EnumType.erCommandFailed);
            return buffer.Take(count - 2).ToArray();
        }

        public void Dispose()
        {
            if (card != IntPtr.Zero)
                SCardDisconnect(card, IntPtr.Zero);
            if (context != IntPtr.Zero)
                SCardReleaseContext(context);
            card = context = IntPtr.Zero;
        }
    }
}
