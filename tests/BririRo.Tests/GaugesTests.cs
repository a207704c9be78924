using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.OtherGauges;
using BririRo.ConfigurationSettings.X27MotorsPluginSettings;
using BririRo.Plugins.OtherGauges;
using BririRo.Plugins.X27MotorsControllerPlugin;
using BririRo.Stubs;
using Xunit;
using static BririRo.Tests.Devices;
using GaugeUnits = BririRo.ConfigurationSettings.OtherGauges.Units;
using MotorUnits = BririRo.ConfigurationSettings.X27MotorsPluginSettings.Units;

namespace BririRo.Tests
{
    public class GaugesTests
    {
        private static byte[] Gauge(params byte[] bytes) => Report(33, bytes);

        private static byte[] X27(params byte[] bytes) => Report(75, bytes);

        private static List<OtherGaugesControllerSettings> GaugeControllers => BririRoConfiguration.PluginSettings().OtherGaugesControllers;

        /// <summary>
        /// Hands the plugin its devices and answers each one's version request with its firmware until the
        /// plugin has it.
        /// </summary>
        private static void Connect(ProGaugePlugin plugin, UsbDevices usb, params (UsbStandIn device, byte firmware)[] gauges)
        {
            int answered = 0;
            plugin.FirmwareVersionReceived += (sender, e) => Interlocked.Increment(ref answered);
            plugin.Init();
            Devices.Connect(usb, plugin);
            for (int i = 0; i < gauges.Length; i++)
            {
                WaitFor(() => gauges[i].device.OutputReports.Contains(Gauge(0x01), SameBytes));
                Answer(gauges[i].device, () => answered > i, 0, 0x01, gauges[i].firmware);
            }
        }

        [Fact]
        public void ProGaugeControllersGetTheirPacketsKeepAliveAndRelay()
        {
            GaugeControllers.Add(new OtherGaugesControllerSettings
            {
                ProductId = ProGaugePlugin.OTHER_GAUGES_CONTROLLER_PRODUCT_ID, SerialNumber = "PG-5", GaugeVersion = GaugeVersionValue.Gauge_5_Inch,
                RevCounter = RevCounterScaleValue._20000_Rpm, RelaySettings = new RelaySettings { SwitchOnOffWithBririRo = true }
            });
            GaugeControllers.Add(new OtherGaugesControllerSettings
            {
                ProductId = ProGaugePlugin.OTHER_GAUGES_CONTROLLER_PRODUCT_ID, SerialNumber = "PG-10", GaugeVersion = GaugeVersionValue.Gauge_10_Inch,
                SettingsRpm = new RevCounterSettings { Enabled = true, MaxRpm = 8000, TimerValues = new[] { new RevCounterSettingsValue(0, 64900), new RevCounterSettingsValue(50, 26041) { Ppm = 80 }, new RevCounterSettingsValue(100, 13020) { Ppm = 160 } } },
                SettingsSpeed = new SpeedSettings { Enabled = true, MaxSpeed = 200, UnitKmh = true, Values = new[] { new SpeedSettingsValue(50, 100), new SpeedSettingsValue(100, 300) } },
                SettingsGauge1 = new SmallGaugeSettings { Enabled = true, Data = DataItem.WaterTemp, MinValueNativeValue = 50, MaxValueNativeValue = 130, Perc25Value = 1000, Perc50Value = 2000, Perc75Value = 3000, Perc100Value = 4000 }
            });
            var plugin = new ProGaugePlugin();
            using (var five = UsbStandIn.Plug(0x04D8, ProGaugePlugin.OTHER_GAUGES_CONTROLLER_PRODUCT_ID, "PG-5", 9, 33))
            using (var ten = UsbStandIn.Plug(0x04D8, ProGaugePlugin.OTHER_GAUGES_CONTROLLER_PRODUCT_ID, "PG-10", 9, 33))
            using (var usb = new UsbDevices())
            {
                try
                {
                    // The relay firmware switches the relay on that follows the program; the PPM firmware gets pulse rates.
                    Connect(plugin, usb, (five, ProGaugePlugin.FIRMWARE_PROGAUGE_WITH_RELAY), (ten, ProGaugePlugin.FIRMWARE_PROGAUGE_PPM));
                    WaitFor(() => five.OutputReports.Count == 2);
                    Assert.Equal(new[] { Gauge(0x01), Gauge(0x06) }, five.OutputReports);

                    var data = new BririRoData { RPM = 6000, Speed = 150, WaterTemp = 90, OilPressBar = 4 };
                    plugin.OnUpdateData(data);
                    plugin.OnUpdateData(data);
                    // 5-inch: rev counter rate 400 (20000 rpm) gives the screens' timer 8138 and fraction 5 (not sent),
                    // the RPM's timer 36 sends its high byte 0; fan, new value 1000, no warnings. Sent once: nothing changed.
                    byte[] fiveInch = Gauge(0, 0x03, 0xE8, 1, 0, 0, 0x1F, 0xCA, 0x1F, 0xCA, 0, 0, 0, 0, 0, 0, 1, 0xFF, 0, 0, 0, 0, 0, 0);
                    // 10-inch: 75 % of 8000 rpm is rate 120, 75 % of 200 km/h rate 200, 90 °C of 50-130 the DAC's 50 % value.
                    byte[] tenInch = Gauge(0x09, 0, 120, 0, 0x0A, 0, 200, 0, 0x03, 1, 0x07, 0xD0);
                    WaitFor(() => five.OutputReports.Count == 3 && ten.OutputReports.Count(r => r.SequenceEqual(tenInch)) == 2);
                    Assert.Equal(fiveInch, five.OutputReports[2]);
                    // The 10-inch controller's keep-alive.
                    WaitFor(() => ten.OutputReports.Any(r => r.SequenceEqual(Gauge(0x01, 0, 0x10, 0))));
                }
                finally
                {
                    plugin.OnUnload();
                }
                WaitFor(() => five.OutputReports.Last().SequenceEqual(Gauge(0x07)));
            }
        }

