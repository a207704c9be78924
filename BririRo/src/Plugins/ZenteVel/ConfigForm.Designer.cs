using BririRo.Common;
using BririRo.Common.UsbLibrary;
using System.Windows.Forms;
using System.ComponentModel;

namespace BririRo.Plugins.ZenteVel
{
    partial class ConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Label lblNoDevices;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.lblNoDevices = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.TabIndex = 0;
            // 
            // lblNoDevices
            // 
            this.lblNoDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoDevices.Location = new System.Drawing.Point(0, 0);
            this.lblNoDevices.Name = "lblNoDevices";
            this.lblNoDevices.TabIndex = 1;
            this.lblNoDevices.Text = "No devices found";
            this.lblNoDevices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNoDevices.Visible = false;
            // 
            // ConfigForm
            // 
            this.Controls.Add(this.lblNoDevices);
            this.Controls.Add(this.tabControl);
            this.Name = "ConfigForm";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
