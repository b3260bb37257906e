// The driver host's part for the printing-preferences window, which the native printer driver
// does on Windows: it keeps the printer's DEVMODE, shows DriverUI.frm.MainForm on it and writes
// the settings back on OK. Start: PrefsHost.exe "<printer name>".
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DriverUI.dvm;
using DriverUI.frm;
using DriverUI.mgr;

namespace PrefsHost
{
    static class Program
    {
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
            // The printer's model is the name of its driver.
            PrinterProperties props = new PrinterProperties();
            props.PrinterName = strPrinterName;
            props.ModelName = PrinterDefaults.GetDriverName(strPrinterName);
            if (props.ModelName == "")
            {
                Console.Error.WriteLine("No printer \"{0}\"", strPrinterName);
                return 1;
            }
            // The printer's DEVMODE as the spooler keeps it ("Default DevMode"); a printer with
            // none yet gets a new one with the model's defaults.
            PrinterDefaults.GetDefaultDevmode(strPrinterName, ref props, false);
            props.RestoreFromCache();

            Application.EnableVisualStyles();
            using (MainForm mainForm = new MainForm(props))
            {
                if (mainForm.ShowDialog() == DialogResult.OK)
                {
                    PrinterDefaults.SetDefaultDevmode(strPrinterName, props, false);
                    props.SaveToCache();
                }
            }
            return 0;
        }
    }
}
