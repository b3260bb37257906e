/*
 * A tabbed user control whose buttons each send one calibration command, read from resources, to
 * the printer through BidiPrinter.QueryPrinter. InitializeView must run before any button is
 * clicked, because it stores the PrinterProperties the handlers take the printer name from. It
 * also shows the lamination tab only when the device config reports a lamination module.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DriverUI.dvm;
using DriverUI.utl.Properties;


namespace DriverUI.utl.PrinterControls {
    public partial class CalibrateSensors : XtraUserControl, IPrinterControl {
        public CalibrateSensors() {
            // Detaching before attaching keeps a single registration of the resolver when several
            // controls are constructed.
            AppDomain.CurrentDomain.AssemblyResolve -= EmbeddedAssemblyLoader.FindAssembly;
            AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssemblyLoader.FindAssembly;

            InitializeComponent();
        }

        private PrinterProperties _printerProps;
        public bool InitializeView(PrinterProperties printerProps) {
            _printerProps = printerProps;
            // The designer hides this tab; from here on the tab follows the device's lamination
            // flag.
            xtraTabPageCalLam.PageVisible = _printerProps.DeviceConfig.LaminationModule;
            return true;
        }

        public void OnClose(object sender, EventArgs e) {
        }

        private void simpleButtonCalRibbon_Click(object sender, EventArgs e) {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.CalRibbon_cmd);
        }

        private void simpleButtonCalFilm_Click(object sender, EventArgs e) {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.CalFilm_cmd);
        }

        private void simpleButtonCalLam1_Click(object sender, EventArgs e) {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.CalLam1_cmd);
        }

        private void simpleButtonCalLam2_Click(object sender, EventArgs e) {
            BidiPrinter.QueryPrinter(_printerProps.PrinterName, Resources.CalLam2_cmd);
        }
    }
}
