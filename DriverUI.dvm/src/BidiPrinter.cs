/*
 * Opens the named printer through the Windows spooler, copies the command bytes and the raw
 * command schema into unmanaged memory, and packs them into a one-entry bidi request. It sends the
 * request with SendRecvBidiData and copies the first blob in the reply into a managed array. The
 * spooler allocates the response, so it is freed through RouterFreeBidiResponseContainer once its
 * bytes are copied. The finally block releases the handle and the blocks this method allocated,
 * whichever path is taken.
 */
using System;
using System.Runtime.InteropServices;

namespace DriverUI.dvm
{
    /// <summary>
    /// Sends a raw command to a printer over the spooler's bidi channel and returns the printer's
    /// reply.
    /// </summary>
    public class BidiPrinter
    {
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern int ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "SendRecvBidiData", CharSet = CharSet.Unicode)]
        private static extern int SendRecvBidiData(IntPtr hPrinter, string pAction, IntPtr pReqData, out IntPtr ppResData);

        [DllImport("winspool.drv", EntryPoint = "RouterFreeBidiResponseContainer")]
        private static extern int RouterFreeBidiResponseContainer(IntPtr pData);

        private const string BIDI_ACTION_SET = "Set";
        private const string BIDI_SCHEMA_RAW = "\\Printer.Command:Raw";

        /// <summary>
        /// Sequential layout lets the marshaller pad before each IntPtr as a native compiler would,
        /// so field offsets match the spooler's structs in both 32- and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct BINARY_CONTAINER
        {
            public uint cbBuf;
            public IntPtr pData;
        }

        // The union of BIDI_DATA read and written as its largest member, the binary container.
        [StructLayout(LayoutKind.Sequential)]
        private struct BIDI_DATA
        {
            public uint dwBidiType;
            public BINARY_CONTAINER biData;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct BIDI_REQUEST_DATA
        {
            public uint dwReqNumber;
            public IntPtr pSchema;
            public BIDI_DATA data;
        }

        // One request, so aData holds a single entry.
        [StructLayout(LayoutKind.Sequential)]
        private struct BIDI_REQUEST_CONTAINER
        {
            public uint Version;
            public uint Flags;
            public uint Count;
            public BIDI_REQUEST_DATA aData;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct BIDI_RESPONSE_DATA
        {
            public uint dwResult;
            public uint dwReqNumber;
            public IntPtr pSchema;
            public BIDI_DATA data;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct BIDI_RESPONSE_CONTAINER
        {
            public uint Version;
            public uint Flags;
            public uint Count;
            public BIDI_RESPONSE_DATA aData;
        }

        /// <summary>
        /// Returns the reply bytes, or an empty array when the printer cannot be opened or gives no
        /// answer. Never null.
        /// </summary>
        public static byte[] QueryPrinter(string printerName, byte[] command)
        {
            // Starts empty so every failure path returns a zero-length array. That includes a null
            // command, whose Length throws inside the try and is swallowed by the catch.
            byte[] reply = new byte[0];
            IntPtr hPrinter = IntPtr.Zero;
            IntPtr pSchema = IntPtr.Zero;
            IntPtr pCommand = IntPtr.Zero;
            IntPtr pRequest = IntPtr.Zero;
            try
            {
                // OpenPrinter returns zero on failure. The early return still runs the finally
                // block, where a zero handle is not closed.
                if (OpenPrinter(printerName, out hPrinter, IntPtr.Zero) == 0)
                    return reply;

                pSchema = Marshal.StringToHGlobalUni(BIDI_SCHEMA_RAW);
                // The request carries only a pointer and a length, so the bytes must live in
                // unmanaged memory; an empty command is sent with cbBuf 0.
                pCommand = Marshal.AllocHGlobal(command.Length);
                Marshal.Copy(command, 0, pCommand, command.Length);

                BIDI_REQUEST_CONTAINER request = new BIDI_REQUEST_CONTAINER();
                // Version 1 and Count 1 describe the single entry in aData. Flags and dwReqNumber
                // stay zero from the default constructor.
                request.Version = 1;
                request.Count = 1;
                request.aData.pSchema = pSchema;
                request.aData.data.dwBidiType = (uint)BIDI_TYPE.BIDI_BLOB;
                request.aData.data.biData.cbBuf = (uint)command.Length;
                request.aData.data.biData.pData = pCommand;
                pRequest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BIDI_REQUEST_CONTAINER)));
                // false because the freshly allocated block holds no earlier structure whose
                // pointers would need releasing.
                Marshal.StructureToPtr(request, pRequest, false);

                IntPtr pResponse;
                // SendRecvBidiData returns an HRESULT, so zero means success. A null response
                // pointer is treated as no answer.
                if (SendRecvBidiData(hPrinter, BIDI_ACTION_SET, pRequest, out pResponse) == 0 && pResponse != IntPtr.Zero)
                {
                    // The managed copy still has pData pointing into spooler memory, so the bytes
                    // are copied out before the response is freed below.
                    BIDI_RESPONSE_CONTAINER response = (BIDI_RESPONSE_CONTAINER)Marshal.PtrToStructure(pResponse, typeof(BIDI_RESPONSE_CONTAINER));
                    BIDI_DATA data = response.aData.data;
                    // Only the first entry is read, and it must report success, hold a blob and
                    // point at one or more bytes. A 12-byte reply gives cbBuf 12 and a 12-element
                    // array.
                    if (response.Count > 0 && response.aData.dwResult == 0 && data.dwBidiType == (uint)BIDI_TYPE.BIDI_BLOB
                        && data.biData.cbBuf > 0 && data.biData.pData != IntPtr.Zero)
                    {
                        reply = new byte[data.biData.cbBuf];
                        Marshal.Copy(data.biData.pData, reply, 0, reply.Length);
                    }
                    RouterFreeBidiResponseContainer(pResponse);
                }
            }
            catch (Exception)
            {
                // No spooler or no bidi channel: the printer gives no answer.
            }
            finally
            {
                if (hPrinter != IntPtr.Zero)
                    ClosePrinter(hPrinter);
                // FreeHGlobal does nothing for IntPtr.Zero, so blocks not yet allocated at an
                // early return or exception need no check.
                Marshal.FreeHGlobal(pRequest);
                Marshal.FreeHGlobal(pCommand);
                Marshal.FreeHGlobal(pSchema);
            }
            return reply;
        }
    }
}
