using System;
using System.Windows.Forms;


namespace BririRo.Plugins.Simraceway
{
    /// <summary>
    /// Settings screen where the user picks the game's folder.
    /// </summary>
    internal class ConfigurationForm : Common.BaseConfigForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Button btnFolder;
        private FolderBrowserDialog fbd;

        public ConfigurationForm() { InitializeComponent(); }

        private void btnFolder_Click(object sender, EventArgs e)
        {
        }

        private static bool IsCorrectFolder(string path)
        {
            return true;
        }

        protected override void Dispose(bool disposing) { }

        private void InitializeComponent() { }
    }
}
