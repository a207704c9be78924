/*
 * Edits the settings of each connected controller through one tab per device name. Load subscribes
 * to the plugin's DeviceChanged event, builds the tabs from the plugin's SpecifiedDevices, then
 * hands each tab's control its device and settings. A device change repeats those two steps on the
 * UI thread. Saving copies each tab's CurrentProfile onto the devices whose FriendlyName matches
 * the tab, then has the plugin persist them. Every plugin call goes through NordaNorPlugin, a cast
 * of Plugin, so Plugin must be a NordaNorControllerPlugin before the form loads.
 */
using BririRo.Common;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Shows one tab per online device whose assignment is not locked. The tab Text, which is the
    /// device's FriendlyName, is the key that ties a tab back to its devices.
    /// </summary>
    internal class ConfigForm : BaseConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblNoDevices;
        private TabControl tabControl;

        /// <summary>
        /// Builds the child controls only; Plugin, which every later step reads, is assigned by the
        /// overload below.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
        }

        public ConfigForm(NordaNorControllerPlugin plugin)
            : this()
        {
            Plugin = plugin;
        }

        /// <summary>
        /// Subscribed here and removed on closing, so the plugin holds no handler into a closed
        /// form.
        /// </summary>
        private void ConfigForm_Load(object sender, EventArgs e)
        {
            NordaNorPlugin.DeviceChanged += plugin_DeviceChanged;
            // Tabs must exist before ReadConfiguration, which looks up each device's tab by name
            // and skips devices that have none.
            LoadConfigurationControls(NordaNorPlugin.SpecifiedDevices);
            ReadConfiguration();
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NordaNorPlugin.DeviceChanged -= plugin_DeviceChanged;
            // The as-cast yields null for ControllerNoButtonsConfigForm tabs, so only
            // ControllerConfigForm controls receive Unload.
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                (tabPage.Controls[0] as ControllerConfigForm)?.Unload();
            }
        }

        protected override void ReadConfiguration()
        {
            // Uses the same filter as IsConfigurableDevice. When several devices share a
            // FriendlyName they all find the same tab, and each calls Initialize on its control in
            // turn, so the last one processed decides what the control shows.
            foreach (SpecifiedDevice device in NordaNorPlugin.SpecifiedDevices.Where(d => d.Online && !d.AssignmentLocked))
            {
                if (FindTabPage(device) == null)
                    continue;

                // Controls[0] is the config control that AddConfigurationControl placed on the
                // tab.
                if (device.Settings is NordaNorControllerSettings)
                {
                    NordaNorControllerSettings configurationSetting;
                    configurationSetting = (NordaNorControllerSettings)device.Settings;
                    ((ControllerConfigForm)FindTabPage(device).Controls[0]).Initialize(device, configurationSetting, NordaNorPlugin);
                }

                if (device.Settings is NordaNorNoButtonsControllerSettings)
                {
                    NordaNorNoButtonsControllerSettings configurationSetting;
                    configurationSetting = (NordaNorNoButtonsControllerSettings)device.Settings;
                    ((ControllerNoButtonsConfigForm)FindTabPage(device).Controls[0]).Initialize(device, configurationSetting, NordaNorPlugin);
                }
            }
        }

        protected override bool SaveConfiguration()
        {
            IList<string> tabNames = new List<string>();

            if (tabControl != null && tabControl.TabPages != null)
            {
                // Each tab text is processed once, and tabs without a control are skipped.
                foreach (TabPage tabPage in tabControl.TabPages.OfType<TabPage>().Where(tabPage => tabPage.Controls.Count > 0 && !tabNames.Any(t => t.Equals(tabPage.Text))))
                {
                    tabNames.Add(tabPage.Text);

                    AbstractNordaNorControllerSettings configurationSettings = null;

                    if (tabPage.Controls[0] is ControllerConfigForm ledDisplay)
                    {
                        configurationSettings = ledDisplay.CurrentProfile;
                    }
                    else if (tabPage.Controls[0] is ControllerNoButtonsConfigForm ledDisplayNoButtons)
                    {
                        configurationSettings = ledDisplayNoButtons.CurrentProfile;
                    }
                    else
                    {
                        continue;
                    }

                    // Matching is by name alone, so devices that are offline or assignment-locked
                    // but share the tab's FriendlyName are given these settings too.
                    string selectedName = tabPage.Text;

                    // Every device with this FriendlyName receives the same settings object, not
                    // copies.
                    foreach (SpecifiedDevice device in NordaNorPlugin.SpecifiedDevices.Where(device => device.FriendlyName.Equals(selectedName)))
                    {
                        device.Settings = configurationSettings;
                    }
                }
            }

            // Runs even when there are no tabs, and the method returns true on every path, so
            // nothing here reports a failed save to the caller.
            NordaNorPlugin.SaveConfiguration();

            return true;
        }

        /// <summary>
        /// BeginInvoke queues the rebuild on the form's UI thread, so the event may be raised from
        /// any thread. The rebuild replaces every tab, so unsaved edits in the tabs are lost.
        /// </summary>
        private void plugin_DeviceChanged(object sender, EventArgs e)
        {
            // Reading SpecifiedDevices inside the queued action means the rebuild uses the list as
            // it is when the UI thread runs it, not as it was when the event fired.
            this.BeginInvoke(new Action(() =>
            {
                LoadConfigurationControls(NordaNorPlugin.SpecifiedDevices);
                ReadConfiguration();
            }));
        }

        private void LoadConfigurationControls(IList<SpecifiedDevice> devices)
        {
            // The label starts visible and AddConfigurationControl hides it with the first tab it
            // adds, so it stays up only when no device produced a tab.
            lblNoDevices.Visible = true;
            tabControl.TabPages.Clear();

            foreach (SpecifiedDevice device in devices.Where(IsConfigurableDevice))
                AddConfigurationControl(device);
        }

        private void AddConfigurationControl(SpecifiedDevice device)
        {
            UserControl control;

            // Devices whose Settings are neither controller type get no tab, and ReadConfiguration
            // then finds nothing for them.
            if (device.Settings is NordaNorControllerSettings)
            {
                control = new ControllerConfigForm();
            }
            else if (device.Settings is NordaNorNoButtonsControllerSettings)
            {
                control = new ControllerNoButtonsConfigForm();
            }
            else
            {
                return;
            }

            TabPage tabPage = FindTabPage(device);

            // The tabs were just cleared, so the first device always gets a tab. Later devices
            // whose FriendlyName already has a tab are skipped, and that tab stays with the first
            // device.
            if (tabPage == null || lblNoDevices.Visible)
            {
                if (tabPage != null)
                    tabControl.TabPages.Remove(tabPage);

                tabPage = new TabPage { Text = device.FriendlyName };

                control.Dock = DockStyle.Fill;
                tabPage.Controls.Add(control);

                lblNoDevices.Visible = false;
                tabControl.TabPages.Add(tabPage);
            }
        }

        private NordaNorControllerPlugin NordaNorPlugin => (NordaNorControllerPlugin)Plugin;

        private TabPage FindTabPage(SpecifiedDevice device)
        {
            // Exact, case-sensitive comparison of Text with FriendlyName; when several tabs have
            // the same text, the first one is returned.
            return tabControl.TabPages.OfType<TabPage>().FirstOrDefault(tabPage => tabPage.Text.Equals(device.FriendlyName));
        }

        private bool IsConfigurableDevice(SpecifiedDevice d)
        {
            return d.Online && !d.AssignmentLocked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both children fill the form; lblNoDevices is added first and so lies in front, covering
        /// tabControl until it is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNoDevices = new Label();
            this.tabControl = new TabControl();
            this.SuspendLayout();

            this.lblNoDevices.Dock = DockStyle.Fill;
            this.lblNoDevices.Name = "lblNoDevices";
            this.lblNoDevices.Text = "No devices found.";
            this.lblNoDevices.TextAlign = ContentAlignment.MiddleCenter;

            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;

            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.lblNoDevices);
            this.Controls.Add(this.tabControl);
            this.Name = "ConfigForm";
            this.Text = "LED controller configuration";
            this.Load += new EventHandler(this.ConfigForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
