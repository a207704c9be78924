/*
 * Shows one tab per connected relay controller in the plugin's configuration dialog, and on OK
 * writes each tab's edits back into the plugin's stored settings. ReadConfiguration builds the
 * tabs from the plugin's Devices list. While the form is open, the DeviceChanged subscription made
 * in Load and removed in FormClosing keeps the tabs in step with boards being connected and
 * disconnected. Each tab carries its ControllerConfig in Tag, and that Tag is how tabs are matched
 * to serial numbers when they are removed, found and saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.RelayController
{
    internal class ConfigForm : BririRo.Common.BaseConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl;
        private Label lblNoDevices;

        public ConfigForm() : this(null) { }
        public ConfigForm(RelayControllerPlugin plugin) : base(plugin)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor passes a null plugin, which this cast returns unchanged.
        /// Members below dereference it, so the form needs a real plugin before Load or
        /// ReadConfiguration runs.
        /// </summary>
        private RelayControllerPlugin RelayControllerPlugin
        {
            get { return (RelayControllerPlugin)this.Plugin; }
        }

        /// <summary>
        /// Runs on each DeviceChanged. A null Devices list clears every tab. Otherwise the tabs are
        /// reconciled rather than rebuilt, so a board that is still connected keeps its tab and any
        /// unsaved edits in it.
        /// </summary>
        private void plugin_DeviceChanged(object sender, EventArgs e)
        {
            var devices = this.RelayControllerPlugin.Devices;
            lblNoDevices.Visible = devices == null || devices.Length == 0;

            LoadConfigurationControls(devices == null ? null : devices.Select(device => device.SerialNumber).ToArray());
        }

        /// <summary>
        /// This is called before the configuration form is displayed using ShowDialog()
        /// Load configuration settings into form fields here
        /// </summary>
        protected override void ReadConfiguration()
        {
            tabControl.TabPages.Clear();

            // Both lists are required because AddConfigurationControl uses First to look up each
            // device's entry in ControllerSetting, and First throws when no entry matches the
            // serial number.
            if (this.RelayControllerPlugin.ControllerSetting != null && this.RelayControllerPlugin.Devices != null)
            {
                LoadConfigurationControls(this.RelayControllerPlugin.Devices.Select(device => device.SerialNumber).ToArray());
            }
        }

        /// <summary>
        /// This is called if the user chooses OK on the main form
        /// </summary>
        /// <returns>Return true to indicate that values have been set and valid, false to indicate a problem exists</returns>
        protected override bool SaveConfiguration()
        {
            // A missing or empty settings list means no board can be stored. The user is warned
            // and false is returned.
            if (this.RelayControllerPlugin.ControllerSetting == null || !this.RelayControllerPlugin.ControllerSetting.Any())
            {
                MessageBox.Show("No compatible devices found.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            foreach (TabPage tabPage in tabControl.TabPages)
            {
                var controllerConfig = (ControllerConfig)tabPage.Tag;
                // Every tab's serial number must still have an entry in ControllerSetting, or
                // First throws.
                var controllerSetting = RelayControllerPlugin.ControllerSetting.First(cs => cs.SerialNumber == controllerConfig.SerialNumber);

                controllerConfig.Save(controllerSetting);
            }

            return true;
        }

        private void LoadConfigurationControls(string[] serialNumbers)
        {
            if (serialNumbers == null)
            {
                tabControl.TabPages.Clear();
                return;
            }

            // Remove
            var tabPagesToDelete = tabControl.TabPages.Cast<TabPage>().Where(tabPage => !serialNumbers.Contains(((ControllerConfig)tabPage.Tag).SerialNumber)).ToArray();

            // The pages to remove were copied into an array first, so removing them does not
            // change the collection being filtered. Example: tabs A and B with serials [B, C]
            // remove A, keep B and add C.
            foreach (var tabPage in tabPagesToDelete)
            {
                tabControl.TabPages.Remove(tabPage);
            }

            // Add
            var serialNumbersToAdd = serialNumbers.Where(sn => FindTabpage(sn) == null).ToArray();
            // All lookups finish before any tab is added, so a serial number listed twice in the
            // input gets two tabs.
            foreach (var serialNumber in serialNumbersToAdd)
            {
                AddConfigurationControl(serialNumber);
            }
        }

        private void AddConfigurationControl(string serialNumber)
        {
            // Both lookups use First, so the serial number must exist both in Devices and in
            // ControllerSetting.
            var device = this.RelayControllerPlugin.Devices.First(d => d.SerialNumber == serialNumber);

            var controllerSetting = RelayControllerPlugin.ControllerSetting.First(cs => cs.SerialNumber == serialNumber);
            var controllerConfig = new ControllerConfig();
            controllerConfig.Initialize(device, controllerSetting, RelayControllerPlugin);

            var label = controllerSetting.Label;
            // With more than one device connected and no label set, the caption is the USB product
            // name. A null label falls back to the serial number. An empty label with a single
            // device stays an empty caption.
            if (controllerConfig.RelayControllerPlugin.Devices.Length > 1 && string.IsNullOrEmpty(label))
                label = UsbDevice.GetProductName(device.SerialNumber);

            TabPage tabPage = new TabPage(label ?? device.SerialNumber);

            tabPage.Controls.Add(controllerConfig);
            controllerConfig.Dock = DockStyle.Fill;

            // FindTabpage, the removal step and SaveConfiguration all cast Tag back to
            // ControllerConfig, so every page added here must carry one.
            tabPage.Tag = controllerConfig;
            tabControl.TabPages.Add(tabPage);
        }

        private TabPage FindTabpage(string serialNumber)
        {
            return tabControl.TabPages.Cast<TabPage>().FirstOrDefault(tabPage => ((ControllerConfig)tabPage.Tag).SerialNumber == serialNumber);
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // The handler is added only while the form is open and removed in FormClosing, so the
            // plugin's event stops calling into a closed form.
            this.RelayControllerPlugin.DeviceChanged += plugin_DeviceChanged;

            lblNoDevices.Visible = this.RelayControllerPlugin.Devices == null || this.RelayControllerPlugin.Devices.Length == 0;
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.RelayControllerPlugin.DeviceChanged -= plugin_DeviceChanged;
        }

    #region Windows Form Code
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.lblNoDevices = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(800, 480);
            this.tabControl.TabIndex = 2;
            // 
            // lblNoDevices
            // 
            this.lblNoDevices.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblNoDevices.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNoDevices.Location = new System.Drawing.Point(3, 8);
            this.lblNoDevices.Name = "lblNoDevices";
            this.lblNoDevices.Size = new System.Drawing.Size(797, 20);
            this.lblNoDevices.TabIndex = 2;
            this.lblNoDevices.Text = "No devices connected.";
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.lblNoDevices);
            this.Controls.Add(this.tabControl);
            this.Name = "ConfigForm";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.ResumeLayout(false);

        }

    #endregion
    }
}