        [Fact]
        public void FiveInchStatusFollowsTheSensorsWarningsAndRaceEnd()
        {
            GaugeControllers.Add(new OtherGaugesControllerSettings { ProductId = ProGaugePlugin.OTHER_GAUGES_CONTROLLER_PRODUCT_ID, SerialNumber = "PG-W", GaugeVersion = GaugeVersionValue.Gauge_5_Inch });
            var plugin = new ProGaugePlugin();
            using (var gauge = UsbStandIn.Plug(0x04D8, ProGaugePlugin.OTHER_GAUGES_CONTROLLER_PRODUCT_ID, "PG-W", 9, 33))
            using (var usb = new UsbDevices())
            {
                try
                {
                    Connect(plugin, usb, (gauge, ProGaugePlugin.FIRMWARE_PROGAUGE));
                    var steps = new (BririRoData data, byte status, byte warnOil, byte warnRev)[]
                    {
                        (new BririRoData { RPM = 3000, WaterTemp = 80 }, 0x01, 0, 0),
                        (new BririRoData { RPM = 3000, WaterTemp = 80, OilPressBar = 3 }, 0, 0, 0),
                        (new BririRoData { RPM = 3000, WaterTemp = 80, OilPressBar = 3, OilWarning = true }, 0x80, 2, 0),
                        (new BririRoData { RPM = 3000, WaterTemp = 80, OilPressBar = 3, OilWarning = true, WaterTempWarning = true }, 0x40, 2, 4),
                        (new BririRoData { RPM = 3000, iFlagFlags = iFlagFlags.CHECKERED_FLAG_BLACK_WHITE_SLOW, Position = 2, OilWarning = true }, 0x10, 0, 0),
                        (new BririRoData { RPM = 3000, iFlagFlags = iFlagFlags.CHECKERED_FLAG_BLACK_WHITE_SLOW, Position = 1 }, 0x20, 0, 0),
                    };
                    int sent = gauge.OutputReports.Count;
                    foreach (var step in steps)
                    {
                        plugin.OnUpdateData(step.data);
                        WaitFor(() => gauge.OutputReports.Count == sent + 1);
                        byte[] packet = gauge.OutputReports[sent++];
                        Assert.Equal((step.status, step.warnOil, step.warnRev), (packet[1 + Cache.ReadyWarningStatus], packet[1 + Cache.WarnOil], packet[1 + Cache.WarnRev]));
                    }
                }
                finally
                {
                    plugin.OnUnload();
                }
            }
        }

