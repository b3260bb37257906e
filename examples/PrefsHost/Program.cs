// The driver host's part for the printing-preferences window, which the native printer driver
// does on Windows: it keeps the printer's DEVMODE, shows DriverUI.frm.MainForm on it and writes
// the settings back on OK. Start: PrefsHost.exe "<printer name>".
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DriverUI.dvm;
using DriverUI.net;
using DriverUI.frm;
using DriverUI.mgr;

namespace PrefsHost
{
    static class Program
    {
        // Where the spooler keeps a printer's DEVMODE.
        const string DevmodeValue = "Default DevMode";

        [STAThread]
        static int Main(string[] args)
        {
            // The resolvers first, so that the assemblies of the window can come from them.
            AppDomain.CurrentDomain.AssemblyResolve += DriverUI.clr.EmbeddedAssemblyLoader.FindAssembly;
            AppDomain.CurrentDomain.AssemblyResolve += DriverUI.res.LocalizedResource.FindResource;
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: PrefsHost.exe \"<printer name>\"");
                return 2;
            }
            return ShowPreferences(args[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static int ShowPreferences(string strPrinterName)
        {
            IntPtr hPrinter;
            if (!OpenPrinterW(strPrinterName, out hPrinter, IntPtr.Zero))
            {
                Console.Error.WriteLine("No printer \"{0}\"", strPrinterName);
                return 1;
            }
            // The printer's model is the name of its driver.
            string strModelName = PrinterDefaults.GetDriverName(strPrinterName);

            int nSize = Marshal.SizeOf(typeof(OEMDEVMODE));
            byte[] devmode = new byte[nSize];
            uint nType, cbNeeded;
            IntPtr pdm = Marshal.AllocHGlobal(nSize);
            if (GetPrinterDataW(hPrinter, DevmodeValue, out nType, devmode, (uint)nSize, out cbNeeded) == 0 && cbNeeded == nSize)
            {
                Marshal.Copy(devmode, 0, pdm, nSize);
            }
            else
            {
                // A printer with no DEVMODE yet: the public part as the driver fills it, the
                // private part with the model's defaults.
                Marshal.Copy(new byte[nSize], 0, pdm, nSize);
                OEMDEVMODE dm = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                dm.dmPublic.dmDeviceName = strPrinterName;
                dm.dmPublic.dmSize = (ushort)Marshal.SizeOf(typeof(DEVMODE));
                dm.dmPublic.dmDriverExtra = (ushort)Marshal.SizeOf(typeof(PRIVATEDEVMODE));
                dm.dmPublic.dmOrientation = 1;      // portrait
                dm.dmPublic.dmDuplex = 1;           // one side
                dm.dmPublic.dmDefaultSource = 256;  // first available hopper
                Marshal.StructureToPtr(dm, pdm, true);
                IPrinterDevmode printerDevmode = new PrinterDevmode();
                printerDevmode.GetDefaultDevmode(strModelName, pdm);
            }

            PrinterProperties props = new PrinterProperties();
            props.PrinterName = strPrinterName;
            props.ModelName = strModelName;
            PrinterDevmode.DevmodeToProperties(props, pdm, strModelName);
            props.RestoreFromCache();

            Application.EnableVisualStyles();
            using (MainForm mainForm = new MainForm(props))
            {
                if (mainForm.ShowDialog() == DialogResult.OK)
                {
                    PrinterDevmode.PropertiesToDevmode(pdm, props);
                    Marshal.Copy(pdm, devmode, 0, nSize);
                    SetPrinterDataW(hPrinter, DevmodeValue, 3 /* REG_BINARY */, devmode, (uint)nSize);
                    props.SaveToCache();
                }
            }
            Marshal.FreeHGlobal(pdm);
            ClosePrinter(hPrinter);
            return 0;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool OpenPrinterW(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        static extern uint GetPrinterDataW(IntPtr hPrinter, string pValueName, out uint pType, byte[] pData, uint nSize, out uint pcbNeeded);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        static extern uint SetPrinterDataW(IntPtr hPrinter, string pValueName, uint Type, byte[] pData, uint cbData);
    }
}
