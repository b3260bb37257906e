/*
 * A user control that sends a cleaning command for the card path or the film roller to the printer
 * when the matching button is clicked. It uses the printer name stored by InitializeView, which
 * must run first.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DriverUI.dvm;
using DriverUI.utl.Properties;


namespace DriverUI.utl.PrinterControls {
    public partial class CleanPrinter : XtraUserControl, IPrinterControl {
        public CleanPrinter() {
            // Detaching before attaching keeps a single registration of the resolver across
            // instances.
            AppDomain.CurrentDomain.AssemblyResolve -= EmbeddedAssemblyLoader.FindAssembly;
            AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssemblyLoader.FindAssembly;

            InitializeComponent();
        }

        private PrinterProperties _printerProps;
        public bool InitializeView(PrinterProperties printerProps) {
            _printerProps = printerProps;
            return true;
        }

        public void OnClose(object sender, EventArgs e) {
        }

        private void simpleButtonStartClean_Click(object sender, EventArgs e) {
            // The command string from resources is sent as is, and the call's return value is
            // ignored.
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.CleanPrinter_cmd);
        }

        private void btn_cleanFilm_Click(object sender, EventArgs e) {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.CleanFilm_cmd);
        }
    }
}
