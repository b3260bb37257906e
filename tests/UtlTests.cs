/*
 * Drives the printer utility pages against spooler state kept in a temp folder for each test. The
 * constructor registers one printer there and points WINSPOOL_STATE at it. The tests then read and
 * edit that printer's queue files (device, device.log, ee, raw) to set what the printer reports
 * and to see what the pages sent. Pages are shown in a MainForm or a bare Form, and their controls
 * are found by name and clicked, partly through reflection. Work that finishes later is awaited
 * with WaitFor, which keeps pumping messages. The environment variable is process-wide, which is
 * why the class shares the Spooler collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DriverUI.dvm;
using DriverUI.frm;
using DriverUI.net;
using DriverUI.utl.PrinterControls;
using Xunit;
using static Tests.PrinterHost;

namespace Tests
{
    /// <summary>
    /// The printer utilities (DriverUI.utl) opened in the main window as its ribbon buttons open
    /// them, on a printer of the spooler stand-in (WINSPOOL_STATE, a temp folder filled here).
    /// </summary>
    [Collection("Spooler")]
    public class UtlTests : IDisposable
    {
        const string Printer = "Card Printer 9";
        /// <summary>
        /// Each instance gets a fresh folder, so every test starts with no queues, and Dispose
        /// removes everything the test wrote.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "utl-tests-" + Guid.NewGuid().ToString("N"));

        public UtlTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "printers"));
            File.WriteAllText(Path.Combine(_dir, "printers", Printer), "driver=" + Model + "\n");
            // This is set only after the printer file exists. Nothing resets the variable, so each
            // test relies on its own constructor setting it.
            Environment.SetEnvironmentVariable("WINSPOOL_STATE", _dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        string QueueFile(string name, string printer = Printer)
        {
            // Paths inside one printer's queue, for example queues/Card Printer 9/ee.
            return Path.Combine(_dir, "queues", printer, name);
        }

        // Sets keys of the device's state (written with its defaults first).
        void SetDevice(string printer, params string[] lines)
        {
            // Any query would do here, because its reply is ignored.
            BidiPrinter.QueryPrinter(printer, System.Text.Encoding.ASCII.GetBytes("JobStatus"));
            string text = File.ReadAllText(QueueFile("device", printer));
            foreach (string line in lines)
            {
                // The key keeps its '=', so "status=62" replaces the "status=" line but no longer
                // key that starts the same way. A line with no '=' gives an empty key and removes
                // every line.
                string key = line.Substring(0, line.IndexOf('=') + 1);
                // Old lines with the key are dropped and the new one is appended, so when two
                // lines share a key, the later one wins.
                text = string.Join("\n", text.Split('\n').Where(l => !l.StartsWith(key))) + "\n" + line + "\n";
            }
            File.WriteAllText(QueueFile("device", printer), text);
        }

        string DeviceLog()
        {
            // A missing log file reads as no commands sent.
            return File.Exists(QueueFile("device.log")) ? File.ReadAllText(QueueFile("device.log")) : "";
        }

        static void WaitFor(Func<bool> done, int ms = 10000)
        {
            // Makes ms / 20 tries, 500 for the default 10 s, and pumps messages between tries so
            // the pages' UI-thread callbacks can run. The final Assert makes a timeout fail the
            // test.
            for (int i = 0; i < ms / 20 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
            Assert.True(done());
        }

        // A click on the link of a hyperlink edit raises its OpenLink.
        static void ClickLink(HyperLinkEdit link)
        {
            // Single fails unless the edit holds exactly one LinkLabel.
            LinkLabel label = link.Controls.OfType<LinkLabel>().Single();
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) });
        }

        static List<AdvancedSettings.EESetting> Settings(AdvancedSettings page)
        {
            // This is null until a load has filled the grid, and it is also null after a failed
            // load.
            return Find<GridControl>(page, "gridControl_advancedSettings").DataSource as List<AdvancedSettings.EESetting>;
        }

        static AdvancedSettings.EESetting Setting(AdvancedSettings page, string name)
        {
            // Single also fails when a name is missing or listed twice.
            return Settings(page).Single(s => s.Name == name);
        }

        [Fact]
        public void AdvancedSettingsAreLoadedEditedAndSavedOnThePrinter()
        {
            using (MainForm mainForm = new MainForm(NewProperties(Printer)))
            {
                mainForm.Show();
                AdvancedSettings page = new AdvancedSettings();
                mainForm.ShowPage(page);
                HyperLinkEdit edit = Find<HyperLinkEdit>(page, "hyp_editAdvancedSettings");
                // The link becomes enabled once the first load has finished.
                WaitFor(() => edit.Enabled);
                AdvancedSettings.EESetting tension = Setting(page, "Ribbon Tension");
                // These are Value, Minimum, Maximum and Default, in that order.
                Assert.Equal(new[] { 5, 1, 10, 5 }, new[] { tension.Value, tension.Minimum, tension.Maximum, tension.Default });
                Assert.Equal(6, Settings(page).Count);

                // Edit, change two values, save; then once more: each save finds its template.
                foreach (var change in new[] { Tuple.Create("Ribbon Tension", 8), Tuple.Create("Sleep Timeout (min)", 30) })
                {
                    // The first click enters editing, and the link's text changes to show it.
                    ClickLink(edit);
                    Assert.Equal("Save Settings", edit.Text);
                    Setting(page, change.Item1).Value = change.Item2;
                    ClickLink(edit);
                    Assert.False(edit.Enabled);     // not while the reload runs
                    // PrevValue equal to the new value shows that the reload after the save
                    // brought the saved value back.
                    WaitFor(() => Settings(page) != null && Setting(page, change.Item1).PrevValue == change.Item2);
                }
                // Each ee line holds a leading number, then the value, minimum, maximum and
                // default. These two lines are the edited settings with their new values.
                Assert.Contains("4,8,1,10,5", File.ReadAllLines(QueueFile("ee")));
                Assert.Contains("5,30,1,60,15", File.ReadAllLines(QueueFile("ee")));
                Assert.False(Find<LabelControl>(page, "label_noConnection").Visible);

                // Refresh also reloads, and the edit link stays disabled until the reload ends.
                ClickLink(Find<HyperLinkEdit>(page, "hyp_refresh"));
                Assert.False(edit.Enabled);
                WaitFor(() => edit.Enabled);
            }
        }

        [Fact]
        public void AdvancedSettingsNamesFollowTheUiLanguageAndAReopenedPageReloads()
        {
            PrinterProperties props = NewProperties(Printer);
            using (Form host = new Form())
            {
                AdvancedSettings page = new AdvancedSettings();
                host.Controls.Add(page);
                // The UI culture is set as the process default while the load runs, then restored
                // in finally so later tests are not affected.
                CultureInfo before = CultureInfo.DefaultThreadCurrentUICulture;
                CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("de-DE");
                try
                {
                    page.InitializeView(props);
                    WaitFor(() => Settings(page) != null);
                }
                finally
                {
                    CultureInfo.DefaultThreadCurrentUICulture = before;
                }
                // This is the setting shown as Ribbon Tension above, named in German, with the
                // same value 5.
                Assert.Equal(5, Setting(page, "Farbbandspannung").Value);

                // Closed, the printer's value changed, opened again: the page reads it anew.
                page.OnClose(host, EventArgs.Empty);
                // While the page is closed, that setting's stored value changes from 5 to 9.
                File.WriteAllText(QueueFile("ee"), File.ReadAllText(QueueFile("ee")).Replace("4,5,1,10,5", "4,9,1,10,5"));
                page.InitializeView(props);
                // Seeing 9 proves that the second InitializeView loaded the settings again instead
                // of keeping the first list.
                WaitFor(() => Settings(page).Any(s => s.Value == 9));
            }
        }

        [Fact]
        public void AdvancedSettingsShowNoConnectionWhenTheReplyCannotBeRead()
        {
            // The printer lists one setting twice: the load fails and says so.
            Directory.CreateDirectory(Path.GetDirectoryName(QueueFile("ee")));
            File.WriteAllText(QueueFile("ee"), "1,0,-50,50,0\n1,3,-50,50,0\n");
            using (Form host = new Form())
            {
                AdvancedSettings page = new AdvancedSettings();
                host.Controls.Add(page);
                host.Show();
                page.InitializeView(NewProperties(Printer));
                // The failed load is over once the refresh link is enabled again.
                WaitFor(() => Find<HyperLinkEdit>(page, "hyp_refresh").Enabled);
                Assert.True(Find<LabelControl>(page, "label_noConnection").Visible);
                Assert.Null(Settings(page));
            }
        }

        [Fact]
        public void CalibrateAndCleanSendTheirCommands()
        {
            PrinterProperties props = NewProperties(Printer);
            // The lamination module is set before the window is built, and the test then expects
            // both lamination calibrations in the log.
            props.DeviceConfig.LaminationModule = true;
            using (MainForm mainForm = new MainForm(props))
            {
                mainForm.Show();
                CalibrateSensors calibrate = new CalibrateSensors();
                mainForm.ShowPage(calibrate);
                XtraTabControl tabs = Find<XtraTabControl>(calibrate, "xtraTabControlCalibrateSensors");
                foreach (string name in new[] { "CalRibbon", "CalFilm", "CalLam" })
                {
                    tabs.SelectedTabPage = Find<XtraTabPage>(calibrate, "xtraTabPage" + name);
                    // Lets the tab switch be processed before that tab's buttons are clicked.
                    Application.DoEvents();
                    // The lamination tab has two buttons and the other tabs one each, all named
                    // after their tab.
                    foreach (string button in name == "CalLam" ? new[] { "CalLam1", "CalLam2" } : new[] { name })
                        Find<SimpleButton>(calibrate, "simpleButton" + button).PerformClick();
                }

                CleanPrinter clean = new CleanPrinter();
                mainForm.ShowPage(clean);
                Find<SimpleButton>(clean, "simpleButtonStartClean").PerformClick();
                Find<XtraTabControl>(clean, "xtraTabControl_clean").SelectedTabPage = Find<XtraTabPage>(clean, "xtraTabPage_filmRoller");
                Application.DoEvents();
                Find<SimpleButton>(clean, "btn_cleanFilm").PerformClick();
            }
            // Keeps the last space-separated word of each log line. The empty entry left by the
            // trailing newline is filtered out below.
            string[] log = DeviceLog().Split('\n').Select(l => l.Split(' ').Last()).ToArray();
            // The commands must appear in the order the buttons were clicked.
            Assert.Equal(new[] { "CalRibbon", "CalFilm", "CalLam1", "CalLam2", "CleanPrinter", "CleanFilm" }, log.Where(l => l != "").ToArray());
        }

        [Fact]
        public void SelfTestRunsTestsAndFollowsTheSensorsAndDisplay()
        {
            using (MainForm mainForm = new MainForm(NewProperties(Printer)))
            {
                mainForm.Show();
                SelfTest page = new SelfTest();
                mainForm.ShowPage(page);
                // The film takeup motor test and a printed self test.
                HyperLinkEdit run = Find<HyperLinkEdit>(page, "hyp_runTest");
                Find<ListBoxControl>(page, "listBox_mechanicalTests").SelectedIndex = 13;
                ClickLink(run);
                Assert.Contains("FilmTakeup", DeviceLog());
                // The motor test keeps the run link disabled while it runs, and the test waits up
                // to 5 s for it.
                WaitFor(() => run.Enabled, 5000);
                XtraTabControl tabs = Find<XtraTabControl>(page, "xtraTabControl_selfTest");
                tabs.SelectedTabPage = Find<XtraTabPage>(page, "xtraTabPage_selfTests");
                Find<ListBoxControl>(page, "listBox_selfTests").SelectedIndex = 0;
                ClickLink(run);
                Assert.Contains("SelfTestAlignment", DeviceLog());
                // Right after the printed self test starts, the link is expected to still be
                // disabled.
                Assert.False(run.Enabled);

                // Polling: every sensor the printer reports has a row, FPR too; DS1/DS2 none.
                Find<SpinEdit>(page, "spinEdit_pollingInterval").Value = 1;
                Find<CheckEdit>(page, "check_pollPrinter").Checked = true;
                Find<CheckEdit>(page, "checkEdit_updateDisplay").Checked = true;
                GridControl sensors = Find<GridControl>(page, "gridControl_sensors");
                // Finds a sensor's row by the name in column 0 and returns column 1, or null when
                // no row has that name.
                Func<string, string> value = name => sensors.Rows.Cast<DataGridViewRow>()
                    .Where(r => (string)r.Cells[0].Value == name).Select(r => (string)r.Cells[1].Value).SingleOrDefault();
                // Polling every 1 s fills the grid, and with the device defaults FPR starts at 0.
                WaitFor(() => sensors.Rows.Count == 23 && value("Film print reflective sensor") == "0");
                // Replaces the device's whole sensors line, and the next poll should show the new
                // values.
                SetDevice(Printer, "sensors=PEN=1;FPR=1;TCO=1;DS1=1;DS2=1;");
                WaitFor(() => value("Film print reflective sensor") == "1" && value("Top cover open sensor") == "1");

                // The display mirror enables the panel buttons, which press the printer's.
                SimpleButton right = Find<SimpleButton>(page, "button_right");
                // The panel buttons are expected to be enabled once the display mirror shows its
                // first image.
                WaitFor(() => right.Enabled && Find<PictureBox>(page, "pictureBox_displayLed").Image != null);
                // The button is pressed with a mouse-down, not a click.
                Raise(right, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Contains("ButtonPressRight", DeviceLog());
                // The device state records that the panel was pressed.
                Assert.Contains("panel=1", File.ReadAllText(QueueFile("device")));
            }
        }

        // Runs doUpdate on its own thread and lists the stages it goes through, the last when it
        // has ended.
        static Thread StartUpdate(UpdateFirmware update, string file, List<string> stages, bool[] result)
        {
            // Adds the current stage only when it differs from the last one listed. It takes a
            // lock because the worker and the sampler both call it. A stage that no sample falls
            // into is not listed.
            Action sample = () =>
            {
                lock (stages)
                    if (stages.LastOrDefault() != update.FirmwareUpdateStageDisplay)
                        stages.Add(update.FirmwareUpdateStageDisplay);
            };
            // One more sample after doUpdate returns catches the final stage, which the sampler
            // can miss once the thread has ended.
            Thread thread = new Thread(() => { result[0] = update.doUpdate(file); sample(); }) { IsBackground = true };
            thread.Start();
            // Samples every 100 ms while the worker is alive. Both are background threads, so a
            // stuck update does not keep the process alive.
            new Thread(() =>
            {
                for (; thread.IsAlive; Thread.Sleep(100))
                    sample();
            }) { IsBackground = true }.Start();
            return thread;
        }

        [Fact]
        public void FirmwareUpdateGoesThroughItsStagesAndTimesOutWhenTheStagesStall()
        {
            string file = Path.Combine(_dir, "firmware.bin");
            // The bytes run 0 to 255 and repeat, because (byte)i wraps. This makes the comparison
            // with the raw file check order and not just length.
            File.WriteAllBytes(file, Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
            // One printer updates for 15 s and reboots for 10 s (polled every 11 s); the other is
            // ready again at once, before any finalising stage, until the 250 s limit.
            const string Quick = "Card Printer 10";
            File.WriteAllText(Path.Combine(_dir, "printers", Quick), "driver=" + Model + "\n");
            SetDevice(Printer, "fw_update_seconds=15", "fw_reboot_seconds=10");
            SetDevice(Quick, "fw_update_seconds=0", "fw_reboot_seconds=0");

            UpdateFirmware update = new UpdateFirmware(Printer), quick = new UpdateFirmware(Quick);
            List<string> stages = new List<string>(), quickStages = new List<string>();
            bool[] result = new bool[1], quickResult = new bool[1];
            Thread thread = StartUpdate(update, file, stages, result);
            Thread quickThread = StartUpdate(quick, file, quickStages, quickResult);
            // Waits until the quick update has begun, or its thread has ended, before moving its
            // start time back.
            while (!quick.Updating && quickThread.IsAlive)
                Thread.Sleep(10);
            // The limit is counted from the start of doUpdate.
            typeof(UpdateFirmware).GetProperty("UpdateStartTime", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(quick, DateTime.UtcNow.AddSeconds(-300));

            // The quick update should give up within 20 s. The other must get through its 15 s
            // update and 10 s reboot within 50 s.
            Assert.True(quickThread.Join(20000));
            Assert.True(thread.Join(50000));
            Assert.True(result[0]);
            // The update counts as complete only after the finalizing stage.
            Assert.Equal(new[] { "Beginning update...", "Updating, please wait...", "Finalizing.", "Update complete" }, stages);
            Assert.False(update.Updating);
            // The raw queue holds exactly one file, the firmware sent unchanged.
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Directory.GetFiles(QueueFile("raw")).Single()));
            Assert.False(quickResult[0]);
            // With its start moved 300 s back, past the limit, the quick update times out before
            // reaching finalizing.
            Assert.Equal(new[] { "Beginning update...", "Timed out, please try again" }, quickStages);
            Assert.False(quick.Updating);
        }

        [Fact]
        public void FirmwareIsNotSentUnlessThePrinterIsReadyAndAFailedSendEndsTheUpdate()
        {
            // Status 62 (not ready): timed out without sending.
            SetDevice(Printer, "status=62");
            UpdateFirmware update = new UpdateFirmware(Printer);
            string file = Path.Combine(_dir, "firmware.bin");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            Assert.False(update.doUpdate(file));
            Assert.Equal("Timed out, please try again", update.FirmwareUpdateStageDisplay);
            // No raw folder means nothing was spooled.
            Assert.False(Directory.Exists(QueueFile("raw")));

            // Ready, but the file cannot be read: the update ends, not left running.
            SetDevice(Printer, "status=32");
            // The same object is reused, and this failed read must also leave Updating false.
            Assert.False(update.doUpdate(Path.Combine(_dir, "missing.bin")));
            Assert.False(update.Updating);
            Assert.False(Directory.Exists(QueueFile("raw")));
        }
    }
}
