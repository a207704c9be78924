/*
 * Shows one tab per ProShift device, each holding a ControllerConfig for that device's
 * ProShiftControllerSetting, and keeps the tabs in step with the plugin's device list.
 * ReadConfiguration builds the first tabs and subscribes to DeviceChanged, and each change then
 * adds or removes tabs on the UI thread. Tabs are keyed by serial number through TabPage.Name.
 * Closing with OK copies every tab into the plugin's configuration, then has the plugin save and
 * refresh it.
 */
using BririRo.Common;
using BririRo.ConfigurationSettings;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.ProShift
{
    internal class ConfigForm : BaseConfigForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Label lblNoDevices;

        public ConfigForm()
        {
            InitializeComponent();
        }

        public ConfigForm(ProShiftPlugin plugin) : this()
        {
            Plugin = plugin;
        }

        /// <summary>
        /// Null when Plugin is unset or of another type; most members below use it without a check.
        /// </summary>
        private ProShiftPlugin ProShiftPlugin
        {
            get { return Plugin as ProShiftPlugin; }
        }

        private void plugin_DeviceChanged(object sender, EventArgs e)
        {
            // BeginInvoke re-runs this handler on the form's thread without waiting, so the else
            // branch touches controls only on that thread.
            if (tabControl.InvokeRequired)
            {
                BeginInvoke(new EventHandler(plugin_DeviceChanged), sender, e);
            }
            else
            {
                LoadConfigurationControls(ProShiftPlugin.ProShiftDevices.Select(device => device.SerialNumber).ToArray());
                // An empty device list also shows the label, since All is true for an empty
                // sequence.
                lblNoDevices.Visible = ProShiftPlugin.ProShiftDevices.All(d => !d.Connected);
                foreach (var device in ProShiftPlugin.ProShiftDevices)
                {
                    // Every serial has a tab after the call above, and Controls[0] is the
                    // ControllerConfig added there. Disconnected devices get a null plugin.
                    var controllerControl = FindTabpage(device.SerialNumber).Controls[0] as ControllerConfig;
                    controllerControl.ProShiftPlugin = device.Connected ? ProShiftPlugin : null;
                }
            }
        }

        protected override void ReadConfiguration()
        {
            var serialNumbers = ProShiftPlugin.ProShiftDevices.Select(device => device.SerialNumber).ToArray();

            if (serialNumbers.Any())
            {
                LoadConfigurationControls(serialNumbers);
            }
            else
            {
                lblNoDevices.Visible = true;
            }

            ProShiftPlugin.DeviceChanged += plugin_DeviceChanged;
        }

        protected override bool SaveConfiguration()
        {
            foreach (var tabPage in tabControl.TabPages.OfType<TabPage>())
            {
                var controllerConfig = tabPage.Controls[0] as ControllerConfig;
                // SingleOrDefault throws if two settings share a serial. A tab without a setting
                // is skipped, and the method still returns true.
                var controllerSetting = ProShiftPlugin.Configuration.Controllers.SingleOrDefault(cs => cs.SerialNumber == controllerConfig.SerialNumber);
                if (controllerSetting != null)
                {
                    controllerConfig.Save(controllerSetting);
                }
            }

            return true;
        }

        private void LoadConfigurationControls(string[] serialNumbers)
        {
            var serials = serialNumbers.Distinct();
            foreach (var sn in serials.Where(sn => FindTabpage(sn) == null))
            {
                //Configuration for new device.
                AddConfigurationControl(sn);
            }

            //Remove old devices.
            foreach (var tabPage in tabControl.TabPages.OfType<TabPage>().Where(tabPage => serials.All(sn => !tabPage.Name.Contains(sn))).ToArray())
            {
                // A tab stays while any current serial is a substring of its Name, because the
                // test uses Contains. ToArray takes a snapshot, so removing tabs does not disturb
                // the enumeration.
                tabControl.TabPages.Remove(tabPage);
            }
        }

        private void AddConfigurationControl(string serialNumber)
        {
            var device = ProShiftPlugin.ProShiftDevices.Single(d => d.SerialNumber == serialNumber);
            var csList = ProShiftPlugin.Configuration.Controllers;
            var cs = csList.SingleOrDefault(pc => pc.SerialNumber == serialNumber);
            // A new serial gets a default setting added to the configuration list, where
            // SaveConfiguration later finds it.
            if (cs == null)
            {
                cs = new ProShiftControllerSetting {SerialNumber = serialNumber, IsSmdVersion = device.SmdVersion, ShiftLightBlinkOnRedline = true};
                csList.Add(cs);
            }

            var controllerControl = new ControllerConfig();
            controllerControl.Initialize(device, cs, ProShiftPlugin);
            var tabPage = new TabPage(Common.UsbLibrary.UsbDevice.GetProductName(serialNumber)) {Name = serialNumber};
            controllerControl.Dock = DockStyle.Fill;
            tabPage.Controls.Add(controllerControl);
            tabControl.TabPages.Add(tabPage);
        }

        private TabPage FindTabpage(string serialNumber)
        {
            return tabControl.TabPages.OfType<TabPage>().SingleOrDefault(tabPage => tabPage.Name == serialNumber);
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Order matters: control values go into the setting objects first, then the plugin
            // writes and reloads them.
            if (DialogResult == DialogResult.OK)
            {
                if (SaveConfiguration())
                {
                    ProShiftPlugin.SaveConfiguration();
                    ProShiftPlugin.RefreshConfiguration();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && ProShiftPlugin != null)
            {
                // Without this, the plugin would still call into this disposed form on a later
                // device change.
                ProShiftPlugin.DeviceChanged -= plugin_DeviceChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblNoDevices is added first, so it sits above tabControl in z-order and shows over it.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.tabControl.Size = new System.Drawing.Size(528, 361);
            this.tabControl.TabIndex = 0;
            // 
            // lblNoDevices
            // 
            this.lblNoDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoDevices.Location = new System.Drawing.Point(108, 68);
            this.lblNoDevices.Name = "lblNoDevices";
            this.lblNoDevices.Size = new System.Drawing.Size(306, 163);
            this.lblNoDevices.TabIndex = 2;
            this.lblNoDevices.Text = "No ProShift devices detected.\r\n(If the plugin is running prior to connecting the " +
    "device(s), please close Pluginhost, attach devices and relaunch).";
            this.lblNoDevices.Visible = false;
            // 
            // ConfigForm
            // 
            this.Controls.Add(this.lblNoDevices);
            this.Controls.Add(this.tabControl);
            this.Name = "ConfigForm";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
