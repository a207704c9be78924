using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BririRo.Common.Data;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.SPI_D;
using BririRo.Stubs;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    /// <summary>
    /// Each test plugs its own serial number, so its settings entry is told apart from the others
    /// in the shared list.
    /// </summary>
    public class SpidTests
    {
        /// <summary>
        /// The 64-byte report of a command: [report ID 0, expected length 64, command, values…, 0…].
        /// </summary>
        private static byte[] Report(Command command, params byte[] values)
        {
            var report = new byte[64];
            report[1] = 64;
            report[2] = (byte)command;
            // Values start at byte 3. More than 61 of them would not fit, and CopyTo would throw.
            values.CopyTo(report, 3);
            return report;
        }

        /// <summary>
        /// The starting settings for every test here: display RPM at brightness 1, with the shift
        /// light on above 7000 rpm, blinking normally, joined by And to a second condition.
        /// </summary>
        private static SpidControllerSetting ShiftAt7000(string serial) => new SpidControllerSetting
        {
            ProductId = SPIDPlugin.PRODUCT_ID_NEW, SerialNumber = serial, Brightness = 1, DisplayData = DataItemsSpid.Rpm,
            ShiftLightBlinkMode = BlinkModeSpid.BlinkNormal, ShiftLightOnValue1 = 7000, ShiftLightLogicOp = LogicOperatorSPID.And
        };

        [Fact]
        public void UnitGetsItsSettingsItsIdAndEachUpdatesDisplayAndShiftLight()
        {
            var plugin = new SPIDPlugin();
            DashboardSettings.ControllerSettings.Add(ShiftAt7000("SPID-1"));
            using (var device = UsbStandIn.Plug(0x04D8, SPIDPlugin.PRODUCT_ID_NEW, "SPID-1", 65, 64))
            using (Devices.Connect(plugin))
            {
                // The plugin's timer enables it once the unit is there.
                WaitFor(() => plugin.Enabled, "the plugin's timer to enable it");
                // Before the unit tells its firmware, only the unchecked reports go out.
                var display = Report(Command.SET_DISPLAY, (byte)DataItemsSpid.Rpm, (byte)CriteriaSpid.GreaterThan, 0, 0, 1);
                // Before any READ_ID answer, the unit gets READ_ID, the display, brightness 1, the
                // in-game-state blink and the display again, with no shift-light report.
                Assert.Equal(new[] { Report(Command.READ_ID), display, Report(Command.SET_BRIGHTNESS, 1), Report(Command.SET_IN_GAME_STATE_BLINK, 1), display }, device.OutputReports);

                // It answers READ_ID with its id 7 and firmware 2: the settings take the id, which is written back.
                device.SendInput(0, (byte)Command.READ_ID, 7, 2);
                // The answer adds four reports, taking the total from 5 to 9.
                WaitForReports(device, 9);
                // The value byte is 7000 % 256 = 88.
                var shiftLight = Report(Command.SET_SHIFT_LIGHT, (byte)DataItemsSpid.Rpm, (byte)CriteriaSpid.GreaterThan, 7000 % 256, (byte)BlinkModeSpid.BlinkNormal, 0);
                // After the answer: WRITE_ID 7, the shift light, the second condition on MaxRpm
                // using ">=", and the display.
                Assert.Equal(new[] { Report(Command.WRITE_ID, 7), shiftLight, Report(Command.SET_SHIFT_LIGHT_2, (byte)DataItemsSpid.MaxRpm, (byte)CriteriaSpid.GreaterOrEqualThan), display }, device.OutputReports.Skip(5));
                // The id is kept as the string "7".
                Assert.Equal("7", DashboardSettings.ControllerSettings.Single().ID);

                plugin.OnUpdateData(new BririRoData { RPM = 7250, IsActive = true });
                plugin.OnUpdateData(new BririRoData { RPM = 6900, IsActive = true });
                // At 7250 rpm the condition above 7000 holds, so the full shift-light report
                // follows the display. At 6900 it fails and SET_SHIFT_LIGHT carries 255 instead.
                Assert.Equal(new[] { Report(Command.SET_DISPLAY, 1, 3, 7, 14, 28), shiftLight, Report(Command.SET_DISPLAY, 1, 3, 6, 12, 24), Report(Command.SET_SHIFT_LIGHT, 255) }, device.OutputReports.Skip(9));
            }
        }

        [Fact]
        public void ConfigFormShowsTheUnitsSettingsAndSavesAChange()
        {
            var plugin = new SPIDPlugin();
            var setting = ShiftAt7000("SPID-2");
            // The old product id, with a threshold of 200 that the form must show.
            setting.ProductId = SPIDPlugin.PRODUCT_ID_OLD;
            setting.ShiftLightOnValue1 = 200;
            DashboardSettings.ControllerSettings.Add(setting);
            using (var device = UsbStandIn.Plug(0x04D8, SPIDPlugin.PRODUCT_ID_OLD, "SPID-2", 65, 64))
            using (Devices.Connect(plugin))
            {
                using (var form = plugin.PluginConfigForm)
                {
                    form.Show();
                    var panel = form.Controls.OfType<ControllerConfig>().Single();
                    ComboBox Combo(string name) => (ComboBox)panel.Controls.Find(name, true).Single();
                    Assert.Equal("Rpm", Combo("cmbData").Text);
                    Assert.Equal("BlinkNormal", Combo("cmbShiftLightBlink").Text);
                    Assert.Equal(200, ((NumericUpDown)panel.Controls.Find("shiftLightCriteriaValue", true).Single()).Value);

                    // The combo's items are Tuple<DataItemsSpid, string>, so the Speed entry is
                    // picked by its enum value.
                    Combo("cmbData").SelectedItem = Combo("cmbData").Items.Cast<Tuple<DataItemsSpid, string>>().Single(item => item.Item1 == DataItemsSpid.Speed);
                    ((TrackBar)panel.Controls.Find("trackBrightness", true).Single()).Value = 40;
                    Assert.True(form.OK());
                }
                // Saving sends the new brightness to the unit straight away.
                Assert.Equal(Report(Command.SET_BRIGHTNESS, 40), device.OutputReports.Last());
            }
            // The form writes into the same settings object: display and brightness change, while
            // the threshold and blink mode stay as they were.
            Assert.Equal((DataItemsSpid.Speed, 40, 200.0, BlinkModeSpid.BlinkNormal), (setting.DisplayData, (int)setting.Brightness, setting.ShiftLightOnValue1, setting.ShiftLightBlinkMode));
            Assert.Contains("\"Brightness\": 40", File.ReadAllText(Configuration.FilePath));
        }
    
        /// <summary>
        /// The answer to READ_ID: firmware other than 2 keeps the shift-light reports back, an id that
        /// another unit's settings hold is not taken, and an answer like the last one is passed over.
        /// </summary>
        [Theory]
        [InlineData(2, false, true)]
        [InlineData(3, false, false)]
        [InlineData(2, true, true)]
        public void AnswerToReadId(byte firmware, bool idTakenByAnotherUnit, bool shiftLightSent)
        {
            // Enabled is set directly and the unit is handed over through UpdateDevices, so no
            // timer is involved.
            var plugin = new SPIDPlugin { Enabled = true };
            var setting = ShiftAt7000("SPID-3");
            setting.DisplayData = DataItemsSpid.Speed;
            DashboardSettings.ControllerSettings.Add(setting);
            if (idTakenByAnotherUnit)
                DashboardSettings.ControllerSettings.Add(new SpidControllerSetting { ProductId = SPIDPlugin.PRODUCT_ID_NEW, SerialNumber = "OTHER", ID = "7" });
            using (var device = UsbStandIn.Plug(0x04D8, SPIDPlugin.PRODUCT_ID_NEW, "SPID-3", 65, 64))
            using (var unit = HIDDevice.FindDevices(0, new[] { new UsbSettings { ProductId = SPIDPlugin.PRODUCT_ID_NEW } }).Single())
            {
                plugin.UpdateDevices(new List<SpecifiedDevice> { unit });
                int before = device.OutputReports.Count;
                plugin.DataReceived(unit, new byte[] { (byte)Command.READ_ID, 7, firmware, 0 });
                // The same answer is sent twice; the second one must add no reports.
                plugin.DataReceived(unit, new byte[] { (byte)Command.READ_ID, 7, firmware, 0 });
                plugin.OnUpdateData(new BririRoData { RPM = 7250, Speed = 120, IsActive = true });

                var display = Report(Command.SET_DISPLAY, (byte)DataItemsSpid.Speed, (byte)CriteriaSpid.GreaterThan, 0, 0, 1);
                var shiftLight = Report(Command.SET_SHIFT_LIGHT, (byte)DataItemsSpid.Rpm, (byte)CriteriaSpid.GreaterThan, 7000 % 256, (byte)BlinkModeSpid.BlinkNormal, 0);
                // With the id taken, nothing is written back, and only the update's display and
                // shift light follow. With firmware 3 the id is written but no shift-light report
                // ever goes out. Speed 120 is below 1000 with three digits, so the update's
                // display report carries a zero buffer.
                var expected = idTakenByAnotherUnit ? new[] { Report(Command.SET_DISPLAY), shiftLight }
                    : !shiftLightSent ? new[] { Report(Command.WRITE_ID, 7), display, Report(Command.SET_DISPLAY) }
                    : new[] { Report(Command.WRITE_ID, 7), shiftLight, Report(Command.SET_SHIFT_LIGHT_2, (byte)DataItemsSpid.MaxRpm, (byte)CriteriaSpid.GreaterOrEqualThan), display, Report(Command.SET_DISPLAY), shiftLight };
                Assert.Equal(expected, device.OutputReports.Skip(before));
                // A taken id leaves the setting's ID null.
                Assert.Equal(idTakenByAnotherUnit ? null : "7", setting.ID);
            }
        }

        /// <summary>
        /// Rows: 850 rpm without three digits writes the digit positions, and 6900 with brightness
        /// 2 writes scaled ones. Gear -1 is below 1 yet stays dark. "And" fails because MaxRPM 8000
        /// is not ≥ 9000, though 850 &gt; 800. "Or" holds through 8000 ≥ 8000 even though 850 &gt;
        /// 7000 fails.
        /// </summary>
        public static TheoryData<string, Action<SpidControllerSetting>, object, bool, byte[]> Rules => new TheoryData<string, Action<SpidControllerSetting>, object, bool, byte[]>
        {
            // The display: three digits below 1000 leave the buffer as passed; past them, and without
            // three digits, the digit positions are written; brightness scales them.
            { "three digits, below 1000", s => { }, new BririRoData { RPM = 850, IsActive = true }, false, new byte[5] },
            { "five digits", s => s.ShowThreeDigits = false, new BririRoData { RPM = 850, IsActive = true }, false, new byte[] { 3, 7, 15, 30, 60 } },
            { "past three digits, brightness 2", s => s.Brightness = 2, new BririRoData { RPM = 6900, IsActive = true }, false, new byte[] { 2, 6, 12, 24, 48 } },
            // The shift light: its criteria, the game state, the second condition and its operator.
            { "criteria met", s => s.ShiftLightOnValue1 = 800, new BririRoData { RPM = 850, IsActive = true }, true, new byte[5] },
            { "never without a blink mode", s => { s.ShiftLightOnValue1 = 800; s.ShiftLightBlinkMode = BlinkModeSpid.DontBlink; }, new BririRoData { RPM = 850, IsActive = true }, false, new byte[5] },
            { "not in game", s => s.ShiftLightOnValue1 = 800, new BririRoData { RPM = 850 }, false, new byte[5] },
            { "game state not asked", s => { s.ShiftLightOnValue1 = 800; s.ShiftLightInGameState = false; }, new BririRoData { RPM = 850 }, true, new byte[5] },
            { "smaller than, negative never", s => { s.ShiftLightData1 = DataItemsSpid.Gear; s.ShiftLightOnCriteria1 = CriteriaSpid.SmallerThan; s.ShiftLightOnValue1 = 1; }, new BririRoData { Gear = -1, IsActive = true }, false, new byte[5] },
            { "and, second unmet", s => { s.ShiftLightOnValue1 = 800; s.ShiftLightOnValue2 = s.ShiftLightOnValueNativeUnit2 = 9000; }, new BririRoData { RPM = 850, MaxRPM = 8000, IsActive = true }, false, new byte[5] },
            { "or, second met", s => { s.ShiftLightLogicOp = LogicOperatorSPID.Or; s.ShiftLightOnValue2 = s.ShiftLightOnValueNativeUnit2 = 8000; }, new BririRoData { RPM = 850, MaxRPM = 8000, IsActive = true }, true, new byte[5] },
            { "equals", s => { s.ShiftLightOnCriteria1 = CriteriaSpid.Equals; s.ShiftLightOnValue1 = 850; }, new BririRoData { RPM = 850, IsActive = true }, true, new byte[5] },
            // The threshold is in the shift light's unit, as the value is: 0.4 l a second is 24 a minute.
            { "per minute, unmet", s => { s.ShiftLightData1 = DataItemsSpid.Fuel; s.ShiftLightUnit1 = "Liters_minute"; s.ShiftLightOnValue1 = 30; }, new BririRoData { Fuel = 0.4, IsActive = true }, false, new byte[5] },
            { "kelvin, met", s => { s.ShiftLightData1 = DataItemsSpid.WaterTemp; s.ShiftLightUnit1 = "Kelvin"; s.ShiftLightOnValue1 = 360; }, new BririRoData { WaterTemp = 370, IsActive = true }, true, new byte[5] },
        };

        [Theory]
        [MemberData(nameof(Rules))]
        public void DisplayAndShiftLightRules(string rule, Action<SpidControllerSetting> set, object data, bool lit, byte[] segments)
        {
            // The rule name becomes the serial number, and every row starts from ShiftAt7000.
            var setting = ShiftAt7000(rule);
            set(setting);
            // Starts all zero, so a row expecting new byte[5] means Evaluate left the buffer
            // untouched.
            var buff = new byte[5];
            // Evaluate returns whether the shift light is on and writes any digits into the buffer
            // passed in.
            Assert.Equal(lit, setting.Evaluate((BririRoData)data, buff));
            Assert.Equal(segments, buff);
        }
    }
}
