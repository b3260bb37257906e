/*
 * Builds a modal dialog with a checked list of fixed technology names and Load and Cancel buttons.
 * The GetSelectedTechnology property both writes the ticks and reads them back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DriverUI.enc.PrinterControls
{
    /// <summary>
    /// Picks the card technologies to load into the encoder's SAM; it opens with the given ones
    /// checked and hands back the ones checked on OK.
    /// </summary>
    public class SelectTechnology : XtraForm
    {
        private static readonly string[] Technologies = { "iCLASS", "MIFARE", "Prox", "Seos", "DESFire" };
        private readonly CheckedListBox lst_technologies;

        public SelectTechnology()
        {
            Text = "Select Technology";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 190);

            Label label = new Label { Text = "Technologies to load into the SAM:", Location = new Point(12, 10), Size = new Size(236, 16) };
            // CheckOnClick makes a single click toggle an item's tick instead of first selecting
            // it.
            lst_technologies = new CheckedListBox { Location = new Point(12, 30), Size = new Size(236, 115), CheckOnClick = true };
            lst_technologies.Items.AddRange(Technologies);
            Button load = new Button { Text = "Load", DialogResult = DialogResult.OK, Location = new Point(92, 156), Size = new Size(75, 24) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(173, 156), Size = new Size(75, 24) };
            Controls.AddRange(new Control[] { label, lst_technologies, load, cancel });
            AcceptButton = load;
            CancelButton = cancel;
        }

        public List<object> GetSelectedTechnology
        {
            // Returns the checked names as objects in list order, not in the order they were set.
            get { return lst_technologies.CheckedItems.Cast<object>().ToList(); }
            set
            {
                // Every item is rewritten, so names missing from value are unticked, a null value
                // clears all ticks and entries not in Technologies are ignored; Contains needs an
                // entry equal to the item's string.
                for (int i = 0; i < lst_technologies.Items.Count; i++)
                    lst_technologies.SetItemChecked(i, value != null && value.Contains(lst_technologies.Items[i]));
            }
        }
    }
}
