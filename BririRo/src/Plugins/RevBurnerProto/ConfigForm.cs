/*
 * Edits a TachometerPluginProto's percent-to-timer table and maximum RPM. ReadConfiguration and
 * SaveConfiguration override BaseConfigForm hooks. Grid rows pass through ValidateData before
 * ApplySettings builds a new settings object from them, which is then saved, exported as JSON, or
 * handed to the running plugin by Calculate. While the form is open it suspends the plugin's live
 * sending, follows device attach and removal on the LED, and lets the Send column push a raw timer
 * value to the device. On close it undoes these and reloads the stored settings.
 */
using Newtonsoft.Json;
using BririRo.Common;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.RevBurnerProto
{
    internal partial class ConfigForm : BaseConfigForm
    {
        private const ushort MAX_RPM = 30000;
        private const ushort MAX_SPEED_KMH = 400;
        private const ushort MAX_SPEED_MPH = 250;

        /// <summary>
        /// Null when the form was built with the parameterless constructor, so every handler checks
        /// it before use.
        /// </summary>
        private TachometerPluginProto TachometerPlugin => Plugin as TachometerPluginProto;

        /// <summary>
        /// The devices the plugin has.
        /// </summary>
        internal IList<SpecifiedDevice> USBDevices { get; set; }

        public ConfigForm()
        {
            InitializeComponent();
        }

        public ConfigForm(TachometerPluginProto tachometerPlugin) : this()
        {
            Plugin = tachometerPlugin;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            txtMaxRpm.Maximum = MAX_RPM;

            var plugin = TachometerPlugin;
            if (plugin == null)
                return;

            plugin.DeviceAttached += plugin_DeviceAttached;
            plugin.DeviceRemoved += plugin_DeviceRemoved;
            // SendUsbValue returns early while this is set, so live data doesn't overwrite a test
            // value sent from the Send column.
            plugin.SuspendDataSend = true;
            led1.On = plugin.SpecifiedDevice != null;
            // BaseConfigForm has read the configuration on Load already (a second fill of the
            // grid leaves Mono's DataGridView unable to clear its rows).
        }

        /// <summary>
        /// Checks every row without stopping at the first failure, so each bad row gets its own
        /// error text. Percent must be 0 to 100 and above the previous valid row's percent, and
        /// Value 0 to MAX_TIMER_VALUE. Empty or non-numeric cells fail to parse. An empty grid
        /// counts as valid.
        /// </summary>
        protected override bool ValidateData()
        {
            var valid = true;
            // Starting at -1 lets the first row use 0. It advances only on a valid percent, so for
            // percents 0, 50, 40, 60 row three fails and 60 is compared with 50 and passes.
            var previousPercent = -1;
            foreach (DataGridViewRow row in dtgValues.Rows)
            {
                var percentOk = ushort.TryParse(Convert.ToString(row.Cells[Percent.Index].Value), out var percent) && percent <= 100 && percent > previousPercent;
                if (percentOk)
                    previousPercent = percent;
                var valueOk = ushort.TryParse(Convert.ToString(row.Cells[Value.Index].Value), out var value) && value <= TachometerPluginProto.MAX_TIMER_VALUE;
                row.ErrorText = percentOk && valueOk ? string.Empty : "Invalid value";
                valid &= percentOk && valueOk;
            }
            return valid;
        }

        protected override void ReadConfiguration()
        {
            var plugin = TachometerPlugin;
            if (plugin == null)
                return;

            LoadSettingsValues(plugin.TachometerSettings);
        }

        private void LoadSettingsValues(TachometerSettingsProto tachometerSettings)
        {
            // The grid is cleared first, so null settings, such as an imported file holding null,
            // leave it empty.
            dtgValues.Rows.Clear();
            if (tachometerSettings == null)
                return;

            var percentiles = tachometerSettings.PercentValues;
            var timerValues = tachometerSettings.TimerValues;
            // Pairs entries up to the shorter array, so extra entries in the longer one are
            // dropped.
            for (var i = 0; i < percentiles.Length && i < timerValues.Length; i++)
                dtgValues.Rows.Add(percentiles[i], timerValues[i], Column1.Text);

            // The clamp keeps the value within txtMaxRpm.Maximum, because NumericUpDown throws
            // when Value is set above Maximum.
            txtMaxRpm.Value = Math.Min(MAX_RPM, (decimal)tachometerSettings.MaxRpm);
        }

        protected override bool SaveConfiguration()
        {
            // ApplySettings uses Convert.ToByte/ToUInt16, which throw on bad cells, so it only runs
            // after validation.
            if (!ValidateData())
                return false;

            var settings = ApplySettings();
            settings.Save();

            var plugin = TachometerPlugin;
            if (plugin != null)
                plugin.TachometerSettings = settings;

            return true;
        }

        private TachometerSettingsProto ApplySettings()
        {
            var items = dtgValues.Rows.Cast<DataGridViewRow>()
                .Select(row => new SettingsItemProto
                {
                    Value = Convert.ToByte(row.Cells[Percent.Index].Value),
                    TimerValue = Convert.ToUInt16(row.Cells[Value.Index].Value)
                })
                .ToArray();

            return new TachometerSettingsProto
            {
                MaxRpm = (ushort)txtMaxRpm.Value,
                PercentValues = items.Select(x => (ushort)x.Value).ToArray(),
                TimerValues = items.Select(x => x.TimerValue).ToArray()
            };
        }

        private void dtgValues_SelectionChanged(object sender, EventArgs e)
        {
            // Calculate needs at least one row to build a table from.
            btnCalc.Enabled = dtgValues.Rows.Count > 0;
        }

        private void dtgValues_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks, where RowIndex is -1, and clicks outside the Send column.
            if (e.RowIndex < 0 || e.ColumnIndex != Column1.Index)
                return;

            var plugin = TachometerPlugin;
            if (plugin?.SpecifiedDevice == null)
                return;

            // The cell's number is sent as it is, without interpolation. A cell that doesn't parse
            // sends nothing.
            if (ushort.TryParse(Convert.ToString(dtgValues.Rows[e.RowIndex].Cells[Value.Index].Value), out var timerValue))
                plugin.SendTimerTestValue(timerValue);
        }

        private void dtgValues_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || (e.ColumnIndex != Percent.Index && e.ColumnIndex != Value.Index))
                return;

            var cell = dtgValues.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Checks only the edited cell's range. Row order is checked by ValidateData.
            var ok = ushort.TryParse(Convert.ToString(cell.Value), out var number) &&
                (e.ColumnIndex == Percent.Index ? number <= 100 : number <= TachometerPluginProto.MAX_TIMER_VALUE);
            cell.ErrorText = ok ? string.Empty : "Invalid value";
            // The grid-level error shows the result of the most recent edit only.
            errorProvider.SetError(dtgValues, ok ? string.Empty : "Invalid value");
        }

        private void plugin_DeviceAttached(object sender, EventArgs e)
        {
            // Device events are raised on whatever thread calls UpdateDevices, so the LED change
            // is queued onto the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => led1.On = true));
                return;
            }
            led1.On = true;
        }

        private void plugin_DeviceRemoved(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => led1.On = false));
                return;
            }
            led1.On = false;
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var plugin = TachometerPlugin;
            if (plugin == null)
                return;

            plugin.DeviceAttached -= plugin_DeviceAttached;
            plugin.DeviceRemoved -= plugin_DeviceRemoved;
            // ReloadSettings replaces any table applied with Calculate but not saved with the
            // stored one.
            plugin.SuspendDataSend = false;
            plugin.ReloadSettings();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (ofd.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                // File read and JSON errors both land in the catch. The grid changes only once
                // deserialization has succeeded.
                var settings = JsonConvert.DeserializeObject<TachometerSettingsProto>(File.ReadAllText(ofd.FileName));
                LoadSettingsValues(settings);
            }
            catch (Exception exception)
            {
                Shared.LogException(exception, "ConfigForm.btnImport_Click");
                MessageBox.Show(this, "Unable to import the values.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Validation comes before the dialog because ApplySettings throws on bad cells, so
            // nothing is written for an invalid grid.
            if (!ValidateData())
                return;

            if (sfd.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                // Writes the same settings shape that Import reads back.
                File.WriteAllText(sfd.FileName, JsonConvert.SerializeObject(ApplySettings(), Formatting.Indented));
            }
            catch (Exception exception)
            {
                Shared.LogException(exception, "ConfigForm.btnExport_Click");
                MessageBox.Show(this, "Unable to export the values.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            var plugin = TachometerPlugin;
            if (plugin == null || !ValidateData())
                return;

            // Applies the grid to the running plugin without saving it. Closing the form restores
            // the stored settings unless they are saved first.
            plugin.TachometerSettings = ApplySettings();
        }
    }
}
