/*
 * Shows four MotorSettingsControl tabs, one for each of the controller's Motor1Settings to
 * Motor4Settings, plus a button that resets the plugin's acceleration tables. Initialize must run
 * before the buttons do anything, because it supplies the device and plugin their handlers use.
 * Save copies each tab back and reassigns all four motor settings.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.X27MotorsPluginSettings;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.X27MotorsPlugin.ConfigurationForm
{
    /// <summary>
    /// The settings of one controller: a tab per motor, and the acceleration tables' reset.
    /// </summary>
    internal class X27MotorsControllerConfig : UserControl, IBaseControllerConfig
    {
        /// <summary>
        /// Index i edits Motor(i+1)Settings, so the length 4 must match the four entries that
        /// Motors returns.
        /// </summary>
        private readonly MotorSettingsControl[] motorControls = new MotorSettingsControl[4];
        private readonly Button btnResetAccelerationTables = new Button { Name = "btnResetAccelerationTables", Text = "Reset acceleration tables", AutoSize = true, Dock = DockStyle.Bottom };
        private SpecifiedDevice device;
        private X27MotorsControllerPlugin.X27MotorsPlugin plugin;

        public X27MotorsControllerConfig()
        {
            var tabControl = new TabControl { Name = "tabMotors", Dock = DockStyle.Fill };
            for (byte channel = 0; channel < motorControls.Length; channel++)
            {
                // Each pass gets a fresh copy of the loop variable. Without it, the lambda below
                // would capture the single loop variable and send every test to channel 4, its
                // value after the loop.
                byte motorChannel = channel;
                motorControls[channel] = new MotorSettingsControl { Dock = DockStyle.Fill };
                // Until Initialize sets plugin, the null-conditional skips the whole call,
                // including the reads of device, so an early click does nothing.
                motorControls[channel].TestClicked += (sender, e) => plugin?.SendGaugeTestValue(device.ProductId, device.SerialNumber, motorChannel, (ushort)e.Value);
                // Tab titles count from 1, giving "Motor 1" to "Motor 4".
                var tabPage = new TabPage("Motor " + (channel + 1));
                tabPage.Controls.Add(motorControls[channel]);
                tabControl.TabPages.Add(tabPage);
            }
            btnResetAccelerationTables.Click += (sender, e) => plugin?.ResetAccelerationTables();

            Controls.Add(tabControl);
            Controls.Add(btnResetAccelerationTables);
            Size = new System.Drawing.Size(440, 320);
        }

        public void Initialize(SpecifiedDevice device, X27MotorsAbstractControllerSettings controllerSettings, X27MotorsControllerPlugin.X27MotorsPlugin plugin)
        {
            this.device = device;
            this.plugin = plugin;

            // This cast throws InvalidCastException unless the settings are
            // X27MotorsControllerSettings. A null motor is shown as a fresh MotorSettings, which
            // is not stored in the settings here.
            MotorSettings[] motors = Motors((X27MotorsControllerSettings)controllerSettings);
            for (int i = 0; i < motors.Length; i++)
                motorControls[i].LoadSettings(motors[i] ?? new MotorSettings());
        }

        public bool Save(X27MotorsAbstractControllerSettings abstractControllersettings)
        {
            var controllerSettings = (X27MotorsControllerSettings)abstractControllersettings;
            MotorSettings[] motors = Motors(controllerSettings);
            for (int i = 0; i < motors.Length; i++)
            {
                // Motors builds a new array, so this replacement and the saved values reach the
                // settings only through the four assignments below.
                motors[i] = motors[i] ?? new MotorSettings();
                motorControls[i].Save(motors[i]);
            }

            controllerSettings.Motor1Settings = motors[0];
            controllerSettings.Motor2Settings = motors[1];
            controllerSettings.Motor3Settings = motors[2];
            controllerSettings.Motor4Settings = motors[3];
            return true;
        }

        private static MotorSettings[] Motors(X27MotorsControllerSettings controllerSettings) =>
            new[] { controllerSettings.Motor1Settings, controllerSettings.Motor2Settings, controllerSettings.Motor3Settings, controllerSettings.Motor4Settings };
    }
}