        public static IEnumerable<object[]> EvaluatorRows()
        {
            RevCounterSettingsValue[] rpmTable = { new RevCounterSettingsValue(0, 64900), new RevCounterSettingsValue(50, 26041) { Ppm = 80 }, new RevCounterSettingsValue(100, 13020) { Ppm = 160 } };
            SpeedSettingsValue[] speedTable = { new SpeedSettingsValue(100, 400) };
            ushort[] dac = { 4000, 3000, 2000, 1000, 0 };
            object[] Row(OtherGaugesControllerSettings settings, BririRoData data, bool usesPpm, byte[] packet) =>
                new object[] { settings, data, usesPpm, packet.Concat(new byte[OtherGaugesEvaluator.PACKET_LENGTH - packet.Length]).ToArray() };

            // Timer firmware: the rev counter's timer values between two points, the speed's timer and fraction.
            yield return Row(new OtherGaugesControllerSettings { SettingsRpm = new RevCounterSettings { Enabled = true, MaxRpm = 8000, TimerValues = rpmTable }, SettingsSpeed = new SpeedSettings { Enabled = true, MaxSpeed = 200, UnitKmh = true, Values = speedTable } },
                new BririRoData { RPM = 2400, Speed = 100 }, false, new byte[] { 0x04, 0xA2, 0x71, 0, 0x05, 0, 40, 176 });
            // Above the dial's maximum the needle stays at its end; no pulses stop the timer.
            yield return Row(new OtherGaugesControllerSettings { SettingsRpm = new RevCounterSettings { Enabled = true, MaxRpm = 8000, TimerValues = rpmTable }, SettingsSpeed = new SpeedSettings { Enabled = true, MaxSpeed = 200, UnitKmh = true, Values = speedTable } },
                new BririRoData { RPM = 9500, Speed = 0 }, true, new byte[] { 0x09, 0, 160, 0, 0x0A });
            // A dial in mph: 100 mph of 200 is half the scale; a disabled rev counter sends nothing.
            yield return Row(new OtherGaugesControllerSettings { SettingsRpm = new RevCounterSettings { Enabled = false, MaxRpm = 8000, TimerValues = rpmTable }, SettingsSpeed = new SpeedSettings { Enabled = true, MaxSpeed = 200, UnitKmh = false, Values = speedTable } },
                new BririRoData { Speed = 160.9344 }, true, new byte[] { 0, 0, 0, 0, 0x0A, 0, 200, 0 });
            // Small gauges: an inverted dial between its quarter values, one at its top, a disabled one.
            yield return Row(new OtherGaugesControllerSettings
            {
                SettingsGauge1 = new SmallGaugeSettings { Enabled = true, Data = DataItem.FuelLevelPerc, MaxValueNativeValue = 100, Perc0Value = dac[0], Perc25Value = dac[1], Perc50Value = dac[2], Perc75Value = dac[3], Perc100Value = dac[4] },
                SettingsGauge2 = new SmallGaugeSettings { Enabled = false, Data = DataItem.Throttle, MaxValueNativeValue = 100, Perc100Value = 500 },
                SettingsGauge3 = new SmallGaugeSettings { Enabled = true, Data = DataItem.OilPressure, MinValueNativeValue = 1, MaxValueNativeValue = 6, Perc100Value = 800 },
            }, new BririRoData { FuelPerc = 37.5, Throttle = 100, OilPressBar = 9 }, false, new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0x03, 1, 0x09, 0xC4, 0, 0, 0, 0, 0x03, 3, 0x03, 0x20 });
        }

        [Theory]
        [MemberData(nameof(EvaluatorRows))]
        public void EvaluatorPlacesTheNeedlesThroughTheCalibration(OtherGaugesControllerSettings settings, object data, bool usesPpm, byte[] packet)
        {
            settings.GetEvaluator().Evaluate((BririRoData)data, usesPpm, out byte[] buffer);
            Assert.Equal(packet, buffer);
        }

