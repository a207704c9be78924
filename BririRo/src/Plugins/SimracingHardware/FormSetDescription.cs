/*
 * Builds a small fixed-size dialog with one text box and OK and Cancel buttons. The caller shows
 * it, then reads Description after it closes.
 */
using System.Windows.Forms;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// Asks for the name a unit is shown under; it starts with the name the settings hold.
    /// </summary>
    internal class FormSetDescription : Form
    {
        private readonly TextBox txtDescription;

        public FormSetDescription(AbstractControllerSettings settings)
        {
            Text = "Description";
            ClientSize = new System.Drawing.Size(300, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            // A null SerialNumberFriendlyName falls back to SerialNumber, so a unit with no name
            // yet starts with its serial number.
            txtDescription = new TextBox { Location = new System.Drawing.Point(12, 12), Width = 276, Text = settings.SerialNumberFriendlyName ?? settings.SerialNumber };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(132, 45) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(213, 45) };
            Controls.AddRange(new Control[] { txtDescription, btnOK, btnCancel });
            // Enter and Escape close the form through these two buttons, which set DialogResult to
            // OK or Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// This returns the box's text whichever button closed the dialog, so the caller must check
        /// the ShowDialog result to tell a cancel apart.
        /// </summary>
        public string Description => txtDescription.Text;
    }
}
