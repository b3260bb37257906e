/*
 * Exercises the driver's DEVMODE handling through the IPrinterDevmode interface and the static
 * PrinterDevmode converters, on the model named by Model. Each test allocates zeroed OEMDEVMODE
 * blocks with NewDevmode and fills them through the host or through PrinterProperties. It reads
 * the result back either as the raw structure or as category and property strings. Every block
 * goes into _devmodes and is freed in Dispose, together with the temp spool folder, which only the
 * defined-area test creates. The "Spooler" collection keeps these tests from running in parallel
 * with the other class that sets WINSPOOL_STATE.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DriverUI.dvm;
using DriverUI.net;
using Xunit;
using static Tests.PrinterHost;

namespace Tests
{
    /// <summary>
    /// DriverUI.dvm through PrinterDevmode as the driver host calls it, on the shipped model config
    /// (printer data on the spooler stand-in, WINSPOOL_STATE a temp folder filled here).
    /// </summary>
    [Collection("Spooler")]
    public class DvmTests : IDisposable
    {
        /// <summary>
        /// Printer name passed to the host; only the ribbon and defined-area tests use it.
        /// </summary>
        const string Printer = "Card Printer 1";
        /// <summary>
        /// Ribbon id handed to SetAutoConfigRibbon; the panel split it produces is checked below.
        /// </summary>
        const int RibbonYMCKK = 2;
        /// <summary>
        /// A fresh folder for each test instance, so runs never see each other's printer files.
        /// </summary>
        readonly string _spool = Path.Combine(Path.GetTempPath(), "dvm-tests-" + Guid.NewGuid().ToString("N"));
        readonly IPrinterDevmode _host = new PrinterDevmode();
        /// <summary>
        /// Every block NewDevmode allocates, so Dispose can free them all even when an assertion
        /// fails midway.
        /// </summary>
        readonly List<IntPtr> _devmodes = new List<IntPtr>();

        // A zeroed DEVMODE with the driver's private block, sized as the host allocates it.
        IntPtr NewDevmode(bool withDefaults = true)
        {
            // Sized for the whole OEMDEVMODE, the public part plus the private block, because the
            // host reads and writes both.
            IntPtr pdm = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(OEMDEVMODE)));
            _devmodes.Add(pdm);
            // The tests use the false form as a block the host should refuse, one with no model
            // config.
            FillDevmode(pdm, withDefaults);
            return pdm;
        }

        static OEMDEVMODE Read(IntPtr pdm)
        {
            return (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
        }

        static string Prop(PrinterProperties props, RipProps prop)
        {
            string value = null;
            // A failed read fails the test here, instead of handing null to the caller's
            // comparison.
            Assert.True(props.RipConfig.GetPropValue(prop, ref value));
            return value;
        }

        string Value(IntPtr pdm, string category, string property)
        {
            string value = "";
            // The host is asked by model, block, category and property name. For example, ("Card",
            // "InputHopper") on a default block gives "FirstAvailable".
            Assert.True(_host.GetPropertyValue(Model, pdm, category, property, ref value));
            return value;
        }

        public void Dispose()
        {
            // Frees the blocks first, then deletes the folder, which exists only when a test
            // created it.
            _devmodes.ForEach(Marshal.FreeHGlobal);
            if (Directory.Exists(_spool))
                Directory.Delete(_spool, true);
        }

        [Fact]
        public void DefaultDevmodeCarriesTheModelConfig()
        {
            IntPtr pdm = NewDevmode();
            Assert.Equal("FirstAvailable", Value(pdm, "Card", "InputHopper"));
            Assert.Equal("175", Value(pdm, "ImageTransfer", "Temperature"));
            Assert.True(_host.SupportsColor(Model, pdm));

            // A block for a model the config does not know gets no defaults, so the call returns
            // false.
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
            // The changes go back into the same block, into both its public part and its private
            // block.
            Assert.True(PrinterDevmode.PropertiesToDevmode(pdm, props));

            OEMDEVMODE dm = Read(pdm);
            // 2 is the DEVMODE value for landscape orientation.
            Assert.Equal(2, dm.dmPublic.dmOrientation);
            Assert.Equal(2, dm.dmPublic.dmDuplex);
            Assert.Equal(258, dm.dmPublic.dmDefaultSource);

            PrinterProperties back = new PrinterProperties();
            // Reading into a new object proves the settings live in the block and not only in
            // props. Values set under one RipProps name come back under another: Duplex as
            // DevOptDualSided, Temp as cImageTransferCardTemperature.
            Assert.True(PrinterDevmode.DevmodeToProperties(back, pdm, Model));
            Assert.True(back.PrintLandscape && back.MirrorImage && back.EnableAreaHalfPanel[1]);
            // Flags left untouched stay false after the round trip.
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
            // The output block started from defaults, so these values can only have come from the
            // input block.
            Assert.Equal("150", Value(pdmOut, "Flattener", "Temperature"));
            Assert.Equal("true", Value(pdmOut, "DeviceOptions", "DualSided"));
        }

        [Fact]
        public void MergeFailsOnADevmodeWithoutConfig()
        {
            IntPtr pdmOut = NewDevmode();
            // An input block without config, or a model other than Model, makes the merge fail.
            Assert.False(_host.MergeInputDevmode(Model, pdmOut, NewDevmode(false)));
            Assert.False(_host.MergeInputDevmode("Other Model", pdmOut, NewDevmode()));
        }

        [Fact]
        public void FormsBinsAndResolutionsComeFromTheConfig()
        {
            IntPtr pdm = NewDevmode();
            List<FORM_INFO_OEM> forms = _host.GetForms(Model, pdm);
            Assert.Equal(new[] { "CR-80", "Custom" }, forms.Select(x => x.FormName));
            // Form sizes are in thousandths of a millimetre: 53980 x 85600 is the 53.98 x 85.6 mm
            // card.
            Assert.Equal(53980, forms[0].FormSize.cx);
            Assert.Equal(85600, forms[0].FormSize.cy);
            Assert.Equal(1, forms[1].eOemForm);

            Assert.Equal(new[] { "FirstAvailable", "Hopper1", "Hopper2" }, _host.GetInputBinNames(Model, pdm));
            Assert.Equal(new[] { new Size(300, 300), new Size(300, 600) }, _host.GetResolutions(Model, pdm));

            Size min = Size.Empty, max = Size.Empty;
            Assert.True(_host.GetFormSizeMinMax(Model, pdm, ref min, ref max));
            // The custom size range runs from 25.4 x 50.8 mm up to the full card size.
            Assert.Equal(new Size(25400, 50800), min);
            Assert.Equal(new Size(53980, 85600), max);
        }

        [Fact]
        public void ASettingOutOfRangeIsRefused()
        {
            PrinterProperties props = new PrinterProperties();
            Assert.True(PrinterDevmode.DevmodeToProperties(props, NewDevmode(), Model));
            // Each refused set returns false: 99999 is above the allowed card width, 81 above the
            // dwell range, Hopper3 is not a listed hopper, and "yes" is not an accepted boolean.
            Assert.False(props.RipConfig.SetPropValue(RipProps.CardWidth, "99999"));
            Assert.False(props.RipConfig.SetPropValue(RipProps.Dwell, "81"));
            Assert.False(props.RipConfig.SetPropValue(RipProps.CardInputHopper, "Hopper3"));
            Assert.False(props.RipConfig.SetPropValue(RipProps.FltnEnabled, "yes"));
            // Width and dwell still read their earlier values, so the refused sets stored nothing.
            Assert.Equal("53980", Prop(props, RipProps.CardWidth));
            Assert.Equal("40", Prop(props, RipProps.XferDwellTime));
        }

        [Fact]
        public void RibbonAutoConfigSplitsPanelsForADuplexRibbon()
        {
            IntPtr pdm = NewDevmode();
            Assert.True(_host.SetAutoConfigRibbon(Model, pdm, Printer, RibbonYMCKK, true));
            // Side 1 takes panels 1,2,3,10,4, side 2 only panel 4, and dual-sided printing is
            // switched on.
            Assert.Equal(new[] { "2", "1,2,3,10,4", "4", "True" },
                new[] { "RibbonType", "PanelsSide1", "PanelsSide2" }.Select(x => Value(pdm, "ImageColor", x))
                .Concat(new[] { Value(pdm, "DeviceOptions", "DualSided") }));
        }

        [Fact]
        public void DefinedAreaBitmapMarksTheAreas()
        {
            // The printer file ties the printer name to the model, so the host can resolve the
            // printer.
            Directory.CreateDirectory(Path.Combine(_spool, "printers"));
            File.WriteAllText(Path.Combine(_spool, "printers", Printer), "driver=" + Model + "\n");
            Environment.SetEnvironmentVariable("WINSPOOL_STATE", _spool);
            PrinterProperties props = new PrinterProperties();
            props.PrinterName = Printer;
            props.DefinedAreas.InhibitAreas[0].Add(new RectangleF(10, 10, 20, 20));
            // Saved under the printer name, which is all the host is given to find the areas.
            Assert.True(props.SaveToCache());

            // 300 dpi over a 53.98 x 85.6 mm card; side 1 comes back flipped top to bottom.
            Bitmap bmp = _host.GetDefinedArea(Model, NewDevmode(), Printer, DEFINED_AREA.INHIBIT, 1);
            // 53.98 mm / 25.4 x 300 = 637.6, which rounds to 638 pixels across; 85.6 mm gives
            // 1011.0 rows.
            Assert.Equal(new Size(638, 1011), bmp.Size);
            // 236 pixels is 20 mm at 300 dpi, the centre of the 10 to 30 mm square. Row 1011 - 236
            // is that same distance counted from the other edge.
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(236, 1011 - 236).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(236, 236).ToArgb());
            // Side 2 has no inhibit area, so the host returns null instead of a bitmap.
            Assert.Null(_host.GetDefinedArea(Model, NewDevmode(), Printer, DEFINED_AREA.INHIBIT, 2));
        }
    }
}
