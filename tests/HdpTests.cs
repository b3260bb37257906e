/*
 * Drives the driver's dialogs and pages inside a live MainForm, and checks what they write back to
 * PrinterProperties, to the printer default files and to the spool folders. Each test instance
 * builds its own printer list in a temp folder. The constructor points WINSPOOL_STATE at that
 * folder and Dispose deletes it. The Spooler collection keeps these tests from running alongside
 * NorviRixTests, because that environment variable is shared by the whole process. Controls are
 * found by their designer names and driven through the PrinterHost helpers. WaitFor keeps the
 * message loop running while background work such as the update download finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DriverUI.dvm;
using DriverUI.frm;
using DriverUI.frm.PrinterControls;
using DriverUI.mgr;
using DriverUI.net;
using HDP6600.DriverUI.frm.Dialogs;
using HDP6600.DriverUI.frm.PrinterControls;
using HDP6600.DriverUI.utl.PrinterControls;
using HID.ProductUpdater.Client.ProductUpdateService;
using Xunit;
using static Tests.PrinterHost;

namespace Tests
{
    /// <summary>
    /// The other version's screens joined to the window: ribbon colour, defined areas, driver
    /// defaults and the update manager, on the spooler stand-in (a temp WINSPOOL_STATE) and the
    /// update server stand-in, which each test that needs it starts on a free port of 127.0.0.1.
    /// </summary>
    [Collection("Spooler")]
    public class HdpTests : IDisposable
    {
        // The window lists the installed printers (CUPS under Mono) that the spooler has for the
        // model; .ci/run makes a CUPS queue of this name.
        const string Printer = "NorviCX1";
        /// <summary>
        /// A second queue of the same driver, written without a driver_version line, and used as
        /// the target when exported defaults are restored.
        /// </summary>
        const string Printer2 = "NorviCX1 second";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, and
        /// nothing one test writes is seen by the next.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "hdp-tests-" + Guid.NewGuid().ToString("N"));

        public HdpTests()
        {
            // Each installed printer is one file under printers, holding key=value lines; its
            // driver line ties it to Model.
            Directory.CreateDirectory(Path.Combine(_dir, "printers"));
            File.WriteAllText(Path.Combine(_dir, "printers", Printer), "driver=" + Model + "\ndriver_version=1.0.0.0\n");
            File.WriteAllText(Path.Combine(_dir, "printers", Printer2), "driver=" + Model + "\n");
            // Set only after the files exist. The variable is process-wide, so it stays set after
            // Dispose until the next test's constructor overwrites it.
            Environment.SetEnvironmentVariable("WINSPOOL_STATE", _dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes what the tests and the code under test add: the
            // queues folders, card.prn, defaults.norvi, and the release and download folders.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Reads one RIP setting as text. The Assert fails the test when GetPropValue returns
        /// false, so a caller only ever gets a value for a setting the config actually has.
        /// </summary>
        static string Prop(PrinterProperties props, RipProps prop)
        {
            string value = "";
            Assert.True(props.RipConfig.GetPropValue(prop, ref value));
            return value;
        }

        /// <summary>
        /// Calls the protected mouse handler named by method through Raise, with a click count of 1
        /// and a wheel delta of 0. A drag is therefore simulated as separate down, move and up
        /// calls, without a real pointer.
        /// </summary>
        static void Mouse(Control control, string method, Point point, MouseButtons buttons = MouseButtons.Left)
        {
            Raise(control, method, new MouseEventArgs(buttons, 1, point.X, point.Y, 0));
        }

        /// <summary>
        /// Polls done until it is true or the deadline passes, running Application.DoEvents between
        /// checks so that queued window messages are processed. The final Assert makes a timeout
        /// fail the test instead of returning quietly. With the default 20 seconds and 20 ms
        /// sleeps, that is roughly a thousand checks.
        /// </summary>
        static void WaitFor(Func<bool> done, int seconds = 20)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; )
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public void RibbonColorDialogPicksTheRibbonAndItsPanels()
        {
            PrinterProperties props = NewProperties(Printer);
            // Set first so that the later Assert.False shows that confirming the dialog turns
            // automatic colour off.
            props.AutoColor = true;
            using (RibbonColor dialog = new RibbonColor(props))
            {
                // Show rather than ShowDialog, so the call does not block and the test can work
                // the controls.
                dialog.Show();
                ComboBoxEdit ribbons = Find<ComboBoxEdit>(dialog, "comboBox_defaultRibbon");
                // The model's ribbons, the stored one selected with its packs listed.
                Assert.Equal(props.RipConfig.GetRibbons().Count, ribbons.Properties.Items.Count);
                // The selected combo item is the ribbon whose DeviceID matches the stored
                // ImgClrRibbonType, compared as text.
                Assert.Equal(Prop(props, RipProps.ImgClrRibbonType), ((RipConfigRibbon)ribbons.SelectedItem).DeviceID.ToString());
                // After YMCKK is chosen, the front list must hold more than one pack, so that
                // picking the last one differs from the first.
                ribbons.SelectedIndex = props.RipConfig.GetRibbons().FindIndex(r => r.eName == RipRibbonName.YMCKK);
                ComboBoxEdit front = Find<ComboBoxEdit>(dialog, "comboBox_front");
                Assert.True(front.Properties.Items.Count > 1);
                front.SelectedIndex = front.Properties.Items.Count - 1;
                // OK writes the choices into props. They are checked after the using block has
                // disposed the dialog.
                Find<SimpleButton>(dialog, "button_ok").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            // Single also asserts that the model has exactly one YMCKK ribbon.
            RipConfigRibbon ymckk = props.RipConfig.GetRibbons().Single(r => r.eName == RipRibbonName.YMCKK);
            Assert.Equal(ymckk.DeviceID.ToString(), Prop(props, RipProps.ImgClrRibbonType));
            Assert.False(props.AutoColor);
            // The last pack of the front list is the black panel alone.
            Assert.Equal("4", Prop(props, RipProps.ImgClrPanelsSide1));

            // KPremium: the first pack of its list is left out, then its own pack is selected.
            using (RibbonColor dialog = new RibbonColor(props))
            {
                dialog.Show();
                // Only the ribbon is changed this time; the front selection is left to the dialog
                // and must not be empty.
                Find<ComboBoxEdit>(dialog, "comboBox_defaultRibbon").SelectedIndex = props.RipConfig.GetRibbons().FindIndex(r => r.eName == RipRibbonName.KPremium);
                Assert.NotNull(Find<ComboBoxEdit>(dialog, "comboBox_front").SelectedItem);
                Find<SimpleButton>(dialog, "button_ok").PerformClick();
            }
            Assert.Equal("4", Prop(props, RipProps.ImgClrRibbonType));
            Assert.Equal("4", Prop(props, RipProps.ImgClrPanelsSide1));
        }

        // The print file of one job of one 600 x 354 front side at 300 dpi, black from its guard
        // pixels (88) to 20 mm right and 20 mm down: 324 pixels of 236 lines, white elsewhere.
        string FrontPrn()
        {
            var job = new List<byte>();
            // Appends each int as the four bytes BitConverter gives for it.
            Action<int[]> u32 = v => { foreach (int i in v) job.AddRange(BitConverter.GetBytes(i)); };
            // Appends one line record: a header of 16 and a length of 2 plus the run bytes, then
            // the line count as a 16-bit value, then the run bytes. The 2 in the length covers
            // that count.
            Action<int, byte[]> lines = (count, rle) => { u32(new[] { 16, 2 + rle.Length }); job.AddRange(BitConverter.GetBytes((short)count)); job.AddRange(rle); };
            u32(new[] { 96, 0, 1, 8, 600, 1 });
            u32(new[] { 15, 12, 1, 4, 354 });
            // The two line records cover 236 + 118 = 354 lines, which is the side's full height
            // given above.
            lines(236, new byte[] { 127, 0xFF, 127, 0xFF, 67, 0xFF, 127, 0, 127, 0, 19, 0 });
            lines(118, new byte[] { 127, 0, 127, 0, 127, 0, 127, 0, 87, 0 });
            string prn = Path.Combine(_dir, "card.prn");
            // The job bytes pass through PrnReaderTests.Packets, the helper of the reader tests,
            // before they are written into _dir, where Dispose removes them.
            File.WriteAllBytes(prn, PrnReaderTests.Packets(job.ToArray()));
            return prn;
        }

        [Fact]
        public void DefinedAreasEditorAlignsAnImageAndAddsMovesResizesAndDeletesAreas()
        {
            PrinterProperties props = NewProperties(Printer);
            using (MainForm mainForm = new MainForm(props))
            {
                // DoEvents lets the page handle its load and layout messages before its controls
                // are looked up.
                mainForm.Show();
                DefinedAreas page = new DefinedAreas();
                mainForm.ShowPage(page);
                Application.DoEvents();
                // Written with global:: so that the CardSide of DriverUI.frm.PrinterControls is
                // used, whatever the other imported namespaces hold.
                global::DriverUI.frm.PrinterControls.CardSide side = Find<global::DriverUI.frm.PrinterControls.CardSide>(page, "cardSide1");
                // With both K-panel boxes checked, the new area ends up in ResinActiveAreas and
                // EnableAreaResinActive, which the last asserts read back.
                Find<CheckEdit>(page, "checkEdit_kPanel").Checked = true;
                Find<CheckEdit>(page, "checkEdit_kpanel_active").Checked = true;
                DropDownButton add = Find<DropDownButton>(page, "dropDownButton_addArea");
                // One click of the add button creates one area, which starts as a 10 mm square at
                // 10, 10.
                Raise(add, "OnClick", EventArgs.Empty);
                DrawObj area = side.DefinedDrawObjects.Single();
                Assert.Equal(new RectangleF(10, 10, 10, 10), area.AreaRect);

                // Align Image: the front of a print file, typed into the open dialog, is drawn at
                // the printer's resolution, black under the area and white beyond it.
                string prn = FrontPrn();
                // The first lambda works the file dialog that the second one opens. It types the
                // path into the first combo whose text is empty, then presses Open.
                Answering(dialog =>
                {
                    dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = prn;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }, () => Find<SimpleButton>(page, "btn_alignImage").PerformClick());
                // The control is painted into an offscreen bitmap so that its pixels can be read.
                using (Bitmap shown = new Bitmap(side.Width, side.Height))
                {
                    side.DrawToBitmap(shown, new Rectangle(Point.Empty, side.Size));
                    Rectangle at = area.DrawRect;
                    // The area spans 10 to 20 mm, so its centre is at 15 mm and must be dark. The
                    // second point, half an area past its bottom-right corner, is at 25 mm, beyond
                    // the 20 mm edge of the black in FrontPrn, and must be light.
                    Assert.True(shown.GetPixel(at.Left + at.Width / 2, at.Top + at.Height / 2).GetBrightness() < 0.5);
                    Assert.True(shown.GetPixel(at.Right + at.Width / 2, at.Bottom + at.Height / 2).GetBrightness() > 0.5);
                }

                // Select it, then drag its body by 10 mm to the right and 5 down.
                float scale = side.ImageScale;
                Point center = new Point(area.DrawRect.Left + area.DrawRect.Width / 2, area.DrawRect.Top + area.DrawRect.Height / 2);
                Mouse(side, "OnMouseDown", center);
                Assert.True(area.Selected);
                // The first press selects the area, as asserted; this second press, on the now
                // selected body, is the one the drag starts from.
                Mouse(side, "OnMouseDown", center);
                // The first motion of a drag comes where it started.
                Mouse(side, "OnMouseMove", center);
                Mouse(side, "OnMouseMove", new Point(center.X + (int)(10 * scale), center.Y + (int)(5 * scale)));
                // The release is sent at the start point, yet the asserts show the area keeps the
                // position reached by the last move: 10 + 10 = 20 and 10 + 5 = 15 mm.
                Mouse(side, "OnMouseUp", center);
                Assert.Equal(20, area.AreaRect.X, 0);
                Assert.Equal(15, area.AreaRect.Y, 0);

                // Drag its bottom-right handle 10 mm further out.
                Point corner = new Point(area.DrawRect.Right, area.DrawRect.Bottom);
                // A press exactly on DrawRect's bottom-right corner grabs the resize handle rather
                // than the body, so the move changes the size: 10 + 10 = 20 mm each way.
                Mouse(side, "OnMouseDown", corner);
                Mouse(side, "OnMouseMove", new Point(corner.X + (int)(10 * scale), corner.Y + (int)(10 * scale)));
                Mouse(side, "OnMouseUp", corner);
                Assert.Equal(20, area.AreaRect.Width, 0);
                Assert.Equal(20, area.AreaRect.Height, 0);
                // The area as it stands after both drags, compared at the end with what the
                // settings hold.
                RectangleF kept = area.AreaRect;

                // A second area, selected and deleted with the Delete key.
                Mouse(side, "OnMouseDown", new Point(1, 1));
                Raise(add, "OnClick", EventArgs.Empty);
                DrawObj second = side.DefinedDrawObjects.Single(o => o != area);
                // 2 px inside its top-left corner lands on the second area itself rather than on
                // its edge.
                Mouse(side, "OnMouseDown", new Point(second.DrawRect.Left + 2, second.DrawRect.Top + 2));
                Assert.True(second.Selected);
                // OnKeyDown is raised directly on the CardSide. Delete removes only the selected
                // area, so Assert.Same finds the very first object still there.
                Raise(side, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Same(area, side.DefinedDrawObjects.Single());

                // Leaving the page keeps the areas in the settings.
                mainForm.ShowPage(new Card());
                Assert.Equal(kept, props.DefinedAreas.ResinActiveAreas[0].Single());
                Assert.True(props.EnableAreaResinActive[0]);
            }
        }

        [Fact]
        public void DriverDefaultsSavesTheSettingsAsThePrintersDefaults()
        {
            PrinterProperties props = NewProperties(Printer);
            // A non-default setting, which both stored default sets must carry after the save.
            props.PrintLandscape = true;
            using (MainForm mainForm = new MainForm(props))
            {
                DriverDefaults page = new DriverDefaults();
                mainForm.ShowPage(page);
                mainForm.Show();
                // The confirmation is answered Yes as soon as it shows.
                Answering(box => box.DialogResult = DialogResult.Yes, () => Find<SimpleButton>(page, "button_saveDefaults").PerformClick());
            }

            PrinterProperties stored = NewProperties(Printer);
            // Fresh properties are read back once with each value of the last argument, so the
            // save button must have written both sets.
            Assert.True(PrinterDefaults.GetDefaultDevmode(Printer, ref stored, false));
            Assert.True(stored.PrintLandscape);
            stored = NewProperties(Printer);
            Assert.True(PrinterDefaults.GetDefaultDevmode(Printer, ref stored, true));
            Assert.True(stored.PrintLandscape);
        }

        [Fact]
        public void DefaultsExportedToAFileAreRestoredOntoAnotherPrinterOfTheModel()
        {
            PrinterProperties props = NewProperties(Printer);
            props.PrintLandscape = true;
            Assert.True(props.RipConfig.SetPropValue(RipProps.DyesubIntensity, "7"));
            // Stored with true as the last argument, the same value the later read on Printer2
            // uses.
            Assert.True(PrinterDefaults.SetDefaultDevmode(Printer, props, true));
            string file = Path.Combine(_dir, "defaults.norvi");
            Assert.True(PrinterDefaults.SaveDefaultDevmodeToFile(Printer, file));

            // Printer2 has no stored defaults of its own, so everything it reads afterwards comes
            // from the file.
            Assert.True(PrinterDefaults.SetDefaultDevmodeFromFile(Printer2, file));
            // Restoring defaults must not change the driver the printer is listed with.
            Assert.Equal(Model, PrinterDefaults.GetDriverName(Printer2));
            PrinterProperties second = NewProperties(Printer2);
            Assert.True(PrinterDefaults.GetDefaultDevmode(Printer2, ref second, true));
            Assert.True(second.PrintLandscape);
            Assert.Equal("7", Prop(second, RipProps.DyesubIntensity));
            // The restored DEVMODE names the printer it now belongs to.
            byte[] devmode = File.ReadAllBytes(Path.Combine(_dir, "queues", Printer2, "data", "Default DevMode"));
            // A DEVMODE begins with dmDeviceName, 32 UTF-16 characters, so 64 bytes hold that
            // whole field.
            Assert.StartsWith(Printer2, System.Text.Encoding.Unicode.GetString(devmode, 0, 64));

            // A printer without stored defaults gets the model's; a file that is no DEVMODE is refused.
            File.WriteAllText(Path.Combine(_dir, "printers", "third"), "driver=" + Model + "\n");
            PrinterProperties third = NewProperties("third");
            // Set to true first, so that reading back false shows GetDefaultDevmode overwrote it
            // with the model's default.
            third.PrintLandscape = true;
            Assert.True(PrinterDefaults.GetDefaultDevmode("third", ref third, true));
            Assert.False(third.PrintLandscape);
            // The exported file is overwritten with plain text; restoring from it must return
            // false.
            File.WriteAllText(file, "not a devmode");
            Assert.False(PrinterDefaults.SetDefaultDevmodeFromFile("third", file));
            // An unknown printer gives an empty name rather than an exception.
            Assert.Equal("", PrinterDefaults.GetDriverName("no such printer"));
        }

        [Fact]
        public void UpdateManagerOffersNewerReleasesAndSendsTheFirmwareToTheCheckedPrinters()
        {
            // The service's releases: the driver as installed (1.0.0.0), newer firmware in a zip.
            string releases = Path.Combine(_dir, "releases"), downloads = Path.Combine(_dir, "downloads");
            // Each product folder holds a product file with its name and type, plus one folder per
            // version holding the package.
            Directory.CreateDirectory(Path.Combine(releases, "96235", "1.0.0.0"));
            Directory.CreateDirectory(Path.Combine(releases, "84624", "1.3.0"));
            Directory.CreateDirectory(downloads);
            File.WriteAllText(Path.Combine(releases, "96235", "product"), "name=Driver\ntype=Driver\n");
            File.WriteAllText(Path.Combine(releases, "96235", "1.0.0.0", "setup.exe"), "driver");
            File.WriteAllText(Path.Combine(releases, "84624", "product"), "name=Firmware\ntype=Firmware\n");
            // These exact bytes must reach the printer's raw folder. The readme entry in the same
            // zip must not be sent.
            byte[] firmware = System.Text.Encoding.ASCII.GetBytes("firmware 1.3.0 image");
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                zip.AddEntry("readme.txt", "notes");
                zip.AddEntry("cx1-1.3.0.frm", firmware);
                zip.Save(Path.Combine(releases, "84624", "1.3.0", "cx1.zip"));
            }
            // Port 0 lets the system choose a free port; ServiceUri then carries the chosen
            // address into the environment.
            UpdateServer.UpdateServer server = new UpdateServer.UpdateServer(releases, 0);
            Environment.SetEnvironmentVariable("UPDATE_SERVICE_URI", server.ServiceUri);
            // Downloads go into the temp folder, where the zip is looked for at the end.
            Environment.SetEnvironmentVariable("XDG_DOWNLOAD_DIR", downloads);
            // The finally block stops the server even when an assert fails.
            try
            {
                PrinterProperties props = NewProperties(Printer);
                using (MainForm mainForm = new MainForm(props))
                {
                    UpdateManager page = new UpdateManager(mainForm);
                    mainForm.ShowPage(page);
                    mainForm.Show();
                    // The printer page reads the versions after the update page has opened.
                    props.DeviceConfig.DriverVersion = "1.0.0.0";
                    props.DeviceConfig.FirmwareVersion = "1.2.7";

                    CheckedListBoxControl printers = Find<CheckedListBoxControl>(page, "lbox_printers");
                    // The queue is matched on each item's Value; the failure message names the
                    // queue when the CUPS setup lacks it.
                    int index = printers.Items.Cast<CheckedListBoxItem>().ToList().FindIndex(i => i.Value.ToString() == Printer);
                    Assert.True(index >= 0, "no CUPS queue " + Printer);
                    printers.SetItemCheckState(index, CheckState.Checked);
                    Find<CheckEdit>(page, "chk_mostRecentUpdate").Checked = true;
                    SimpleButton apply = Find<SimpleButton>(page, "btn_applyFirmware");
                    Assert.True(apply.Enabled);
                    // The button takes no focus, so it is clicked with the mouse, not PerformClick.
                    Raise(apply, "OnClick", EventArgs.Empty);

                    // Only the newer firmware is offered; it is downloaded, unpacked and sent.
                    GridControl downloads_ = Find<GridControl>(page, "grd_downloads");
                    // DataSource turns into a List<ProductUpdate> once the background check
                    // returns; until then WaitFor keeps the message loop running.
                    WaitFor(() => downloads_.DataSource is List<ProductUpdate>);
                    Assert.Equal(84624, ((List<ProductUpdate>)downloads_.DataSource).Single().ProductID);
                    string raw = Path.Combine(_dir, "queues", Printer, "raw");
                    // The wait is on a file of the full firmware length, so a file still being
                    // written is not read too early.
                    WaitFor(() => Directory.Exists(raw) && Directory.GetFiles(raw).Any(f => new FileInfo(f).Length == firmware.Length));
                    // Single also shows that only one file, the firmware entry, was sent.
                    Assert.Equal(firmware, File.ReadAllBytes(Directory.GetFiles(raw).Single()));
                    Assert.True(File.Exists(Path.Combine(downloads, "cx1.zip")));
                    // The page's close handler runs with a null sender before the using block
                    // disposes the form.
                    page.OnClose(null, EventArgs.Empty);
                }
            }
            finally
            {
                // Releases the port whether the test passed or failed.
                server.Stop();
            }
        }
    }
}
