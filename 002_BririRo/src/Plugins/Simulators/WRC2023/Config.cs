using System;

namespace BririRo.Plugins.Simulators.WRC2023
{
    /// <summary>
    /// Settings form for the WRC2023 plugin. It holds the listening port and a button for locating
    /// the game's telemetry configuration.
    /// </summary>
    class Config : BririRo.Common.BaseConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblWarning;
        /// <summary>
        /// A NumericUpDown keeps the port numeric and within the control's Minimum and Maximum.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtPort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnFolder;
        private System.Windows.Forms.Label label3;

        public Config()
        {
        }

        protected override void ReadConfiguration()
        {
        }

        protected override bool SaveConfiguration()
        {
            return true;
        }

        #region Event handlers

        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
        }

        private bool ConfigFileExists()
        {
            return true;
        }
        private void btnFolder_Click(object sender, EventArgs e)
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
        }
        #endregion

    }
}
