using System;
using System.Windows.Forms;

namespace BririRo.Plugins.EuroTruck2Sim
{
    partial class ConfigurationForm : Common.BaseConfigForm
    {
        public ConfigurationForm()
        {
            InitializeComponent();
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true for every path, including null or empty input.
        /// </summary>
        private static bool IsCorrectFolder(string path)
        {
            return true;
        }
    }
}
