using BririRo.Common;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.rFactor
{
    /// <summary>
    /// Lets the user pick the game folder and stores it as Folder in the plugin's configuration.
    /// </summary>
    internal class ConfigurationForm : BaseConfigForm
    {
        /// <summary>
        /// The game's executable, whose presence marks the right folder, and the folder under it
        /// where the game loads the shared-memory writer.
        /// </summary>
        private const string GAME_FILE = "rFactor.exe";
        private const string PLUGINS_FOLDER = "Plugins";

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button btnFolder;
        private FolderBrowserDialog fbd;

        public ConfigurationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on load, once the form has been handed its plugin.
        /// </summary>
        protected override void ReadConfiguration()
        {
            // If no Folder value is stored, the default install path is used.
            string path = (Configuration.GetValue("Folder", null) as string) ?? "C:\\Program Files (x86)\\rFactor";
            // The label shows the plugins folder only when the folder holds GAME_FILE.
            if (IsCorrectFolder(path))
            {
                label1.Text = Path.Combine(path, PLUGINS_FOLDER);
            }
            else
            {
                label1.Text = "Please select .exe folder";
            }
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            var result = fbd.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A folder without GAME_FILE leaves the label and the stored folder as they were.
                if (IsCorrectFolder(fbd.SelectedPath))
                {
                    label1.Text = Path.Combine(fbd.SelectedPath, PLUGINS_FOLDER);
                    // SetValue replaces an existing Folder value or adds one.
                    Configuration.SetValue("Folder", fbd.SelectedPath);
                }
            }
        }

        private static bool IsCorrectFolder(string path)
        {
            // Checked first because GetFiles throws on a missing directory.
            if (Directory.Exists(path))
            {
                // GAME_FILE is used as a search pattern on the top directory only.
                if (Directory.GetFiles(path, GAME_FILE).Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.btnFolder = new Button();
            this.fbd = new FolderBrowserDialog();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";

            this.btnFolder.Location = new System.Drawing.Point(12, 40);
            this.btnFolder.Text = "...";
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new EventHandler(this.btnFolder_Click);

            this.ClientSize = new System.Drawing.Size(375, 120);
            this.Text = "rFactor";
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.label1);
            this.Name = "ConfigurationForm";
            this.ResumeLayout();
        }
    }
}