        [Fact]
        public void ProGaugeConfigFormSavesTheControllerInItsUnits()
        {
            var plugin = new ProGaugePlugin();
            using (var gauge = UsbStandIn.Plug(0x04D8, ProGaugePlugin.OTHER_GAUGES_CONTROLLER_PRODUCT_ID, "PG-F", 9, 33))
            using (var usb = new UsbDevices())
            {
                try
                {
                    Connect(plugin, usb, (gauge, ProGaugePlugin.FIRMWARE_PROGAUGE));
                    using (var form = plugin.PluginConfigForm)
                    {
                        form.Show();
                        TabPage tab = ((TabControl)form.Controls.Find("tabControl", false).Single()).TabPages.Cast<TabPage>().Single();
                        Assert.Equal("PG-F", tab.Text);
                        ((ComboBox)tab.Controls.Find("cmbGaugeVersion", true).Single()).SelectedItem = GaugeVersionValue.Gauge_10_Inch;
                        // The relay is the relay firmware's only.
                        Assert.False(tab.Controls.Find("chkRelayWithBririRo", true).Single().Enabled);
                        Control gauge2 = tab.Controls.Find("tabGauges", true).OfType<TabControl>().Single().TabPages[3];
                        ((CheckBox)gauge2.Controls.Find("chkEnabled", true).Single()).Checked = true;
                        ((ComboBox)gauge2.Controls.Find("cmbData", true).Single()).SelectedItem = DataItem.WaterTemp;
                        ((ComboBox)gauge2.Controls.Find("cmbUnit", true).Single()).SelectedItem = GaugeUnits.DegreeF;
                        ((NumericUpDown)gauge2.Controls.Find("numMinimum", true).Single()).Value = 32;
                        ((NumericUpDown)gauge2.Controls.Find("numMaximum", true).Single()).Value = 212;
                        Assert.True(form.OK());
                    }
                }
                finally
                {
                    plugin.OnUnload();
                }
            }
            Configuration.Instance.Load();
            OtherGaugesControllerSettings saved = GaugeControllers.Single(c => c.SerialNumber == "PG-F");
            Assert.Equal(GaugeVersionValue.Gauge_10_Inch, saved.GaugeVersion);
            Assert.Equal((DataItem.WaterTemp, GaugeUnits.DegreeF, 0d, 100d), (saved.SettingsGauge2.Data, saved.SettingsGauge2.Unit, saved.SettingsGauge2.MinValueNativeValue, Math.Round(saved.SettingsGauge2.MaxValueNativeValue, 6)));
        }

        [Fact]
        public void X27MotorsFollowTheirDataItemsAfterTheFirmwareReply()
        {
            Configuration.Instance.ConfigurationSettings.X27PluginSettings.Controllers.Add(new X27MotorsControllerSettings
            {
                ProductId = X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID, SerialNumber = "X27-A",
                Motor1Settings = new MotorSettings { Data = DataItemX27.Rpm, MaxValueNativeValue = 8000, ScaleSteps = new[] { new MotorScaleStepSettings(0, 0), new MotorScaleStepSettings(100, 3000) } },
                Motor2Settings = new MotorSettings { Data = DataItemX27.Speed, MaxValueNativeValue = 200 },
                Motor3Settings = new MotorSettings { Enabled = false, Data = DataItemX27.Throttle, MaxValueNativeValue = 100 }
            });
            var plugin = new X27MotorsPlugin();
            using (var controller = UsbStandIn.Plug(0x2341, X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID, "X27-A", 9, 75))
            using (var usb = new UsbDevices())
            {
                try
                {
                    plugin.Init();
                    Devices.Connect(usb, plugin);
                    plugin.Enabled = true;
                    WaitFor(() => controller.OutputReports.Count == 2);
                    Assert.Equal(new[] { X27(0x03), X27(0x04) }, controller.OutputReports);

                    // Nothing reaches the motors before the firmware is known.
                    var data = new BririRoData { RPM = 4000, Speed = 50, Throttle = 80 };
                    plugin.OnUpdateData(data);
                    Assert.Equal(2, controller.OutputReports.Count);

                    SpecifiedDevice device = plugin.SpecifiedDevices.Single();
                    Answer(controller, () => device.FirmwareVersionVerified, 0, 0x04, 1, X27MotorsPlugin.FIRMWARE_X27);
                    WaitFor(() => controller.OutputReports.Count == 4);
                    // Both acceleration tables: 24 entries of 3780 steps (low byte first) and a delay, from 0 to 255.
                    byte[] table = controller.OutputReports[2];
                    Assert.Equal(table, controller.OutputReports[3]);
                    Assert.Equal(new byte[] { 0, 0x01, 24, 0xC4, 0x0E, 0, 0xC4, 0x0E, 100 }, table.Take(9));
                    Assert.Equal(new byte[] { 0xC4, 0x0E, 255 }, table.Skip(72));

                    plugin.OnUpdateData(data);
                    plugin.OnUpdateData(data);
                    plugin.OnUpdateData(data);
                    // First home, then half of the rpm's 3000 steps and a quarter of 3780 for the speed; then nothing changes.
                    Assert.Equal(new[] { X27(0x02, 0, 0, 0), X27(0x02, 1, 0, 0), X27(0x02, 0, 0x05, 0xDC), X27(0x02, 1, 0x03, 0xB1) }, controller.OutputReports.Skip(4));

                    Assert.Throws<UsbbErrorFirmwareVersionException>(() => plugin.DataReceived(device, new byte[] { 0x04, 1, 2 }));
                }
                finally
                {
                    plugin.OnUnload();
                }
            }
        }

