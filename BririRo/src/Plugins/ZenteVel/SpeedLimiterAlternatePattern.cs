/*
 * A background thread drives the preview. On each step it reads a shared test settings object and
 * shows one of its two colours on the unit's shift lights. Every colour or speed change in the
 * form rewrites that test object, so the preview follows at the next swap. Save builds a separate
 * settings object from the controls. Save, Cancel and closing the form all stop the thread through
 * the cancellation token.
 */
namespace BririRo.Plugins.ZenteVel
{
    using BririRo.ConfigurationSettings.PrecisionSimEngineering;
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The speed limiter's alternate pattern: two colours and the speed they alternate at, shown
    /// on the unit's shift lights while the form is open. Save stores them in the settings.
    /// </summary>
    internal partial class SpeedLimiterAlternatePattern : Form
    {
        private DDUConfig ddu;
        private AbstractPseControllerSettings ddusettings;
        /// <summary>
        /// StopSpeedLimiterAlternatedPattern cancels this and sets it to null; each start creates a
        /// new one.
        /// </summary>
        internal CancellationTokenSource cts;
        /// <summary>
        /// Read by the preview thread on every step and written by UpdatePattern on the UI thread.
        /// </summary>
        internal SpeedLimiterAlternatePatternSettings testSpeedLimiterAlternatedPatternSettings;

        /// <summary>
        /// The speeds cmbSpeed offers, in its order.
        /// </summary>
        private static readonly BlinkingPSE[] speeds = { BlinkingPSE.Fast, BlinkingPSE.Normal, BlinkingPSE.Slow };

        public SpeedLimiterAlternatePattern()
        {
            InitializeComponent();
        }

        public DDUConfig Config {
            get => ddu;
            set => ddu = value;
        }

        public AbstractPseControllerSettings DduSettings {
            get => ddusettings;
            set => ddusettings = value;
        }

        /// <summary>
        /// Shows the settings' pattern and starts its preview.
        /// </summary>
        private void SpeedLimiterAlternatePattern_Load(object sender, EventArgs e)
        {
            // Without stored settings, the colours come from a new object's defaults and the speed
            // is Normal.
            SpeedLimiterAlternatePatternSettings settings = ddusettings.SpeedLimiterAlternatePatternSettings ?? new SpeedLimiterAlternatePatternSettings { AlternatingSpeed = BlinkingPSE.Normal };
            // Created before SelectedIndex is set below, because setting it raises
            // SelectedIndexChanged, which writes the panels' colours and the speed into this
            // object.
            testSpeedLimiterAlternatedPatternSettings = new SpeedLimiterAlternatePatternSettings();
            pnlColor1.BackColor = Color.FromArgb(settings.Red1, settings.Green1, settings.Blue1);
            pnlColor2.BackColor = Color.FromArgb(settings.Red2, settings.Green2, settings.Blue2);
            // Replaces the designer's items with the speed names, in the order of speeds.
            cmbSpeed.Items.Clear();
            foreach (BlinkingPSE speed in speeds)
            {
                cmbSpeed.Items.Add(speed.ToString());
            }
            // A speed not in speeds gives -1 from IndexOf, which becomes index 0, Fast.
            cmbSpeed.SelectedIndex = Math.Max(0, Array.IndexOf(speeds, settings.AlternatingSpeed));
            StartSpeedLimiterAlternatedPattern();
        }

        internal void StartSpeedLimiterAlternatedPattern()
        {
            cts = new CancellationTokenSource();
            // A background thread does not keep the process alive at exit.
            new Thread(SpeedLimiterAlternatedPatterThread) { IsBackground = true }.Start(cts.Token);
        }

        internal void StopSpeedLimiterAlternatedPattern()
        {
            if (cts != null)
            {
                // Cancelling also signals the token's wait handle, so the thread leaves its wait
                // early.
                cts.Cancel();
                cts = null;
            }
        }

        /// <summary>
        /// The first colour for half the pattern's period, then the second, until stopped.
        /// </summary>
        internal void SpeedLimiterAlternatedPatterThread(object obj)
        {
            CancellationToken token = (CancellationToken)obj;
            bool first = true;
            while (!token.IsCancellationRequested)
            {
                // Read afresh on each step, so colour or speed changes show at the next swap.
                SpeedLimiterAlternatePatternSettings pattern = testSpeedLimiterAlternatedPatternSettings;
                ddu?.ShowShiftLights(first ? Color.FromArgb(pattern.Red1, pattern.Green1, pattern.Blue1) : Color.FromArgb(pattern.Red2, pattern.Green2, pattern.Blue2));
                first = !first;
                // Each colour shows for half the period: 375 ms at Slow, 125 ms at Fast and 250 ms
                // otherwise.
                int periodMs = pattern.AlternatingSpeed == BlinkingPSE.Slow ? 750 : pattern.AlternatingSpeed == BlinkingPSE.Fast ? 250 : 500;
                token.WaitHandle.WaitOne(periodMs / 2);
            }
        }

        private void pnlColor1_MouseEnter(object sender, EventArgs e)
        {
            pnlColor1.Cursor = Cursors.Hand;
        }

        private void pnlColor1_MouseLeave(object sender, EventArgs e)
        {
            pnlColor1.Cursor = Cursors.Default;
        }

        private void pnlColor1_MouseClick(object sender, MouseEventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = pnlColor1.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pnlColor1.BackColor = colorDialog.Color;
                // Only the test object changes here; the stored settings change on Save.
                UpdatePattern(testSpeedLimiterAlternatedPatternSettings);
            }
        }

        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = pnlColor2.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pnlColor2.BackColor = colorDialog.Color;
                UpdatePattern(testSpeedLimiterAlternatedPatternSettings);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            StopSpeedLimiterAlternatedPattern();
            // A new object rather than the test one, so the stored settings are not shared with
            // the preview thread.
            SpeedLimiterAlternatePatternSettings settings = new SpeedLimiterAlternatePatternSettings();
            UpdatePattern(settings);
            ddusettings.SpeedLimiterAlternatePatternSettings = settings;
            // Setting DialogResult closes a modally shown form. OnFormClosed then stops the
            // preview again, which does nothing because cts is already null.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            StopSpeedLimiterAlternatedPattern();
            Close();
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePattern(testSpeedLimiterAlternatedPatternSettings);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Covers closing by the title bar, which neither button handler sees.
            StopSpeedLimiterAlternatedPattern();
            base.OnFormClosed(e);
        }

        private void UpdatePattern(SpeedLimiterAlternatePatternSettings settings)
        {
            settings.Red1 = pnlColor1.BackColor.R;
            settings.Green1 = pnlColor1.BackColor.G;
            settings.Blue1 = pnlColor1.BackColor.B;
            settings.Red2 = pnlColor2.BackColor.R;
            settings.Green2 = pnlColor2.BackColor.G;
            settings.Blue2 = pnlColor2.BackColor.B;
            // With no selection, the speed falls back to Normal.
            settings.AlternatingSpeed = cmbSpeed.SelectedIndex < 0 ? BlinkingPSE.Normal : speeds[cmbSpeed.SelectedIndex];
        }
    }
}
