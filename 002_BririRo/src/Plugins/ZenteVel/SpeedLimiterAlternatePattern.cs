namespace BririRo.Plugins.ZenteVel
{
    using BririRo.ConfigurationSettings.PrecisionSimEngineering;
    using System;
    using System.Drawing;
    using System.IO.Ports;
    using System.Threading;
    using System.Windows.Forms;

    internal partial class SpeedLimiterAlternatePattern : Form
    {
        /// <summary>
        /// Both of these are held only through the Config and DduSettings properties. Nothing on
        /// this form reads them.
        /// </summary>
        private DDUConfig ddu;
        private DduSettings ddusettings;

        internal CancellationTokenSource cts;
        internal SpeedLimiterAlternatePatternSettings testSpeedLimiterAlternatedPatternSettings;

        public SpeedLimiterAlternatePattern()
        {
            InitializeComponent();
        }

        public DDUConfig Config {
            get => ddu;
            set => ddu = value;
        }

        public DduSettings DduSettings {
            get => ddusettings;
            set => ddusettings = value;
        }

        private void SpeedLimiterAlternatePattern_Load(object sender, EventArgs e)
        {
        }

        internal void StartSpeedLimiterAlternatedPattern()
        {
        }

        internal void StopSpeedLimiterAlternatedPattern()
        {
        }

        internal void SpeedLimiterAlternatedPatterThread(object obj)
        {
        }

        /// <summary>
        /// Switches pnlColor1 to a hand cursor while the pointer is over it. The designer also sets
        /// Hand, so Leave is what puts it back to the default.
        /// </summary>
        private void pnlColor1_MouseEnter(object sender, EventArgs e)
        {
            pnlColor1.Cursor = Cursors.Hand;
        }

        private void pnlColor1_MouseLeave(object sender, EventArgs e)
        {
            pnlColor1.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The panel's BackColor is the chosen colour. The dialog opens on the current colour, and
        /// cancelling leaves it unchanged.
        /// </summary>
        private void pnlColor1_MouseClick(object sender, MouseEventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = pnlColor1.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pnlColor1.BackColor = colorDialog.Color;
            }
        }

        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = pnlColor2.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pnlColor2.BackColor = colorDialog.Color;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes without touching either panel colour or the speed selection.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
           Close();
        }
        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
