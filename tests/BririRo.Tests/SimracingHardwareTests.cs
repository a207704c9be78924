using BririRo.Common.Data;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.SimracingHardware;
using BririRo.Plugins.SimracingHardware;
using BririRo.Stubs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so the constructor and Dispose wrap each test,
    /// while Configuration.Instance stays shared between them.
    /// </summary>
    public class SimracingHardwareTests : IDisposable
    {
        /// <summary>
        /// Every unit in these tests is plugged under this vendor id, and only the product id tells
        /// the plugin which kind of unit it is.
        /// </summary>
        private const int VENDOR_ID = 0x16C0;

        private readonly Devices connected = new Devices();

        private readonly SimRacingHardwarePlugin plugin = new SimRacingHardwarePlugin();

        public SimracingHardwareTests()
        {
            // Each open stand-in device holds a pool thread in its read; the plugin's timer needs one more.
            ThreadPool.SetMinThreads(16, 16);
            // Fresh default settings stop a test from seeing controller settings that an earlier
            // test left in the shared Configuration.
            Configuration.Instance.ConfigurationSettings.SimRacingHardwareSettings = SimRacingHardwarePluginSettings.CreateDefault();
            // Init runs only after the settings above are in place.
            plugin.Init();
        }

        public void Dispose()
        {
            plugin.Enabled = false;
            connected.Dispose();
        }

        /// <summary>
        /// Plugs the units, hands them to the plugin through the USB wiring and waits until the
        /// plugin has initialised them (its version request is each unit's first report).
        /// </summary>
        private UsbStandIn[] Connect(params (int productId, string serial, int outLength)[] units)
        {
            // All units are plugged before the plugin is added, so it receives them in one
            // hand-over. The last number is the unit's output report length: 229 for the Micro, 64
            // for ProRace2 and ProRace4, and 26 for the wheel display.
            UsbStandIn[] devices = units.Select(u => connected.Plug(VENDOR_ID, u.productId, u.serial, 65, u.outLength)).ToArray();
            connected.Add(plugin);
            WaitFor(() => !plugin.SuspendDataSend, "the units' version requests");
            // Proves the version request is the first report each unit receives, which is what the
            // wait above relies on.
            Assert.All(devices, d => Assert.Equal(new byte[] { 0, (byte)Command.ReadVersion }, d.OutputReports[0].Take(2)));
            return devices;
        }

        /// <summary>
        /// Looks the settings up by serial number and product id; asking for the wrong settings
        /// type throws InvalidCastException.
        /// </summary>
        private T Settings<T>(UsbStandIn device) where T : AbstractControllerSettings => (T)plugin.GetSettings(device.SerialNumber, device.ProductId);

        /// <summary>
        /// AlwaysTrue is set to false so that the criterion decides the result. A default
        /// ConditionSRH lights even on empty data (see Leds).
        /// </summary>
        private static ConditionSRH When(DataItemSRH item, CriteriaSRH criteria, double value) =>
            new ConditionSRH { AlwaysTrue = false, DataItem = item, Criteria1 = criteria, CriteriaValue1 = value };

        /// <summary>The payload of each report after the report id and the command.</summary>
        private static List<byte[]> Frames(UsbStandIn device, Command command) =>
            device.OutputReports.Where(r => r[1] == (byte)command).Select(r => r.Skip(2).ToArray()).ToList();

        [Fact]
        public void MicroGetsItsRgbFrameOnlyWhenItChanges()
        {
            // A 229-byte output report leaves 227 bytes of frame once the report id and command
            // are dropped.
            UsbStandIn micro = Connect((SimRacingHardwarePlugin.PRORACE5_MICRO_PRODUCT_ID, "MIC-1", 229))[0];
            // LED 1 has two conditions given out of order. At 4000 rpm only the Order 0 one holds,
            // giving green 128. At 6000 both hold and the frame shows 0,0,200 rather than a mix,
            // so the Order 1 condition's colour wins.
            Settings<ProRaceMicroSettings>(micro).ProRaceMicroLedSettings = new[]
            {
                new ProRaceMicroLedSettings { LedIndex = 0, Conditions = { new ProRaceMicroLedConditionSettings { Condition = When(DataItemSRH.Speed, CriteriaSRH.GreaterThan, 100), Red = 255 } } },
                new ProRaceMicroLedSettings
                {
                    LedIndex = 1,
                    Conditions =
                    {
                        new ProRaceMicroLedConditionSettings { Order = 1, Condition = When(DataItemSRH.Rpm, CriteriaSRH.GreaterThanEqual, 5000), Blue = 200 },
                        new ProRaceMicroLedConditionSettings { Order = 0, Condition = When(DataItemSRH.Speed, CriteriaSRH.GreaterThan, 0), Green = 128 }
                    }
                }
            };

            // The second update repeats the first, so it must send no new frame. Only the first
            // and third updates produce LedControl frames.
            plugin.OnUpdateData(new BririRoData { Speed = 150, RPM = 4000 });
            plugin.OnUpdateData(new BririRoData { Speed = 150, RPM = 4000 });
            plugin.OnUpdateData(new BririRoData { Speed = 150, RPM = 6000 });

            List<byte[]> frames = Frames(micro, Command.LedControl);
            Assert.Equal(2, frames.Count);
            Assert.All(frames, f => Assert.Equal(227, f.Length));
            // Three bytes per LED in index order: LED 0 red 255 because speed 150 is above 100,
            // then LED 1 green 128.
            Assert.Equal(new byte[] { 255, 0, 0, 0, 128, 0 }, frames[0].Take(6));
            Assert.Equal(new byte[] { 255, 0, 0, 0, 0, 200 }, frames[1].Take(6));
            // LEDs without settings stay zero in every frame.
            Assert.All(frames, f => Assert.All(f.Skip(6), b => Assert.Equal(0, b)));
        }

        [Fact]
        public void ProRace2ShowsItsDisplaysAndGear()
        {
            UsbStandIn proRace2 = Connect((SimRacingHardwarePlugin.PRORACE2_PRODUCT_ID, "PR2-1", 64))[0];
            ProRace2Settings settings = Settings<ProRace2Settings>(proRace2);
            settings.LeftDisplayItems = new[] { new ProRaceDisplayedDataItem { DataItem = ProRaceDataSource.SpeedKmh } };
            settings.RightDisplayItems = new[] { new ProRaceDisplayedDataItem { DataItem = ProRaceDataSource.Rpm } };

            // Speed 123.4 shows as "123" and RPM 7500 as "7500".
            plugin.OnUpdateData(new BririRoData { Speed = 123.4, RPM = 7500, Gear = 3 });

            // Right "  7500" in bytes 3, 4, 11, 0, 1, 2; left "   123" in bytes 10 down to 5; gear in 12.
            byte[] segments = Frames(proRace2, Command.SetDisplays).Single();
            Assert.Equal(new byte[] { 107, 250, 250, 0, 0, 171, 185, 130, 0, 0, 0, 168, 211 }, segments.Take(13));
            Assert.All(segments.Skip(13), b => Assert.Equal(0, b));
            // One SetBlinkingFast frame goes out alongside the single display frame.
            Assert.Single(Frames(proRace2, Command.SetBlinkingFast));
        }

        [Theory]
        [InlineData(ProRaceDataSource.DeltaToBestLap, -12.34, new byte[] { 16, 130, 155, 4, 171, 195 })]
        [InlineData(ProRaceDataSource.SessionTimeLeft, 3725, new byte[] { 0, 130, 235, 185, 250, 107 })]
        public void ProRace2RightDigitsShowADeltaWithItsSignAndTheTimeLeftAsHMmSs(ProRaceDataSource item, double value, byte[] digits)
        {
            UsbStandIn proRace2 = Connect((SimRacingHardwarePlugin.PRORACE2_PRODUCT_ID, "PR2-" + item, 64))[0];
            Settings<ProRace2Settings>(proRace2).RightDisplayItems = new[] { new ProRaceDisplayedDataItem { DataItem = item } };

            // Both fields get the same value, so the test does not depend on which one the
            // displayed item reads. 3725 s is 1 h, 2 min and 5 s.
            plugin.OnUpdateData(new BririRoData { LapDeltaToBestLap = value, SessionTimeLeft = value });

            // "-12.34" and " 10205" (1:02:05), digit by digit in bytes 3, 4, 11, 0, 1 and 2.
            byte[] segments = Frames(proRace2, Command.SetDisplays).Single();
            Assert.Equal(digits, new[] { 3, 4, 11, 0, 1, 2 }.Select(i => segments[i]));
        }

        [Fact]
        public void WheelDisplayShiftLightsFollowAnRpmRamp()
        {
            // The feature-report wheel display, with a 26-byte output report.
            UsbStandIn wheel = Connect((SimRacingHardwarePlugin.WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID, "WD-1", 26))[0];
            ProRaceSettings settings = Settings<ProRaceSettings>(wheel);
            // Five shift lights on byte 10, bits 0 to 4. Light i comes on above 1000·(i+1) rpm,
            // and light 4 also blinks fast above 6000.
            settings.ShiftLightSettings = Enumerable.Range(0, 5).Select(i => new LedSettingsSRH
            {
                ByteIndex = 10,
                BitIndex = (byte)i,
                NoBlinkCondition = When(DataItemSRH.Rpm, CriteriaSRH.GreaterThan, 1000 * (i + 1)),
                BlinkFastCondition = i == 4 ? When(DataItemSRH.Rpm, CriteriaSRH.GreaterThan, 6000) : null
            }).ToArray();

            // Trace: 500 rpm lights nothing. 2500 lights bits 0 and 1 (above 1000 and 2000). 5500
            // lights all five. 7000 lights all five and also sets bit 4 in the fast-blink frame.
            foreach (int rpm in new[] { 500, 2500, 5500, 7000 })
            {
                plugin.OnUpdateData(new BririRoData { RPM = rpm });
            }

            // One SetDisplays frame per update, four in all, even though the last two share the
            // same byte 10.
            Assert.Equal(new byte[] { 0, 0b11, 0b11111, 0b11111 }, Frames(wheel, Command.SetDisplays).Select(f => f[10]));
            Assert.Equal(new byte[] { 0, 0, 0, 0b10000 }, Frames(wheel, Command.SetBlinkingFast).Select(f => f[10]));
        }

        [Fact]
        public void ConfigFormHasATabPerUnitAndItsSavedBrightnessReachesTheWheelDisplay()
        {
            UsbStandIn[] devices = Connect(
                (SimRacingHardwarePlugin.WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID, "WD-2", 26),
                (SimRacingHardwarePlugin.PRORACE2_PRODUCT_ID, "PR2-2", 64),
                (SimRacingHardwarePlugin.PRORACE5_MICRO_PRODUCT_ID, "MIC-2", 229));
            // The ProRace2 answers the page's brightness request with 77.
            devices[1].SendInput(0, 0, SimRacingControllerSettings.PR2_SET_REPORT_COMMAND, SimRacingControllerSettings.PR2_REPORT_GET_BRIGHTNESS, 77);

            using (ConfigForm form = (ConfigForm)plugin.PluginConfigForm)
            {
                form.Show();
                TabControl tabs = (TabControl)form.Controls.Find("tabControl", false).Single();
                // One tab per unit in plug order, named by product and serial number.
                Assert.Equal(new[] { "ProRace1 WD-2", "ProRace2 PR2-2", "ProRace Micro MIC-2" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
                // The ProRace2's last output report is the brightness request, which shows that
                // opening the form asks the unit.
                Assert.Equal(new byte[] { 0, 0, SimRacingControllerSettings.PR2_SET_REPORT_COMMAND, SimRacingControllerSettings.PR2_REPORT_GET_BRIGHTNESS }, devices[1].OutputReports.Last().Take(4));
                Assert.Equal(77, ((TrackBar)tabs.TabPages[1].Controls.Find("trcBrightness", true).Single()).Value);

                ((TrackBar)tabs.TabPages[0].Controls.Find("trcLEDsRed", true).Single()).Value = 200;
                // OK returns true once the form has applied and saved the change.
                Assert.True(form.OK());
            }

            // Even an empty update sends a display frame. Byte 16 of the wheel display's frame
            // carries the red LED brightness.
            plugin.OnUpdateData(new BririRoData());
            Assert.Equal(200, Frames(devices[0], Command.SetDisplays).Last()[16]);
            // The saved configuration file is JSON and holds the new brightness.
            Assert.Contains("\"RedLEDsBrightness\": 200", File.ReadAllText(Configuration.FilePath));
        }

        [Fact]
        public void UnitWithTooOldFirmwareGetsNoFramesAndButtonsPageItsDisplays()
        {
            UsbStandIn[] devices = Connect((SimRacingHardwarePlugin.PRORACE2_PRODUCT_ID, "PR2-3", 64), (SimRacingHardwarePlugin.PRORACE4_PRODUCT_ID, "PR4-3", 64));
            ProRace2Settings settings = Settings<ProRace2Settings>(devices[0]);
            settings.LeftDisplayItems = new[] { new ProRaceDisplayedDataItem { DataItem = ProRaceDataSource.GearPosition }, new ProRaceDisplayedDataItem { DataItem = ProRaceDataSource.Position } };
            settings.LeftDisplayNextButton = new ProRace2Buttons { ButtonNumber = 5 };
            // The ProRace4 answers the version request with 0, and the plugin marks it
            // FirmwareIsCorrect false.
            devices[1].SendInput(0, (byte)Command.ReadVersion, 0);
            // Button 5 is the left display's next button, so this press moves the left display
            // from item 0 (gear) to item 1 (position).
            devices[0].SendInput(0, (byte)Command.ButtonPressed, 5);
            // Waits for both inputs to be handled before data is sent, so the frames below see the
            // new state.
            WaitFor(() => plugin.SpecifiedDevices.Single(d => d.SerialNumber == "PR4-3").FirmwareIsCorrect == false && ((ProRace5Evaluator)settings.GetEvaluator()).CurrentLeftDisplayDataIndex == 1);

            plugin.OnUpdateData(new BririRoData { Gear = 4, Position = 7 });

            // "     7" in the left digits: the next button moved the display from the gear to the position.
            Assert.Equal(138, Frames(devices[0], Command.SetDisplays).Single()[5]);
            // The unit whose firmware check failed gets no display frames.
            Assert.Empty(Frames(devices[1], Command.SetDisplays));
        }

        /// <summary>
        /// Packs one row for LedFollowsItsConditions; data travels as object.
        /// </summary>
        private static object[] Led(ConditionSRH noBlink, ConditionSRH blinkSlow, BririRoData data, bool lit, bool blinks) => new object[] { noBlink, blinkSlow, data, lit, blinks };

        public static IEnumerable<object[]> Leds()
        {
            // Rows: a default condition lights with no data. AlwaysTrue false with no criterion
            // stays dark. ">5000" is off at 5000 while ">=5000" is on. "And" lights 4000 inside
            // 3000–5000 but not 6000. "Or" lights 500. Pit "Equals 0" lights when Pit is true and
            // not by default.
            yield return Led(new ConditionSRH(), null, new BririRoData(), true, false);
            yield return Led(new ConditionSRH { AlwaysTrue = false }, null, new BririRoData { RPM = 9000 }, false, false);
            yield return Led(When(DataItemSRH.Rpm, CriteriaSRH.GreaterThan, 5000), null, new BririRoData { RPM = 5000 }, false, false);
            yield return Led(When(DataItemSRH.Rpm, CriteriaSRH.GreaterThanEqual, 5000), null, new BririRoData { RPM = 5000 }, true, false);
            ConditionSRH between = When(DataItemSRH.Rpm, CriteriaSRH.GreaterThanEqual, 3000);
            between.LogicOperator = LogicOperatorSRH.And;
            between.Criteria2 = CriteriaSRH.SmallerThanEqual;
            between.CriteriaValue2 = 5000;
            yield return Led(between, null, new BririRoData { RPM = 4000 }, true, false);
            yield return Led(between, null, new BririRoData { RPM = 6000 }, false, false);
            ConditionSRH outside = When(DataItemSRH.Rpm, CriteriaSRH.SmallerThan, 1000);
            outside.LogicOperator = LogicOperatorSRH.Or;
            outside.Criteria2 = CriteriaSRH.GreaterThan;
            outside.CriteriaValue2 = 5000;
            yield return Led(outside, null, new BririRoData { RPM = 500 }, true, false);
            yield return Led(When(DataItemSRH.Pit, CriteriaSRH.Equals, 0), null, new BririRoData { Pit = true }, true, false);
            yield return Led(When(DataItemSRH.Pit, CriteriaSRH.Equals, 0), null, new BririRoData(), false, false);
            ConditionSRH mph = When(DataItemSRH.Speed, CriteriaSRH.GreaterThan, 70);
            // At 70 mph, speed 120 lights and 100 does not, which matches speed taken as km/h (120
            // ≈ 74.6 mph, 100 ≈ 62.1 mph).
            mph.Unit = UnitsSRH.Mph;
            yield return Led(mph, null, new BririRoData { Speed = 120 }, true, false);
            yield return Led(mph, null, new BririRoData { Speed = 100 }, false, false);
            // With no steady condition, a met slow-blink condition both lights the LED and sets
            // its bit in the slow-blink buffer.
            yield return Led(null, When(DataItemSRH.Rpm, CriteriaSRH.GreaterThan, 5000), new BririRoData { RPM = 6000 }, true, true);
        }

        [Theory]
        [MemberData(nameof(Leds))]
        public void LedFollowsItsConditions(ConditionSRH noBlink, ConditionSRH blinkSlow, object data, bool lit, bool blinks)
        {
            // Byte 20, bit 3 gives the mask 8 checked below.
            ProRaceSettings settings = new ProRaceSettings { OtherLedsSettings = new[] { new LedSettingsSRH { ByteIndex = 20, BitIndex = 3, NoBlinkCondition = noBlink, BlinkSlowCondition = blinkSlow } } };
            settings.GetEvaluator().Evaluate(settings, (BririRoData)data, out byte[] segments, out byte[] slow, out byte[] norm, out byte[] fast);
            Assert.Equal(lit ? 8 : 0, segments[20]);
            Assert.Equal(blinks ? 8 : 0, slow[20]);
            // This LED never sets the normal-blink or fast-blink buffers.
            Assert.Equal(0, norm[20] | fast[20]);
        }

        [Theory]
        [InlineData(ProRaceDataSource.LapTime_Mssmmm, 83.456, new byte[] { 13, 211, 95, 57, 122, 250 })]
        [InlineData(ProRaceDataSource.DeltaToBestLap, -0.35, new byte[] { 0, 0, 16, 239, 91, 122 })]
        [InlineData(ProRaceDataSource.FuelLiters, 12.5, new byte[] { 0, 0, 9, 215, 122, 235 })]
        [InlineData(ProRaceDataSource.Rpm, 7500, new byte[] { 11, 122, 235, 239, 235, 235 })]
        public void WheelDisplayRightDigitsShowTheValueWithItsPoints(ProRaceDataSource item, double value, byte[] digits)
        {
            ProRaceSettings settings = new ProRaceSettings { RightDisplayItems = new[] { new ProRaceDisplayedDataItem { DataItem = item } } };
            // The value feeds every field the items read; RPM is truncated to an int.
            BririRoData data = new BririRoData { CurrentLapTime = value, LapDeltaToBestLap = value, Fuel = value, RPM = (int)value };
            settings.GetEvaluator().Evaluate(settings, data, out byte[] segments, out _, out _, out _);
            // On this wheel display the right digits are bytes 4 to 9. The ProRace2 uses the
            // scattered order 3, 4, 11, 0, 1, 2.
            Assert.Equal(digits, segments.Skip(4).Take(6));
        }
    }
}
