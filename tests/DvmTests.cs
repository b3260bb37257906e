using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using DriverUI.dvm;
using DriverUI.net;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DriverUI.dvm through PrinterDevmode as the driver host calls it, on the shipped model config.
    /// </summary>
    public class DvmTests : IDisposable
    {
        const string Model = "Norvi CX1 Card Printer";
        readonly IPrinterDevmode _host = new PrinterDevmode();
        readonly List<IntPtr> _devmodes = new List<IntPtr>();

        // A zeroed DEVMODE with the driver's private block, sized as the host allocates it.
        IntPtr NewDevmode(bool withDefaults = true)
        {
            int size = Marshal.SizeOf(typeof(OEMDEVMODE));
            IntPtr pdm = Marshal.AllocHGlobal(size);
            _devmodes.Add(pdm);
            Marshal.Copy(new byte[size], 0, pdm, size);
            OEMDEVMODE dm = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
            dm.dmPublic.dmSize = (ushort)Marshal.SizeOf(typeof(DEVMODE));
            dm.dmPublic.dmDriverExtra = (ushort)Marshal.SizeOf(typeof(PRIVATEDEVMODE));
            dm.dmPublic.dmOrientation = 1;
            dm.dmPublic.dmDuplex = 1;
            dm.dmPublic.dmDefaultSource = 256;
            Marshal.StructureToPtr(dm, pdm, true);
            if (withDefaults)
                Assert.True(_host.GetDefaultDevmode(Model, pdm));
            return pdm;
        }

        static OEMDEVMODE Read(IntPtr pdm)
        {
            return (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
        }

        static string Prop(PrinterProperties props, RipProps prop)
        {
            string value = null;
            Assert.True(props.RipConfig.GetPropValue(prop, ref value));
            return value;
        }

        public void Dispose()
        {
            _devmodes.ForEach(Marshal.FreeHGlobal);
        }

        [Fact]
        public void DefaultDevmodeCarriesTheModelConfig()
        {
            IntPtr pdm = NewDevmode();
            string value = "";
            Assert.True(_host.GetPropertyValue(Model, pdm, "Card", "InputHopper", ref value));
            Assert.Equal("FirstAvailable", value);
            Assert.True(_host.GetPropertyValue(Model, pdm, "ImageTransfer", "Temperature", ref value));
            Assert.Equal("175", value);
            Assert.True(_host.SupportsColor(Model, pdm));

            Assert.False(_host.GetDefaultDevmode("Other Model", NewDevmode(false)));
        }

        [Fact]
        public void DevmodeToPropertiesAndBackKeepsTheSettings()
        {
            IntPtr pdm = NewDevmode();
            PrinterProperties props = new PrinterProperties();
            Assert.True(PrinterDevmode.DevmodeToProperties(props, pdm, Model));
            props.PrintLandscape = true;
            props.MirrorImage = true;
            props.EnableAreaHalfPanel[1] = true;
            Assert.True(props.RipConfig.SetPropValue(RipInputHopper.InputHopper_Bottom));
            Assert.True(props.RipConfig.SetPropValue(RipProps.Duplex, "true"));
            Assert.True(props.RipConfig.SetPropValue(RipProps.Temp, "180"));
            Assert.True(PrinterDevmode.PropertiesToDevmode(pdm, props));

            OEMDEVMODE dm = Read(pdm);
            Assert.Equal(2, dm.dmPublic.dmOrientation);
            Assert.Equal(2, dm.dmPublic.dmDuplex);
            Assert.Equal(258, dm.dmPublic.dmDefaultSource);

            PrinterProperties back = new PrinterProperties();
            Assert.True(PrinterDevmode.DevmodeToProperties(back, pdm, Model));
            Assert.True(back.PrintLandscape && back.MirrorImage && back.EnableAreaHalfPanel[1]);
            Assert.False(back.EnableAreaHalfPanel[0] || back.AutoColor);
            Assert.Equal("Hopper2", Prop(back, RipProps.CardInputHopper));
            Assert.Equal("true", Prop(back, RipProps.DevOptDualSided));
            Assert.Equal("180", Prop(back, RipProps.cImageTransferCardTemperature));
        }

        [Fact]
        public void MergeCopiesTheInputSettings()
        {
            IntPtr pdmIn = NewDevmode();
            IntPtr pdmOut = NewDevmode();
            PrinterProperties props = new PrinterProperties();
            PrinterDevmode.DevmodeToProperties(props, pdmIn, Model);
            Assert.True(props.RipConfig.SetPropValue(RipProps.FLATTENER_TEMPERATURE, "150"));
            Assert.True(props.RipConfig.SetPropValue(RipProps.Duplex, "true"));
            Assert.True(PrinterDevmode.PropertiesToDevmode(pdmIn, props));

            // The host merges the public fields itself; the merge carries the private settings.
            Assert.True(_host.MergeInputDevmode(Model, pdmOut, pdmIn));
            string value = "";
            Assert.True(_host.GetPropertyValue(Model, pdmOut, "Flattener", "Temperature", ref value));
            Assert.Equal("150", value);
            Assert.True(_host.GetPropertyValue(Model, pdmOut, "DeviceOptions", "DualSided", ref value));
            Assert.Equal("true", value);
        }

        [Fact]
        public void MergeFailsOnADevmodeWithoutConfig()
        {
            IntPtr pdmOut = NewDevmode();
            Assert.False(_host.MergeInputDevmode(Model, pdmOut, NewDevmode(false)));
            Assert.False(_host.MergeInputDevmode("Other Model", pdmOut, NewDevmode()));
        }

        [Fact]
        public void FormsBinsAndResolutionsComeFromTheConfig()
        {
            IntPtr pdm = NewDevmode();
            List<FORM_INFO_OEM> forms = _host.GetForms(Model, pdm);
            Assert.Equal(new[] { "CR-80", "Custom" }, forms.Select(x => x.FormName));
            Assert.Equal(53980, forms[0].FormSize.cx);
            Assert.Equal(85600, forms[0].FormSize.cy);
            Assert.Equal(1, forms[1].eOemForm);

            Assert.Equal(new[] { "FirstAvailable", "Hopper1", "Hopper2" }, _host.GetInputBinNames(Model, pdm));
            Assert.Equal(new[] { new Size(300, 300), new Size(300, 600) }, _host.GetResolutions(Model, pdm));

            Size min = Size.Empty, max = Size.Empty;
            Assert.True(_host.GetFormSizeMinMax(Model, pdm, ref min, ref max));
            Assert.Equal(new Size(25400, 50800), min);
            Assert.Equal(new Size(53980, 85600), max);
        }

        [Fact]
        public void ASettingOutOfRangeIsRefused()
        {
            PrinterProperties props = new PrinterProperties();
            Assert.True(PrinterDevmode.DevmodeToProperties(props, NewDevmode(), Model));
            Assert.False(props.RipConfig.SetPropValue(RipProps.CardWidth, "99999"));
            Assert.False(props.RipConfig.SetPropValue(RipProps.Dwell, "81"));
            Assert.False(props.RipConfig.SetPropValue(RipProps.CardInputHopper, "Hopper3"));
            Assert.False(props.RipConfig.SetPropValue(RipProps.FltnEnabled, "yes"));
            Assert.Equal("53980", Prop(props, RipProps.CardWidth));
            Assert.Equal("40", Prop(props, RipProps.XferDwellTime));
        }

        [Fact]
        public void RibbonAutoConfigSplitsPanelsForADuplexRibbon()
        {
            PrinterProperties props = new PrinterProperties();
            Assert.True(PrinterDevmode.DevmodeToProperties(props, NewDevmode(), Model));
            props.DeviceConfig.FlipperModule = true;
            int ymckk = props.RipConfig.GetRibbons().Single(x => x.eName == RipRibbonName.RIBBON_YMCKK).DeviceID;

            Assert.True(PrinterDevmode.SetAutoConfigRibbon(props, ymckk));
            Assert.Equal(ymckk.ToString(), Prop(props, RipProps.cRibbonID));
            Assert.Equal("1,2,3,10,4", Prop(props, RipProps.cResinIDFront));
            Assert.Equal("4", Prop(props, RipProps.cResinIDBack));
            Assert.True(Convert.ToBoolean(Prop(props, RipProps.Duplex)));
        }
    }
}
