/*
 * Builds the configuration window in code and moves settings between its controls and AppConfig.
 * On the configuration tab, PrinterConfig objects are edited in a property grid. They are cached
 * per tree node, written back only by Save, and discarded by ReloadConfiguration or a refresh of
 * the printer list. The system log and active jobs tabs reload from Program and
 * TaskTrayApplication when their tab is selected, when their printer box changes, and after every
 * poller event. Poller and thread-pool callbacks reach the controls only through RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NorviRix.Resources;

namespace NorviRix
{
    /// <summary>
    /// The configuration window: per-printer (and per-model) log and alert flags with the
    /// application options, the system log, and the active jobs of a printer. Created on the UI
    /// thread; the event handlers are called on poller threads and marshal onto it.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Shared configuration, read when filling the window and written by SaveConfiguration.
        /// </summary>
        private AppConfig m_appConfig;

        private TabControl m_tabs = new TabControl();
        private TabPage m_pageConfig = new TabPage();
        private TabPage m_pageSysLog = new TabPage();
        private TabPage m_pageJobs = new TabPage();
        private ToolStripStatusLabel m_status = new ToolStripStatusLabel();

        // Configuration page. The configs shown are kept until saved or reloaded, keyed by tree node.
        private TreeView m_printerTree = new TreeView();
        private PropertyGrid m_printerGrid = new PropertyGrid();
        /// <summary>
        /// SaveConfiguration writes back exactly these entries, so printers never selected keep
        /// their stored settings.
        /// </summary>
        private Dictionary<TreeNode, PrinterConfig> m_printerConfigs = new Dictionary<TreeNode, PrinterConfig>();
        private CheckBox m_alertMsgEnable = new CheckBox();
        private CheckBox m_alertFlashIcon = new CheckBox();
        private CheckBox m_launchOnStartup = new CheckBox();
        /// <summary>
        /// The ranges are set in BuildConfigPage. ReloadConfiguration clamps stored values into
        /// them because assigning an out-of-range Value to a NumericUpDown throws.
        /// </summary>
        private NumericUpDown m_alertMsgDuration = new NumericUpDown();
        private NumericUpDown m_alertMsgOpacity = new NumericUpDown();
        private NumericUpDown m_queryInterval = new NumericUpDown();
        private NumericUpDown m_queryTimeout = new NumericUpDown();
        private TextBox m_language = new TextBox();
        private Label m_version = new Label();

        // System log page.
        private ComboBox m_logPrinter = new ComboBox();
        private ListView m_logList = new ListView();

        // Active jobs page.
        private ComboBox m_jobsPrinter = new ComboBox();
        private ListView m_jobList = new ListView();

        /// <summary>
        /// The constructor only lays out controls and reads no settings. ReloadConfiguration or
        /// RefreshPrinterInstancesFromAppConfig fills them.
        /// </summary>
        public MainForm(AppConfig appConfig)
        {
            m_appConfig = appConfig;

            Text = MainFormResource.MainFormText;
            Icon = Properties.Resources.AppIcon;
            ClientSize = new Size(800, 520);
            StartPosition = FormStartPosition.CenterScreen;

            m_pageConfig.Text = MainFormResource.TabConfiguration;
            m_pageSysLog.Text = MainFormResource.TabSystemLog;
            m_pageJobs.Text = MainFormResource.TabActiveJobs;
            m_tabs.TabPages.AddRange(new TabPage[] { m_pageConfig, m_pageSysLog, m_pageJobs });
            m_tabs.Dock = DockStyle.Fill;
            // Switching tabs reloads the newly selected log or jobs list; the configuration tab is
            // left as it is.
            m_tabs.SelectedIndexChanged += (s, e) => RefreshSelectedPage();

            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(m_status);

            BuildConfigPage();
            BuildSysLogPage();
            BuildJobsPage();

            Controls.Add(m_tabs);
            Controls.Add(statusStrip);
        }

        #region Page layout

        private void BuildConfigPage()
        {
            m_printerTree.SetBounds(8, 8, 220, 440);
            m_printerTree.HideSelection = false;
            // Selecting a node puts that node's config into the grid.
            m_printerTree.AfterSelect += (s, e) => ShowPrinterConfig(e.Node);

            m_printerGrid.SetBounds(236, 8, 300, 440);
            m_printerGrid.ToolbarVisible = false;
            m_printerGrid.PropertySort = PropertySort.Categorized;

            var options = new GroupBox();
            options.Text = MainFormResource.ApplicationOptions;
            options.SetBounds(544, 8, 236, 360);
            // Vertical position inside the group box. Each checkbox advances it by 26 pixels and
            // each AddOption row by 28.
            int y = 22;
            foreach (var cb in new[] {
                new KeyValuePair<CheckBox, string>(m_alertMsgEnable, MainFormResource.AlertMsgEnable),
                new KeyValuePair<CheckBox, string>(m_alertFlashIcon, MainFormResource.AlertFlashIcon),
                new KeyValuePair<CheckBox, string>(m_launchOnStartup, MainFormResource.LaunchOnStartup) })
            {
                cb.Key.Text = cb.Value;
                cb.Key.SetBounds(10, y, 216, 22);
                options.Controls.Add(cb.Key);
                y += 26;
            }
            AddOption(options, ref y, MainFormResource.AlertMsgDuration, m_alertMsgDuration, 0, 3600);
            // This 10 to 100 range matches the clamp in AlertUserControl.Opacity.
            AddOption(options, ref y, MainFormResource.AlertMsgOpacity, m_alertMsgOpacity, 10, 100);
            AddOption(options, ref y, MainFormResource.QueryInterval, m_queryInterval, 100, 600000);
            AddOption(options, ref y, MainFormResource.QueryTimeout, m_queryTimeout, 1, 3600);
            // A text box gets no range: AddOption applies min and max only to a NumericUpDown.
            AddOption(options, ref y, MainFormResource.Language, m_language, 0, 0);
            // Placed just below the last option row.
            m_version.SetBounds(10, y + 4, 216, 20);
            options.Controls.Add(m_version);

            var save = new Button();
            save.Text = MainFormResource.Save;
            save.SetBounds(544, 380, 110, 28);
            save.Click += (s, e) => SaveConfiguration();

            var undo = new Button();
            undo.Text = MainFormResource.UndoChanges;
            undo.SetBounds(670, 380, 110, 28);
            // Undo reloads from AppConfig, dropping grid edits and option changes not yet saved.
            undo.Click += (s, e) => ReloadConfiguration();

            m_pageConfig.Controls.AddRange(new Control[] { m_printerTree, m_printerGrid, options, save, undo });
        }

        /// <summary>
        /// Lays out one labelled row at y and advances y by 28 for the next row.
        /// </summary>
        private void AddOption(GroupBox box, ref int y, string text, Control control, int min, int max)
        {
            var label = new Label();
            label.Text = text;
            label.SetBounds(10, y + 3, 140, 20);
            control.SetBounds(152, y, 74, 22);
            var number = control as NumericUpDown;
            if (number != null)
            {
                number.Minimum = min;
                number.Maximum = max;
            }
            box.Controls.Add(label);
            box.Controls.Add(control);
            y += 28;
        }

        private void BuildSysLogPage()
        {
            m_logPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            m_logPrinter.SetBounds(8, 8, 220, 24);
            // A printer change reloads the list only while this tab is selected, through
            // RefreshSelectedPage.
            m_logPrinter.SelectedIndexChanged += (s, e) => RefreshSelectedPage();

            AddButton(m_pageSysLog, MainFormResource.Refresh, 240, (s, e) => RefreshSystemLog());
            AddButton(m_pageSysLog, MainFormResource.ClearLog, 350, ClearLog_Click);
            AddButton(m_pageSysLog, MainFormResource.Export, 460, Export_Click);
            AddButton(m_pageSysLog, MainFormResource.Import, 570, Import_Click);

            // Column headers come from one resource string split at '|'.
            SetupList(m_logList, MainFormResource.LogColumns);
            m_logList.DoubleClick += (s, e) =>
            {
                if (m_logList.SelectedItems.Count > 0)
                {
                    // Every row's Tag is the LogItem it was built from in FillSystemLog, since
                    // that is the only place rows are added.
                    var item = (LogItem)m_logList.SelectedItems[0].Tag;
                    LaunchLogItemHelpTopic(item.PrinterName, item.DeviceID);
                }
            };
            m_pageSysLog.Controls.AddRange(new Control[] { m_logPrinter, m_logList });
        }

        private void BuildJobsPage()
        {
            m_jobsPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            m_jobsPrinter.SetBounds(8, 8, 220, 24);
            m_jobsPrinter.SelectedIndexChanged += (s, e) => RefreshSelectedPage();

            AddButton(m_pageJobs, MainFormResource.Refresh, 240, (s, e) => RefreshActiveJobs());

            SetupList(m_jobList, MainFormResource.JobColumns);
            m_pageJobs.Controls.AddRange(new Control[] { m_jobsPrinter, m_jobList });
        }

        private void AddButton(TabPage page, string text, int x, EventHandler click)
        {
            var button = new Button();
            button.Text = text;
            button.SetBounds(x, 6, 100, 26);
            button.Click += click;
            page.Controls.Add(button);
        }

        private void SetupList(ListView list, string columns)
        {
            list.View = View.Details;
            list.FullRowSelect = true;
            list.SetBounds(8, 40, 772, 408);
            // Example: "A|B|C" gives three columns, each 110 pixels wide.
            foreach (string column in columns.Split('|'))
            {
                list.Columns.Add(column, 110);
            }
        }

        #endregion

        #region Configuration page

        /// <summary>
        /// Fills the window from the configuration again; edits not saved are dropped.
        /// </summary>
        public void ReloadConfiguration()
        {
            // Clearing the cache first makes later node selections read fresh configs from
            // AppConfig.
            m_printerConfigs.Clear();
            m_printerGrid.SelectedObject = null;
            m_alertMsgEnable.Checked = m_appConfig.AlertMsgEnable;
            m_alertFlashIcon.Checked = m_appConfig.AlertFlashIcon;
            // The startup setting comes from Program, not from AppConfig.
            m_launchOnStartup.Checked = Program.GetLaunchOnStartup();
            // Stored values are clamped into the box range. For example, a QueryInterval of 50
            // shows as 100, and 100 is what Save would then store.
            m_alertMsgDuration.Value = Math.Max(m_alertMsgDuration.Minimum, Math.Min(m_alertMsgDuration.Maximum, m_appConfig.AlertMsgDuration));
            m_alertMsgOpacity.Value = Math.Max(m_alertMsgOpacity.Minimum, Math.Min(m_alertMsgOpacity.Maximum, m_appConfig.AlertMsgOpacity));
            m_queryInterval.Value = Math.Max(m_queryInterval.Minimum, Math.Min(m_queryInterval.Maximum, m_appConfig.QueryInterval));
            m_queryTimeout.Value = Math.Max(m_queryTimeout.Minimum, Math.Min(m_queryTimeout.Maximum, m_appConfig.QueryTimeout));
            m_language.Text = m_appConfig.Language;
            m_version.Text = string.Format(MainFormResource.Version, m_appConfig.Version);
            FillPrinters();
        }

        /// <summary>
        /// Called on a thread-pool thread after a printer was added or deleted.
        /// </summary>
        public void RefreshPrinterInstancesFromAppConfig()
        {
            RunOnUiThread(() =>
            {
                // The cached configs belong to nodes about to be removed, so they are dropped and
                // any unsaved grid edits are lost.
                m_printerConfigs.Clear();
                m_printerGrid.SelectedObject = null;
                FillPrinters();
            });
        }

        private void FillPrinters()
        {
            // The selections are remembered by name because clearing the boxes below loses them.
            string logPrinter = m_logPrinter.SelectedItem as string;
            string jobsPrinter = m_jobsPrinter.SelectedItem as string;

            m_printerTree.Nodes.Clear();
            m_logPrinter.Items.Clear();
            m_jobsPrinter.Items.Clear();
            // The log box starts with an all-printers entry at index 0, which RefreshSystemLog
            // treats as no filter. The jobs box has no such entry.
            m_logPrinter.Items.Add(MainFormResource.AllPrinters);
            foreach (string model in m_appConfig.PrinterModels)
            {
                TreeNode modelNode = m_printerTree.Nodes.Add(model);
                foreach (string printer in m_appConfig.GetPrinterInstancesOfThisModel(model))
                {
                    // Only printer nodes get a Tag, holding the printer name. Model nodes keep a
                    // null Tag, which ShowPrinterConfig and SaveConfiguration use to tell the two
                    // kinds apart.
                    modelNode.Nodes.Add(printer).Tag = printer;
                    m_logPrinter.Items.Add(printer);
                    m_jobsPrinter.Items.Add(printer);
                }
            }
            m_printerTree.ExpandAll();

            // Restores the previous printer if it still exists, otherwise selects all printers.
            // Changing the selection can raise SelectedIndexChanged and refresh the visible page.
            m_logPrinter.SelectedItem = logPrinter != null && m_logPrinter.Items.Contains(logPrinter) ? logPrinter : MainFormResource.AllPrinters;
            // The jobs box falls back to its first printer and stays unselected when there are no
            // printers.
            if (jobsPrinter != null && m_jobsPrinter.Items.Contains(jobsPrinter))
                m_jobsPrinter.SelectedItem = jobsPrinter;
            else if (m_jobsPrinter.Items.Count > 0)
                m_jobsPrinter.SelectedIndex = 0;
        }

        /// <summary>
        /// A model node shows the model's flags (copied to printers installed later), a printer
        /// node the printer's own.
        /// </summary>
        private void ShowPrinterConfig(TreeNode node)
        {
            PrinterConfig pc;
            // The first selection of a node loads its config; later selections reuse the cached
            // object, so grid edits survive moving between nodes.
            if (!m_printerConfigs.TryGetValue(node, out pc))
            {
                // A null Tag marks a model node, looked up by its text. A null result is not
                // cached and leaves the grid empty.
                pc = node.Tag == null ? m_appConfig.GetModelConfig(node.Text) : m_appConfig.GetPrinterConfig((string)node.Tag);
                if (pc != null)
                    m_printerConfigs[node] = pc;
            }
            m_printerGrid.SelectedObject = pc;
        }

        private void SaveConfiguration()
        {
            // Only configs of nodes visited since the last clear are written back; model entries
            // go through SetModelConfig.
            foreach (var entry in m_printerConfigs)
            {
                if (entry.Key.Tag == null)
                    m_appConfig.SetModelConfig(entry.Value);
                else
                    m_appConfig.SetPrinterConfig(entry.Value);
            }
            m_appConfig.AlertMsgEnable = m_alertMsgEnable.Checked;
            m_appConfig.AlertFlashIcon = m_alertFlashIcon.Checked;
            m_appConfig.AlertMsgDuration = (int)m_alertMsgDuration.Value;
            m_appConfig.AlertMsgOpacity = (int)m_alertMsgOpacity.Value;
            m_appConfig.QueryInterval = (int)m_queryInterval.Value;
            m_appConfig.QueryTimeout = (int)m_queryTimeout.Value;
            m_appConfig.Language = m_language.Text;
            // The options are assigned to AppConfig before the file is written, so the file
            // includes them.
            Program.SaveConfigurationToFile();

            // The startup registration is changed only when it differs from the current state.
            if (m_launchOnStartup.Checked != Program.GetLaunchOnStartup())
                Program.SetLaunchOnStartup(m_launchOnStartup.Checked);

            m_status.Text = MainFormResource.Saved;
        }

        #endregion

        #region System log page

        public void ShowSystemLogPage()
        {
            m_tabs.SelectedTab = m_pageSysLog;
            RefreshSystemLog();
        }

        private void RefreshSystemLog()
        {
            // Index 0 is the all-printers entry and is passed on as an empty name.
            string printer = m_logPrinter.SelectedIndex > 0 ? (string)m_logPrinter.SelectedItem : "";
            FillSystemLog(Program.GetSystemEvents(printer));
        }

        private void FillSystemLog(List<LogItem> items)
        {
            m_logList.BeginUpdate();
            m_logList.Items.Clear();
            // Newest first.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards, so the last item in the list becomes the top row.
                LogItem item = items[i];
                var row = new ListViewItem(new string[] {
                    item.DateTime.ToString("G"), item.PrinterName, item.Level.ToString(), item.DeviceID.ToString(),
                    item.Description, item.Cause, item.Resolution });
                row.Tag = item;
                m_logList.Items.Add(row);
            }
            m_logList.EndUpdate();
            // Column widths fit the header text, not the cell contents.
            m_logList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void ClearLog_Click(object sender, EventArgs e)
        {
            try
            {
                Program.ClearSystemEventLog();
            }
            catch (Exception ex)
            {
                // The event-log reader API is missing on some runtimes; the call fails as a whole.
                MessageBox.Show(this, ex.Message, MainFormResource.ClearLog);
            }
            // Refreshes even when clearing failed, so the list shows the log as it now is.
            RefreshSystemLog();
        }

        private void Export_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = MainFormResource.LogFileFilter;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // Passes "*" whatever printer is chosen in the log box.
                    Program.WriteSystemEventsToFile(dialog.FileName, "*");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, MainFormResource.Export);
                }
            }
        }

        private void Import_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = MainFormResource.LogFileFilter;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // The imported entries replace what the list shows without changing the log
                    // itself. The next refresh (tab switch, printer change or poller event) shows
                    // the log again.
                    FillSystemLog(Program.ReadSystemEventsFromFile(dialog.FileName));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, MainFormResource.Import);
                }
            }
        }

        /// <summary>
        /// Shows the help text of the event a log entry or desktop alert is about.
        /// </summary>
        public void LaunchLogItemHelpTopic(string printerName, int deviceID)
        {
            // Uses the status table when the device ID is a status category for this printer,
            // otherwise the error table. An ID with no entry in either table shows nothing.
            LogEventConfig logConfig = m_appConfig.IsThisStatusCategory(printerName, deviceID) ?
                m_appConfig.GetStatusLogConfig(printerName, deviceID) : m_appConfig.GetErrorLogConfig(printerName, deviceID);
            if (logConfig == null)
                return;

            string desc, cause, resolve, contextId;
            m_appConfig.GetEventString(printerName, logConfig.StringID, out desc, out cause, out resolve);
            m_appConfig.GetContextIdString(logConfig.StringID, out contextId);
            MessageBox.Show(string.Format(MainFormResource.HelpTopicText, desc, cause, resolve),
                string.Format(MainFormResource.HelpTopicCaption, printerName, contextId));
        }

        #endregion

        #region Active jobs page

        public void ShowActiveJobs(string printerName)
        {
            m_tabs.SelectedTab = m_pageJobs;
            // An unknown printer leaves the current choice, so the previously selected printer's
            // jobs are shown.
            if (m_jobsPrinter.Items.Contains(printerName))
                m_jobsPrinter.SelectedItem = printerName;
            RefreshActiveJobs();
        }

        private void RefreshActiveJobs()
        {
            m_jobList.BeginUpdate();
            m_jobList.Items.Clear();
            // Null when there are no printers, which leaves the list empty.
            string printer = m_jobsPrinter.SelectedItem as string;
            if (printer != null)
            {
                foreach (var job in TaskTrayApplication.GetJobs(printer))
                {
                    m_jobList.Items.Add(new ListViewItem(new string[] {
                        job.JobId.ToString(), job.pDocument, job.pUserName, job.Status.ToString(),
                        job.TotalPages.ToString(), job.Size.ToString() }));
                }
            }
            m_jobList.EndUpdate();
            m_jobList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        #endregion

        #region Poller events (called on poller threads)

        public void GenericInstanceGlobalStatusChangedEventHandler(object Sender, GenericInstanceGlobalStatusChangedEventArgs e)
        {
            // All three handlers only format text on the poller thread and leave every control
            // access to ShowEvent.
            ShowEvent(string.Format(MainFormResource.StatusChanged, e.PrinterName, e.PrinterStatus));
        }

        public void GenericInstancePrinterErrorListEventHandler(object Sender, GenericInstancePrinterErrorListEventArgs e)
        {
            ShowEvent(string.Format(MainFormResource.ErrorChanged, e.PrinterName, e.DeviceID, e.PrinterErrorListEvent));
        }

        public void PrintJobListEventHandler(object Sender, GenericInstancePrintJobListEventArgs e)
        {
            ShowEvent(string.Format(MainFormResource.JobChanged, e.PrinterName, e.JobNumber, e.PrintJobListEvent));
        }

        private void ShowEvent(string text)
        {
            // Posted without waiting, so the poller thread never blocks on the UI.
            RunOnUiThread(() =>
            {
                m_status.Text = text;
                RefreshSelectedPage();
            });
        }

        private void RefreshSelectedPage()
        {
            // Only the visible list is reloaded; events never refresh the configuration tab.
            if (m_tabs.SelectedTab == m_pageSysLog)
                RefreshSystemLog();
            else if (m_tabs.SelectedTab == m_pageJobs)
                RefreshActiveJobs();
        }

        /// <summary>
        /// Runs the action on the UI thread once the window exists; before it is first shown there
        /// is nothing to update, since showing it fills it anew.
        /// </summary>
        private void RunOnUiThread(MethodInvoker action)
        {
            try
            {
                // BeginInvoke needs a window handle. Before the handle exists, or after disposal,
                // the update is dropped.
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
                // The window was closed meanwhile.
            }
        }

        #endregion

        /// <summary>
        /// Closing the window only hides it; the tray menu's quit closes it for good.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close becomes a hide; every other close reason goes ahead and closes the
            // window.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
