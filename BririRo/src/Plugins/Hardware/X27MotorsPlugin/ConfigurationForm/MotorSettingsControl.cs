/*
 * Edits one MotorSettings: an enabled flag, a data item with one of its units, a displayed range
 * and a list of MotorScaleStep rows. LoadSettings fills the controls, choosing the data item
 * before the unit because choosing the item rebuilds the unit list. Save writes everything back,
 * derives the native range through the item and stores the rows sorted. Test clicks from every row
 * are passed on through this control's own TestClicked.
 */
using BririRo.Common.Framework.UI;
using BririRo.ConfigurationSettings.X27MotorsPluginSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.X27MotorsPlugin.ConfigurationForm
{
    /// <summary>
    /// The settings of one motor: its data item, the value range in a unit of the item, and its scale steps.
    /// </summary>
    internal class MotorSettingsControl : UserControl
    {
        private readonly CheckBox chkEnabled = new CheckBox { Name = "chkEnabled", Text = "Enabled", AutoSize = true };
        private readonly ComboBox cmbData = new ComboBox { Name = "cmbData", DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly ComboBox cmbUnit = new ComboBox { Name = "cmbUnit", DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        /// <summary>
        /// Any value loaded into either box must lie within plus or minus 100000, because
        /// NumericUpDown throws outside its range.
        /// </summary>
        private readonly NumericUpDown numMinimum = new NumericUpDown { Name = "numMinimum", Minimum = -100000, Maximum = 100000, DecimalPlaces = 1, Width = 80 };
        private readonly NumericUpDown numMaximum = new NumericUpDown { Name = "numMaximum", Minimum = -100000, Maximum = 100000, DecimalPlaces = 1, Width = 80 };
        private readonly FlowLayoutPanel scaleSteps = new FlowLayoutPanel { Name = "scaleSteps", FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Dock = DockStyle.Fill };

        /// <summary>
        /// A scale step's Test: the event's value is its steps.
        /// </summary>
        internal event EventHandler<TestClickedEventArgs> TestClicked;

        public MotorSettingsControl()
        {
            // The combo holds the enum values themselves, so SelectedItem casts straight back to
            // DataItemX27 in Save.
            cmbData.Items.AddRange(Enum.GetValues(typeof(DataItemX27)).Cast<object>().ToArray());
            cmbData.SelectedIndexChanged += (sender, e) =>
            {
                cmbUnit.Items.Clear();
                cmbUnit.Items.AddRange(((DataItemX27)cmbData.SelectedItem).GetUnits());
                // Every data item must offer at least one unit, since index 0 is selected. A newly
                // chosen item therefore always starts on its first unit.
                cmbUnit.SelectedIndex = 0;
            };

            var header = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
            header.Controls.AddRange(new Control[] { chkEnabled, cmbData, cmbUnit, new Label { Text = "from", AutoSize = true }, numMinimum, new Label { Text = "to", AutoSize = true }, numMaximum });
            // Docking starts with the last added control. Adding scaleSteps before header lets the
            // header take the top first and leaves the rest to the Fill panel.
            Controls.Add(scaleSteps);
            Controls.Add(header);
            Size = new System.Drawing.Size(420, 240);
        }

        public void LoadSettings(MotorSettings motor)
        {
            chkEnabled.Checked = motor.Enabled;
            // Setting SelectedItem raises SelectedIndexChanged, which refills and resets the
            // units. The saved unit is applied only after that, and only if the item offers it;
            // otherwise the first unit stays.
            cmbData.SelectedItem = motor.Data;
            if (cmbUnit.Items.Contains(motor.Unit ?? string.Empty))
                cmbUnit.SelectedItem = motor.Unit;
            numMinimum.Value = (decimal)motor.MinValueDisplayedValue;
            numMaximum.Value = (decimal)motor.MaxValueDisplayedValue;

            // Without scale steps the needle goes from zero to the motor's full steps in quarters.
            IEnumerable<MotorScaleStepSettings> steps = motor.ScaleSteps
                ?? new byte[] { 0, 25, 50, 75, 100 }.Select(p => new MotorScaleStepSettings(p, (ushort)(p * X27MotorsControllerPlugin.X27MotorsPlugin.MOTOR_STEPS / 100)));
            // Clearing first lets LoadSettings run again without adding the rows twice.
            scaleSteps.Controls.Clear();
            foreach (MotorScaleStepSettings step in steps)
            {
                var row = new MotorScaleStep { ScaleStepValue = step.Percentage, StepsValue = step.StepsValue };
                // The event is re-raised with this control as sender and the row's arguments
                // unchanged.
                row.TestClicked += (sender, e) => TestClicked?.Invoke(this, e);
                scaleSteps.Controls.Add(row);
            }
        }

        /// <summary>
        /// The range goes to the settings in the chosen unit and in the item's native unit, which the
        /// evaluator reads; the scale steps in the order of their percentages.
        /// </summary>
        public void Save(MotorSettings motor)
        {
            motor.Enabled = chkEnabled.Checked;
            // Data and Unit are set before the native values below, which read motor.Data and
            // motor.Unit rather than the controls.
            motor.Data = (DataItemX27)cmbData.SelectedItem;
            motor.Unit = (string)cmbUnit.SelectedItem;
            motor.MinValueDisplayedValue = (double)numMinimum.Value;
            motor.MaxValueDisplayedValue = (double)numMaximum.Value;
            motor.MinValueNativeValue = motor.Data.FromDisplayedToNative(motor.MinValueDisplayedValue, motor.Unit);
            motor.MaxValueNativeValue = motor.Data.FromDisplayedToNative(motor.MaxValueDisplayedValue, motor.Unit);

            // The rows are copied to a list so they can be sorted without reordering the panel's
            // controls.
            List<MotorScaleStep> rows = scaleSteps.Controls.OfType<MotorScaleStep>().ToList();
            rows.Sort(new RowControlComparer());
            motor.ScaleSteps = rows.Select(row => new MotorScaleStepSettings(row.ScaleStepValue, row.StepsValue)).ToArray();
        }
    }
}
