using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DriverUI.dvm;
using DriverUI.net;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the tests do in the driver host's place (a DEVMODE as the host hands it to the driver,
    /// and the properties made from it) and in the user's (finding and clicking the window's parts).
    /// </summary>
    static class PrinterHost
    {
        public const string Model = "Norvi CX1 Card Printer";

        /// <summary>
        /// Fills pdm, an OEMDEVMODE's worth of memory, as the host hands it to the driver: zeroed,
        /// the sizes of both parts, portrait, one side, the first available hopper; then, unless
        /// withDefaults is false, the model's defaults.
        /// </summary>
        public static void FillDevmode(IntPtr pdm, bool withDefaults = true)
        {
            int size = Marshal.SizeOf(typeof(OEMDEVMODE));
            Marshal.Copy(new byte[size], 0, pdm, size);
            OEMDEVMODE dm = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
            dm.dmPublic.dmSize = (ushort)Marshal.SizeOf(typeof(DEVMODE));
            dm.dmPublic.dmDriverExtra = (ushort)Marshal.SizeOf(typeof(PRIVATEDEVMODE));
            dm.dmPublic.dmOrientation = 1;
            dm.dmPublic.dmDuplex = 1;
            dm.dmPublic.dmDefaultSource = 256;
            Marshal.StructureToPtr(dm, pdm, true);
            if (withDefaults)
                Assert.True(new PrinterDevmode().GetDefaultDevmode(Model, pdm));
        }

        /// <summary>The properties of the printer from pdm, filled with the model's defaults.</summary>
        public static PrinterProperties NewProperties(string printer, IntPtr pdm)
        {
            FillDevmode(pdm);
            PrinterProperties props = new PrinterProperties() { PrinterName = printer, ModelName = Model };
            Assert.True(PrinterDevmode.DevmodeToProperties(props, pdm, Model));
            return props;
        }

        public static PrinterProperties NewProperties(string printer)
        {
            IntPtr pdm = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(OEMDEVMODE)));
            try
            {
                return NewProperties(printer, pdm);
            }
            finally
            {
                Marshal.FreeHGlobal(pdm);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Does act while each dialog it shows is handed to answer, as the user answers it.</summary>
        public static void Answering(Action<Form> answer, Action act)
        {
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        answer(dialog);
                };
                timer.Start();
                act();
            }
        }

        /// <summary>Raises what the user's mouse, keys, clicks and drops make the control raise.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>Clicks the bar item held in owner's field item, as the ribbon does.</summary>
        public static void Click(object owner, string item)
        {
            typeof(BarItem).GetMethod("RaiseItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<BarItem>(owner, item), null);
            Application.DoEvents();
        }
    }
}
