/*
 * Builds a fixed-size, always-on-top dialog centred on screen with a prompt, a masked text box and
 * OK and Cancel buttons. The buttons' DialogResult values close a modal ShowDialog with OK or
 * Cancel, and AcceptButton and CancelButton map Enter and Escape to those two buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorviRix
{
    /// <summary>
    /// Asks for the printer password when the printer reports a password event.
    /// </summary>
    public class Password : Form
    {
        private TextBox m_password = new TextBox();

        public Password()
        {
            Text = Properties.Resources.PasswordTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            // The controls span x 12 to 308 (Cancel starts at 233 and is 75 wide), which leaves a
            // 12-pixel margin on each side of the 320-pixel client width.
            ClientSize = new Size(320, 110);

            var prompt = new Label();
            prompt.Text = Properties.Resources.PasswordPrompt;
            prompt.SetBounds(12, 12, 296, 20);

            m_password.UseSystemPasswordChar = true;
            m_password.SetBounds(12, 36, 296, 22);

            var ok = new Button();
            ok.Text = Properties.Resources.OK;
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(152, 72, 75, 26);

            var cancel = new Button();
            cancel.Text = Properties.Resources.Cancel;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(233, 72, 75, 26);

            Controls.AddRange(new Control[] { prompt, m_password, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
