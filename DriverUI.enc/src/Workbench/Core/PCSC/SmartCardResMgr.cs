using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Workbench.Core.PCSC
{
    public enum SCardContextScope
    {
        User = WinSCard.SCARD_SCOPE_USER,
        Terminal = WinSCard.SCARD_SCOPE_TERMINAL,
        System = WinSCard.SCARD_SCOPE_SYSTEM
    }

    [Flags]
    public enum SCStates
    {
        Unaware = 0x0000,
        Ignore = 0x0001,
        Changed = 0x0002,
        Unknown = 0x0004,
        Unavailable = 0x0008,
        Empty = 0x0010,
        Present = 0x0020,
        AtrMatch = 0x0040,
        Exclusive = 0x0080,
        InUse = 0x0100,
        Mute = 0x0200,
        Unpowered = 0x0400
    }

    /// <summary>
    /// The state of one reader as GetStatusChange reads it: the caller names the reader and the
    /// state it knows, and gets the reader's state and the ATR of its card back.
    /// </summary>
    public class SCStateInfo
    {
        public string sReaderName;
        public SCStates nCurrentState;
        public SCStates nEventState;
        public byte[] vbATR = new byte[0];
    }

    /// <summary>
    /// A PC/SC call that failed; ErrorCode is the PC/SC status code.
    /// </summary>
    public class SmartCardException : Exception
    {
        public SmartCardException(uint errorCode, string operation)
            : base(String.Format("{0} failed: 0x{1:X8} ({2})", operation, errorCode, WinSCard.ErrorText(errorCode)))
        {
            ErrorCode = errorCode;
        }

        public uint ErrorCode { get; private set; }
    }

    /// <summary>
    /// The PC/SC resource manager: a context, the readers it knows and their states.
    /// </summary>
    public class SmartCardResMgr : IDisposable
    {
        private IntPtr context = IntPtr.Zero;

        internal IntPtr Context
        {
            get { return context; }
        }

        /// <summary>
        /// True when the smart-card service (pcscd) answers: a context can be established.
        /// </summary>
        public static bool IsServiceRunning()
        {
            using (SmartCardResMgr resMgr = new SmartCardResMgr())
            {
                try
                {
                    resMgr.EstablishContext(SCardContextScope.System);
                    return true;
                }
                catch (SmartCardException)
                {
                    return false;
                }
            }
        }

        public void EstablishContext(SCardContextScope scope)
        {
            Dispose();
            IntPtr newContext;
            uint rc = WinSCard.Code(WinSCard.SCardEstablishContext((IntPtr)(int)scope, IntPtr.Zero, IntPtr.Zero, out newContext));
            if (rc != WinSCard.SCARD_S_SUCCESS)
                throw new SmartCardException(rc, "SCardEstablishContext");
            context = newContext;
        }

        /// <summary>
        /// Adds the name of every reader to the list. No reader is not an error; any other failure
        /// throws InvalidOperationException.
        /// </summary>
        public void ListReaders(ArrayList readers)
        {
            if (context == IntPtr.Zero)
                throw new InvalidOperationException("No PC/SC context established");

            IntPtr length = IntPtr.Zero;
            uint rc = WinSCard.Code(WinSCard.SCardListReaders(context, IntPtr.Zero, null, ref length));
            if (rc == WinSCard.SCARD_E_NO_READERS_AVAILABLE)
                return;
            if (rc != WinSCard.SCARD_S_SUCCESS)
                throw new InvalidOperationException(new SmartCardException(rc, "SCardListReaders").Message);

            byte[] names = new byte[(long)length];
            rc = WinSCard.Code(WinSCard.SCardListReaders(context, IntPtr.Zero, names, ref length));
            if (rc == WinSCard.SCARD_E_NO_READERS_AVAILABLE)
                return;
            if (rc != WinSCard.SCARD_S_SUCCESS)
                throw new InvalidOperationException(new SmartCardException(rc, "SCardListReaders").Message);

            // A multi-string: names separated by NUL, ended by an empty name.
            foreach (string name in System.Text.Encoding.UTF8.GetString(names, 0, (int)(long)length).Split('\0'))
            {
                if (name.Length > 0)
                    readers.Add(name);
            }
        }

        /// <summary>
        /// Waits up to timeout ms for the reader to leave the state named in nCurrentState, then
        /// fills nEventState and vbATR. A reader without a card throws SmartCardException.
        /// </summary>
        public void GetStatusChange(int timeout, ref SCStateInfo stateInfo)
        {
            WinSCard.SCARD_READERSTATE[] states = new WinSCard.SCARD_READERSTATE[1];
            states[0].szReader = Marshal.StringToHGlobalAnsi(stateInfo.sReaderName);
            states[0].dwCurrentState = (IntPtr)(int)stateInfo.nCurrentState;
            states[0].rgbAtr = new byte[33];
            try
            {
                uint rc = WinSCard.Code(WinSCard.SCardGetStatusChange(context, (IntPtr)timeout, states, (IntPtr)1));
                if (rc != WinSCard.SCARD_S_SUCCESS && rc != WinSCard.SCARD_E_TIMEOUT)
                    throw new SmartCardException(rc, "SCardGetStatusChange");
            }
            finally
            {
                Marshal.FreeHGlobal(states[0].szReader);
            }

            stateInfo.nEventState = (SCStates)(int)(long)states[0].dwEventState;
            int atrLength = Math.Min((int)(long)states[0].cbAtr, states[0].rgbAtr.Length);
            stateInfo.vbATR = new byte[atrLength];
            Array.Copy(states[0].rgbAtr, stateInfo.vbATR, atrLength);

            if ((stateInfo.nEventState & SCStates.Empty) != 0)
                throw new SmartCardException(WinSCard.SCARD_E_NO_SMARTCARD, "SCardGetStatusChange");
        }

        public void Dispose()
        {
            if (context != IntPtr.Zero)
            {
                WinSCard.SCardReleaseContext(context);
                context = IntPtr.Zero;
            }
        }
    }
}
