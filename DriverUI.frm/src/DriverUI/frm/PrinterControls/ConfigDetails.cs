namespace DriverUI.frm.PrinterControls
{
    /// <summary>
    /// Lines of the configuration details, in the order they are listed. Count stays last.
    /// </summary>
    public enum ConfigDetails
    {
        DriverVersion,
        Encryption,
        InputHopper,
        Ribbon,
        FlipCard,
        Password,
        Model,
        SerialNumber,
        Firmware,
        CardCount,
        Note,
        Count
    }
}
