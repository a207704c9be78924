/*
 * A fixed-size dialog that shows three number boxes, filled from a relay's tune and adjust values,
 * and a Test button that closes it with OK. GetValues then reads the edited numbers back. The
 * serial number, output state and relay number only set the title.
 */
using System.Windows.Forms;

namespace BririRo.Plugins.RelayController
{
    /// <summary>
    /// Edits a relay's tune and adjust options before the relay is tested (the row's Test button).
    /// </summary>
    internal class TuneAndAdjustWindow : Form
    {
        /// <summary>
        /// Minimum stays at the default 0, so each box accepts 0 to 255.
        /// </summary>
        private readonly NumericUpDown txtTune = new NumericUpDown { Maximum = 255, Location = new System.Drawing.Point(110, 12) };
        private readonly NumericUpDown txtAdjust = new NumericUpDown { Maximum = 255, Location = new System.Drawing.Point(110, 40) };
        private readonly NumericUpDown txtAdjust2 = new NumericUpDown { Maximum = 255, Location = new System.Drawing.Point(110, 68) };

        public TuneAndAdjustWindow(short adjust, short adjust2, short tune, RelayControllerPlugin plugin, string serialNumber, bool outputState, byte relayOutput)
        {
            Text = string.Format("{0} - output {1} ({2})", serialNumber, relayOutput, outputState ? "on" : "off");
            ClientSize = new System.Drawing.Size(240, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside 0-255, so such
            // a tune or adjust makes construction fail.
            txtTune.Value = tune;
            txtAdjust.Value = adjust;
            txtAdjust2.Value = adjust2;
            Button btnOK = new Button { Text = "Test", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(150, 98) };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Tune", Location = new System.Drawing.Point(12, 14) }, txtTune,
                new Label { Text = "Adjust", Location = new System.Drawing.Point(12, 42) }, txtAdjust,
                new Label { Text = "Adjust 2", Location = new System.Drawing.Point(12, 70) }, txtAdjust2,
                btnOK
            });
            // Enter presses Test, whose OK DialogResult closes the dialog when it is shown
            // modally.
            AcceptButton = btnOK;
        }

        /// <summary>
        /// Call after the dialog closes. DecimalPlaces stays 0, so each value is whole and fits a
        /// short.
        /// </summary>
        public void GetValues(out short tune, out short adjust, out short adjust2)
        {
            tune = (short)txtTune.Value;
            adjust = (short)txtAdjust.Value;
            adjust2 = (short)txtAdjust2.Value;
        }
    }
}
