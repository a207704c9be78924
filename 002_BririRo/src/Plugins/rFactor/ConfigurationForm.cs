using BririRo.Common;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.rFactor
{
    /// <summary>
    /// Lets the user pick the game folder and stores it as PluginConfiguration/Folder.
    /// </summary>
    internal class ConfigurationForm : BaseConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button btnFolder;
        private FolderBrowserDialog fbd;

        public ConfigurationForm()
        {
            InitializeComponent();

            // If the configuration, root, element or Folder value is absent, the default install
            // path is used.
            string path = (PluginData.Configuration?.Root?.Element("PluginConfiguration")?.Element("Folder")?.Value) ?? "C:\\Program Files (x86)\\NASCAR Racing 2003 Season";
            // The label shows the MOTION_FILE path only when the folder holds RENDERER_FILE.
            if (IsCorrectFolder(path))
            {
                label1.Text = Path.Combine(path, NASCAR.Common.Constants.MOTION_FILE);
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
                // A folder without RENDERER_FILE leaves the label and the stored folder as they
                // were.
                if (IsCorrectFolder(fbd.SelectedPath))
                {
                    label1.Text = Path.Combine(fbd.SelectedPath, NASCAR.Common.Constants.MOTION_FILE);
                    // SetElementValue replaces an existing Folder element or adds one.
                    PluginData.Configuration?.Root?.Element("PluginConfiguration")?.SetElementValue("Folder", fbd.SelectedPath);
                    PluginData.ConfigurationSaved = true;
                }
            }
        }

        private static bool IsCorrectFolder(string path)
        {
            // Checked first because GetFiles throws on a missing directory.
            if (Directory.Exists(path))
            {
                // RENDERER_FILE is used as a search pattern on the top directory only.
                if (Directory.GetFiles(path, NASCAR.Common.Constants.RENDERER_FILE).Count() > 0)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.label1 = new Label();
            this.btnFolder = new Button();
            this.fbd = new FolderBrowserDialog();
            this.SuspendLayout();

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.btnFolder, "btnFolder");
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new EventHandler(this.btnFolder_Click);

            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.label1);
            this.Name = "ConfigurationForm";
            this.ResumeLayout();
        }
    }
}