        [Fact]
        public void AnX27ControllerWithAnotherFirmwareStaysRefusedAndTheProgramGoesOn()
        {
            Configuration.Instance.ConfigurationSettings.X27PluginSettings.Controllers.Add(new X27MotorsControllerSettings
            {
                ProductId = X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID, SerialNumber = "X27-B",
                Motor1Settings = new MotorSettings { Data = DataItemX27.Rpm, MaxValueNativeValue = 8000 }
            });
            var plugin = new X27MotorsPlugin();
            using (var devices = new Devices())
            {
                UsbStandIn controller = devices.Plug(0x2341, X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID, "X27-B", 9, 75);
                try
                {
                    plugin.Init();
                    devices.Add(plugin);
                    plugin.Enabled = true;
                    WaitFor(() => controller.OutputReports.Count == 2);
                    // The refusal (UsbbErrorFirmwareVersionException on the read path) ends that report only.
                    for (int i = 0; i < 5; i++)
                    {
                        controller.SendInput(0, 0x04, 1, 2);
                        Thread.Sleep(100);
                    }
                    Assert.False(plugin.SpecifiedDevices.Single().FirmwareVersionVerified);
                    plugin.OnUpdateData(new BririRoData { RPM = 4000 });
                    Assert.Equal(2, controller.OutputReports.Count);
                }
                finally
                {
                    plugin.OnUnload();
                }
            }
        }

        public static IEnumerable<object[]> StepRows()
        {
            MotorScaleStepSettings[] steps = { new MotorScaleStepSettings(100, 3000), new MotorScaleStepSettings(0, 100), new MotorScaleStepSettings(50, 1000) };
            // Without scale steps the range is the motor's whole travel.
            yield return new object[] { 0d, 200d, null, 100d, (ushort)1890 };
            // Between two scale steps, whatever their order; held at the first and last.
            yield return new object[] { 0d, 200d, steps, 150d, (ushort)2000 };
            yield return new object[] { 0d, 200d, steps, -20d, (ushort)100 };
            yield return new object[] { 0d, 200d, steps, 260d, (ushort)3000 };
            // A falling range: the smaller value is the end of the scale.
            yield return new object[] { 130d, 50d, steps, 70d, (ushort)2000 };
        }

        [Theory]
        [MemberData(nameof(StepRows))]
        public void MotorStepsFollowTheScaleSteps(double minimum, double maximum, MotorScaleStepSettings[] scaleSteps, double value, ushort expected)
        {
            var motor = new MotorSettings { MinValueNativeValue = minimum, MaxValueNativeValue = maximum, ScaleSteps = scaleSteps };
            Assert.Equal(expected, X27MotorsEvaluator.GetSteps(motor, value));
        }

        [Fact]
        public void X27ConfigFormSavesTheMotorInItsUnitAndItsStepsInOrder()
        {
            var plugin = new X27MotorsPlugin();
            using (var controller = UsbStandIn.Plug(0x2341, X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID, "X27-F", 9, 75))
            using (var usb = new UsbDevices())
            {
                plugin.Init();
                Devices.Connect(usb, plugin);
                using (var form = plugin.PluginConfigForm)
                {
                    form.Show();
                    TabPage tab = ((TabControl)form.Controls.Find("tabControl", false).Single()).TabPages.Cast<TabPage>().Single();
                    Assert.Equal("X27-F", tab.Text);
                    Control motor2 = tab.Controls.Find("tabMotors", true).OfType<TabControl>().Single().TabPages[1];
                    ((ComboBox)motor2.Controls.Find("cmbData", true).Single()).SelectedItem = DataItemX27.Speed;
                    ((ComboBox)motor2.Controls.Find("cmbUnit", true).Single()).SelectedItem = MotorUnits.Mph;
                    ((NumericUpDown)motor2.Controls.Find("numMaximum", true).Single()).Value = 100;
                    ((NumericUpDown)motor2.Controls.Find("numPercentage", true).First()).Value = 60;
                    Assert.True(form.OK());
                }
                plugin.OnUnload();
            }
            Configuration.Instance.Load();
            MotorSettings saved = Configuration.Instance.ConfigurationSettings.X27PluginSettings.Controllers.Single(c => c.SerialNumber == "X27-F").Motor2Settings;
            Assert.Equal((DataItemX27.Speed, MotorUnits.Mph, 100d, 160.9344), (saved.Data, saved.Unit, saved.MaxValueDisplayedValue, Math.Round(saved.MaxValueNativeValue, 6)));
            Assert.Equal(new[] { (25, 945), (50, 1890), (60, 0), (75, 2835), (100, 3780) }, saved.ScaleSteps.Select(s => ((int)s.Percentage, (int)s.StepsValue)));
        }
    }
}
