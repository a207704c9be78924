/*
 * A panel that edits one SmallGaugeSettings: an enabled box, the data item with a unit box
 * refilled from UnitConverter for that item, the displayed range and five DAC rows. LoadSettings
 * pushes stored values into the controls; Save writes them back and also converts the range to the
 * item's native unit. A row's Test is re-raised as this control's TestClicked.
 */
using BririRo.Common.Framework.UI;
using BririRo.ConfigurationSettings.OtherGauges;
using BririRo.Plugins.OtherGauges;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.OtherGauges
{
    /// <summary>
    /// The settings of one small gauge: its data item, the value range in a unit of the item, and the DAC
    /// values that put the needle at 0, 25, 50, 75 and 100 % of the dial.
    /// </summary>
    internal class SmallGaugeSettingsControl : UserControl
    {
        /// <summary>
        /// Upper bound of every DAC row; LoadSettings clamps stored values to it.
        /// </summary>
        internal const int MAX_DAC_VALUE = 4095;

        private readonly CheckBox chkEnabled = new CheckBox { Name = "chkEnabled", Text = "Enabled", AutoSize = true };
        private readonly ComboBox cmbData = new ComboBox { Name = "cmbData", DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        private readonly ComboBox cmbUnit = new ComboBox { Name = "cmbUnit", DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        /// <summary>
        /// One decimal place, so the range is edited in tenths between -100000 and 100000.
        /// </summary>
        private readonly NumericUpDown numMinimum = new NumericUpDown { Name = "numMinimum", Minimum = -100000, Maximum = 100000, DecimalPlaces = 1, Width = 75 };
        private readonly NumericUpDown numMaximum = new NumericUpDown { Name = "numMaximum", Minimum = -100000, Maximum = 100000, DecimalPlaces = 1, Width = 75 };
        private readonly SmallGaugeValueControl[] dacRows = new SmallGaugeValueControl[5];

        /// <summary>
        /// A row's Test: the event's value is the row's DAC value.
        /// </summary>
        internal event EventHandler<TestClickedEventArgs> TestClicked;

        public SmallGaugeSettingsControl()
        {
            cmbData.Items.AddRange(Enum.GetValues(typeof(DataItem)).Cast<object>().ToArray());
            // Every data change rebuilds the unit list and selects its first unit, so a new item
            // never keeps the previous item's unit.
            cmbData.SelectedIndexChanged += (sender, e) =>
            {
                cmbUnit.Items.Clear();
                cmbUnit.Items.AddRange(UnitConverter.GetUnits((DataItem)cmbData.SelectedItem));
                cmbUnit.SelectedIndex = 0;
            };

            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            var header = new FlowLayoutPanel { AutoSize = true };
            header.Controls.AddRange(new Control[] { chkEnabled, cmbData, cmbUnit, new Label { Text = "from", AutoSize = true }, numMinimum, new Label { Text = "to", AutoSize = true }, numMaximum });
            layout.Controls.Add(header);
            for (int i = 0; i < dacRows.Length; i++)
            {
                dacRows[i] = new SmallGaugeValueControl { Name = "dacRow" + i * 25, MaxValue = MAX_DAC_VALUE };
                // Re-raised with this control as sender and the row's value;
                // OtherGaugesControllerConfig adds the channel.
                dacRows[i].TestClicked += (sender, e) => TestClicked?.Invoke(this, new TestClickedEventArgs(((SmallGaugeValueControl)sender).Value));
                var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
                row.Controls.AddRange(new Control[] { new Label { Text = i * 25 + " %", Width = 40 }, dacRows[i] });
                layout.Controls.Add(row);
            }
            Controls.Add(layout);
            Size = new System.Drawing.Size(480, 300);
        }

        public void LoadSettings(SmallGaugeSettings settings)
        {
            chkEnabled.Checked = settings.Enabled;
            // Selecting the item runs the handler above, which refills the unit box before the
            // stored unit is looked up.
            cmbData.SelectedItem = settings.Data;
            // A stored unit the item does not offer, or none at all, leaves the first unit
            // selected.
            if (cmbUnit.Items.Contains(settings.Unit ?? string.Empty))
                cmbUnit.SelectedItem = settings.Unit;
            numMinimum.Value = (decimal)settings.MinValueDisplayedValue;
            numMaximum.Value = (decimal)settings.MaxValueDisplayedValue;

            ushort[] dacValues = { settings.Perc0Value, settings.Perc25Value, settings.Perc50Value, settings.Perc75Value, settings.Perc100Value };
            for (int i = 0; i < dacRows.Length; i++)
                dacRows[i].SetValue(Math.Min(dacValues[i], (ushort)MAX_DAC_VALUE));
        }

        /// <summary>
        /// The range goes to the settings in the chosen unit and in the item's native unit, which the
        /// evaluator reads.
        /// </summary>
        public void Save(SmallGaugeSettings settings)
        {
            settings.Enabled = chkEnabled.Checked;
            // Data and Unit are assigned first because the conversions below read them from
            // settings.
            settings.Data = (DataItem)cmbData.SelectedItem;
            settings.Unit = (string)cmbUnit.SelectedItem;
            settings.MinValueDisplayedValue = (double)numMinimum.Value;
            settings.MaxValueDisplayedValue = (double)numMaximum.Value;
            // The native values are what the evaluator uses, so both ends are converted on every
            // save, even when only the unit changed.
            settings.MinValueNativeValue = UnitConverter.ConvertToNativeUnit(settings.Data, settings.MinValueDisplayedValue, settings.Unit);
            settings.MaxValueNativeValue = UnitConverter.ConvertToNativeUnit(settings.Data, settings.MaxValueDisplayedValue, settings.Unit);

            // Rows 0 to 4 map to the 0, 25, 50, 75 and 100 % values in the same order LoadSettings
            // reads them.
            settings.Perc0Value = (ushort)dacRows[0].Value;
            settings.Perc25Value = (ushort)dacRows[1].Value;
            settings.Perc50Value = (ushort)dacRows[2].Value;
            settings.Perc75Value = (ushort)dacRows[3].Value;
            settings.Perc100Value = (ushort)dacRows[4].Value;
        }
    }
}
