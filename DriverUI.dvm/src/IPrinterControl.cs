using System;

namespace DriverUI.dvm
{
    /// <summary>
    /// A page of the printing-preferences window: shown for one printer's settings, told when it
    /// closes.
    /// </summary>
    public interface IPrinterControl
    {
        bool InitializeView(PrinterProperties printerProps);
        void OnClose(object sender, EventArgs e);
    }
}
