using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BririRo.Plugins.EuroTruck2Sim
{
    partial class ConfigurationForm : Common.BaseConfigForm
    {
        /// <summary>
        /// The folder the label names as {plugin}: the program's plugins folder, as ProShift's.
        /// </summary>
        private static readonly string PluginsFolder = Path.Combine(Environment.CurrentDirectory, "Plugins");

        public ConfigurationForm()
        {
            InitializeComponent();
            label1.Text = label1.Text.Replace("{plugin}", PluginsFolder);
        }

        /// <summary>
        /// Opens the plugins folder's ets2 folder (made if missing) in the system's file browser.
        /// </summary>
        private void btnFolder_Click(object sender, EventArgs e)
        {
            Process.Start(Directory.CreateDirectory(Path.Combine(PluginsFolder, "ets2")).FullName);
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
