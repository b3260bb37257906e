/*
 * Declares the PC/SC functions of winscard.dll, their constants and the structures they fill, for
 * SmartCardResMgr to call. Every call returns its status as IntPtr. Code cuts that to the 32-bit
 * status that the SCARD_ constants and ErrorText compare against. SmartCardResMgr turns failing
 * codes into SmartCardException, whose message takes its text from ErrorText.
 */
using System;
using System.Runtime.InteropServices;

namespace Workbench.Core.PCSC
{
    /// <summary>
    /// The PC/SC calls of winscard.dll. On Linux, Mono maps winscard.dll to pcsc-lite
    /// (libpcsclite.so.1, see DriverUI.enc.dll.config). pcsc-lite declares DWORD, LONG,
    /// SCARDCONTEXT and SCARDHANDLE as C long, which is 64 bits on 64-bit Linux, so every one of
    /// them is passed as IntPtr, and it exports the plain names with 8-bit (UTF-8) strings.
    /// </summary>
    internal static class WinSCard
    {
        private const string Lib = "winscard.dll";

        /// <summary>
        /// The SCardContextScope enum takes these values, and EstablishContext widens them to
        /// IntPtr through int.
        /// </summary>
        public const int SCARD_SCOPE_USER = 0;
        public const int SCARD_SCOPE_TERMINAL = 1;
        public const int SCARD_SCOPE_SYSTEM = 2;

        public const int SCARD_SHARE_EXCLUSIVE = 1;
        public const int SCARD_SHARE_SHARED = 2;
        public const int SCARD_SHARE_DIRECT = 3;

        public const int SCARD_PROTOCOL_T0 = 1;
        public const int SCARD_PROTOCOL_T1 = 2;

        public const int SCARD_LEAVE_CARD = 0;

        /// <summary>
        /// These are uint because the error codes have the high bit set. They are compared with the
        /// result of Code, never with the raw IntPtr.
        /// </summary>
        public const uint SCARD_S_SUCCESS = 0;
        public const uint SCARD_E_INSUFFICIENT_BUFFER = 0x80100008;
        public const uint SCARD_E_TIMEOUT = 0x8010000A;
        public const uint SCARD_E_NO_SMARTCARD = 0x8010000C;
        public const uint SCARD_E_NO_SERVICE = 0x8010001D;
        public const uint SCARD_E_UNSUPPORTED_FEATURE = 0x8010001F;
        public const uint SCARD_E_NO_READERS_AVAILABLE = 0x8010002E;
        public const uint SCARD_W_UNRESPONSIVE_CARD = 0x80100066;
        public const uint SCARD_W_UNPOWERED_CARD = 0x80100067;
        public const uint SCARD_W_REMOVED_CARD = 0x80100069;

        /// <summary>SCARD_READERSTATE of pcsc-lite: rgbAtr holds MAX_ATR_SIZE (33) bytes.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SCARD_READERSTATE
        {
            /// <summary>
            /// The caller allocates this ANSI string and frees it. GetStatusChange does so with
            /// StringToHGlobalAnsi and frees it in a finally block.
            /// </summary>
            public IntPtr szReader;
            public IntPtr pvUserData;
            public IntPtr dwCurrentState;
            public IntPtr dwEventState;
            /// <summary>
            /// The number of ATR bytes actually written. GetStatusChange clamps it to the length of
            /// rgbAtr before copying.
            /// </summary>
            public IntPtr cbAtr;
            /// <summary>
            /// Callers fill this with a 33-byte array, as GetStatusChange does before the call.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public byte[] rgbAtr;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SCARD_IO_REQUEST
        {
            public IntPtr dwProtocol;
            public IntPtr cbPciLength;
        }

        [DllImport(Lib)]
        public static extern IntPtr SCardEstablishContext(IntPtr dwScope, IntPtr pvReserved1, IntPtr pvReserved2, out IntPtr phContext);

        [DllImport(Lib)]
        public static extern IntPtr SCardReleaseContext(IntPtr hContext);

        /// <summary>
        /// When mszReaders is null, the call only sets pcchReaders to the size it needs.
        /// ListReaders calls it once that way, then again with a buffer of that size.
        /// </summary>
        [DllImport(Lib)]
        public static extern IntPtr SCardListReaders(IntPtr hContext, IntPtr mszGroups, byte[] mszReaders, ref IntPtr pcchReaders);

        [DllImport(Lib)]
        public static extern IntPtr SCardConnect(IntPtr hContext, [MarshalAs(UnmanagedType.LPStr)] string szReader, IntPtr dwShareMode,
            IntPtr dwPreferredProtocols, out IntPtr phCard, out IntPtr pdwActiveProtocol);

        [DllImport(Lib)]
        public static extern IntPtr SCardDisconnect(IntPtr hCard, IntPtr dwDisposition);

        /// <summary>
        /// The struct holds a by-value array, so it is not blittable. Without Out, the dwEventState
        /// and cbAtr written by the library would not be copied back into the managed array.
        /// </summary>
        [DllImport(Lib)]
        public static extern IntPtr SCardGetStatusChange(IntPtr hContext, IntPtr dwTimeout, [In, Out] SCARD_READERSTATE[] rgReaderStates, IntPtr cReaders);

        [DllImport(Lib)]
        public static extern IntPtr SCardTransmit(IntPtr hCard, ref SCARD_IO_REQUEST pioSendPci, byte[] pbSendBuffer, IntPtr cbSendLength,
            IntPtr pioRecvPci, byte[] pbRecvBuffer, ref IntPtr pcbRecvLength);

        [DllImport(Lib)]
        public static extern IntPtr SCardGetAttrib(IntPtr hCard, IntPtr dwAttrId, byte[] pbAttr, ref IntPtr pcbAttrLen);

        /// <summary>The status code of a call: the low 32 bits of the returned LONG.</summary>
        public static uint Code(IntPtr result)
        {
            // The cast to long then uint keeps the low 32 bits. A status of 0x000000008010000A and
            // a sign-extended 0xFFFFFFFF8010000A both give 0x8010000A, SCARD_E_TIMEOUT.
            return unchecked((uint)(long)result);
        }

        public static string ErrorText(uint code)
        {
            // Only the codes declared above have their own text. Any other code gets the generic
            // text, and the hex code still appears in the SmartCardException message.
            switch (code)
            {
                case SCARD_S_SUCCESS: return "Command successful";
                case SCARD_E_INSUFFICIENT_BUFFER: return "Insufficient buffer";
                case SCARD_E_TIMEOUT: return "Command timeout";
                case SCARD_E_NO_SMARTCARD: return "No smart card inserted";
                case SCARD_E_NO_SERVICE: return "Service not available";
                case SCARD_E_UNSUPPORTED_FEATURE: return "Feature not supported";
                case SCARD_E_NO_READERS_AVAILABLE: return "Cannot find a smart card reader";
                case SCARD_W_UNRESPONSIVE_CARD: return "Card is unresponsive";
                case SCARD_W_UNPOWERED_CARD: return "Card is unpowered";
                case SCARD_W_REMOVED_CARD: return "Card was removed";
                default: return "PC/SC error";
            }
        }
    }
}
