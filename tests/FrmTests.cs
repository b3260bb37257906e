/*
 * Opens the printing-preferences window and its dialogs and pages on PrinterProperties built by
 * NewProperties over a DEVMODE block. It works their controls or calls their handlers directly,
 * then checks what lands in the properties or the block. Each test instance allocates one
 * OEMDEVMODE block, writes a printer file with the model and a driver version into a fresh temp
 * folder and points WINSPOOL_STATE at it; Dispose frees both. Settings are checked by writing
 * props into the block with PropertiesToDevmode and reading them into a new object, so a value
 * lost in conversion fails the test. The configuration test also writes the queue's device file,
 * whose replies the page reports.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DriverUI.dvm;
using DriverUI.frm;
using DriverUI.frm.Dialogs;
using DriverUI.frm.PrinterControls;
using DriverUI.mgr;
using DriverUI.net;
using Xunit;
using static Tests.PrinterHost;

namespace Tests
{
    /// <summary>
    /// The printing-preferences window (DriverUI.frm) on a DEVMODE made as the driver host makes
    /// it, with the printer on the spooler stand-in (WINSPOOL_STATE, a temp folder filled here).
    /// </summary>
    [Collection("Spooler")]
    public class FrmTests : IDisposable
    {
        /// <summary>
        /// Used for the printer file and for the queue folder of the configuration test.
        /// </summary>
        const string Printer = "Card Printer 7";
        readonly string _dir = Path.Combine(Path.GetTempPath(), "frm-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One block per test instance, passed to NewProperties and freed in Dispose.
        /// </summary>
        readonly IntPtr _pdm = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(OEMDEVMODE)));

        public FrmTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "printers"));
            // The Configuration page shows driver_version as its Version line.
            File.WriteAllText(Path.Combine(_dir, "printers", Printer), "driver=" + Model + "\ndriver_version=2.1.0.5\n");
            Environment.SetEnvironmentVariable("WINSPOOL_STATE", _dir);
        }

        public void Dispose()
        {
            Marshal.FreeHGlobal(_pdm);
            Directory.Delete(_dir, true);
        }

        static string Prop(PrinterProperties props, RipProps prop)
        {
            // Starts empty; if the read fails, the test fails here.
            string value = "";
            Assert.True(props.RipConfig.GetPropValue(prop, ref value));
            return value;
        }

        [Fact]
        public void SettingsMadeInTheWindowReachTheDevmode()
        {
            PrinterProperties props = NewProperties(Printer, _pdm);
            Control popup;
            using (MainForm mainForm = new MainForm(props))
            {
                // The backstage's basic setup calls these handlers.
                mainForm.barCheckItem_landscape_ItemClick(null, null);
                mainForm.barCheckItem_duplexDualSided_ItemClick(null, null);
                mainForm.barCheckItem_autoColor_ItemClick(null, null);
                // The intensity popup of the ribbon.
                popup = mainForm.barButtonItem_intensity.DropDownControl;
                mainForm.barButtonItem_intensity.DropDownControl.ShowPopup(Point.Empty);
                // Intensity 7 comes back below as DyesubIntensity "7".
                Find<TrackBarControl>(mainForm.barButtonItem_intensity.DropDownControl, "trackBar_intensity_dyesub").Value = 7;
                Find<SimpleButton>(mainForm.barButtonItem_intensity.DropDownControl, "simpleButton_intensity_ok").PerformClick();
                using (Lamination lamination = new Lamination(props))
                {
                    lamination.Show();
                    // The side-2 lamination choice and its temperature of -4 come back as "Lam2"
                    // and "-4".
                    Find<ComboBoxEdit>(lamination, "comboBox_side2").SelectedIndex = (int)Lamination.LamSide.Lam2;
                    Find<TrackBarControl>(lamination, "trackBar_lam2Temp").Value = -4;
                    Find<SimpleButton>(lamination, "button_ok").PerformClick();
                }
            }
            // The window takes its popups with it.
            Assert.True(popup.IsDisposed);
            // Written only after both windows are gone, which shows the changes stayed in props
            // itself.
            Assert.True(PrinterDevmode.PropertiesToDevmode(_pdm, props));

            OEMDEVMODE dm = (OEMDEVMODE)Marshal.PtrToStructure(_pdm, typeof(OEMDEVMODE));
            // 2 is the DEVMODE value for landscape.
            Assert.Equal(2, dm.dmPublic.dmOrientation);
            Assert.Equal(2, dm.dmPublic.dmDuplex);
            PrinterProperties back = new PrinterProperties();
            // Read into a fresh object, so only what the block holds is checked.
            Assert.True(PrinterDevmode.DevmodeToProperties(back, _pdm, Model));
            Assert.True(back.AutoColor);
            Assert.Equal("7", Prop(back, RipProps.DyesubIntensity));
            Assert.Equal("Lam2", Prop(back, RipProps.LamSide2));
            Assert.Equal("-4", Prop(back, RipProps.Lam2Temp));
        }

        [Fact]
        public void FlattenerDialogKeepsItsValuesOrThePrinterDefaults()
        {
            PrinterProperties props = NewProperties(Printer, _pdm);
            using (Flattener flattener = new Flattener(props))
            {
                flattener.Show();
                // Unchecking the printer-defaults box is what lets the slider value count.
                Find<CheckEdit>(flattener, "checkEdit_default").Checked = false;
                Find<TrackBarControl>(flattener, "trackBar_flattener_temp").Value = 150;
                Find<SimpleButton>(flattener, "button_ok").PerformClick();
            }
            // Compared ignoring case, so "False" and "false" both pass.
            Assert.Equal("False", Prop(props, RipProps.FLATTENER_USE_PRINTER_FLAT_SETTINGS), true);
            Assert.Equal("150", Prop(props, RipProps.FLATTENER_TEMPERATURE));

            // Restore defaults (backstage) puts the model's values back into the same object.
            PrinterProperties same = props;
            // With ref props, the defaults go into the existing instance; Assert.Same checks no
            // new object replaced it.
            Assert.True(PrinterDefaults.GetDefaultDevmode(Printer, ref props, true));
            Assert.Same(same, props);
            // The model's flattener temperature, 120, replaces the 150 set above.
            Assert.Equal("120", Prop(props, RipProps.FLATTENER_TEMPERATURE));
        }

        [Fact]
        public void RestoreDefaultsLeavesEachListEntryOnce()
        {
            PrinterProperties props = NewProperties(Printer, _pdm);
            using (MainForm mainForm = new MainForm(props))
            {
                mainForm.Show();
                // The File tab shows the backstage's basic setup, where the link is.
                mainForm.Ribbon.SelectedIndex = 0;
                Control backstage = (Control)mainForm.Ribbon.ApplicationButtonDropDownControl;
                // The question is answered Yes as soon as it shows.
                Answering(box => box.DialogResult = DialogResult.Yes, () => Raise(Find<HyperLinkEdit>(backstage, "hyperLink_restoreDefaults"), "OnClick", EventArgs.Empty));

                // After the restore the card type list holds each type once: as many items as
                // GetCardTypes returns, with nothing appended to the old list.
                Assert.Equal(PageSetup.GetCardTypes(props).Count, Find<ImageComboBoxEdit>(backstage, "imageCBoxEdit_cardType").Properties.Items.Count);
                // Auto colour and manual: the printer has no flipper for auto split.
                Assert.Equal(2, Find<ImageComboBoxEdit>(backstage, "imageCBoxEdit_ribbon").Properties.Items.Count);
            }
        }

        [Fact]
        public void ConfigurationPageShowsThePrintersReplies()
        {
            string queue = Path.Combine(_dir, "queues", Printer);
            Directory.CreateDirectory(queue);
            // Device replies: serial number, card count, option flags, then the ribbon and film
            // status lines.
            File.WriteAllText(Path.Combine(queue, "device"), "serial=CX0042\ncards=1234\noptions=FL:0;MG:1;SC:0;IC:0;FT:1;LM:0;PE:1;DH:0\n" +
                "ribbon=20,0,0,3,0,75\nfilm=10,0,0,2,0,50\n");
            PrinterProperties props = NewProperties(Printer, _pdm);
            using (MainForm mainForm = new MainForm(props))
            {
                Configuration page = new Configuration(mainForm);
                mainForm.ShowPage(page);
                // Refresh waits for the query pass that showing the page started.
                Assert.False(Find<SimpleButton>(page, "button_refresh").Enabled);
                // The film reply comes last.
                LabelControl film = Find<LabelControl>(page, "label_filmType");
                // Waits up to 200 x 50 ms = 10 s for the film label to change from its bare
                // "Type:" caption.
                for (int i = 0; i < 200 && film.Text == "Type:"; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // The driver version comes from the printer file; serial and count come from the
                // device replies.
                string text = page.richEdit_details.Text;
                Assert.Contains("Version: 2.1.0.5", text);
                Assert.Contains("Serial Number: CX0042", text);
                Assert.Contains("Card Count: 1234", text);
                Assert.Contains("Type: YMCKI", Find<LabelControl>(page, "label_ribbonType").Text);
                Assert.Contains("Type: Holo", film.Text);
                // The details also go to the backstage, as the picture of its last item.
                BackstageViewControl backstage = (BackstageViewControl)mainForm.Ribbon.ApplicationButtonDropDownControl;
                Assert.NotNull(backstage.Items.Last().Glyph);
                // Leaving the page ends its queries.
                mainForm.ShowPage(new Card());
            }
            // After the window closes, props holds the device config the replies set: no flipper,
            // magnetic encoder and password on, ribbon ID 3.
            Assert.False(props.DeviceConfig.FlipperModule);
            Assert.True(props.DeviceConfig.MagneticEncoder);
            Assert.True(props.DeviceConfig.Password);
            Assert.Equal(3, props.DeviceConfig.RibbonID);
        }

        [Fact]
        public void DetailsAreListedInTheirOrderWithThePrinterHeadingBeforeTheModel()
        {
            PrinterProperties props = NewProperties(Printer, _pdm);
            using (MainForm mainForm = new MainForm(props))
            {
                Configuration page = new Configuration(mainForm);
                // Every detail except the Count marker gets a recognisable placeholder, so the
                // listing shows which detail fills each line.
                foreach (ConfigDetails detail in Enum.GetValues(typeof(ConfigDetails)))
                    if (detail != ConfigDetails.Count)
                        page.DetailDescription[detail] = "<" + detail + ">";
                // Redraws from DetailDescription alone, with no printer query.
                page.RefreshDetailView();

                // Blank lines and surrounding spaces are dropped, so only the order of entries is
                // compared.
                string[] lines = page.richEdit_details.Text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
                // "Mode: Flip Card" is not taken from DetailDescription, and the Printer heading
                // sits between the driver entries and Model.
                Assert.Equal(new[] { "Details...", "Driver:", "Version: <DriverVersion>", "Print Job Encryption: <Encryption>",
                    "Input Hopper: <InputHopper>", "Ribbon: <Ribbon>", "Mode: Flip Card", "Password: <Password>", "Printer:",
                    "Model: <Model>", "Serial Number: <SerialNumber>", "Firmware: <Firmware>", "Card Count: <CardCount>",
                    "Note: <Note>" }, lines);
            }
        }

        [Fact]
        public void CardPageShowsTheBackOnlyForTwoSidesAndOffsetsInTheirOwnResolution()
        {
            PrinterProperties props = NewProperties(Printer, _pdm);
            // A vertical resolution of 600 against 300 across means the vertical offset must be
            // converted at 600 dpi.
            Assert.True(props.RipConfig.SetPropValue(RipProps.DevOptDpiY, "600"));
            Assert.True(props.RipConfig.SetPropValue(RipProps.ImgPosVerticalSide1, "30"));
            using (Card card = new Card())
            {
                card.InitializeView(props);
                // Single-sided, so the back-side panel stays collapsed.
                Assert.True(Find<SplitContainer>(card, "splitContainer_card").Panel2Collapsed);

                // 30 pixels at 600 dpi, not at the 300 dpi across.
                bool metric = System.Globalization.RegionInfo.CurrentRegion.IsMetric;
                // 30 px / 600 dpi = 0.05 in = 1.27 mm, shown as 1.3mm or 0.05" by region; at 300
                // dpi it would read 0.1 in.
                Assert.Contains(metric ? "1.3mm" : "0.05\"", Find<RichEditControl>(Find<CardSide>(card, "cardSide1"), "richEdit_setup").Text);

                props.RipConfig.SetPropValue(RipProps.Duplex, "true");
                card.InitializeView(props);
                // Rebuilt after duplex is switched on, the view shows the back-side panel.
                Assert.False(Find<SplitContainer>(card, "splitContainer_card").Panel2Collapsed);
            }
        }

        [Fact]
        public void CardPageShowsTwoSavedAreasAndItsSummaryInTheTextColour()
        {
            PrinterProperties props = NewProperties(Printer, _pdm);
            // Both area kinds are enabled for side 1 only, with one overlapping rectangle each.
            props.EnableAreaResinKeepOut[0] = props.EnableAreaIccActive[0] = true;
            props.DefinedAreas.ResinKeepOutAreas[0].Add(new RectangleF(10, 10, 10, 10));
            props.DefinedAreas.IccActiveAreas[0].Add(new RectangleF(15, 15, 10, 10));
            using (MainForm mainForm = new MainForm(props))
            {
                // The window lays its Card page out before it shows.
                mainForm.Show();
                Application.DoEvents();
                // Laying out two saved areas must not close the window.
                Assert.False(mainForm.IsDisposed);
                CardSide front = Find<CardSide>(mainForm, "cardSide1");
                string legend = Find<RichEditControl>(front, "richEdit_definedAreas").Text;
                Assert.Contains("K-resin Keepout", legend);
                Assert.Contains("ColorCorrection Active", legend);

                // KPremium's panel label is white on black; the lines after it are in the text colour.
                Assert.True(props.RipConfig.SetPropValue(RipProps.ImgClrRibbonType, "4"));
                // Ribbon type 4 with side 1 printing panel 4 only; UpdateView redraws the summary
                // from these settings.
                Assert.True(props.RipConfig.SetPropValue(RipProps.ImgClrPanelsSide1, "4"));
                mainForm.UpdateView(MainForm.PrinterControl.PrinterSetup);
                RichEditControl summary = Find<RichEditControl>(front, "richEdit_setup");
                // Selects the first character of the line after the panel label to compare its
                // colour with the control's text colour.
                summary.Select(summary.Text.IndexOf("Image Transfer"), 1);
                Assert.Equal(summary.ForeColor.ToArgb(), summary.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void DefinedAreasShowOnlyOnASideWhosePanelsPrintThem()
        {
            PrinterProperties props = NewProperties(Printer, _pdm);
            props.EnableAreaInhibit[0] = props.EnableAreaInhibit[1] = true;
            props.DefinedAreas.InhibitAreas[0].Add(new RectangleF(5, 5, 20, 30));
            props.DefinedAreas.InhibitAreas[1].Add(new RectangleF(5, 5, 20, 30));
            // Side 1 prints the inhibit panel (5), side 2 does not.
            Assert.True(props.RipConfig.SetPropValue(RipProps.ImgClrPanelsSide1, "1,2,3,10,4,5"));
            Assert.True(props.RipConfig.SetPropValue(RipProps.ImgClrPanelsSide2, "1,2,3,10,4"));

            using (CardSide front = new CardSide() { FrontSide = true })
            using (CardSide back = new CardSide() { FrontSide = false })
            {
                // Each side takes its areas from props according to its FrontSide flag and the
                // panels that side prints.
                Card.InitDefinedAreas(front, props);
                Card.InitDefinedAreas(back, props);
                // Front gets one Inhibit object; back gets none despite its enabled rectangle,
                // since side 2 lacks panel 5.
                Assert.Single(front.DefinedDrawObjects);
                Assert.Equal(DefinedAreaType.Inhibit, front.DefinedDrawObjects[0].AreaType);
                Assert.Empty(back.DefinedDrawObjects);
            }
        }
    }
}
