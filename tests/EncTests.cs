/*
 * Drives the magnetic-stripe and smart-card test pages of MainForm, and the PCSC encoder class,
 * against a per-test state folder. That folder holds the printer file, the queue's device file and
 * the SAM files, named through WINSPOOL_STATE and SAM_STATE. Pages are opened by clicking a ribbon
 * button and read back through private fields, and their link handlers are invoked by name. Card
 * tests start vcard.py as a child process to put a card into the reader, wait until the reader
 * reports it, and kill it again in Dispose. Device replies are prepared by writing the queue's
 * device file, and the printer's resulting state is read from that file's last key=value lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DriverUI.dvm;
using DriverUI.enc.Magnetic;
using DriverUI.enc.PrinterControls;
using DriverUI.frm;
using DriverUI.net;
using Workbench.Core.Encoding;
using Workbench.Core.Encoding.SmartCards;
using Workbench.Core.PCSC;
using Xunit;
using static Tests.PrinterHost;

namespace Tests
{
    // The encoder tests share the process environment (WINSPOOL_STATE, SAM_STATE) and the one
    // virtual reader, so they run on their own.
    [CollectionDefinition("Encoder station", DisableParallelization = true)]
    public class EncoderStation { }

    /// <summary>
    /// The mag-stripe and smart-card test pages, opened from the window's ribbon, on the device stand-in (stubs/winspool), the CUPS
    /// queue of the same name and pcscd's virtual reader with a card from stubs/vcard (.ci/run
    /// starts pcscd and CUPS).
    /// </summary>
    [Collection("Encoder station")]
    public class EncTests : IDisposable
    {
        /// <summary>
        /// The one name used for the printer file, the queue folder and the reader query.
        /// </summary>
        const string Printer = "NorviCX1";
        /// <summary>
        /// Unique for each test instance; Dispose deletes it recursively.
        /// </summary>
        readonly string _state = Path.Combine(Path.GetTempPath(), "enc-" + Guid.NewGuid().ToString("N"));
        Form _window;
        /// <summary>
        /// The vcard.py process holding a card in the reader, or null when there is none.
        /// </summary>
        Process _card;

        public EncTests()
        {
            // The queue folder starts empty; tests that need device replies write its device file
            // themselves.
            Directory.CreateDirectory(Path.Combine(_state, "printers"));
            Directory.CreateDirectory(Path.Combine(_state, "queues", Printer));
            Directory.CreateDirectory(Path.Combine(_state, "sam"));
            File.WriteAllText(Path.Combine(_state, "printers", Printer), "driver=" + Model + "\n");
            // Both variables are process-wide, so each new test instance overwrites them.
            Environment.SetEnvironmentVariable("WINSPOOL_STATE", _state);
            Environment.SetEnvironmentVariable("SAM_STATE", Path.Combine(_state, "sam"));
        }

        public void Dispose()
        {
            // The card goes before the window and the folder; RemoveCard returns only after the
            // reader stops reporting it.
            RemoveCard();
            if (_window != null)
                _window.Dispose();
            Directory.Delete(_state, true);
        }

        static PrinterProperties Props()
        {
            PrinterProperties props = NewProperties(Printer);
            // All five encoder flags are switched on so the pages offer every kind of encoder.
            props.DeviceConfig.MagneticEncoder = props.DeviceConfig.ContactEncoder = props.DeviceConfig.MifareEncoder =
                props.DeviceConfig.iClassEncoder = props.DeviceConfig.ProximityEncoder = true;
            return props;
        }

        // The window on the printer's settings, with the page its ribbon button opens.
        T Open<T>(string button, PrinterProperties props)
        {
            // Kept in _window so Dispose closes it even when the test fails.
            _window = new MainForm(props);
            _window.Show();
            Click(_window, button);
            // Returns the page the click made current, read from the window's _currentPage field.
            return Field<T>(_window, "_currentPage");
        }

        // A link's OpenLink handler, as the link raises it.
        static void Link(object page, string handler)
        {
            try
            {
                // Handlers are private instance methods taking a sender and event args; both are
                // passed null.
                page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, null });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception so the test reports it instead of the
                // reflection wrapper.
                throw e.InnerException;
            }
        }

        static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls for up to 20 seconds, pumping the message loop so work posted to the UI thread
            // can finish between checks.
            while (!condition() && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            // A final check after the timeout turns a wait that never came true into a failed
            // assertion.
            Assert.True(condition());
        }

        string Device(string key)
        {
            // Later lines win for the same key. With lines card=mag then card=none, Device("card")
            // returns "none"; a key with no line gives null.
            string line = File.ReadAllLines(Path.Combine(_state, "queues", Printer, "device")).LastOrDefault(l => l.StartsWith(key + "="));
            return line == null ? null : line.Substring(key.Length + 1);
        }

        static string Reader()
        {
            // Takes the first reader listed; the tests expect only the virtual one.
            return (string)new PC_SC_Contact_Card(Printer).getReaderList()[0];
        }

        static bool CardPresent()
        {
            using (SmartCardResMgr resMgr = new SmartCardResMgr())
            {
                resMgr.EstablishContext(SCardContextScope.System);
                SCStateInfo state = new SCStateInfo { sReaderName = Reader() };
                try
                {
                    // Zero timeout, so the call returns at once; an exception from it is taken as
                    // no card.
                    resMgr.GetStatusChange(0, ref state);
                    return true;
                }
                catch (SmartCardException)
                {
                    return false;
                }
            }
        }

        // Puts a card of stubs/vcard into the virtual reader.
        void InsertCard(params string[] kind)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test binary folder until it reaches the folder holding
            // stubs/vcard/vcard.py.
            while (!File.Exists(Path.Combine(dir, "stubs", "vcard", "vcard.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            _card = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "\"" + Path.Combine(dir, "stubs", "vcard", "vcard.py") + "\" " + string.Join(" ", kind)) { UseShellExecute = false });
            // Returns only once the reader reports the card, so no test races the script's
            // start-up.
            WaitFor(CardPresent);
        }

        void RemoveCard()
        {
            if (_card == null)
                return;
            // The process may already have ended, so Kill is tried only while it runs.
            if (!_card.HasExited)
                _card.Kill();
            _card.WaitForExit(5000);
            _card = null;
            // Waits for the reader to drop the card so the next test starts with an empty reader.
            WaitFor(() => !CardPresent());
        }

        // An ISO track as the stripe holds it (hex, first bit in the high bit): blank lead-in, then
        // start sentinel, data, end sentinel and the LRC (XOR of all of them), each character its
        // data bits, least significant first, and an odd parity bit.
        static string Iso(string text, int bits, char zero, char start, char end)
        {
            // Each character becomes its offset from zero. For track 2 (zero '0') ';' is 11 and
            // '?' is 15; for track 1 (zero ' ') '%' is 5.
            List<int> values = (start + text + end).Select(c => c - zero).ToList();
            // The LRC is the XOR of every value, both sentinels included, appended as one more
            // character.
            values.Add(values.Aggregate(0, (a, b) => a ^ b));
            // Twelve false bits form the blank lead-in ahead of the start sentinel.
            List<bool> stream = new List<bool>(new bool[12]);
            foreach (int value in values)
            {
                int ones = 0;
                for (int i = 0; i < bits; i++)
                {
                    bool bit = ((value >> i) & 1) == 1;
                    stream.Add(bit);
                    ones += bit ? 1 : 0;
                }
                // Parity is true when the data bits hold an even number of ones, so every
                // character ends with an odd count. For example, ';' on 4 bits is 1011, written
                // 1,1,0,1 with parity 0.
                stream.Add(ones % 2 == 0);
            }
            // Zero bits pad the stream to whole bytes.
            while (stream.Count % 8 != 0)
                stream.Add(false);
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < stream.Count; i += 8)
                hex.Append(stream.Skip(i).Take(8).Aggregate(0, (b, bit) => (b << 1) | (bit ? 1 : 0)).ToString("X2"));
            return hex.ToString();
        }

        [Fact]
        public void MagTestSampleDataFollowsTheTrackModes()
        {
            PrinterProperties props = Props();
            MagTest page = Open<MagTest>("barButtonItem_testMagEncoder", props);
            // The default track modes give the ISO sample strings and sentinels.
            Field<SimpleButton>(page, "btn_generateSampleData").PerformClick();
            Assert.Equal("ABC123 TRACK ONE SAMPLE DATA", Field<TextEdit>(page, "txt_track1").Text);
            Assert.Equal("1234567890123456", Field<TextEdit>(page, "txt_track2").Text);
            Assert.Equal("%", Field<TextEdit>(page, "txt_startSentinelTrack1").Text);

            // The page was opened on this same props object, so the next click sees the new modes.
            // Custom leaves track 1 empty, Raw gives digits only, and JIS gives its own sample.
            Assert.True(props.RipConfig.SetPropValue(RipProps.MAG_TRACK1_ENCODE, "Custom"));
            Assert.True(props.RipConfig.SetPropValue(RipProps.MAG_TRACK2_ENCODE, "Raw"));
            Assert.True(props.RipConfig.SetPropValue(RipProps.MAG_TRACK3_ENCODE, "JIS"));
            Field<SimpleButton>(page, "btn_generateSampleData").PerformClick();
            Assert.Equal("", Field<TextEdit>(page, "txt_track1").Text);
            Assert.Equal("0123456789", Field<TextEdit>(page, "txt_track2").Text);
            Assert.Equal("JIS II SAMPLE DATA 12345", Field<TextEdit>(page, "txt_track3").Text);
        }

        [Fact]
        public void MagTestEncodeAsksForDataWhileEveryTrackIsEmpty()
        {
            MagTest page = Open<MagTest>("barButtonItem_testMagEncoder", Props());
            foreach (string track in new[] { "txt_track1", "txt_track2", "txt_track3" })
                Field<TextEdit>(page, track).Text = "";

            // The message is answered as it opens; nothing is printed.
            List<string> asked = new List<string>();
            Answering(dialog => { asked.Add(dialog.Text); dialog.Close(); }, () => Field<SimpleButton>(page, "btn_encode").PerformClick());
            // Exactly one message opened, with this caption.
            Assert.Equal(new[] { "No Encoding Data" }, asked);
            // No magnetic command was built for track 1, so nothing went to the printer.
            Assert.Null(Field<MagneticEncoding>(page, "_magEncoding").Track1.MagCommand);
        }

        [Fact]
        public void MagTestFeedsReadsAndDecodesTheCardThenEjects()
        {
            // Reply for the read: track 1 in 6-bit coding with % and ?, track 2 in 4-bit coding
            // with ; and ?, and an empty third track.
            File.WriteAllText(Path.Combine(_state, "queues", Printer, "device"), "mag=" +
                Iso("B4111^TEST/CARD^2512", 6, ' ', '%', '?') + "," + Iso("4111=2512", 4, '0', ';', '?') + ",\n");
            MagTest page = Open<MagTest>("barButtonItem_testMagEncoder", Props());
            Field<SimpleButton>(page, "button_feedCard").PerformClick();
            // Feeding leaves the card at the magnetic station, as the device file records.
            Assert.Equal("mag", Device("card"));
            Field<SimpleButton>(page, "btn_readMag").PerformClick();
            // One line per track; the empty third track reads "No data available".
            Assert.Equal("B4111^TEST/CARD^2512\n4111=2512\nNo data available", Field<Control>(page, "richEdit_trackData").Text);
            Field<SimpleButton>(page, "button_eject").PerformClick();
            Assert.Equal("none", Device("card"));
        }

        [Fact]
        public void ChipTestListsTheReaderAndRunsACardTest()
        {
            // The card goes in first, so the reader already holds it when the page opens.
            InsertCard("mifare");
            ChipTest page = Open<ChipTest>("barButtonItem_testSmartCard", Props());
            ComboBoxEdit readers = Field<ComboBoxEdit>(page, "cmb_ports");
            // The reader box selects the one listed reader.
            Assert.Equal(Reader(), readers.EditValue);
            Field<CheckEdit>(page, "rad_mifare").Checked = true;
            Assert.Equal("Read Test", Field<ComboBoxEdit>(page, "cmb_commands").EditValue);
            // Execute runs the test asynchronously and its results arrive in mem_results, hence
            // the wait.
            Link(page, "hyp_execute_OpenLink");
            MemoEdit results = Field<MemoEdit>(page, "mem_results");
            WaitFor(() => results.Text.Contains("Test complete."));
            Assert.Contains("Running MIFARE test: Read Test", results.Text);
            Assert.Contains("Card name identifier: 00 01 Mifare Standard 1K", results.Text);
            Assert.Contains("About to verify pattern 2...\r\nSucceeded.", results.Text);
        }

        [Theory]
        [InlineData("memo", "Overall test succeeded.")]
        [InlineData("iclass", "(iClass)PicoPass 16Ks")]
        [InlineData("mifare --keys-changed", "The default keys of this card have been changed.\r\nFailed.")]
        [InlineData(null, "No card detected.")]
        public void TheReadTestFollowsTheCardsAtr(string card, string expected)
        {
            if (card != null)
                InsertCard(card.Split(' '));
            // The encoder class is used directly, without a window, and reports through its event.
            PCSC encoder = new PCSC(Printer, Reader(), SmartCardType.Contact);
            List<string> messages = new List<string>();
            // The event may fire on another thread, so the list is locked.
            encoder.SmartCardResponseReceived += (s, e) => { lock (messages) messages.Add(e.Message); };
            // Bounded to 20 seconds so a hung test fails instead of blocking.
            Assert.True(encoder.RunTestAsync(encoder.SmartCardTests.First(t => t.TestName == "Read Test")).Wait(20000));
            string text = string.Join("\r\n", messages);
            Assert.Contains(expected, text);
            // Only the memory and iClass cards report Succeeded; MIFARE with changed keys and an
            // empty reader must not.
            Assert.Equal(card == "memo" || card == "iclass", text.Contains("Succeeded."));
        }

        [Fact]
        public void ChipTestDocksTheCardAtEachEncoderAndEjects()
        {
            ChipTest page = Open<ChipTest>("barButtonItem_testSmartCard", Props());
            Field<CheckEdit>(page, "rad_contactSmartCard").Checked = true;
            // No card is inserted here; docking only moves the card in the device, which records
            // it as its card state.
            Link(page, "hyp_dock_OpenLink");
            Assert.Equal("smartcard", Device("card"));
            Field<CheckEdit>(page, "rad_DesFire").Checked = true;
            Link(page, "hyp_dock_OpenLink");
            // With DesFire selected, the card docks at the contactless station instead.
            Assert.Equal("contactless", Device("card"));
            Link(page, "hyp_eject_OpenLink");
            Assert.Equal("none", Device("card"));
        }

        [Fact]
        public void ChipTestUpgradesTheSamAndLoadsItsTechnologies()
        {
            // The SAM file is named after the reader, with every character other than a letter or
            // digit replaced by '_'.
            string sam = Path.Combine(_state, "sam", new string(Reader().Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray()) + ".sam");
            // An old version, so the SAM link offers an upgrade.
            File.WriteAllText(sam, "version=1.0\n");
            ChipTest page = Open<ChipTest>("barButtonItem_testSmartCard", Props());
            Assert.True(Field<HyperLinkEdit>(page, "hyp_SAMVersion").Enabled);

            // The dialogs are answered as they open: upgrade, then load MIFARE.
            List<object> offered = null;
            Answering(dialog =>
            {
                SelectTechnology select = dialog as SelectTechnology;
                if (select != null)
                {
                    // Keeps what the dialog offered before its choice is replaced with MIFARE; the
                    // last such dialog sets the value.
                    offered = select.GetSelectedTechnology;
                    select.GetSelectedTechnology = new List<object> { "MIFARE" };
                }
                // Only the two expected dialog kinds are confirmed here.
                if (select != null || dialog is SamFirmwareUpgradeForm)
                    dialog.DialogResult = DialogResult.OK;
            }, () =>
            {
                Link(page, "hyp_SAMVersion_OpenLink");
                // The upgrade wrote the new version and the chosen technology into the SAM file.
                Assert.Equal(new[] { "version=2.1", "technologies=MIFARE" }, File.ReadAllLines(sam));
                Link(page, "hyp_SAMVersion_OpenLink");
                // A second click finds nothing newer, and its report arrives asynchronously.
                WaitFor(() => Field<MemoEdit>(page, "mem_results").Text.Contains("The SAM firmware is up to date."));
                Link(page, "chkViewIntalledTech_OpenLink");
            });
            // The last technology dialog offered only MIFARE, the one technology loaded.
            Assert.Equal(new object[] { "MIFARE" }, offered);

            // The SAM now reads MIFARE cards and tells its version.
            InsertCard("mifare");
            // MIFARE now goes through a SAM that holds that technology.
            PCSC encoder = new PCSC(Printer, Reader(), SmartCardType.MIFARE);
            List<string> messages = new List<string>();
            encoder.SmartCardResponseReceived += (s, e) => { lock (messages) messages.Add(e.Message); };
            foreach (string test in new[] { "SAM Reader Test", "SAM Version" })
                Assert.True(encoder.RunTestAsync(encoder.SmartCardTests.First(t => t.TestName == test)).Wait(20000));
            // One message per test, in the order the tests ran.
            Assert.Equal(new[] { "CSN: 04A22B6C", "SAM Version: 2.1" }, messages);
        }
    }
}
