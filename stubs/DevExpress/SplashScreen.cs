// Stands in for the DevExpress control library: DevExpress.XtraSplashScreen, the wait form shown
// while a long task runs.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>A small form that asks the user to wait.</summary>
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 70);
            Text = "";
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 18 });
            Controls.Add(new Label { Text = "Please wait …", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }

    public static class SplashScreenManager
    {
        private static Form shown;

        /// <summary>Shows a form of the given type over the parent until CloseForm.</summary>
        public static void ShowForm(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            // Unlike DevExpress, which runs splash forms on their own thread and can fade them,
            // this stub shows the form on the calling thread and ignores both fade flags.
            if (shown != null)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("A splash form is already shown.");
                return;
            }
            shown = (Form)Activator.CreateInstance(splashFormType);
            shown.TopMost = true;
            if (parentForm != null)
            {
                shown.StartPosition = FormStartPosition.Manual;
                shown.Location = new Point(parentForm.Left + (parentForm.Width - shown.Width) / 2, parentForm.Top + (parentForm.Height - shown.Height) / 2);
            }
            shown.Show(parentForm);
            shown.Refresh();
        }

        public static void CloseForm(bool useFadeOut)
        {
            if (shown == null) return;
            shown.Close();
            shown.Dispose();
            shown = null;
        }
    }
}
