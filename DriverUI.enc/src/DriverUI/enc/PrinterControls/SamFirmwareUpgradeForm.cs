/*
 * Builds a fixed-size modal dialog in code, with a warning label and Upgrade and Cancel buttons;
 * the caller reads the choice from ShowDialog's result, OK for Upgrade.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DriverUI.enc.PrinterControls
{
    /// <summary>
    /// Asks whether the encoder's SAM firmware is to be upgraded to the firmware this driver
    /// carries; OK upgrades.
    /// </summary>
    public class SamFirmwareUpgradeForm : XtraForm
    {
        public SamFirmwareUpgradeForm()
        {
            Text = "SAM Firmware Upgrade";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 110);

            Label message = new Label
            {
                Text = "The SAM firmware of this encoder is older than the firmware of the driver. " +
                       "Upgrade the SAM firmware now? Do not remove power from the printer during the upgrade.",
                Location = new Point(12, 12),
                Size = new Size(356, 54)
            };
            // Setting DialogResult on each button closes the modal dialog with that result when it
            // is clicked, so no click handlers are needed; AcceptButton and CancelButton below
            // also map Enter to Upgrade and Escape to Cancel.
            Button upgrade = new Button { Text = "Upgrade", DialogResult = DialogResult.OK, Location = new Point(212, 76), Size = new Size(75, 24) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(293, 76), Size = new Size(75, 24) };
            Controls.AddRange(new Control[] { message, upgrade, cancel });
            AcceptButton = upgrade;
            CancelButton = cancel;
        }
    }
}
