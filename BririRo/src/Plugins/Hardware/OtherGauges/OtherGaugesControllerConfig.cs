/*
 * A settings page for one gauge controller, built in code, that loads an
 * OtherGaugesControllerSettings in Initialize and writes it back in Save. The header holds the
 * gauge version, rev counter scale and relay boxes; the tabs hold five rev counter rows for 0, 25,
 * 50, 75 and 100 %, the speed rows and six small gauge tabs. Test handlers send a row's value to
 * the device through the plugin, using the device and plugin that Initialize stores, so they act
 * only after Initialize has run. Save replaces the sub-settings with new objects and then clears
 * the evaluator's cache.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.OtherGauges;
using BririRo.Plugins.OtherGauges;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.OtherGauges
{
    /// <summary>
    /// The settings of one gauge controller: its gauge and rev counter dial, its relay, and a tab each for
    /// the rev counter and speedometer calibration and the six small gauges. The Test buttons show the
    /// value on the device.
    /// </summary>
    internal class OtherGaugesControllerConfig : UserControl, IBaseControllerConfig
    {
        /// <summary>
        /// The largest pulse rate of a rev counter dial (30000 rpm).
        /// </summary>
        internal const int MAX_RPM_PPM = 600;

        private readonly ComboBox cmbGaugeVersion = new ComboBox { Name = "cmbGaugeVersion", DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
        private readonly ComboBox cmbRevCounter = new ComboBox { Name = "cmbRevCounter", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly CheckBox chkRelayWithBririRo = new CheckBox { Name = "chkRelayWithBririRo", Text = "Relay on with BririRo", AutoSize = true };
        private readonly CheckBox chkRelayWithSimulator = new CheckBox { Name = "chkRelayWithSimulator", Text = "Relay on with the simulator", AutoSize = true };
        private readonly CheckBox chkRpmEnabled = new CheckBox { Name = "chkRpmEnabled", Text = "Enabled", AutoSize = true };
        private readonly NumericUpDown numMaxRpm = new NumericUpDown { Name = "numMaxRpm", Maximum = ushort.MaxValue, Width = 75 };
        /// <summary>
        /// Row i stands for i × 25 % of the dial, and Save stores that percentage with it.
        /// </summary>
        private readonly SmallGaugeValueControl[] rpmRows = new SmallGaugeValueControl[5];
        private readonly CheckBox chkSpeedEnabled = new CheckBox { Name = "chkSpeedEnabled", Text = "Enabled", AutoSize = true };
        private readonly NumericUpDown numMaxSpeed = new NumericUpDown { Name = "numMaxSpeed", Maximum = 400, Width = 60 };
        private readonly CheckBox chkKmh = new CheckBox { Name = "chkKmh", Text = "km/h", AutoSize = true };
        private readonly SpeedSettingsContainer speedRows = new SpeedSettingsContainer { Name = "speedRows", Height = 160 };
        private readonly SmallGaugeSettingsControl[] smallGauges = new SmallGaugeSettingsControl[6];
        /// <summary>
        /// Set by Initialize; the Test lambdas read this and plugin at click time, not at
        /// construction.
        /// </summary>
        private SpecifiedDevice device;
        private ProGaugePlugin plugin;

        public OtherGaugesControllerConfig()
        {
            // The lists hold boxed enum values, so Initialize selects by value and Save unboxes
            // SelectedItem back.
            cmbGaugeVersion.Items.AddRange(Enum.GetValues(typeof(GaugeVersionValue)).Cast<object>().ToArray());
            cmbRevCounter.Items.AddRange(Enum.GetValues(typeof(RevCounterScaleValue)).Cast<object>().ToArray());
            var header = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
            header.Controls.AddRange(new Control[] { new Label { Text = "Gauge", AutoSize = true }, cmbGaugeVersion, new Label { Text = "Rev counter", AutoSize = true }, cmbRevCounter, chkRelayWithBririRo, chkRelayWithSimulator });

            var tabControl = new TabControl { Name = "tabGauges", Dock = DockStyle.Fill };

            var rpmPage = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            rpmPage.Controls.Add(Row(chkRpmEnabled, new Label { Text = "Maximum rpm", AutoSize = true }, numMaxRpm));
            for (int i = 0; i < rpmRows.Length; i++)
            {
                // Names run rpmRow0, rpmRow25 … rpmRow100; each row is capped at MAX_RPM_PPM.
                rpmRows[i] = new SmallGaugeValueControl { Name = "rpmRow" + i * 25, MaxValue = MAX_RPM_PPM };
                // Test converts the row's pulse rate with GetTimerValueRpm, the same conversion
                // Save stores, so the dial shows what saving would give.
                rpmRows[i].TestClicked += (sender, e) => plugin?.SendRpmTestValue(device.ProductId, device.SerialNumber, ConfigForm.GetTimerValueRpm((ushort)((SmallGaugeValueControl)sender).Value));
                rpmPage.Controls.Add(Row(new Label { Text = i * 25 + " %", Width = 40 }, rpmRows[i]));
            }
            AddPage(tabControl, "Rev counter", rpmPage);

            var speedPage = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            speedPage.Controls.Add(Row(chkSpeedEnabled, new Label { Text = "Maximum speed", AutoSize = true }, numMaxSpeed, chkKmh));
            speedPage.Controls.Add(new SpeedHeaderControl());
            // The container raises the event with a SpeedConfiguration as sender, whose Value is
            // sent unchanged.
            speedRows.TestClicked += (sender, e) => plugin?.SendSpeedTestValue(device.ProductId, device.SerialNumber, ((SpeedConfiguration)sender).Value);
            speedPage.Controls.Add(speedRows);
            AddPage(tabControl, "Speed", speedPage);

            for (byte channel = 1; channel <= smallGauges.Length; channel++)
            {
                // A copy per pass: a lambda captures a variable, and the for loop's channel is one
                // variable that ends at 7, so without the copy every tab would test channel 7.
                byte gaugeChannel = channel;
                smallGauges[channel - 1] = new SmallGaugeSettingsControl { Dock = DockStyle.Fill };
                // Channels are 1-based while the array is 0-based; the sub-control passes the
                // row's DAC value in e.Value.
                smallGauges[channel - 1].TestClicked += (sender, e) => plugin?.SendGaugeTestValue(device.ProductId, device.SerialNumber, gaugeChannel, (ushort)e.Value);
                AddPage(tabControl, "Gauge " + channel, smallGauges[channel - 1]);
            }

            // WinForms docks the last added control first, so the header takes the top strip and
            // the Fill tab control gets what is left; in the other order the tabs would lie under
            // the header.
            Controls.Add(tabControl);
            Controls.Add(header);
            Size = new System.Drawing.Size(500, 420);
        }

        private static FlowLayoutPanel Row(params Control[] controls)
        {
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            row.Controls.AddRange(controls);
            return row;
        }

        private static void AddPage(TabControl tabControl, string text, Control control)
        {
            var tabPage = new TabPage(text);
            tabPage.Controls.Add(control);
            tabControl.TabPages.Add(tabPage);
        }

        /// <summary>
        /// The relay boxes can be ticked for the relay firmware only.
        /// </summary>
        public void Initialize(SpecifiedDevice device, OtherGaugesAbstractControllerSettings controllerSettings, ProGaugePlugin plugin)
        {
            this.device = device;
            this.plugin = plugin;
            // Expects the concrete OtherGaugesControllerSettings; the cast throws for any other
            // type.
            var settings = (OtherGaugesControllerSettings)controllerSettings;

            cmbGaugeVersion.SelectedItem = settings.GaugeVersion;
            cmbRevCounter.SelectedItem = settings.RevCounter;
            // Without relay settings both boxes load unticked.
            chkRelayWithBririRo.Checked = settings.RelaySettings?.SwitchOnOffWithBririRo ?? false;
            chkRelayWithSimulator.Checked = settings.RelaySettings?.SwitchOnOffWithSimulator ?? false;
            chkRelayWithBririRo.Enabled = chkRelayWithSimulator.Enabled = plugin.IsRelaySupported(device);

            RevCounterSettings revCounter = settings.SettingsRpm ?? new RevCounterSettings();
            chkRpmEnabled.Checked = revCounter.Enabled;
            numMaxRpm.Value = revCounter.MaxRpm;
            for (int i = 0; i < rpmRows.Length; i++)
                rpmRows[i].SetValue(Math.Min(revCounter.TimerValues?.FirstOrDefault(v => v.Percentage == i * 25)?.Ppm ?? 0, (ushort)MAX_RPM_PPM));

            // With no speed settings the page starts in km/h.
            SpeedSettings speed = settings.SettingsSpeed ?? new SpeedSettings { UnitKmh = true };
            chkSpeedEnabled.Checked = speed.Enabled;
            // Cut to 400 so the assignment stays inside numMaxSpeed's range.
            numMaxSpeed.Value = Math.Min(speed.MaxSpeed, numMaxSpeed.Maximum);
            chkKmh.Checked = speed.UnitKmh;
            speedRows.LoadSettings(speed);

            SmallGaugeSettings[] gauges = { settings.SettingsGauge1, settings.SettingsGauge2, settings.SettingsGauge3, settings.SettingsGauge4, settings.SettingsGauge5, settings.SettingsGauge6 };
            for (int i = 0; i < smallGauges.Length; i++)
                smallGauges[i].LoadSettings(gauges[i] ?? new SmallGaugeSettings());
        }

        /// <summary>
        /// The rev counter keeps each row's pulse rate and its timer value; the evaluator forgets what it
        /// worked out from the old settings.
        /// </summary>
        public bool Save(OtherGaugesAbstractControllerSettings abstractControllerSettings)
        {
            var settings = (OtherGaugesControllerSettings)abstractControllerSettings;

            settings.GaugeVersion = (GaugeVersionValue)cmbGaugeVersion.SelectedItem;
            settings.RevCounter = (RevCounterScaleValue)cmbRevCounter.SelectedItem;
            // Replaced on every save, so relay settings that were null on load become an object.
            settings.RelaySettings = new RelaySettings { SwitchOnOffWithBririRo = chkRelayWithBririRo.Checked, SwitchOnOffWithSimulator = chkRelayWithSimulator.Checked };

            // Example: the third row at 300 ppm becomes percentage 50, Ppm 300 and timer value
            // GetTimerValueRpm(300); every save writes all five rows.
            settings.SettingsRpm = new RevCounterSettings
            {
                Enabled = chkRpmEnabled.Checked,
                MaxRpm = (ushort)numMaxRpm.Value,
                TimerValues = rpmRows.Select((row, i) => new RevCounterSettingsValue((byte)(i * 25), ConfigForm.GetTimerValueRpm((ushort)row.Value)) { Ppm = (ushort)row.Value }).ToArray()
            };

            // Created first so that speedRows.SaveSettings writes its rows into the object that is
            // kept.
            settings.SettingsSpeed = new SpeedSettings { Enabled = chkSpeedEnabled.Checked, MaxSpeed = (ushort)numMaxSpeed.Value, UnitKmh = chkKmh.Checked };
            speedRows.SaveSettings(settings.SettingsSpeed);

            // Each tab writes into a new SmallGaugeSettings, so fields the control does not set
            // return to their defaults.
            var gauges = smallGauges.Select(control =>
            {
                var gauge = new SmallGaugeSettings();
                control.Save(gauge);
                return gauge;
            }).ToArray();
            settings.SettingsGauge1 = gauges[0];
            settings.SettingsGauge2 = gauges[1];
            settings.SettingsGauge3 = gauges[2];
            settings.SettingsGauge4 = gauges[3];
            settings.SettingsGauge5 = gauges[4];
            settings.SettingsGauge6 = gauges[5];

            // Cleared after every field is replaced, so the evaluator works from the new values.
            settings.GetEvaluator().ClearCache();
            // Always true; nothing here refuses to save.
            return true;
        }
    }
}
