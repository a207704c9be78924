/*
 * Lets the user choose the game's install folder and stores it in the plugin configuration under
 * the key Folder. On load, ReadConfiguration checks the stored folder and shows its Plugins
 * subfolder, or a prompt when the folder is missing or lacks the game executable. The button opens
 * a folder browser and stores the choice only when it passes the same check.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace BririRo.Plugins.Simraceway
{
    internal class ConfigurationForm : Common.BaseConfigForm
    {
        /// <summary>
        /// The game's executable, whose presence marks the right folder, and the folder under it
        /// where the game loads the shared-memory writer.
        /// </summary>
        private const string GAME_FILE = "SimracewayGame.exe";
        private const string PLUGINS_FOLDER = "Plugins";

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Button btnFolder;
        private FolderBrowserDialog fbd;

        public ConfigurationForm() { InitializeComponent(); }

        /// <summary>
        /// Runs on load, once the form has been handed its plugin.
        /// </summary>
        protected override void ReadConfiguration()
        {
            // A missing or non-string value becomes null here, and Directory.Exists returns false
            // for null, so the prompt is shown.
            string path = Configuration.GetValue("Folder", null) as string;
            label1.Text = IsCorrectFolder(path) ? Path.Combine(path, PLUGINS_FOLDER) : "Please select .exe folder";
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            // A folder without GAME_FILE leaves the label and the stored folder as they were.
            if (fbd.ShowDialog() == DialogResult.OK && IsCorrectFolder(fbd.SelectedPath))
            {
                // The label shows the Plugins subfolder, but the value stored is the chosen folder
                // itself.
                label1.Text = Path.Combine(fbd.SelectedPath, PLUGINS_FOLDER);
                Configuration.SetValue("Folder", fbd.SelectedPath);
            }
        }

        private static bool IsCorrectFolder(string path)
        {
            // The Exists check comes first so GetFiles is never called on a missing folder, where
            // it would throw.
            return Directory.Exists(path) && Directory.GetFiles(path, GAME_FILE).Length > 0;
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
            this.Text = "Simraceway";
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.label1);
            this.Name = "ConfigurationForm";
            this.ResumeLayout();
        }
    }
}
