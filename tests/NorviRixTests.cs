/*
 * Exercises the status monitor against a temp spool folder named by WINSPOOL_STATE and against
 * Mono's local event log. The constructor creates that folder and copies the shipped
 * statusMonitor.xml, changing its value="4000" attributes to 200. Helpers add printer, job and
 * device files, load Program's private static AppConfig, and start a TaskTrayApplication whose
 * teardown goes into _cleanup for Dispose to run. Private fields and methods are reached by
 * reflection. WaitFor keeps the message loop running while pollers and watchers on other threads
 * raise events. The numbered tests follow the monitor's features; the last region checks config
 * lookups, the spool queue watcher, DeviceStatus diffs and PrinterPort parsing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorviRix;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The status monitor NorviRix on the spooler stand-in (WINSPOOL_STATE, a temp folder filled
    /// here) and Mono's local event log, with a copy of the shipped statusMonitor.xml.
    /// </summary>
    [Collection("Spooler")]
    public class NorviRixTests : IDisposable
    {
        /// <summary>
        /// Must match the driver line that AddPrinter writes by default; printers with another
        /// driver are left out of this model's list, as N2 shows.
        /// </summary>
        const string Model = "Norvi CX1 Card Printer";
        const string Printer = "Card Printer 1";
        /// <summary>
        /// Named by process id rather than a Guid, because the static constructor sets it once and
        /// every test in the process shares the same log.
        /// </summary>
        static readonly string LogFolder = Path.Combine(Path.GetTempPath(), "norvirix-tests-log-" + Process.GetCurrentProcess().Id);

        readonly string _dir = Path.Combine(Path.GetTempPath(), "norvirix-tests-" + Guid.NewGuid().ToString("N"));
        readonly string _config;
        /// <summary>
        /// Dispose runs these in the order they were added, before the temp folder is deleted, so
        /// threads and windows stop before their files disappear.
        /// </summary>
        readonly List<Action> _cleanup = new List<Action>();

        /// <summary>
        /// Runs once, before the first test of the class, so the event log location and the event
        /// source exist for every test that logs.
        /// </summary>
        static NorviRixTests()
        {
            // Read once, when Program creates its event log.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + LogFolder);
            // Main creates the event source and names it in Program's event log.
            RunMain("-h");
        }

        public NorviRixTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "spool", "printers"));
            Environment.SetEnvironmentVariable("WINSPOOL_STATE", Path.Combine(_dir, "spool"));
            _config = Path.Combine(_dir, "statusMonitor.xml");
            // Reads the shipped file from beside the test assembly and leaves it unchanged; only
            // the copy in _dir is edited.
            string xml = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(NorviRixTests).Assembly.Location), "statusMonitor.xml"));
            File.WriteAllText(_config, xml.Replace("value=\"4000\"", "value=\"200\""));
        }

        public void Dispose()
        {
            _cleanup.ForEach(a => a());
            Directory.Delete(_dir, true);
        }

        #region Helpers

        /// <summary>
        /// A printer is one file under spool/printers. Its driver line decides whether the monitor
        /// counts it as Model's.
        /// </summary>
        void AddPrinter(string name, string driver = Model)
        {
            File.WriteAllText(Path.Combine(_dir, "spool", "printers", name), "driver=" + driver + "\n");
        }

        /// <summary>
        /// One file per job, named by its id. For example, id 3 is written as document Badge 3,
        /// which N11 reads back as JobId 3u with that document and user.
        /// </summary>
        void AddJob(string printer, int id, string user)
        {
            string jobs = Path.Combine(_dir, "spool", "queues", printer, "jobs");
            Directory.CreateDirectory(jobs);
            File.WriteAllText(Path.Combine(jobs, id.ToString()), "document=Badge " + id + "\nuser=" + user + "\n");
        }

        /// <summary>
        /// The device file holds the replies PrinterPort parses. An error line is
        /// error,severity,user,job, so 101,4,user,5 becomes error 101, severity 4, that user and
        /// job 5. Other lines such as online and ribbon appear in later tests.
        /// </summary>
        void SetDevice(string printer, string text)
        {
            string queue = Path.Combine(_dir, "spool", "queues", printer);
            Directory.CreateDirectory(queue);
            File.WriteAllText(Path.Combine(queue, "device"), text);
        }

        // Program's own configuration, which the tray menu and the window save.
        AppConfig LoadConfig(params string[] printers)
        {
            // m_appConfig is Program's private static config, the object the tray menu and the
            // window save, so this helper prepares that object rather than a new one.
            var cfg = (AppConfig)typeof(Program).GetField("m_appConfig", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            cfg.Initialize(_config);
            foreach (string p in printers)
                cfg.AddPrinterInstance(Model, p);
            // Written out so that a fresh AppConfig reading _config, as the tests do to check what
            // was saved, starts from these printers.
            cfg.FlushToFile();
            return cfg;
        }

        /// <summary>
        /// Each tray app registers its teardown straight away, so Dispose disposes its instance
        /// manager, closes its alert forms, and disposes its main form and icon even when the test
        /// fails.
        /// </summary>
        TaskTrayApplication StartTray(AppConfig cfg)
        {
            var app = new TaskTrayApplication(cfg);
            _cleanup.Add(() =>
            {
                ((PrinterInstancesInstanceManager)Field(app, "m_printerInstancesInstanceManager")).Dispose();
                ((AlertUserControl)Field(app, "m_alertControl")).AlertFormList.ForEach(f => f.Close());
                ((MainForm)Field(app, "m_mainForm")).Dispose();
                // The icon is hidden before the NotifyIcon itself is disposed.
                app.HideNotifyIcon();
                ((NotifyIcon)Field(app, "m_notifyIcon")).Dispose();
            });
            return app;
        }

        /// <summary>
        /// Reads a private instance field by its exact name. A renamed field gives a null
        /// FieldInfo, and the call then throws NullReferenceException.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// GetMethod is given no parameter types, so it throws AmbiguousMatchException if the name
        /// is overloaded. Exceptions thrown inside arrive wrapped in TargetInvocationException.
        /// </summary>
        static object Invoke(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Main is private and static. Its console output is captured by swapping Console.Out, and
        /// the finally block restores the old writer even when Main throws.
        /// </summary>
        static string RunMain(params string[] args)
        {
            var output = new StringWriter();
            TextWriter stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                // args is wrapped in an object[] so that the whole string array becomes Main's
                // single argument.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return output.ToString();
        }

        /// <summary>
        /// Unlike HdpTests.WaitFor, this fails inside the loop as soon as the time is up, and
        /// sleeps 100 ms between checks, so 10 seconds allows about 100 checks.
        /// </summary>
        static void WaitFor(Func<bool> condition, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        #endregion

        #region One test per job

        [Fact]
        public void N1_CommandLine_HelpAndMissingConfig()
        {
            string help = RunMain("-h");
            Assert.Contains("-c, --configFile=VALUE", help);
            Assert.Contains("-e, --emulationMode", help);
            Assert.DoesNotContain("-s", help);
            // With no arguments Main prints a Must specify message. With -c but no value, the
            // option parser's own message is printed.
            Assert.Contains("Must specify", RunMain());
            Assert.Contains("Missing required value for option '-c'", RunMain("-c"));
        }

        [Fact]
        public void N2_Startup_SyncsConfigWithInstalledPrinters()
        {
            // Gone Printer is in the config but has no printer file, so startup must drop it.
            AppConfig cfg = LoadConfig("Gone Printer");
            PrinterConfig model = cfg.GetModelConfig(Model);
            // LogWarning is turned off at model level before startup. The saved printer entry then
            // has it off while LogError stays on, showing that the new entry took the model's
            // flags.
            model.LogWarning = false;
            cfg.SetModelConfig(model);
            AddPrinter(Printer);
            // A printer with another driver, which must not be added to Model's list.
            AddPrinter("Office Laser", "Other Model");

            // Starting the tray syncs and saves the config; the result is read back below with a
            // fresh AppConfig from the file.
            StartTray(cfg);

            var saved = new AppConfig();
            saved.Initialize(_config);
            Assert.Equal(new[] { Printer }, saved.GetPrinterInstancesOfThisModel(Model));
            Assert.False(saved.GetPrinterConfig(Printer).LogWarning);
            Assert.True(saved.GetPrinterConfig(Printer).LogError);
        }

        [Fact]
        public void N3_PrinterAddedAndDeletedWhileRunning_UpdatesConfig()
        {
            AddPrinter(Printer);
            AppConfig cfg = LoadConfig(Printer);
            StartTray(cfg);

            // Added while the app runs; the printer watcher has to pick it up within 10 seconds.
            AddPrinter("Card Printer 2");
            WaitFor(() => cfg.FindPrinterInstance(Model, "Card Printer 2"), 10);

            File.Delete(Path.Combine(_dir, "spool", "printers", "Card Printer 2"));
            WaitFor(() => !cfg.FindPrinterInstance(Model, "Card Printer 2"), 10);
            // Deleting the second printer must leave the first one in the config.
            Assert.True(cfg.FindPrinterInstance(Model, Printer));
        }

        [Fact]
        public void N3_PolledPrinterChangedToAnotherDriver_StopsPolling()
        {
            AddPrinter(Printer);
            SetDevice(Printer, "status=29\n");
            AppConfig cfg = LoadConfig(Printer);
            var jobs = (PrinterInstancesJobManager)Field(StartTray(cfg), "m_printerInstancesJobManager");
            int polled = 0;
            // polled counts status events. Statuses only start once a job is spooled, as N4 also
            // shows.
            jobs.OnGenericInstanceGlobalStatusChangedEvent += (s, e) => polled++;
            AddJob(Printer, 5, "alice");
            WaitFor(() => polled > 0, 15);

            // A poll after the printer left the config would end the process.
            AddPrinter(Printer, "Other Model");
            WaitFor(() => !cfg.FindPrinterInstance(Model, Printer), 10);
            // The poller list is keyed by printer name and must no longer hold this printer.
            Assert.False(((SortedList<string, PrinterInstanceStatusPoller>)Field(jobs, "m_printerInstancesStatusPollerList")).ContainsKey(Printer));
        }

        [Fact]
        public void N4_N5_SpooledJob_PollsDeviceStatusAndErrors()
        {
            AddPrinter(Printer);
            SetDevice(Printer, "status=29\nerror=101,4,alice,5\n");
            AppConfig cfg = LoadConfig(Printer);
            // The instance manager runs without the tray, so events are taken straight from its
            // job manager.
            var manager = new PrinterInstancesInstanceManager(cfg);
            _cleanup.Add(manager.Dispose);
            Assert.True(manager.Initialize());
            var statuses = new List<int>();
            var errors = new List<GenericInstancePrinterErrorListEventArgs>();
            // The handlers run on polling threads, so both lists are only touched under their own
            // lock.
            manager.PrinterInstancesJobManager.OnGenericInstanceGlobalStatusChangedEvent += (s, e) => { lock (statuses) statuses.Add(e.PrinterStatus); };
            manager.PrinterInstancesJobManager.OnGenericInstancePrinterErrorListEvent += (s, e) => { lock (errors) errors.Add(e); };

            Thread.Sleep(1000);
            // No status is reported within a second while the queue is empty.
            lock (statuses) Assert.Empty(statuses);

            AddJob(Printer, 5, "alice");
            WaitFor(() => { lock (errors) return errors.Count > 0; }, 15);
            // The status 29 in the device file is reported exactly once.
            lock (statuses) Assert.Equal(new[] { 29 }, statuses);
            var error = errors[0];
            Assert.Equal(GenericInstancePrinterErrorListEventArgs.GenericInstancePrinterErrorListEventType.eAddPrintError, error.PrinterErrorListEvent);
            Assert.Equal(new object[] { Printer, 101, 4, "alice", 5 }, new object[] { error.PrinterName, error.DeviceID, error.Severity, error.UserID, error.JobNumber });
        }

        [Fact]
        public void N6_StatusAndError_LoggedAlertedFlashed_Status62EmptiesQueue()
        {
            AddPrinter(Printer);
            AddJob(Printer, 7, "bob");
            // Two jobs, so that emptying the queue on status 62 is shown for more than one.
            AddJob(Printer, 8, "bob");
            TaskTrayApplication app = StartTray(LoadConfig(Printer));
            var alerts = (AlertUserControl)Field(app, "m_alertControl");
            var iconTimer = (System.Timers.Timer)Field(app, "m_iconTimer");

            // The public handler is called directly on the test thread with a null sender. Status
            // 62 must empty the queue, log the cancelled event, open one alert and start the icon
            // timer.
            app.GenericInstanceGlobalStatusChangedEventHandler(null, new GenericInstanceGlobalStatusChangedEventArgs(Printer, 62));
            Assert.Empty(TaskTrayApplication.GetJobs(Printer));
            Assert.Contains(Program.GetSystemEvents(Printer), i => i.DeviceID == 62 && i.Description == "The print jobs were cancelled.");
            Assert.Single(alerts.AlertFormList);
            Assert.True(iconTimer.Enabled);

            var added = new GenericInstancePrinterErrorListEventArgs(Printer, GenericInstancePrinterErrorListEventArgs.GenericInstancePrinterErrorListEventType.eAddPrintError, 7, "bob", 102, 6);
            // The private error handler is reached through Invoke. The added error 102 opens a
            // second alert and is logged at Error level.
            Invoke(app, "GenericInstancePrinterErrorListEventHandler", null, added);
            Assert.Equal(2, alerts.AlertFormList.Count);
            Assert.Contains(Program.GetSystemEvents(Printer), i => i.DeviceID == 102 && i.Level == LogItem.PrinterLogEntryType.Error);

            var deleted = new GenericInstancePrinterErrorListEventArgs(Printer, GenericInstancePrinterErrorListEventArgs.GenericInstancePrinterErrorListEventType.eDeletePrintError, 7, "bob", 102, 6);
            // The delete event for the same job, user and codes removes that error's alert and
            // leaves the status alert.
            Invoke(app, "GenericInstancePrinterErrorListEventHandler", null, deleted);
            Assert.Single(alerts.AlertFormList);

            // Ready closes the printer's alerts and stops the flashing.
            app.GenericInstanceGlobalStatusChangedEventHandler(null, new GenericInstanceGlobalStatusChangedEventArgs(Printer, 32));
            Assert.Empty(alerts.AlertFormList);
            Assert.False(iconTimer.Enabled);
        }

        [Fact]
        public void N7_TrayMenu_TogglesAreSaved()
        {
            AddPrinter(Printer);
            TaskTrayApplication app = StartTray(LoadConfig(Printer));
            var icon = (NotifyIcon)Field(app, "m_notifyIcon");
            // The context menu is read only after the popup handler has run.
            Invoke(app, "notifyIcon_contextPopup", null, EventArgs.Empty);
            var items = icon.ContextMenu.MenuItems.Cast<MenuItem>().ToList();
            Assert.Equal(new[] { "NorviRix Status Monitor", "-", "Enable desktop alerts", "Enable icon alerts", "Launch at logon", "Configuration...", "Quit status monitor" },
                items.Select(i => i.Text));

            // items[2] is Enable desktop alerts. One click turns AlertMsgEnable off and saves it,
            // while AlertFlashIcon stays on.
            items[2].PerformClick();
            var saved = new AppConfig();
            saved.Initialize(_config);
            Assert.False(saved.AlertMsgEnable);
            Assert.True(saved.AlertFlashIcon);
        }

        [Fact]
        public void N8_AlertButtons_OpenActiveJobsAndSystemLog()
        {
            AddPrinter(Printer);
            TaskTrayApplication app = StartTray(LoadConfig(Printer));
            var mainForm = (MainForm)Field(app, "m_mainForm");
            // Status 29 opens one alert whose Tag carries the printer name.
            app.GenericInstanceGlobalStatusChangedEventHandler(null, new GenericInstanceGlobalStatusChangedEventArgs(Printer, 29));
            var alerts = (AlertUserControl)Field(app, "m_alertControl");
            Form alert = alerts.AlertFormList.Single();
            Assert.Equal(Printer, ((DesktopMessageParameters)alert.Tag).PrinterName);

            // Buttons are found by their text. Active jobs shows the main form with its Active
            // Jobs tab selected.
            alert.Controls.OfType<Button>().Single(b => b.Text == "Active jobs").PerformClick();
            Assert.True(mainForm.Visible);
            var tabs = mainForm.Controls.OfType<TabControl>().Single();
            Assert.Equal("Active Jobs", tabs.SelectedTab.Text);

            // The same alert's other button switches that form to the System Log tab.
            alert.Controls.OfType<Button>().Single(b => b.Text == "System log").PerformClick();
            Assert.Equal("System Log", tabs.SelectedTab.Text);
        }

        [Fact]
        public void N9_PrinterFlags_LocalizedInGrid_Saved()
        {
            AppConfig cfg = LoadConfig(Printer);
            PrinterConfig pc = cfg.GetPrinterConfig(Printer);
            // TypeDescriptor returns the display name, category and description that a property
            // grid would show, here as English text.
            PropertyDescriptor logError = TypeDescriptor.GetProperties(pc)["LogError"];
            Assert.Equal("Log errors", logError.DisplayName);
            Assert.Equal("Event log", logError.Category);
            Assert.Equal("Write the printer's error events to the system log.", logError.Description);
            // Filtering on BrowsableAttribute.Yes leaves PrinterName out, so a grid does not list
            // it.
            Assert.Null(TypeDescriptor.GetProperties(pc, new Attribute[] { BrowsableAttribute.Yes })["PrinterName"]);

            logError.SetValue(pc, false);
            Assert.True(cfg.SetPrinterConfig(pc));
            // The change reaches the file only after SetPrinterConfig and FlushToFile. AlertError,
            // which is not touched, stays on.
            cfg.FlushToFile();

            var saved = new AppConfig();
            saved.Initialize(_config);
            Assert.False(saved.GetPrinterConfig(Printer).LogError);
            Assert.True(saved.GetPrinterConfig(Printer).AlertError);
        }

        [Fact]
        public void N10_SystemLog_ListedPerPrinter()
        {
            RunMain("-h");
            // Two printers write to the same log. GetSystemEvents filters by printer name, and an
            // empty name returns at least both entries.
            Program.LogSystemEvent("Log Printer A", 29, "Status29", EventLogEntryType.Warning, LogEventConfig.CategoryType.eStatus);
            Program.LogSystemEvent("Log Printer B", 101, "ribbonLow", EventLogEntryType.Warning, LogEventConfig.CategoryType.eError);

            LogItem item = Program.GetSystemEvents("Log Printer A").Single();
            // The string id Status29 is turned into the description and cause text shown in the
            // log.
            Assert.Equal(new object[] { 29, LogItem.PrinterLogEntryType.Warning, "The printer reports status 29." },
                new object[] { item.DeviceID, item.Level, item.Description });
            Assert.Equal("The printer stopped to wait for the operator.", item.Cause);
            Assert.True(Program.GetSystemEvents("").Count >= 2);
        }

        [Fact]
        public void N11_ActiveJobsOfAPrinter()
        {
            AddPrinter(Printer);
            AddJob(Printer, 3, "carol");
            // GetJobs is static and works without a running tray. JobId is unsigned, hence the 3u.
            var job = TaskTrayApplication.GetJobs(Printer).Single();
            Assert.Equal(new object[] { 3u, "Badge 3", "carol" }, new object[] { job.JobId, job.pDocument, job.pUserName });
            Assert.Empty(TaskTrayApplication.GetJobs("No Such Printer"));
        }

        [Fact]
        public void N12_EmulationMode_EmulatorsRaiseStatusEvents()
        {
            AddPrinter(Printer);
            AppConfig cfg = LoadConfig(Printer);
            // Set on the config object before the manager that reads it is built.
            cfg.EmulationMode = true;
            var manager = new PrinterInstancesInstanceManager(cfg);
            _cleanup.Add(manager.Dispose);
            Assert.True(manager.Initialize());
            int status = -1;
            manager.PrinterInstancesJobManager.OnGenericInstanceGlobalStatusChangedEvent += (s, e) => status = e.PrinterStatus;

            // No job is spooled and the stand-in device is never asked: the emulators report.
            WaitFor(() => status != -1, 45);
            // Any one of these six statuses passes.
            Assert.Contains(status, new[] { 29, 31, 32, 35, 39, 65 });
            Assert.False(File.Exists(Path.Combine(_dir, "spool", "queues", Printer, "device")));
        }

        #endregion

        #region Rules the jobs rest on

        [Fact]
        public void Config_EventLookupByDeviceIdAndCategory()
        {
            AppConfig cfg = LoadConfig(Printer);
            // Id 62 is found among status events and 110 among error events. Each lookup returns
            // null when the id belongs to the other category or the printer is unknown.
            LogEventConfig cancelled = cfg.GetStatusLogConfig(Printer, 62);
            Assert.Equal(new object[] { "JobsCancelled", LogEventConfig.CategoryType.eStatus, EventLogEntryType.Error },
                new object[] { cancelled.StringID, cancelled.Category, cancelled.EventType });
            LogEventConfig password = cfg.GetErrorLogConfig(Printer, 110);
            Assert.Equal(new object[] { "PasswordRequired", LogEventConfig.CategoryType.ePassword, EventLogEntryType.Information },
                new object[] { password.StringID, password.Category, password.EventType });
            Assert.Null(cfg.GetErrorLogConfig(Printer, 62));
            Assert.Null(cfg.GetStatusLogConfig(Printer, 101));
            Assert.Null(cfg.GetStatusLogConfig("Unknown Printer", 62));
            Assert.True(cfg.IsThisStatusCategory(Printer, 29));
            Assert.False(cfg.IsThisStatusCategory(Printer, 101));
            // Maps a printer back to the model it was added under in LoadConfig.
            Assert.Equal(Model, cfg.GetModelFromPrinter(Printer));
        }

        [Fact]
        public void SpoolQueueMonitor_CallbackAfterUnregister_WaitsNoMore()
        {
            AddPrinter(Printer);
            // Cleanup stops the monitoring with an argument of 0 and then ends the polling.
            var monitor = new PrinterInstanceSpoolQueueEventMonitor(Printer);
            _cleanup.Add(() => { monitor.StopMonitoringForPrinterDeleteAndSpoolQueueEvents(0); monitor.TerminatePolling(); });
            Assert.True(monitor.StartMonitoringForPrinterDeleteAndSpoolQueueEvents());
            Assert.True(monitor.ActiveThreadSpoolQueue);

            // A callback already on its way when the wait was unregistered finds no change handle.
            monitor.UnregisterSpoolQueueEvents();
            // Called with a null state and false. The field check afterwards shows the handle is
            // still null after the late callback.
            Invoke(monitor, "SpoolQueueEventsNotifyCallback", null, false);
            Assert.Null(Field(monitor, "m_waitHandleSpoolQueue"));
        }

        [Fact]
        public void DeviceStatus_ReportsOnlyDifferences()
        {
            // Each Update call compares the new list with the previous one and rebuilds the change
            // lists. Status 32 twice gives one change and then none; job 1 going from 2 to 3 is
            // changed, not added; an empty list then reports job 1 as deleted. Errors are diffed
            // in the same way.
            var ds = new DeviceStatus();
            ds.UpdateGlobalStatusList(new List<GlobalStatus> { new GlobalStatus(32) });
            Assert.Equal(32, ds.GlobalStatusHasChangedList.Single().DeviceId);
            ds.UpdateGlobalStatusList(new List<GlobalStatus> { new GlobalStatus(32) });
            Assert.Empty(ds.GlobalStatusHasChangedList);

            ds.UpdateJobAddedDeletedAndChangedLists(new List<JobStatus> { new JobStatus(1, "u", 2) });
            Assert.Single(ds.JobHasBeenAddedList);
            ds.UpdateJobAddedDeletedAndChangedLists(new List<JobStatus> { new JobStatus(1, "u", 3) });
            Assert.Empty(ds.JobHasBeenAddedList);
            Assert.Equal(3, ds.JobStatusHasChangedList.Single().Status);
            ds.UpdateJobAddedDeletedAndChangedLists(new List<JobStatus>());
            Assert.Equal(1, ds.JobHasBeenDeletedList.Single().JobNumber);

            ds.UpdateErrorAddedAndDeletedLists(new List<PrintError> { new PrintError(5, "a", 101, 4) });
            Assert.Single(ds.ErrorHasBeenAddedList);
            ds.UpdateErrorAddedAndDeletedLists(new List<PrintError> { new PrintError(5, "a", 101, 4) });
            Assert.Empty(ds.ErrorHasBeenAddedList);
            Assert.Empty(ds.PrintErrorHasChangedList);
            ds.UpdateErrorAddedAndDeletedLists(new List<PrintError>());
            Assert.Equal(101, ds.ErrorHasBeenDeletedList.Single().Error);
        }

        [Fact]
        public void PrinterPort_ParsesJobAndErrorReplies_NoReplyIsStatus66()
        {
            AddPrinter(Printer);
            AddJob(Printer, 5, "alice");
            AddJob(Printer, 6, "dave");
            // The blank record error=0,0,0,0 is dropped, so a single error comes out.
            SetDevice(Printer, "status=35\nerror=101,4,alice,5\nerror=0,0,0,0\n");
            var port = new PrinterPort(Printer);

            DeviceStatus ds = port.QueryDeviceForStatus();
            Assert.Equal(35, ds.GlobalPrinterStatus);
            Assert.Equal(new[] { "5 alice", "6 dave" }, ds.JobHasBeenAddedList.Select(j => j.JobNumber + " " + j.UserID));
            PrintError error = ds.ErrorHasBeenAddedList.Single();
            Assert.Equal(new object[] { 5, "alice", 101, 4 }, new object[] { error.JobNumber, error.UserID, error.Error, error.Severity });
            // A record of error 0 and severity 0 still names its user in the text field.
            SetDevice(Printer, "status=35\nerror=0,0,dave,6\n");
            Assert.Equal("dave", port.QueryDeviceForStatus().ErrorHasBeenAddedList.Single().UserID);

            // With online=0 and no status line the port reports 66. The previous query is the
            // baseline, so its two jobs and its one error come back as deleted.
            SetDevice(Printer, "online=0\n");
            ds = port.QueryDeviceForStatus();
            Assert.Equal(66, ds.GlobalPrinterStatus);
            Assert.Equal(2, ds.JobHasBeenDeletedList.Count);
            Assert.Single(ds.ErrorHasBeenDeletedList);
        }

        [Fact]
        public void EventStrings_FromResources_SupplyEventsAddReorderNumber()
        {
            AddPrinter(Printer);
            // The first field, RB-2040, is the reorder number appended to the ribbonLow
            // description.
            SetDevice(Printer, "ribbon=RB-2040,0,0,1,0,12\n");
            AppConfig cfg = LoadConfig(Printer);
            string desc, cause, resolve;

            Assert.True(cfg.GetEventString(Printer, "JobsCancelled", out desc, out cause, out resolve));
            Assert.Equal(new[] { "The print jobs were cancelled.", "The printer cancelled printing, and the jobs left in the queue are deleted.", "Send the jobs again once the printer is ready." },
                new[] { desc, cause, resolve });
            Assert.True(cfg.GetEventString(Printer, "ribbonLow", out desc, out cause, out resolve));
            Assert.Equal("The ribbon is running low. (Reorder number:RB-2040)", desc);
            // An unknown id returns false, and all three out strings are left empty.
            Assert.False(cfg.GetEventString(Printer, "NoSuchEvent", out desc, out cause, out resolve));
            Assert.Equal("", desc + cause + resolve);
        }

        #endregion
    }
}
