using System;
using System.IO;
using System.Windows.Forms;
using BririRo.Common;

namespace BririRo.Plugins.rFactor2 {
    /// <summary>
    /// Settings window with a label and a browse button for the rFactor 2 install folder, laid out
    /// by the designer code below.
    /// </summary>
    internal class ConfigurationForm : BaseConfigForm {
        #region Fields

        /// <summary>
        /// The game's executable (the plugin's process name), whose presence marks the right folder.
        /// </summary>
        private const string GAME_FILE = "rFactor2.exe";

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Button btnFolder;
        private FolderBrowserDialog fbd;

        #endregion Fields

        #region Constructors and Destructors

        public ConfigurationForm() {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        /// Runs on load, once the form has been handed its plugin: shows the stored folder.
        /// </summary>
        protected override void ReadConfiguration() {
            string path = Configuration.GetValue("Folder", null) as string;
            if (IsCorrectFolder(path)) {
                label1.Text = "rF2 Install Directory: " + path;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnFolder_Click(object sender, EventArgs e) {
            // A folder without GAME_FILE leaves the label and the stored folder as they were.
            if (fbd.ShowDialog() == DialogResult.OK && IsCorrectFolder(fbd.SelectedPath)) {
                label1.Text = "rF2 Install Directory: " + fbd.SelectedPath;
                Configuration.SetValue("Folder", fbd.SelectedPath);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsCorrectFolder(string path) {
            // Checked first because GetFiles throws on a missing directory.
            return Directory.Exists(path) && Directory.GetFiles(path, GAME_FILE).Length > 0;
        }
        #endregion Methods

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // Designer-created components are released only on an explicit Dispose, not when
            // disposing is false during finalization.
            if (disposing && components != null) {
                components.Dispose();
            }
            // Runs on both paths so the form's own resources are always released.
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.btnFolder = new System.Windows.Forms.Button();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(70, 341);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "rF2 Install Directory:";
            // 
            // btnFolder
            // 
            this.btnFolder.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFolder.Location = new System.Drawing.Point(312, 336);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(24, 23);
            this.btnFolder.TabIndex = 3;
            this.btnFolder.Text = "...";
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // ConfigurationForm
            // 
            this.ClientSize = new System.Drawing.Size(375, 366);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.label1);
            this.Name = "ConfigurationForm";
            this.Text = "ConfigurationForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Private Methods
    }
}
