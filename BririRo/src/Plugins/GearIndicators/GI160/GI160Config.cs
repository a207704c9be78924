/*
 * Settings page for one GI160 gear indicator. Initialize fills the page: it keeps the device's
 * settings object, shows the firmware state, builds one button per shift light and copies the gear
 * digit's options into the controls. The dialogs opened from the page are handed that kept object,
 * while Save copies the gear digit controls into whichever settings object it is given.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.GearIndicators;
using BririRo.Plugins.GearIndicatorsPlugin.GI160;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.GearIndicators.GI160
{
    /// <summary>
    /// Settings page of one GI160: a button per shift light that opens its conditions, the pit
    /// stop lights wizard, and when the gear digit takes its secondary colour and blinks. The LED
    /// forms and the wizard change the device's settings at once; Save writes the gear digit's.
    /// </summary>
    internal class GI160Config : UserControl, IBaseControllerConfig
    {
        private GI160Settings controllerSettings;

        private Label lblFirmware;
        private FlowLayoutPanel pnlShiftLights;
        private Button btnPitStopLights;
        private CheckBox chkSecondaryColorRpm;
        private NumericUpDown numSecondaryColorRpm;
        private CheckBox chkSecondaryColorRpmPerc;
        private NumericUpDown numSecondaryColorRpmPerc;
        private CheckBox chkSecondaryColorWhenShiftLightsBlink;
        private CheckBox chkAlsoBlink;
        private CheckBox chkDontUseAboveGear;
        private NumericUpDown numDontUseAboveGear;

        public GI160Config()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The settings of the device this page shows.
        /// </summary>
        internal GI160Settings ControllerSettings => controllerSettings;

        public void Initialize(SpecifiedDevice device, AbstractGearIndicatorsControllerSettings controllerSetting, GearIndicatorsPlugin plugin)
        {
            controllerSettings = (GI160Settings)controllerSetting;
            // Three states: null shows "not known yet", true shows the version alone, and false
            // shows it marked too old.
            lblFirmware.Text = device.FirmwareIsCorrect == null ? "Firmware: not known yet" : string.Format("Firmware: {0}{1}", device.FirmwareVersion, device.FirmwareIsCorrect == true ? "" : " (too old)");

            pnlShiftLights.Controls.Clear();
            // Null entries and LEDs not marked as shift lights get no button.
            foreach (var ledSettings in controllerSettings.ShiftArrayLedSettings.Where(l => l != null && l.IsShiftLight))
            {
                // ShiftLightIndex counts from 0, so index 0 is labelled "Shift light 1"; the
                // settings object rides in Tag for the click handler.
                var button = new Button { Text = "Shift light " + (ledSettings.ShiftLightIndex + 1), Tag = ledSettings, AutoSize = true };
                button.Click += btnShiftLight_Click;
                pnlShiftLights.Controls.Add(button);
            }

            // Without stored gear digit settings the defaults of a new object are shown; it is not
            // attached until Save.
            var gearIndicator = controllerSettings.GearIndicator ?? new GearIndicatorSettingSettings();
            chkSecondaryColorRpm.Checked = gearIndicator.UseSecondaryColorRPM;
            // NumericUpDown.Value throws when set outside Minimum..Maximum, so stored values are
            // clamped first, e.g. an RPM of 35000 shows as 30000 and a negative one as 0.
            numSecondaryColorRpm.Value = Math.Max(0, Math.Min(numSecondaryColorRpm.Maximum, gearIndicator.SecondaryColorRpm));
            chkSecondaryColorRpmPerc.Checked = gearIndicator.UseSecondaryColorRpmPerc;
            numSecondaryColorRpmPerc.Value = Math.Max(0, Math.Min(numSecondaryColorRpmPerc.Maximum, gearIndicator.SecondaryColorRpmPerc));
            chkSecondaryColorWhenShiftLightsBlink.Checked = gearIndicator.UseSecondaryColorWhenShiftLightsBlink;
            chkAlsoBlink.Checked = gearIndicator.AlsoBlink;
            chkDontUseAboveGear.Checked = gearIndicator.DontUseSecondaryColorOrBlinkWhenGearAbove;
            numDontUseAboveGear.Value = Math.Max(0, Math.Min(numDontUseAboveGear.Maximum, gearIndicator.ValueDontUseSecondaryColorOrBlinkWhenGearAbove));
        }

        public void Save(AbstractGearIndicatorsControllerSettings abstractControllerSettings)
        {
            var settings = (GI160Settings)abstractControllerSettings;
            // Creates and attaches the gear digit settings when the target has none.
            var gearIndicator = settings.GearIndicator ?? (settings.GearIndicator = new GearIndicatorSettingSettings());
            gearIndicator.UseSecondaryColorRPM = chkSecondaryColorRpm.Checked;
            // Saved values stay within the control ranges: 0 to 30000 RPM, 0 to 100 percent and 0
            // to 9 for the gear.
            gearIndicator.SecondaryColorRpm = (int)numSecondaryColorRpm.Value;
            gearIndicator.UseSecondaryColorRpmPerc = chkSecondaryColorRpmPerc.Checked;
            gearIndicator.SecondaryColorRpmPerc = (int)numSecondaryColorRpmPerc.Value;
            gearIndicator.UseSecondaryColorWhenShiftLightsBlink = chkSecondaryColorWhenShiftLightsBlink.Checked;
            gearIndicator.AlsoBlink = chkAlsoBlink.Checked;
            gearIndicator.DontUseSecondaryColorOrBlinkWhenGearAbove = chkDontUseAboveGear.Checked;
            gearIndicator.ValueDontUseSecondaryColorOrBlinkWhenGearAbove = (int)numDontUseAboveGear.Value;
        }

        public void Unload()
        {
        }

        private void btnShiftLight_Click(object sender, EventArgs e)
        {
            // The dialog is modal and disposed when it closes; it receives the LED settings stored
            // in the button's Tag.
            using (var ledConfiguration = new LedConfiguration { LedSettings = (GILedSettings)((Button)sender).Tag })
            {
                ledConfiguration.ShowDialog(this);
            }
        }

        private void btnPitStopLights_Click(object sender, EventArgs e)
        {
            // The wizard works on the settings kept by Initialize, not on the object later passed
            // to Save.
            using (var wizard = new PitStopLightsWizard2 { Settings = controllerSettings })
            {
                wizard.ShowDialog(this);
            }
        }

        /// <summary>
        /// Check boxes sit at x 8 and number boxes at x 300 with the same y, so each check box
        /// shares a row with its value.
        /// </summary>
        private static CheckBox AddCheckBox(Control parent, string name, string text, int y)
        {
            var checkBox = new CheckBox { Name = name, Text = text, Location = new Point(8, y), AutoSize = true };
            parent.Controls.Add(checkBox);
            return checkBox;
        }

        private static NumericUpDown AddNumber(Control parent, string name, int maximum, int y)
        {
            var number = new NumericUpDown { Name = name, Maximum = maximum, Location = new Point(300, y), Width = 70 };
            parent.Controls.Add(number);
            return number;
        }

        /// <summary>
        /// Built in code: layout is suspended while the controls are created and added, then
        /// resumed once.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            lblFirmware = new Label { Name = "lblFirmware", Location = new Point(8, 8), AutoSize = true };
            pnlShiftLights = new FlowLayoutPanel { Name = "pnlShiftLights", Location = new Point(8, 30), Size = new Size(420, 66) };
            btnPitStopLights = new Button { Name = "btnPitStopLights", Text = "Pit Stop Lights ...", Location = new Point(8, 100), AutoSize = true };
            btnPitStopLights.Click += btnPitStopLights_Click;
            var grpGearIndicator = new GroupBox { Name = "grpGearIndicator", Text = "Gear indicator: secondary colour", Location = new Point(8, 134), Size = new Size(420, 150) };
            chkSecondaryColorRpm = AddCheckBox(grpGearIndicator, "chkSecondaryColorRpm", "From RPM", 20);
            numSecondaryColorRpm = AddNumber(grpGearIndicator, "numSecondaryColorRpm", 30000, 20);
            chkSecondaryColorRpmPerc = AddCheckBox(grpGearIndicator, "chkSecondaryColorRpmPerc", "From RPM %", 44);
            numSecondaryColorRpmPerc = AddNumber(grpGearIndicator, "numSecondaryColorRpmPerc", 100, 44);
            chkSecondaryColorWhenShiftLightsBlink = AddCheckBox(grpGearIndicator, "chkSecondaryColorWhenShiftLightsBlink", "While the shift lights blink", 68);
            chkAlsoBlink = AddCheckBox(grpGearIndicator, "chkAlsoBlink", "Also blink", 92);
            chkDontUseAboveGear = AddCheckBox(grpGearIndicator, "chkDontUseAboveGear", "Not when the gear is above", 116);
            numDontUseAboveGear = AddNumber(grpGearIndicator, "numDontUseAboveGear", 9, 116);

            Controls.Add(lblFirmware);
            Controls.Add(pnlShiftLights);
            Controls.Add(btnPitStopLights);
            Controls.Add(grpGearIndicator);
            Name = "GI160Config";
            Size = new Size(440, 290);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
