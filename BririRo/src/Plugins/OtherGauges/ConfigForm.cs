/*
 * Shows one tab for each online gauge controller, each tab holding a controller settings control,
 * and carries settings between those controls and the stored plugin settings. On load the form
 * subscribes to the plugin's device changes, builds the tabs and reads the settings into them.
 * Every device change rebuilds the tabs and reads the settings again on the form's thread. Each
 * device's settings are found through MatchesDevice. Closing unsubscribes and clears the plugin's
 * cache, and two static helpers convert between a rev counter pulse rate and its timer value.
 */
using BririRo.Common;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.OtherGauges;
using BririRo.Plugins.Hardware.OtherGauges;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.OtherGauges
{
    /// <summary>
    /// A tab per plugged-in gauge controller, named by its serial number, holding its settings.
    /// </summary>
    internal class ConfigForm : BaseConfigForm
    {
        /// <summary>
        /// The rev counter timer counts at 16666666 / 8 Hz, the speed timer's clock, so its value
        /// for a pulse rate is that clock over the rate.
        /// </summary>
        private const int RPM_TIMER_CLOCK = 16666666 / 8;

        private IContainer components;
        private TabControl tabControl;
        private Label lblNoDevices;

        public ConfigForm()
        {
            InitializeComponent();
        }

        public ConfigForm(ProGaugePlugin plugin) : base(plugin)
        {
            InitializeComponent();
        }

        /// <summary>
        /// No pulses give the largest timer value; the value is held at MAX_RPM_TIMER_VALUE.
        /// </summary>
        internal static ushort GetTimerValueRpm(ushort ppm)
        {
            // The division is on integers and the clock is 2083333, so 1000 pulses give 2083
            // unless the maximum is lower; a ppm of zero never reaches the division.
            return ppm == 0 ? ProGaugePlugin.MAX_RPM_TIMER_VALUE : (ushort)Math.Min(ProGaugePlugin.MAX_RPM_TIMER_VALUE, RPM_TIMER_CLOCK / ppm);
        }

        internal static ushort GetPulsePerMinuteRpm(ushort timer1)
        {
            // The inverse loses the same integer remainder: 3000 pulses give timer 694, and 694
            // converts back to 3001. A small timer such as 20 would give 104166, which is held at
            // 65535.
            return timer1 == 0 ? (ushort)0 : (ushort)Math.Min(ushort.MaxValue, RPM_TIMER_CLOCK / timer1);
        }

        protected override void ReadConfiguration()
        {
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                // Controls[0] is the config control that AddConfigurationControl put on the tab. A
                // device with no stored settings gets fresh defaults from its serial number and
                // product ID, and those defaults are not added to the settings here.
                var device = (SpecifiedDevice)tabPage.Tag;
                ((IBaseControllerConfig)tabPage.Controls[0]).Initialize(device, FindSettings(device) ?? OtherGaugesPluginSettings.CreateOtherGaugesController(device.SerialNumber, device.ProductId), OtherGaugesPlugin);
            }
        }

        /// <summary>
        /// A controller met the first time gets its settings added.
        /// </summary>
        protected override bool SaveConfiguration()
        {
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                var device = (SpecifiedDevice)tabPage.Tag;
                OtherGaugesControllerSettings settings = FindSettings(device);
                if (settings == null)
                {
                    settings = OtherGaugesPluginSettings.CreateOtherGaugesController(device.SerialNumber, device.ProductId);
                    BririRoConfiguration.PluginSettings().OtherGaugesControllers.Add(settings);
                }

                // The first control that refuses to save ends the loop with false. Tabs saved
                // before it stay saved, and an entry added above stays in the list.
                if (!((IBaseControllerConfig)tabPage.Controls[0]).Save(settings))
                {
                    return false;
                }
            }
            return true;
        }

        private static OtherGaugesControllerSettings FindSettings(SpecifiedDevice device) =>
            BririRoConfiguration.PluginSettings().OtherGaugesControllerSettings.FirstOrDefault(settings => settings.MatchesDevice(device));

        /// <summary>
        /// BaseConfigForm reads the configuration on Load before the tabs are here, so it is read
        /// again once they are.
        /// </summary>
        private void ConfigForm_Load(object sender, EventArgs e)
        {
            OtherGaugesPlugin.DeviceChanged += plugin_DeviceChanged;
            LoadConfigurationControls(OtherGaugesPlugin.SpecifiedDevices);
            ReadConfiguration();
        }

        /// <summary>
        /// The test values shown while the form was open give way to the data again.
        /// </summary>
        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribing stops the plugin from calling into a closed form.
            OtherGaugesPlugin.DeviceChanged -= plugin_DeviceChanged;
            OtherGaugesPlugin.ClearCache();
        }

        private void plugin_DeviceChanged(object sender, EventArgs e)
        {
            // BeginInvoke needs the window handle, so a change that arrives before the handle
            // exists is dropped; the Load handler builds the tabs itself.
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() =>
                {
                    LoadConfigurationControls(OtherGaugesPlugin.SpecifiedDevices);
                    ReadConfiguration();
                }));
            }
        }

        private void LoadConfigurationControls(IList<SpecifiedDevice> devices)
        {
            // The tabs are rebuilt from scratch each time, so edits in the old tabs are lost
            // unless they were saved.
            tabControl.TabPages.Clear();
            // A null list gives no tabs, and offline devices get no tab.
            foreach (SpecifiedDevice device in (devices ?? new List<SpecifiedDevice>()).Where(d => !NotConnected(d)))
            {
                AddConfigurationControl(device);
            }
            lblNoDevices.Visible = tabControl.TabPages.Count == 0;
        }

        private void AddConfigurationControl(SpecifiedDevice device)
        {
            if (FindTabpage(device) != null)
            {
                return;
            }
            var tabPage = new TabPage(device.SerialNumber) { Tag = device };
            tabPage.Controls.Add(new OtherGaugesControllerConfig { Dock = DockStyle.Fill });
            tabControl.TabPages.Add(tabPage);
        }

        private TabPage FindTabpage(SpecifiedDevice device)
        {
            // Tag is typed as object, so == compares references: only the same SpecifiedDevice
            // instance matches, not another instance with the same serial number.
            return tabControl.TabPages.Cast<TabPage>().FirstOrDefault(tabPage => tabPage.Tag == device);
        }

        private ProGaugePlugin OtherGaugesPlugin
        {
            get { return (ProGaugePlugin)Plugin; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabControl = new TabControl();
            this.lblNoDevices = new Label();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(524, 460);
            // 
            // lblNoDevices
            // 
            this.lblNoDevices.AutoSize = true;
            this.lblNoDevices.Location = new System.Drawing.Point(16, 40);
            this.lblNoDevices.Name = "lblNoDevices";
            this.lblNoDevices.Text = Languages.NoDevice;
            // 
            // ConfigForm
            // 
            this.ClientSize = new System.Drawing.Size(540, 510);
            this.Controls.Add(this.lblNoDevices);
            this.Controls.Add(this.tabControl);
            this.Name = "ConfigForm";
            this.Text = Languages.ProGauge;
            this.Load += new EventHandler(this.ConfigForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private bool NotConnected(SpecifiedDevice d) => !d.Online;
    }
}
