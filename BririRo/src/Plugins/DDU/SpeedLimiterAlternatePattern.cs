/*
 * Previews an alternating two-colour pattern on a DDU device while the user picks the colours and
 * speed, and writes the choice into DduSettings on Save. Load copies the saved settings into a
 * working copy, fills the controls and starts a background thread. The click and combo handlers
 * edit only that copy, and the thread rereads it every frame, so changes show at once. Config and
 * DduSettings must be set before the form loads; stopping cancels the shared token source.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.DDU;

namespace BririRo.Plugins.DDU
{
    internal partial class SpeedLimiterAlternatePattern : Form
    {
        private DDUConfig config;
        private CalriDorDduSettings dduSettings;
        /// <summary>
        /// Internal so other code in the plugin can reach the same source used to stop the pattern.
        /// </summary>
        internal CancellationTokenSource cts;
        /// <summary>
        /// Working copy edited by the controls and read by the pattern thread; only btnSave_Click
        /// copies it into DduSettings, so closing any other way discards the edits.
        /// </summary>
        internal CalriDorSpeedLimiterAlternatePatternSettings testSpeedLimiterAlternatedPatternSettings;

        public SpeedLimiterAlternatePattern()
        {
            InitializeComponent();
        }

        public DDUConfig Config
        {
            get { return config; }
            set { config = value; }
        }

        public CalriDorDduSettings DduSettings
        {
            get { return dduSettings; }
            set { dduSettings = value; }
        }

        /// <summary>
        /// Shows the saved colours and speed and starts showing the pattern on the device.
        /// </summary>
        private void SpeedLimiterAlternatePattern_Load(object sender, EventArgs e) {
            var saved = dduSettings.SpeedLimiterAlternatePatternSettings;
            // The copy must exist before the combo is filled, because selecting an item raises
            // cmbSpeed_SelectedIndexChanged, which writes into it. A saved speed of None becomes
            // Normal, since the combo offers only Fast, Normal and Slow.
            testSpeedLimiterAlternatedPatternSettings = new CalriDorSpeedLimiterAlternatePatternSettings
            {
                AlternatingSpeed = saved.AlternatingSpeed == BlinkingDDU.None ? BlinkingDDU.Normal : saved.AlternatingSpeed,
                Red1 = saved.Red1, Green1 = saved.Green1, Blue1 = saved.Blue1,
                Red2 = saved.Red2, Green2 = saved.Green2, Blue2 = saved.Blue2
            };
            cmbSpeed.Items.AddRange(new object[] { BlinkingDDU.Fast, BlinkingDDU.Normal, BlinkingDDU.Slow });
            cmbSpeed.SelectedItem = testSpeedLimiterAlternatedPatternSettings.AlternatingSpeed;
            pnlColor1.BackColor = Color.FromArgb(saved.Red1, saved.Green1, saved.Blue1);
            pnlColor2.BackColor = Color.FromArgb(saved.Red2, saved.Green2, saved.Blue2);
            cts = new CancellationTokenSource();
            // Covers Save, Cancel and the close box alike; after btnSave_Click has already
            // stopped, cts is null and this second stop does nothing.
            FormClosed += (closed, args) => StopSpeedLimiterAlternatedPattern();
            StartSpeedLimiterAlternatedPattern();
        }

        internal void StartSpeedLimiterAlternatedPattern() {
            // The token goes in by value, so Stop can drop cts right after cancelling without the
            // thread losing the cancel. Needs cts non-null, which Load sets up first.
            new Thread(SpeedLimiterAlternatedPatterThread) { IsBackground = true }.Start(cts.Token);
        }

        internal void StopSpeedLimiterAlternatedPattern() {
            if (cts != null)
            {
                cts.Cancel();
                cts = null;
            }
        }

        /// <summary>
        /// Alternates the two colours on every LED of the device, at the chosen speed, until
        /// stopped; the live frames wait meanwhile.
        /// </summary>
        internal void SpeedLimiterAlternatedPatterThread(object obj) {
            var token = (CancellationToken)obj;
            // Live frames are held off so they don't overwrite the pattern; the finally restores
            // them even if a send throws.
            config.Plugin.SuspendDataSend = true;
            try
            {
                for (bool second = false; !token.IsCancellationRequested; second = !second)
                {
                    // Reread each frame, so colour and speed changes from the form take effect on
                    // the next frame.
                    var pattern = testSpeedLimiterAlternatedPatternSettings;
                    var frame = new byte[20];
                    for (int index = 0; index < 4; index++)
                    {
                        // Each 0–255 channel divided by 85 gives 0 to 3 and is ORed in at four
                        // shifts. Worked: Red 255 gives 3, and shifts of 4 to 7 cast to byte give
                        // 0x30, 0x60, 0xC0 and 0x80, which OR to 0xF0.
                        frame[0x07] |= (byte)(((second ? pattern.Red2 : pattern.Red1) / 85) << (index + 4));
                        frame[0x07] |= (byte)(((second ? pattern.Green2 : pattern.Green1) / 85) << index);
                        frame[0x08] |= (byte)(((second ? pattern.Blue2 : pattern.Blue1) / 85) << (index + 4));
                    }
                    config.Plugin.ConfigSendCommand(config.ProductId, config.SerialNumber, frame);
                    // Slow waits 750 ms, Fast 250 ms, anything else 500 ms. A cancel signals the
                    // wait handle, ending the wait early, and the loop test then exits.
                    token.WaitHandle.WaitOne(pattern.AlternatingSpeed == BlinkingDDU.Slow ? 750 : pattern.AlternatingSpeed == BlinkingDDU.Fast ? 250 : 500);
                }
            }
            finally
            {
                config.Plugin.SuspendDataSend = false;
            }
        }

        /// <summary>
        /// The cast assumes the sender is a Panel. In the designer only pnlColor1 is wired to this
        /// handler.
        /// </summary>
        private void pnlColor1_MouseEnter(object sender, EventArgs e) {
            Panel pnlParent = (Panel)sender;
            pnlParent.Cursor = Cursors.Hand;
        }

        private void pnlColor1_MouseLeave(object sender, EventArgs e) {
            Panel pnlParent = (Panel)sender;
            pnlParent.Cursor = Cursors.Default;
        }

        private void pnlColor1_MouseClick(object sender, MouseEventArgs e)
        {
            if (ChooseColor(pnlColor1))
            {
                // ChooseColor has already set the panel, so its colour is the source of the new
                // channels; a cancelled dialog changes neither the panel nor the copy.
                testSpeedLimiterAlternatedPatternSettings.Red1 = pnlColor1.BackColor.R;
                testSpeedLimiterAlternatedPatternSettings.Green1 = pnlColor1.BackColor.G;
                testSpeedLimiterAlternatedPatternSettings.Blue1 = pnlColor1.BackColor.B;
            }
        }

        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
            if (ChooseColor(pnlColor2))
            {
                testSpeedLimiterAlternatedPatternSettings.Red2 = pnlColor2.BackColor.R;
                testSpeedLimiterAlternatedPatternSettings.Green2 = pnlColor2.BackColor.G;
                testSpeedLimiterAlternatedPatternSettings.Blue2 = pnlColor2.BackColor.B;
            }
        }

        private bool ChooseColor(Panel panel)
        {
            using (var colorDialog = new ColorDialog { Color = panel.BackColor })
            {
                if (colorDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                panel.BackColor = colorDialog.Color;
                return true;
            }
        }

        /// <summary>
        /// Keeps the colours and speed shown in the device's settings.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            StopSpeedLimiterAlternatedPattern();
            var saved = dduSettings.SpeedLimiterAlternatePatternSettings;
            var pattern = testSpeedLimiterAlternatedPatternSettings;
            // Fields are copied into the object DduSettings already holds rather than replacing
            // it, so anyone holding that object sees the new values.
            saved.AlternatingSpeed = pattern.AlternatingSpeed;
            saved.Red1 = pattern.Red1;
            saved.Green1 = pattern.Green1;
            saved.Blue1 = pattern.Blue1;
            saved.Red2 = pattern.Red2;
            saved.Green2 = pattern.Green2;
            saved.Blue2 = pattern.Blue2;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The caller of ShowDialog gets Cancel, and DduSettings is not changed here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Takes effect at the thread's next frame. Also fires during Load when SelectedItem is
            // first set, writing back the same value.
            testSpeedLimiterAlternatedPatternSettings.AlternatingSpeed = (BlinkingDDU)cmbSpeed.SelectedItem;
        }
    }
}
