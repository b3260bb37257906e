using System;

namespace DriverUI.frm.PrinterControls
{
    /// <summary>
    /// Kinds of defined area on a card side, one bit each, so a draw filter can hold several.
    /// </summary>
    [Flags]
    public enum DefinedAreaType
    {
        None = 0,
        KPanelActive = 1,
        KPanelKeepOut = 2,
        IccActive = 4,
        IccKeepOut = 8,
        Inhibit = 16,
        HalfPanel = 32,
        All = KPanelActive | KPanelKeepOut | IccActive | IccKeepOut | Inhibit | HalfPanel
    }
}
