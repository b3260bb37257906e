using System;
using System.Runtime.InteropServices;
using DriverUI.dvm;
using DriverUI.net;

namespace DriverUI.mgr
{
    /// <summary>
    /// The default settings of a printer.
    /// </summary>
    public static class PrinterDefaults
    {
        /// <summary>
        /// Puts the default DEVMODE of the printer's model into printerProps: portrait, one side,
        /// first available hopper, no private options, and the model config's default values. The
        /// printer, its device configuration and its defined areas are kept. The object itself is
        /// kept too, since the main form and its pages share it.
        /// </summary>
        public static bool GetDefaultDevmode(string strPrinterName, ref PrinterProperties printerProps, bool bGlobal)
        {
            bool bRet = false;
            int nSize = Marshal.SizeOf(typeof(OEMDEVMODE));
            IntPtr pdm = Marshal.AllocHGlobal(nSize);
            try
            {
                Marshal.Copy(new byte[nSize], 0, pdm, nSize);
                OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                devmode.dmPublic.dmOrientation = 1;     // DMORIENT_PORTRAIT
                devmode.dmPublic.dmDuplex = 1;          // DMDUP_SIMPLEX
                devmode.dmPublic.dmDefaultSource = 256; // first available
                devmode.dmPublic.dmDriverExtra = (ushort)Marshal.SizeOf(typeof(PRIVATEDEVMODE));
                Marshal.StructureToPtr(devmode, pdm, true);

                IPrinterDevmode printerDevmode = new PrinterDevmode();
                bRet = printerDevmode.GetDefaultDevmode(printerProps.ModelName, pdm) &&
                       PrinterDevmode.DevmodeToProperties(printerProps, pdm, printerProps.ModelName);
            }
            finally
            {
                Marshal.FreeHGlobal(pdm);
            }
            return bRet;
        }
    }
}
