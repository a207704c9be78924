/*
 * Shows one tab per detected controller, each holding a config control chosen by USB product id,
 * and moves settings between those controls and the plugin's ProRaceControllers list. Tabs are
 * built only in response to the plugin's DeviceChanged event. That event is marshalled onto the UI
 * thread and syncs the tab set with the plugin's device list by tab name. ReadConfiguration pushes
 * stored settings into matching tabs, while SaveConfiguration discards the stored list and
 * rebuilds it from the tabs in device order before saving it under "GeneralSettings". Closing the
 * form writes the same settings again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Linq;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.ConfigurationSettings.SimracingHardware;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// A settings form for the plugin; every lookup here goes through a cast of the base form's
    /// Plugin to SimRacingHardwarePlugin.
    /// </summary>
    internal class ConfigForm : BaseConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Label lblNoDevices;

        /// <summary>
        /// The devices the tabs were built for.
        /// </summary>
        private IList<SpecifiedDevice> specifiedDeviceList;

        /// <summary>
        /// Builds the controls only and wires no plugin events, so with this constructor the tabs
        /// are never filled and nothing is saved on closing.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the plugin to the base form, then subscribes to device changes and to closing.
        /// </summary>
        public ConfigForm(SimRacingHardwarePlugin plugin) : base(plugin)
        {
            InitializeComponent();
            // DeviceChanged may be raised off the UI thread, which plugin_DeviceChanged allows
            // for.
            plugin.DeviceChanged += plugin_DeviceChanged;
            FormClosing += ConfigForm_FormClosing;
        }

        protected override void ReadConfiguration()
        {
            base.ReadConfiguration();
            // Without a plugin or a stored list there is nothing to push into the tabs.
            if (Configuration != null && Configuration.ProRaceControllers != null)
            {
                foreach (var cs in Configuration.ProRaceControllers)
                {
                    // Each stored entry is paired with the live device of the same serial and
                    // product id, and the tab of that device gets the first control on it
                    // reinitialised with the entry. When no device matches, the ?. chain turns the
                    // missing device, tab or config control into a no-op. The match here uses the
                    // stored SerialNumber, while AddConfigurationControl compares
                    // SerialNumberFriendlyName.
                    SpecifiedDevice device = specifiedDeviceList?.FirstOrDefault((SpecifiedDevice d) => d.SerialNumber == cs.SerialNumber && d.ProductId == cs.ProductId);
                    (FindTabpage(device)?.Controls[0] as IBaseControllerConfig)?.Initialize(device, cs, SimRacingHardwarePlugin);
                }
            }
        }

        /// <summary>
        /// Rebuilds DeviceSettings from the open tabs.
        /// </summary>
        protected override bool SaveConfiguration()
        {
            // The base save runs first; its result is ignored and this method returns true
            // whatever happens below.
            base.SaveConfiguration();
            bool result = true;
            // specifiedDeviceList must already be set by LoadConfigurationControls. With no
            // devices the stored list is left untouched and nothing is written here, so settings
            // for unplugged controllers survive a save made while none are connected.
            if (specifiedDeviceList.Count > 0)
            {
                // Clearing first means the list ends up with one entry per connected device of a
                // known product id; stored entries for devices not connected now are dropped.
                Configuration.ProRaceControllers.Clear();
                foreach (SpecifiedDevice device in specifiedDeviceList)
                {
                    AbstractControllerSettings abstractControllerSettings;
                    string name;
                    // Each known product id gets a fresh settings object of its own type carrying
                    // the device's identity, which the tab's control then fills through Save. The
                    // assignment inside the cast keeps that object in abstractControllerSettings
                    // for the steps after the switch.
                    switch (device.ProductId)
                    {
                        case SimRacingHardwarePlugin.WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID:
                        case SimRacingHardwarePlugin.WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID:
                            {
                                // FindTabpage is expected to find the tab AddConfigurationControl
                                // built for this device, and the first control on it is the config
                                // control.
                                IBaseControllerConfig proRaceConfig = FindTabpage(device).Controls[0] as IBaseControllerConfig;
                                // SerialNumberFriendlyName comes from the control, which reports
                                // the stored friendly name or falls back to the device serial;
                                // AddConfigurationControl later matches on this field.
                                proRaceConfig.Save((ProRaceSettings)(abstractControllerSettings = new ProRaceSettings
                                {
                                    SerialNumberFriendlyName = proRaceConfig.SerialNumber,
                                    ProRaceDeviceType = ProRaceDeviceType_.Obj1,
                                    SerialNumber = device.SerialNumber,
                                    ProductId = device.ProductId
                                }));
                                name = "ProRace1";
                                break;
                            }
                        case SimRacingHardwarePlugin.PRORACE2_PRODUCT_ID:
                            {
                                IBaseControllerConfig proRace2Config = FindTabpage(device).Controls[0] as IBaseControllerConfig;
                                proRace2Config.Save((ProRace2Settings)(abstractControllerSettings = new ProRace2Settings
                                {
                                    SerialNumberFriendlyName = proRace2Config.SerialNumber,
                                    ProRaceDeviceType = ProRaceDeviceType_.Obj2,
                                    SerialNumber = device.SerialNumber,
                                    ProductId = device.ProductId
                                }));
                                name = "ProRace2";
                                break;
                            }
                        case SimRacingHardwarePlugin.PRORACE3_PRODUCT_ID:
                            {
                                IBaseControllerConfig proRace3Config = FindTabpage(device).Controls[0] as IBaseControllerConfig;
                                proRace3Config.Save((ProRace3Settings)(abstractControllerSettings = new ProRace3Settings
                                {
                                    SerialNumberFriendlyName = proRace3Config.SerialNumber,
                                    ProRaceDeviceType = ProRaceDeviceType_.Obj3,
                                    SerialNumber = device.SerialNumber,
                                    ProductId = device.ProductId
                                }));
                                name = "ProRace3";
                                break;
                            }
                        case SimRacingHardwarePlugin.PRORACE4_PRODUCT_ID:
                            {
                                IBaseControllerConfig proRace4Config = FindTabpage(device).Controls[0] as IBaseControllerConfig;
                                proRace4Config.Save((ProRace4Settings)(abstractControllerSettings = new ProRace4Settings
                                {
                                    SerialNumberFriendlyName = proRace4Config.SerialNumber,
                                    ProRaceDeviceType = ProRaceDeviceType_.Obj4,
                                    SerialNumber = device.SerialNumber,
                                    ProductId = device.ProductId
                                }));
                                name = "ProRace4";
                                break;
                            }
                        case SimRacingHardwarePlugin.PRORACE5_WITH_ANALOGS_PRODUCT_ID:
                            {
                                IBaseControllerConfig proRace5Config = FindTabpage(device).Controls[0] as IBaseControllerConfig;
                                proRace5Config.Save((ProRace5Settings)(abstractControllerSettings = new ProRace5Settings
                                {
                                    SerialNumberFriendlyName = proRace5Config.SerialNumber,
                                    ProRaceDeviceType = ProRaceDeviceType_.Obj5,
                                    SerialNumber = device.SerialNumber,
                                    ProductId = device.ProductId
                                }));
                                name = "ProRace5";
                                break;
                            }
                        case SimRacingHardwarePlugin.PRORACE5_MICRO_PRODUCT_ID:
                            {
                                // This branch casts to ProRaceMicroConfig itself rather than to
                                // the interface; the Save called is the same.
                                ProRaceMicroConfig proRaceMicroConfig = FindTabpage(device).Controls[0] as ProRaceMicroConfig;
                                proRaceMicroConfig.Save((ProRaceMicroSettings)(abstractControllerSettings = new ProRaceMicroSettings()
                                {
                                    SerialNumberFriendlyName = proRaceMicroConfig.SerialNumber,
                                    ProRaceDeviceType = ProRaceDeviceType_.Micro,
                                    SerialNumber = device.SerialNumber,
                                    ProductId = device.ProductId
                                }));
                                name = "ProRace Micro";
                                break;
                            }
                        default:
                            // Devices with any other product id get no settings entry and take no
                            // index.
                            continue;
                    }
                    // The index is the entry's position in the rebuilt list. With devices
                    // [ProRace2, unknown, Micro], the ProRace2 entry gets 0 and the Micro entry
                    // gets 1, since the unknown device is skipped before reaching here.
                    abstractControllerSettings.IndexSettings = Configuration.ProRaceControllers.Count;
                    abstractControllerSettings.Name = name;

                    Configuration.ProRaceControllers.Add(abstractControllerSettings);
                }

                // Writes the rebuilt list at once, separately from the save made on closing.
                SimRacingHardwarePlugin.SaveCommonSettings("GeneralSettings", Configuration);


            }
            return result;
        }

        /// <summary>
        /// Null when the base form's Plugin is absent or is not a SimRacingHardwarePlugin.
        /// </summary>
        private SimRacingHardwarePlugin SimRacingHardwarePlugin => Plugin as SimRacingHardwarePlugin;

        /// <summary>
        /// The plugin's settings, whose ProRaceControllers the tabs read and save.
        /// </summary>
        private new SimRacingHardwarePluginSettings Configuration => SimRacingHardwarePlugin?.Settings;

        /// <summary>
        /// Rebuilds the tabs whenever the plugin reports a device change. Off the UI thread,
        /// BeginInvoke queues the rebuild on tabControl's thread and returns at once. The device
        /// list is read when the queued call runs, not when the event fired.
        /// </summary>
        private void plugin_DeviceChanged(object sender, EventArgs e)
        {
            if (tabControl.InvokeRequired)
            {
                tabControl.BeginInvoke((Action)delegate ()
                {
                    LoadConfigurationControls(SimRacingHardwarePlugin.SpecifiedDevices);
                });
            }
            else LoadConfigurationControls(SimRacingHardwarePlugin.SpecifiedDevices);
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // Asks the plugin to refresh its device list as the form loads; the tabs themselves
            // are only built when DeviceChanged arrives. Skipped when there is no plugin.
            SimRacingHardwarePlugin?.UpdateSpecifiedDeviceList();
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Persists the current settings under "GeneralSettings" each time the form closes,
            // whether or not SaveConfiguration ran, so edits already written into the settings
            // objects are kept.
            SimRacingHardwarePlugin.SaveCommonSettings("GeneralSettings", Configuration);
        }

        /// <summary>
        /// Syncs the tabs with the devices by name: tabs with no matching device are removed,
        /// existing tabs are kept as they are, and missing ones are added. For tabs {A, B} and
        /// devices {B, C}, A is removed, B keeps its control and any unsaved edits, and C gets a
        /// new tab.
        /// </summary>
        private void LoadConfigurationControls(IList<SpecifiedDevice> devices)
        {
            // Kept so ReadConfiguration and SaveConfiguration work on the same devices the tabs
            // were built for.
            specifiedDeviceList = devices;
            int count = specifiedDeviceList.Count;
            if (count > 0)
            {
                // The names are copied before any removal, because removing pages while indexing
                // TabPages would shift the later pages and skip some.
                IList<string> tabNames = new List<string>();
                for (int i = 0; i < tabControl.TabCount; ++i)
                {
                    tabNames.Add(tabControl.TabPages[i].Name);
                }
                foreach (string name in tabNames)
                {
                    // RemoveByKey looks pages up by Name, which CreateTabPage set to the device
                    // name.
                    if (specifiedDeviceList.All((SpecifiedDevice d) => d.Name != name)) tabControl.TabPages.RemoveByKey(name);
                }
                foreach (SpecifiedDevice device in specifiedDeviceList)
                {
                    // AddConfigurationControl skips devices that already have a tab, so only new
                    // devices get one here.
                    AddConfigurationControl(device);
                }
                tabControl.Visible = true;
                lblNoDevices.Visible = false;
            }
            else
            {
                // With no devices the old tabs are hidden rather than removed, and they show again
                // if devices with the same names return.
                tabControl.Visible = false;
                lblNoDevices.Visible = true;
            }
        }

        /// <summary>
        /// Adds a tab for the device unless one with its name exists, choosing the control by
        /// product id. The control is initialised from the first stored entry of the matching
        /// settings type whose SerialNumberFriendlyName equals the device serial and whose product
        /// id matches. With no such entry the control is given null; devices of any other product
        /// id get no tab.
        /// </summary>
        private void AddConfigurationControl(SpecifiedDevice device)
        {
            switch (device.ProductId)
            {
                case SimRacingHardwarePlugin.WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID:
                case SimRacingHardwarePlugin.WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID:
                    {
                        TabPage tabPageProRace = FindTabpage(device);
                        if (tabPageProRace == null)
                        {
                            WheelDisplayConfig proRaceConfig = new WheelDisplayConfig();
                            TabPage newTabPage = CreateTabPage(device.Name, proRaceConfig);
                            tabControl.TabPages.Add(newTabPage);
                            // The match is on SerialNumberFriendlyName, so an entry whose friendly
                            // name differs from the serial is not found and the control is given
                            // null.
                            AbstractControllerSettings setting = Configuration.ProRaceControllers.FirstOrDefault((AbstractControllerSettings cs) => cs is ProRaceSettings c && c.SerialNumberFriendlyName == device.SerialNumber && c.ProductId == device.ProductId);
                            proRaceConfig?.Initialize(device, setting, SimRacingHardwarePlugin);
                        }
                        break;
                    }
                case SimRacingHardwarePlugin.PRORACE2_PRODUCT_ID:
                    {
                        TabPage tabPageProRace2 = FindTabpage(device);
                        if (tabPageProRace2 == null)
                        {
                            ProRace2Config proRace2Config = new ProRace2Config();
                            TabPage newTabPage = CreateTabPage(device.Name, proRace2Config);
                            tabControl.TabPages.Add(newTabPage);
                            AbstractControllerSettings setting2 = Configuration.ProRaceControllers.FirstOrDefault((AbstractControllerSettings cs) => cs is ProRace2Settings c && c.SerialNumberFriendlyName == device.SerialNumber && c.ProductId == device.ProductId);
                            proRace2Config?.Initialize(device, setting2, SimRacingHardwarePlugin);
                        }
                        break;
                    }
                case SimRacingHardwarePlugin.PRORACE3_PRODUCT_ID:
                    {
                        TabPage tabPageProRace3 = FindTabpage(device);
                        if (tabPageProRace3 == null)
                        {
                            ProRace3Config proRace3Config = new ProRace3Config();
                            TabPage newTabPage = CreateTabPage(device.Name, proRace3Config);
                            tabControl.TabPages.Add(newTabPage);
                            AbstractControllerSettings setting3 = Configuration.ProRaceControllers.FirstOrDefault((AbstractControllerSettings cs) => cs is ProRace3Settings c && c.SerialNumberFriendlyName == device.SerialNumber && c.ProductId == device.ProductId);
                            proRace3Config?.Initialize(device, setting3, SimRacingHardwarePlugin);
                        }
                        break;
                    }
                case SimRacingHardwarePlugin.PRORACE4_PRODUCT_ID:
                    {
                        TabPage tabPageProRace4 = FindTabpage(device);
                        if (tabPageProRace4 == null)
                        {
                            // ProRace4 devices get a ProRace3Config control, while the stored
                            // entry is still looked up as ProRace4Settings; SaveConfiguration
                            // later hands that control a ProRace4Settings to fill.
                            ProRace3Config proRace4Config = new ProRace3Config();
                            TabPage newTabPage = CreateTabPage(device.Name, proRace4Config);
                            tabControl.TabPages.Add(newTabPage);
                            AbstractControllerSettings setting4 = Configuration.ProRaceControllers.FirstOrDefault((AbstractControllerSettings cs) => cs is ProRace4Settings c && c.SerialNumberFriendlyName == device.SerialNumber && c.ProductId == device.ProductId);
                            proRace4Config?.Initialize(device, setting4, SimRacingHardwarePlugin);
                        }
                        break;
                    }
                case SimRacingHardwarePlugin.PRORACE5_WITH_ANALOGS_PRODUCT_ID:
                    {
                        TabPage tabPageProRace5 = FindTabpage(device);
                        if (tabPageProRace5 == null)
                        {
                            // ProRace5 devices also get a ProRace3Config control, with
                            // ProRace5Settings as the stored type.
                            ProRace3Config proRace5Config = new ProRace3Config();
                            TabPage newTabPage = CreateTabPage(device.Name, proRace5Config);
                            tabControl.TabPages.Add(newTabPage);
                            AbstractControllerSettings setting5 = Configuration.ProRaceControllers.FirstOrDefault((AbstractControllerSettings cs) => cs is ProRace5Settings c && c.SerialNumberFriendlyName == device.SerialNumber && c.ProductId == device.ProductId);
                            proRace5Config?.Initialize(device, setting5, SimRacingHardwarePlugin);
                        }
                        break;
                    }
                case SimRacingHardwarePlugin.PRORACE5_MICRO_PRODUCT_ID:
                    {
                        TabPage tabPageProRaceMicro = FindTabpage(device);
                        if (tabPageProRaceMicro == null)
                        {
                            ProRaceMicroConfig proRaceMicroConfig = new ProRaceMicroConfig();
                            TabPage newTabPage = CreateTabPage(device.Name, proRaceMicroConfig);
                            tabControl.TabPages.Add(newTabPage);
                            AbstractControllerSettings microSetting = Configuration.ProRaceControllers.FirstOrDefault((AbstractControllerSettings cs) => cs is ProRaceMicroSettings c && c.SerialNumberFriendlyName == device.SerialNumber && c.ProductId == device.ProductId);
                            proRaceMicroConfig?.Initialize(device, microSetting, SimRacingHardwarePlugin);
                        }
                        break;
                    }

            }
        }

        /// <summary>
        /// Sets both the caption and the Name to the device name. Name is the key FindTabpage and
        /// RemoveByKey use, so two devices with the same name share a single tab.
        /// </summary>
        private static TabPage CreateTabPage(string name, Control control)
        {
            TabPage tabPage = new TabPage(name) { Name = name };
            // Fill docking makes the config control follow the tab's size.
            control.Dock = DockStyle.Fill;
            tabPage.Controls.Add(control);
            return tabPage;
        }

        /// <summary>
        /// Returns the first tab whose Name equals the device's name, or null; a null device
        /// searches with a null name.
        /// </summary>
        private TabPage FindTabpage(SpecifiedDevice device)
        {
            string name = device?.Name;
            return (from t in tabControl.TabPages.OfType<TabPage>() where t.Name == name select t).FirstOrDefault();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the tab pages and their controls are
            // children of the form and go with it in the base Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// tabControl starts hidden with the "No devices found." label showing, and
        /// LoadConfigurationControls swaps their visibility once devices are reported. Both fill
        /// the same area, so only one is visible at a time.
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
            this.tabControl.Size = new System.Drawing.Size(620, 440);
            this.tabControl.TabIndex = 0;
            this.tabControl.Visible = false;
            // 
            // lblNoDevices
            // 
            this.lblNoDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoDevices.Location = new System.Drawing.Point(0, 0);
            this.lblNoDevices.Name = "lblNoDevices";
            this.lblNoDevices.Size = new System.Drawing.Size(620, 440);
            this.lblNoDevices.TabIndex = 1;
            this.lblNoDevices.Text = "No devices found.";
            this.lblNoDevices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 440);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lblNoDevices);
            this.Name = "ConfigForm";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.ResumeLayout(false);
        }
    }
}
