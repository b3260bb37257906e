using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorviRix
{
    /// <summary>
    /// Shows desktop alerts: small top-most windows stacked above the lower right corner of the
    /// screen, each closing itself after Duration seconds. Every alert carries its
    /// DesktopMessageParameters in Tag. Must be used on the UI thread.
    /// </summary>
    public class AlertUserControl : Component
    {
        public event DesktopMessageClickedEventHandler On_ButtonClick_activeJobs;
        public event DesktopMessageClickedEventHandler On_ButtonClick_sysLog;
        public event DesktopMessageClickedEventHandler On_AlertClick;
        public event DesktopMessageClosedEventHandler On_AlertClosed;

        private List<Form> m_alertForms = new List<Form>();
        private int m_opacity = 100;
        private int m_duration = 10;

        /// <summary>
        /// The open alerts. A copy is returned, so a caller may close alerts while it walks the
        /// list.
        /// </summary>
        public List<Form> AlertFormList
        {
            get { return new List<Form>(m_alertForms); }
        }

        /// <summary>
        /// Opacity of the alerts in percent.
        /// </summary>
        public int Opacity
        {
            get { return m_opacity; }
            set { m_opacity = Math.Max(10, Math.Min(100, value)); }
        }

        /// <summary>
        /// Seconds an alert stays on screen; 0 keeps it until it is closed.
        /// </summary>
        public int Duration
        {
            get { return m_duration; }
            set { m_duration = value; }
        }

        public void DisplayDesktopMessage(DesktopMessageParameters desktopMessageParameters, string description)
        {
            var form = new Form();
            form.Tag = desktopMessageParameters;
            form.Text = desktopMessageParameters.PrinterName;
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.StartPosition = FormStartPosition.Manual;
            form.ClientSize = new Size(340, 110);
            form.Opacity = m_opacity / 100.0;
            switch (desktopMessageParameters.MessageType)
            {
                case DesktopMessageType.eDeviceError:
                    form.BackColor = Color.MistyRose;
                    break;
                case DesktopMessageType.eDeviceWarning:
                    form.BackColor = Color.LightYellow;
                    break;
                default:
                    form.BackColor = Color.AliceBlue;
                    break;
            }

            var text = new Label();
            text.Text = description;
            text.Cursor = Cursors.Hand;
            text.SetBounds(8, 8, 324, 64);
            text.Click += (s, e) => { if (On_AlertClick != null) On_AlertClick(this, desktopMessageParameters); };

            var activeJobs = new Button();
            activeJobs.Text = Properties.Resources.AlertActiveJobs;
            activeJobs.SetBounds(8, 78, 120, 26);
            activeJobs.Click += (s, e) => { if (On_ButtonClick_activeJobs != null) On_ButtonClick_activeJobs(this, desktopMessageParameters); };

            var sysLog = new Button();
            sysLog.Text = Properties.Resources.AlertSystemLog;
            sysLog.SetBounds(136, 78, 120, 26);
            sysLog.Click += (s, e) => { if (On_ButtonClick_sysLog != null) On_ButtonClick_sysLog(this, desktopMessageParameters); };

            form.Controls.AddRange(new Control[] { text, activeJobs, sysLog });

            if (m_duration > 0)
            {
                var timer = new Timer();
                timer.Interval = m_duration * 1000;
                timer.Tick += (s, e) => { timer.Stop(); form.Close(); };
                form.FormClosed += (s, e) => timer.Dispose();
                timer.Start();
            }
            form.FormClosed += AlertForm_FormClosed;

            // Stacked upwards from the lower right corner of the working area.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int height = form.Height + 4;
            form.Location = new Point(area.Right - form.Width - 4, area.Bottom - height * (m_alertForms.Count + 1));
            m_alertForms.Add(form);
            form.Show();
        }

        /// <summary>
        /// Closes every alert whose parameters equal the ones given.
        /// </summary>
        public void CloseDesktopMessage(DesktopMessageParameters desktopMessageParameters)
        {
            foreach (var form in AlertFormList)
            {
                if (desktopMessageParameters.Equals(form.Tag))
                {
                    form.Close();
                }
            }
        }

        private void AlertForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_alertForms.Remove((Form)sender);
            if (On_AlertClosed != null)
            {
                On_AlertClosed();
            }
        }
    }
}
