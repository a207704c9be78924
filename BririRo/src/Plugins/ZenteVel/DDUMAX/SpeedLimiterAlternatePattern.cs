/*
 * Form for choosing the speed and colours of the speed limiter alternate pattern. The caller sets
 * Config and DduMaxSettings. Loading the form creates a CancellationTokenSource in cts and starts
 * SpeedLimiterAlternatedPatterThread on a new thread. Save and Cancel both cancel that source and
 * drop it.
 */
#region
using System;
using System.Threading;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
#endregion


namespace BririRo.Plugins.ZenteVel.DDUMAX {
    /// <summary>
    /// The purpose of this form is to create a speed Limiter alternate
    /// pattern whenever you pit
    /// </summary>
    internal partial class SpeedLimiterAlternatePattern : Form {
        private DDUConfig m_config = null;
        private DduMaxSettings dduSettings;
        /// <summary>
        /// Created on Load and set to null once cancelled, so a second stop does nothing.
        /// </summary>
        internal CancellationTokenSource cts;
        public SpeedLimiterAlternatePattern()
        {
            InitializeComponent();
        }

        public DDUConfig Config
        {
            get => this.m_config;
            set => this.m_config = value;
        }

        public DduMaxSettings DduMaxSettings
        {
            get => dduSettings;
            set => dduSettings = value;
        }

        internal SpeedLimiterAlternatePatternSettings testSpeedLimiterAlternatedPatternSettings;
        private void SpeedLimiterAlternatePattern_Load(object sender, EventArgs e)
        {
            // The source must exist before the thread starts, because stopping cancels only a
            // non-null cts.
            this.cts = new CancellationTokenSource();
            StartSpeedLimiterAlternatedPattern();
        }

        internal void StartSpeedLimiterAlternatedPattern()
        {
            // Creates a new foreground thread on every call. Start is called without an argument,
            // so the thread method receives null.
            Thread thSpeedLimiterAlternatedPattern = 
                new Thread(SpeedLimiterAlternatedPatterThread);
            thSpeedLimiterAlternatedPattern.Start();
        }

        internal void StopSpeedLimiterAlternatedPattern()
        {
            if(cts != null)
            {
                // Setting cts to null after Cancel turns later stop calls into no-ops and lets the
                // next Load create a fresh source.
                cts.Cancel();
                cts = null;
            }
        }

        internal void SpeedLimiterAlternatedPatterThread(object obj)
        {
        }

        void pnlColor1_MouseEnter(object sender, EventArgs e)
        {
            ((Panel)sender).BorderStyle = BorderStyle.FixedSingle;
        }

        void pnlColor1_MouseLeave(object sender, EventArgs e)
        {
            ((Panel)sender).BorderStyle = BorderStyle.None;
        }

        void pnlColor1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {

        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // Save and Cancel both only cancel the pattern's token in these handlers.
            StopSpeedLimiterAlternatedPattern();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            StopSpeedLimiterAlternatedPattern();
        }

        void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
    }
}
