namespace DriverUI.dvm
{
    /// <summary>
    /// What the printer has fitted and its versions, as read from the printer; kept as JSON in the
    /// printer's data with the other cached settings.
    /// </summary>
    public class PrinterDeviceConfig
    {
        public bool FlipperModule { get; set; }
        public bool DualHopper { get; set; }
        public bool Flattener { get; set; }
        public bool LaminationModule { get; set; }
        public bool LaminationModule1 { get; set; }
        public bool LaminationModule2 { get; set; }
        public bool MagneticEncoder { get; set; }
        public bool ProximityEncoder { get; set; }
        public bool iClassEncoder { get; set; }
        public bool MifareEncoder { get; set; }
        public bool ContactEncoder { get; set; }
        public bool Password { get; set; }
        public int RibbonID { get; set; }
        public string FirmwareVersion { get; set; }
        public string FirmwareVersionLam { get; set; }
        public string DriverVersion { get; set; }

        public PrinterDeviceConfig()
        {
            FirmwareVersion = "";
            FirmwareVersionLam = "";
            DriverVersion = "";
        }
    }
}
