/*
 * A row editor for one scale point. It holds a percentage box, a steps box and a Test button in a
 * single unwrapped row. The two properties convert between the boxes' decimal values and the byte
 * and ushort the settings use, and Test raises TestClicked with the steps shown at the moment of
 * the click.
 */
using BririRo.Common.Framework.UI;
using BririRo.Plugins.X27MotorsControllerPlugin;
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.X27MotorsPlugin.ConfigurationForm
{
    /// <summary>
    /// One point of a motor's scale: at ScaleStepValue percent of the value range the needle stands StepsValue
    /// motor steps from zero. Test sends the needle there.
    /// </summary>
    internal class MotorScaleStep : UserControl
    {
        private readonly NumericUpDown numPercentage;
        private readonly NumericUpDown numSteps;
        private readonly Button btnTest;

        public event EventHandler<TestClickedEventArgs> TestClicked;

        public MotorScaleStep()
        {
            // DecimalPlaces stays at its default of zero, so the casts in the getters below lose
            // nothing, and the range is 0 to 100.
            numPercentage = new NumericUpDown { Name = "numPercentage", Maximum = 100, Width = 60 };
            numSteps = new NumericUpDown { Name = "numSteps", Maximum = X27MotorsControllerPlugin.X27MotorsPlugin.MOTOR_STEPS, Width = 70 };
            btnTest = new Button { Name = "btnTest", Text = "Test", Width = 50 };
            // StepsValue is read when the button is clicked, so the event carries the box's
            // current value, not the loaded one.
            btnTest.Click += (sender, e) => TestClicked?.Invoke(this, new TestClickedEventArgs(StepsValue));

            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            layout.Controls.AddRange(new Control[] { numPercentage, new Label { Text = "% =", AutoSize = true, Anchor = AnchorStyles.Left }, numSteps, new Label { Text = "steps", AutoSize = true, Anchor = AnchorStyles.Left }, btnTest });
            Controls.Add(layout);
            Size = new System.Drawing.Size(300, 30);
        }

        public byte ScaleStepValue
        {
            get => (byte)numPercentage.Value;
            // The value must be 0 to 100, because NumericUpDown throws on a value outside its
            // range and no clamping is done here, unlike in StepsValue.
            set => numPercentage.Value = value;
        }

        public ushort StepsValue
        {
            get => (ushort)numSteps.Value;
            // A stored value above MOTOR_STEPS is clamped and loads as the maximum instead of
            // throwing.
            set => numSteps.Value = Math.Min(value, numSteps.Maximum);
        }
    }
}
