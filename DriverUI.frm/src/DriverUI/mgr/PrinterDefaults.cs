using System;
using System.IO;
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
        // Printer data values of the spooler that hold a DEVMODE: the one the driver host opens
        // the window with (the user's defaults) and the printer's defaults for every user.
        const string UserDevmodeValue = "Default DevMode";
        const string GlobalDevmodeValue = "Global Default DevMode";

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool OpenPrinterW(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool GetPrinterDriverW(IntPtr hPrinter, IntPtr pEnvironment, uint dwLevel, byte[] pDriverInfo, uint cbBuf, out uint pcbNeeded);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        static extern uint GetPrinterDataW(IntPtr hPrinter, string pValueName, out uint pType, byte[] pData, uint nSize, out uint pcbNeeded);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        static extern uint SetPrinterDataW(IntPtr hPrinter, string pValueName, uint Type, byte[] pData, uint cbData);

        /// <summary>The printer's driver, which is its model's name; "" for no such printer.</summary>
        public static string GetDriverName(string strPrinterName)
        {
            string strDriverName = "";
            IntPtr hPrinter;
            if (OpenPrinterW(strPrinterName, out hPrinter, IntPtr.Zero))
            {
                uint cbNeeded;
                GetPrinterDriverW(hPrinter, IntPtr.Zero, 1, null, 0, out cbNeeded);
                byte[] driverInfo = new byte[cbNeeded];
                if (cbNeeded > 0 && GetPrinterDriverW(hPrinter, IntPtr.Zero, 1, driverInfo, cbNeeded, out cbNeeded))
                {
                    GCHandle pinned = GCHandle.Alloc(driverInfo, GCHandleType.Pinned);
                    strDriverName = Marshal.PtrToStringUni(Marshal.ReadIntPtr(pinned.AddrOfPinnedObject()));
                    pinned.Free();
                }
                ClosePrinter(hPrinter);
            }
            return strDriverName;
        }

        /// <summary>
        /// Stores printerProps as the printer's default DEVMODE: the user's (bGlobal false) or
        /// every user's (bGlobal true).
        /// </summary>
        public static bool SetDefaultDevmode(string strPrinterName, PrinterProperties printerProps, bool bGlobal)
        {
            int nSize = Marshal.SizeOf(typeof(OEMDEVMODE));
            byte[] devmode = new byte[nSize];
            IntPtr pdm = Marshal.AllocHGlobal(nSize);
            try
            {
                if (!NewDevmode(strPrinterName, printerProps.ModelName, pdm) || !PrinterDevmode.PropertiesToDevmode(pdm, printerProps))
                    return false;
                Marshal.Copy(pdm, devmode, 0, nSize);
            }
            finally
            {
                Marshal.FreeHGlobal(pdm);
            }
            return WriteDevmode(strPrinterName, bGlobal ? GlobalDevmodeValue : UserDevmodeValue, devmode);
        }

        /// <summary>Writes the printer's default DEVMODE (every user's) to a file.</summary>
        public static bool SaveDefaultDevmodeToFile(string strPrinterName, string strFile)
        {
            byte[] devmode = ReadDevmode(strPrinterName, GlobalDevmodeValue);
            if (devmode == null)
                return false;
            File.WriteAllBytes(strFile, devmode);
            return true;
        }

        /// <summary>
        /// Makes the DEVMODE of a file (SaveDefaultDevmodeToFile) the printer's default DEVMODE,
        /// the user's and every user's.
        /// </summary>
        public static bool SetDefaultDevmodeFromFile(string strPrinterName, string strFile)
        {
            byte[] devmode = File.ReadAllBytes(strFile);
            if (devmode.Length != Marshal.SizeOf(typeof(OEMDEVMODE)))
                return false;
            GCHandle pinned = GCHandle.Alloc(devmode, GCHandleType.Pinned);
            OEMDEVMODE dm = (OEMDEVMODE)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), typeof(OEMDEVMODE));
            dm.dmPublic.dmDeviceName = strPrinterName;
            Marshal.StructureToPtr(dm, pinned.AddrOfPinnedObject(), true);
            pinned.Free();
            return WriteDevmode(strPrinterName, GlobalDevmodeValue, devmode) && WriteDevmode(strPrinterName, UserDevmodeValue, devmode);
        }

        /// <summary>
        /// Fills pdm with a new DEVMODE of the printer as the driver makes it: portrait, one side,
        /// first available hopper, no private options, and the model config's default values.
        /// </summary>
        private static bool NewDevmode(string strPrinterName, string strModelName, IntPtr pdm)
        {
            int nSize = Marshal.SizeOf(typeof(OEMDEVMODE));
            Marshal.Copy(new byte[nSize], 0, pdm, nSize);
            OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
            devmode.dmPublic.dmDeviceName = strPrinterName;
            devmode.dmPublic.dmSize = (ushort)Marshal.SizeOf(typeof(DEVMODE));
            devmode.dmPublic.dmOrientation = 1;     // DMORIENT_PORTRAIT
            devmode.dmPublic.dmDuplex = 1;          // DMDUP_SIMPLEX
            devmode.dmPublic.dmDefaultSource = 256; // first available
            devmode.dmPublic.dmDriverExtra = (ushort)Marshal.SizeOf(typeof(PRIVATEDEVMODE));
            Marshal.StructureToPtr(devmode, pdm, true);
            IPrinterDevmode printerDevmode = new PrinterDevmode();
            return printerDevmode.GetDefaultDevmode(strModelName, pdm);
        }

        private static byte[] ReadDevmode(string strPrinterName, string strValue)
        {
            byte[] devmode = null;
            IntPtr hPrinter;
            if (OpenPrinterW(strPrinterName, out hPrinter, IntPtr.Zero))
            {
                uint nType, cbNeeded;
                byte[] data = new byte[Marshal.SizeOf(typeof(OEMDEVMODE))];
                if (GetPrinterDataW(hPrinter, strValue, out nType, data, (uint)data.Length, out cbNeeded) == 0 && cbNeeded == data.Length)
                    devmode = data;
                ClosePrinter(hPrinter);
            }
            return devmode;
        }

        private static bool WriteDevmode(string strPrinterName, string strValue, byte[] devmode)
        {
            bool bRet = false;
            IntPtr hPrinter;
            if (OpenPrinterW(strPrinterName, out hPrinter, IntPtr.Zero))
            {
                bRet = SetPrinterDataW(hPrinter, strValue, 3 /* REG_BINARY */, devmode, (uint)devmode.Length) == 0;
                ClosePrinter(hPrinter);
            }
            return bRet;
        }

        /// <summary>
        /// Puts the printer's default DEVMODE into printerProps: the one stored for the user
        /// (bGlobal false) or for every user (SetDefaultDevmode), else a new one (NewDevmode). The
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
                byte[] stored = ReadDevmode(strPrinterName, bGlobal ? GlobalDevmodeValue : UserDevmodeValue);
                if (stored != null)
                {
                    Marshal.Copy(stored, 0, pdm, nSize);
                    return PrinterDevmode.DevmodeToProperties(printerProps, pdm, printerProps.ModelName);
                }
                bRet = NewDevmode(strPrinterName, printerProps.ModelName, pdm) &&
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
