/*
 * Drives the gear indicator and fan controller plugins end to end and through their evaluators.
 * The GI-160, GIMax and fan tests plug a simulated USB device, hand it to the plugin, feed
 * BririRoData frames and compare the exact output reports, while the theories call the evaluators
 * directly with chosen data. Settings live in the shared Configuration instance, so tests that
 * change them call PluginSettings.Save and then Configuration.Instance.Load before feeding data.
 * Each test uses its own serial, so the controller entries it looks up are its own. Output is
 * expected only when the evaluated state changes, so a repeated frame adds no report.
 */
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.GearIndicators;
using BririRo.Plugins.FanController;
using BririRo.Plugins.GearIndicators;
using BririRo.Plugins.GearIndicators.GI160;
using BririRo.Plugins.GearIndicatorsPlugin.GI160;
using BririRo.Plugins.GIMax;
using BririRo.Stubs;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test and disposes it afterwards, so each test gets its
    /// own Devices and releases them when it ends.
    /// </summary>
    public class GearsTests : IDisposable
    {
        private readonly Devices devices = new Devices();

        public void Dispose() => devices.Dispose();

        /// <summary>
        /// Reads the process-wide configuration on every access, so after
        /// Configuration.Instance.Load it returns whatever the reload left in place.
        /// </summary>
        private static PluginsSettings Settings => Configuration.Instance.ConfigurationSettings;

        /// <summary>
        /// Looks up the controller settings by serial and casts them to GI160Settings; the cast
        /// throws if the entry found is of another settings type.
        /// </summary>
        private static GI160Settings GI160(string serial) => (GI160Settings)Settings.GearIndicatorsSettings.FindControllerSettings(serial);

        /// <summary>
        /// Plugs a device and hands it to the plugin through the host's USB wiring.
        /// </summary>
        private UsbStandIn Connect(IDataOutputPlugin plugin, int productId, string serial, int inputLength, int outputLength)
        {
            // Every device here uses vendor 0x1234; only the product id, serial and report lengths
            // differ between plugins.
            var device = devices.Plug(0x1234, productId, serial, inputLength, outputLength);
            devices.Add(plugin);
            return device;
        }

        /// <summary>
        /// Builds one LED rule with only the first side of its condition set; colours default to 0
        /// and blinking to off, so callers name just the channels they light.
        /// </summary>
        private static GILedConditionSettings Condition(DataItemGI item, CriteriaGI criteria, double value, byte red = 0, byte green = 0, byte blue = 0, bool blinking = false)
        {
            return new GILedConditionSettings
            {
                Condition = new ConditionGI { DataItem = item, Criteria1 = criteria, CriteriaValue1 = value },
                Red = red, Green = green, Blue = blue, Blinking = blinking
            };
        }

        /// <summary>
        /// All GI-160 expectations are built by passing 4 to Devices.Report, while the GIMax and
        /// fan tests compare raw three-byte arrays.
        /// </summary>
        private static byte[] Report(params byte[] data) => Devices.Report(4, data);

        // A shift light's packet: command 0x8B, the light's address, then its bits.
        private static byte[] Light(int address, byte bits) => Report(0x8B, (byte)address, bits);

        /// <summary>
        /// Range(2, 4) yields addresses 2 to 5, the third to sixth lights, each with the 0x11 bits
        /// the tests expect for an unlit light.
        /// </summary>
        private static readonly byte[][] LightsOff = Enumerable.Range(2, 4).Select(i => Light(i, 0x11)).ToArray();

        [Fact]
        public void GI160GetsTheSequenceOfItsShiftLightsAndGearOnceForEachChange()
        {
            var plugin = new GearIndicatorsPlugin();
            var device = Connect(plugin, GearIndicatorsPlugin.GEARUP_PRODUCT_ID, "GI-1", 2, 4);
            // Light 1 is green and blinking from 5000 RPM, light 2 red from 6000; at the 6000 RPM
            // fed below, both rules match.
            GI160("GI-1").ShiftArrayLedSettings[0].Conditions.Add(Condition(DataItemGI.Rpm, CriteriaGI.GreaterThanEqual, 5000, green: 255, blinking: true));
            GI160("GI-1").ShiftArrayLedSettings[1].Conditions.Add(Condition(DataItemGI.Rpm, CriteriaGI.GreaterThanEqual, 6000, red: 255));
            // The edits are saved and the configuration reloaded before the first frame, as every
            // test here does after changing settings.
            PluginSettings.Save();
            Configuration.Instance.Load();

            var data = new BririRoData { Gear = 3, RPM = 6000 };
            plugin.OnUpdateData(data);
            // The identical second frame is expected to add no reports, because nothing changed.
            plugin.OnUpdateData(data);
            // Moving to reverse re-sends the whole sequence, lights included, even though the
            // lights did not change, which is why the expected list below repeats them.
            data.Gear = -1;
            plugin.OnUpdateData(data);

            // Light 1 green blinking (H, blink, green), light 2 steady red (H, passthrough, then its
            // second packet), lights 3 to 6 off; then the gear framed by enter and exit passthrough.
            var lights = new[] { Light(0, 0x07), Light(1, 0x11), Report(0x68, 18, (byte)'B') }.Concat(LightsOff);
            // The two gear blocks differ only in their third report: 0x3E for third gear and 0x43
            // for reverse.
            var third = lights.Concat(new[] { Report(0x68, 0x14, 0xA1), Report(0x3C), Report(0x3E), Report(0x68, 0x00, 0xA3) });
            var reverse = lights.Concat(new[] { Report(0x68, 0x14, 0xA1), Report(0x3C), Report(0x43), Report(0x68, 0x00, 0xA3) });
            Assert.Equal(third.Concat(reverse), device.OutputReports);
        }

        [Fact]
        public void GI160AnswersTheFirmwareQueryOfTheEnabledPluginAndIsClearedWhenTheGameStops()
        {
            var plugin = new GearIndicatorsPlugin();
            var device = Connect(plugin, GearIndicatorsPlugin.GEARUP_PRODUCT_ID, "GI-2", 2, 4);
            // The plugin is expected to hold exactly the one device plugged for it; handed is that
            // entry, and its firmware flag is checked below.
            var handed = Assert.Single(plugin.SpecifiedDevices);

            plugin.Enabled = true;
            // Enabling is expected to send a single query report, Report(0x01), before anything
            // else.
            WaitFor(() => device.OutputReports.Count == 1);
            Assert.Equal(Report(0x01), device.OutputReports[0]);
            // The device's answer 0, 1 is expected to mark the firmware as correct; WaitFor polls
            // until the flag turns true.
            device.SendInput(0, 1);
            WaitFor(() => handed.FirmwareIsCorrect == true);
            Assert.True(Settings.GearIndicatorsSettings.Enabled);

            // Stopping the game is expected to end with 0x68, 0x00, 0xA1, unlike the 0xA3 that
            // closes a gear update.
            plugin.InputPluginStopped();
            Assert.Equal(Report(0x68, 0x00, 0xA1), device.OutputReports.Last());
        }

        [Theory]
        [InlineData(DataItemGI.Rpm, CriteriaGI.GreaterThanEqual, 5000, LogicOperatorGI.None, 5000, 0, true)]
        [InlineData(DataItemGI.Rpm, CriteriaGI.GreaterThan, 5000, LogicOperatorGI.None, 5000, 0, false)]
        [InlineData(DataItemGI.RpmPerc, CriteriaGI.SmallerThan, 50, LogicOperatorGI.None, 0, 0, true)]
        [InlineData(DataItemGI.Rpm, CriteriaGI.Equals, 6000, LogicOperatorGI.And, 6000, 120, false)]
        [InlineData(DataItemGI.Rpm, CriteriaGI.Equals, 6000, LogicOperatorGI.Or, 6000, 120, true)]
        [InlineData(DataItemGI.Rpm, CriteriaGI.Equals, 6000, LogicOperatorGI.And, 6000, 90, true)]
        [InlineData(DataItemGI.IsInPitLane, CriteriaGI.GreaterThan, 99, LogicOperatorGI.None, 0, 0, true)]
        [InlineData(DataItemGI.WarningLights, CriteriaGI.Equals, 0, LogicOperatorGI.None, 0, 0, false)]
        [InlineData(DataItemGI.None, CriteriaGI.SmallerThan, 1, LogicOperatorGI.None, 0, 0, false)]
        public void GI160ConditionsCompareTheirItemsAndJoinBothSides(DataItemGI item, CriteriaGI criteria, double value, LogicOperatorGI logicOperator, int rpm, double speed, bool expected)
        {
            // The second side, when joined, is "Speed < 100"; only the left blinker is on.
            var condition = new ConditionGI { DataItem = item, Criteria1 = criteria, CriteriaValue1 = value, LogicOperator = logicOperator, DataItem2 = DataItemGI.Speed, Criteria2 = CriteriaGI.SmallerThan, CriteriaValue2 = 100 };
            // RpmPerc is fixed at 40, so the RpmPerc row compares 40 < 50. Speed decides the
            // joined side: 120 fails Speed < 100, so And is false and Or is true, while 90 makes
            // And true. Pit lane and the left blinker are set for the IsInPitLane and
            // WarningLights rows, which expect true and false. The None row is expected false even
            // against SmallerThan 1.
            var data = new BririRoData { RPM = rpm, RpmPerc = 40, Speed = speed, IsInPitLane = true, TurnLightLeft = true };
            Assert.Equal(expected, GI160Evaluator.CheckCondition(data, condition));
        }

        [Theory]
        [InlineData(2000, "OFF", false)]
        [InlineData(3500, "GREEN", false)]
        [InlineData(4500, "GREEN", false)]
        [InlineData(5500, "RED", false)]
        public void GI160ShiftLightTakesRedFirstThenTheFirstMatchingCondition(int rpm, string color, bool blinking)
        {
            // The settings are built from the GI-160 product id rather than looked up by serial.
            var settings = (GI160Settings)AbstractGearIndicatorsControllerSettings.CreateInstance(GearIndicatorsPlugin.GEARUP_PRODUCT_ID);
            // The first light gets three rules, in order: green from 3000, blinking blue from
            // 4000, and red plus some green from 5000.
            settings.ShiftArrayLedSettings[0].Conditions.AddRange(new[]
            {
                Condition(DataItemGI.Rpm, CriteriaGI.GreaterThanEqual, 3000, green: 200),
                Condition(DataItemGI.Rpm, CriteriaGI.GreaterThanEqual, 4000, blue: 255, blinking: true),
                Condition(DataItemGI.Rpm, CriteriaGI.GreaterThanEqual, 5000, red: 255, green: 40)
            });
            // At 4500 RPM the green and blue rules both match and green, the first, wins, so
            // blinking stays false. At 5500 all three match and the rule with red wins although it
            // is last, giving RED. Below 3000 nothing matches and the light is OFF.
            var light = ((GI160EvaluatorResult)settings.Evaluator.Evaluate(settings, new BririRoData { RPM = rpm })).ShiftLights[0];
            // The expected colour is read by name from a non-public static field of LedColorGI, so
            // the color strings must match those field names.
            Assert.Equal(typeof(LedColorGI).GetField(color, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null), light.Color);
            Assert.Equal(blinking, light.Blinking);
        }

        [Theory]
        [InlineData(-1, 9000, 9, true)]
        [InlineData(0, 1000, 1, false)]
        [InlineData(2, 7000, 3, true)]
        [InlineData(2, 6999, 3, false)]
        [InlineData(5, 9000, 6, false)]
        public void GI160GearDigitCountsFromNeutralAndBlinksFromItsRpmBelowItsGear(int gear, int rpm, byte gearValue, bool blinking)
        {
            var settings = (GI160Settings)AbstractGearIndicatorsControllerSettings.CreateInstance(GearIndicatorsPlugin.GEARUP_PRODUCT_ID);
            // The secondary colour applies from 7000 RPM, with blinking, and is suppressed above
            // gear 4.
            settings.GearIndicator = new GearIndicatorSettingSettings
            {
                MainColor = new GearIndicatorColor { Green = 255 }, SecondaryColor = new GearIndicatorColor { Red = 255 },
                UseSecondaryColorRPM = true, SecondaryColorRpm = 7000, AlsoBlink = true,
                DontUseSecondaryColorOrBlinkWhenGearAbove = true, ValueDontUseSecondaryColorOrBlinkWhenGearAbove = 4
            };
            // Expected digits: reverse shows 9, neutral 1, and gear n shows n + 1. Gear 2 blinks
            // at 7000 but not at 6999, so the threshold is inclusive; reverse at 9000 blinks,
            // while gear 5 at 9000 does not because it is above 4.
            var indicator = ((GI160EvaluatorResult)settings.Evaluator.Evaluate(settings, new BririRoData { Gear = gear, RPM = rpm })).GearIndicator;
            Assert.Equal(gearValue, indicator.GearValue);
            Assert.Equal(blinking, indicator.Blinking);
        }

        [Fact]
        public void GI160ConfigFormSavesTheGearBlinkAndItsFormsEditTheLights()
        {
            var plugin = new GearIndicatorsPlugin();
            var device = Connect(plugin, GearIndicatorsPlugin.GEARUP_PRODUCT_ID, "GI-3", 2, 4);
            // Controls are found by their names, so renaming one in the designer breaks this test;
            // Single throws if a name is missing or repeated.
            using (var form = plugin.PluginConfigForm)
            {
                form.Show();
                ((CheckBox)form.Controls.Find("chkAlsoBlink", true).Single()).Checked = true;
                // OK is expected to return true after saving, and the reload below reads the saved
                // value back.
                Assert.True(form.OK());
            }
            // The reload checks that AlsoBlink went through the saved configuration, not just
            // through the open form.
            Configuration.Instance.Load();
            var settings = GI160("GI-3");
            Assert.True(settings.GearIndicator.AlsoBlink);

            // Starts from an empty rule (DataItem None) that the edit dialog fills in.
            var condition = Condition(DataItemGI.None, CriteriaGI.Equals, 0);
            using (var edit = new LedConfigurationEdit { LedCondition = condition })
            {
                edit.Show();
                ((ComboBox)edit.Controls.Find("cmbData", true).Single()).SelectedItem = DataItemGI.Rpm;
                ((ComboBox)edit.Controls.Find("cmbCriteria1", true).Single()).SelectedItem = CriteriaGI.GreaterThan;
                ((NumericUpDown)edit.Controls.Find("numCriteriaValue1", true).Single()).Value = 4000;
                // The colour is taken from the panel's BackColor, so this blue is expected to end
                // up in the rule and later as the sixth light's blinking blue.
                edit.Controls.Find("pnlColor", true).Single().BackColor = System.Drawing.Color.Blue;
                ((ComboBox)edit.Controls.Find("cmbBlinking", true).Single()).SelectedIndex = 1;
                ((Button)edit.Controls.Find("btnOk", true).Single()).PerformClick();
                Assert.Equal(DialogResult.OK, edit.DialogResult);
            }
            // The edited rule is attached to the sixth light, index 5, of the reloaded GI-3
            // settings.
            settings.ShiftArrayLedSettings[5].Conditions.Add(condition);

            // The pit-stop wizard works on the same settings object, choosing alternating lights
            // and the second speed entry.
            using (var wizard = new PitStopLightsWizard2 { Settings = settings })
            {
                wizard.Show();
                ((RadioButton)wizard.Controls.Find("rdPitStopLightsAlternate", true).Single()).Checked = true;
                ((ComboBox)wizard.Controls.Find("cmbSpeed", true).Single()).SelectedIndex = 1;
                ((Button)wizard.Controls.Find("btnOk", true).Single()).PerformClick();
            }

            // In the pit lane every light blinks in the wizard's blue (H, blink, blue); out of it the
            // sixth light shows its condition's blinking blue above 4000 RPM.
            plugin.OnUpdateData(new BririRoData { Gear = 1, IsInPitLane = true });
            // The first six reports of the pit-lane frame are all six lights with 0x0B, the bits
            // the comment above pairs with blinking blue.
            Assert.Equal(Enumerable.Range(0, 6).Select(i => Light(i, 0x0B)), device.OutputReports.Take(6));
            plugin.OnUpdateData(new BririRoData { Gear = 1, RPM = 4500 });
            // Skip(10) steps past the ten reports of the pit-lane frame. Out of the pit lane,
            // lights 1 to 5 are off (0x11) and only the sixth shows 0x0B, since 4500 RPM is above
            // its 4000 rule.
            Assert.Equal(Enumerable.Range(0, 5).Select(i => Light(i, 0x11)).Concat(new[] { Light(5, 0x0B) }), device.OutputReports.Skip(10).Take(6));
        }

        [Fact]
        public void GIMaxGetsItsBrightnessThenTheGearBlinkingFromItsRpm()
        {
            // Brightness 7 and gear blinking from 6000 RPM are saved and reloaded before the
            // plugin is created.
            Settings.GIMaxSettings.Enabled = true;
            Settings.GIMaxSettings.Brightness = 7;
            Settings.GIMaxSettings.Blink = true;
            Settings.GIMaxSettings.Rpm = 6000;
            PluginSettings.Save();
            Configuration.Instance.Load();
            var plugin = new GIMaxPlugin();
            var device = Connect(plugin, GIMaxPlugin.GIMAX_PRODUCT_ID, "GM-1", 3, 3);
            // The device answers 0, 3, 2, and the test waits until the plugin records firmware
            // version 2 before feeding frames.
            device.SendInput(0, 3, 2);
            WaitFor(() => plugin.SpecifiedDevices.Single().FirmwareVersion == 2);

            plugin.OnUpdateData(new BririRoData { Gear = 3, RPM = 5000 });
            // 5500 RPM evaluates like 5000, a steady third gear, so it adds no report.
            plugin.OnUpdateData(new BririRoData { Gear = 3, RPM = 5500 });
            plugin.OnUpdateData(new BririRoData { Gear = 3, RPM = 6500 });

            // The brightness report 0, 0, 7 comes before the gear reports. Gear '3' is sent with
            // command 2 at 5000 RPM and with command 1 once 6500 passes 6000.
            Assert.Equal(new[] { new byte[] { 0, 3, 0 }, new byte[] { 0, 0, 7 }, new byte[] { 0, 2, (byte)'3' }, new byte[] { 0, 1, (byte)'3' } }, device.OutputReports);
        }

        [Theory]
        [InlineData(-1, 1000, 0, 2, 'r')]
        [InlineData(0, 800, 0, 1, 'n')]
        [InlineData(4, 3000, 95, 1, '4')]
        [InlineData(4, 3000, 80, 2, '4')]
        [InlineData(6, 3000, 95, 2, '6')]
        [InlineData(12, 3000, 80, 2, '-')]
        public void GIMaxBlinksBelowItsRpmOrFromItsPercentageUpToItsGear(int gear, int rpm, double rpmPerc, byte command, char digit)
        {
            // Blinks at or below 800 RPM, or from 90% RPM while the gear is not above 5. The
            // expectations pair command 1 with blinking: neutral at exactly 800 blinks and gear 4
            // at 95% blinks, while 80%, gear 6 above DontBlinkGear and gear 12 all give 2. Reverse
            // shows 'r', neutral 'n', and gear 12 shows '-'.
            var settings = new GIMaxSettings { BlinkBelow = true, RpmBelow = 800, ShiftLightRpmPerc = true, RpmPerc = 90, DontBlinkGear = 5 };
            Assert.Equal(new[] { command, (byte)digit }, GIMaxPlugin.Evaluate(settings, new BririRoData { Gear = gear, RPM = rpm, RpmPerc = rpmPerc }));
        }

        [Fact]
        public void FanControllerOfVersionOneRunsAlongItsCurveOnceForEachChange()
        {
            Settings.FanControllerSettings.Enabled = true;
            var plugin = new FanControllerPlugin();
            var device = Connect(plugin, FanControllerPlugin.FAN_CONTROLLER_PRODUCT_ID, "FAN-1", 3, 3);
            // The device answers 0, 3, 1, and the plugin is expected to register it under its
            // serial in ControllersV1.
            device.SendInput(0, 3, 1);
            WaitFor(() => Settings.FanControllerSettings.ControllersV1.Count == 1);
            var controller = Settings.FanControllerSettings.ControllersV1.Single();
            Assert.Equal("FAN-1", controller.SerialNumber);
            controller.MaxSpeedInMs = 50;
            // The curve points are added out of order; the expected values below read them as
            // percent of MaxSpeedInMs paired with PWM, taken in ascending order.
            controller.SpeedSettings.AddRange(new[] { new FanControllerSpeedSettings(100, 250), new FanControllerSpeedSettings(0, 50), new FanControllerSpeedSettings(50, 100) });
            PluginSettings.Save();
            Configuration.Instance.Load();

            foreach (var kmh in new[] { 0, 45, 45, 90, 360 })
            {
                plugin.OnUpdateData(new BririRoData { Speed = kmh });
            }

            // Each value fits the curve against 50 m/s. 0 km/h gives 50. 45 km/h is 12.5 m/s, or
            // 25%, halfway between 50 and 100, so 75. 90 km/h is 50% and gives 100. 360 km/h is
            // 200%, past the last point, so 250. The repeated 45 adds nothing, and 0, 1, 0 comes
            // before the speed values.
            Assert.Equal(new[] { new byte[] { 0, 1, 0 }, new byte[] { 0, 0, 50 }, new byte[] { 0, 0, 75 }, new byte[] { 0, 0, 100 }, new byte[] { 0, 0, 250 } }, device.OutputReports);
        }

        [Theory]
        [InlineData(90, false, false, 140)]
        [InlineData(180, false, false, 240)]
        [InlineData(3, false, false, 0)]
        [InlineData(3, true, false, 43)]
        [InlineData(3, false, true, 77)]
        [InlineData(90, false, true, 77)]
        public void FanControllerOfVersionTwoRunsBetweenItsPwmsOrAtItsFixedOne(double kmh, bool runBelow5Kmh, bool fixedSpeed, byte pwm)
        {
            // 90 km/h is 25 m/s, half of 50, so 40 + 0.5 × 200 = 140, and 180 km/h reaches the
            // maximum of 240. At 3 km/h the fan is off unless RunFanBelow5Kmh is set; then 3 km/h
            // ≈ 0.83 m/s gives 40 + 3.3, which becomes 43. RunAtFixedSpeed gives 77 at any speed.
            var settings = new FanController2Settings { MinimimSpeedPwm = 40, MaximumSpeedPwm = 240, MaxSpeedInMs = 50, RunFanBelow5Kmh = runBelow5Kmh, RunAtFixedSpeed = fixedSpeed, FixedSpeedPwm = 77 };
            // Evaluate writes the PWM into buffer[1]; buffer[0] is not checked.
            var buffer = new byte[2];
            settings.Evaluate(new BririRoData { Speed = kmh }, buffer);
            Assert.Equal(pwm, buffer[1]);
        }

        [Fact]
        public void FanControllerAutoAdjustedMaxSpeedGrowsWithTheSpeedUntilReset()
        {
            var settings = new FanController2Settings { MinimimSpeedPwm = 0, MaximumSpeedPwm = 200, MaxSpeedInMs = 25, AutoAdjustMaxSpeed = true };
            var buffer = new byte[2];
            // 180 km/h is 50 m/s, beyond 25, so the adjusted maximum grows to 50; 90 km/h (25 m/s)
            // then yields half of 200, which is 100.
            settings.Evaluate(new BririRoData { Speed = 180 }, buffer);
            settings.Evaluate(new BririRoData { Speed = 90 }, buffer);
            Assert.Equal(100, buffer[1]);
            // After the reset the maximum is back at 25 m/s, so 45 km/h (12.5 m/s) gives 100 again
            // rather than 50.
            settings.ResetAdjustedMaxSpeedInMs();
            settings.Evaluate(new BririRoData { Speed = 45 }, buffer);
            Assert.Equal(100, buffer[1]);
        }
    }
}
