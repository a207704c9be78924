using System;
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

        private void SpeedLimiterAlternatePattern_Load(object sender, EventArgs e) {
        }

        internal void StartSpeedLimiterAlternatedPattern() {
        }

        internal void StopSpeedLimiterAlternatedPattern() {
        }

        internal void SpeedLimiterAlternatedPatterThread(object obj) {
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
        }

        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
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

        }
    }
}
