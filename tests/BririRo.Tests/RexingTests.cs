/*
 * Tests the Rexing wheel plugin. Each test plugs a UsbStandIn through a per-test Devices host,
 * answers the version request with version 1, writes LED conditions into the wheel's settings and
 * checks the RGB frames (reports starting with 1) and single-colour frames (starting with 2) the
 * wheel receives. Other tests call the settings' evaluator directly to check conditions, units and
 * blinking without a device, or drive the config page and shift-light wizard and check what is
 * saved. Settings live in Configuration.Instance, so a save and Load between changing and checking
 * them shows what survives a reload.
 */
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.Rexing;
using BririRo.Plugins.Rexing;
using BririRo.Stubs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    public class RexingTests : IDisposable
    {
        private const int ReportLength = 44;
        /// <summary>
        /// A new host per test: xUnit creates an instance for each test and calls Dispose after it.
        /// </summary>
        private readonly Devices devices = new Devices();

        public void Dispose() => devices.Dispose();

        /// <summary>
        /// A whole output report: report id 0, then the bytes given, then zeros.
        /// </summary>
        private static byte[] Report(params byte[] bytes) => Devices.Report(ReportLength, bytes);

        /// <summary>
        /// Plugs a wheel and hands it to the plugin through the host's USB wiring; the plugin asks
        /// for the version and, told version 1, sends it LEDs from then on.
        /// </summary>
        private UsbStandIn Connect(RexingPlugin plugin, string serial)
        {
            // The wheel is plugged before the plugin is added to the host.
            var device = devices.Plug(0x16C0, RexingPlugin.PRODUCT_ID, serial, 8, ReportLength);
            devices.Add(plugin);
            WaitFor(() => device.OutputReports.Count > 0);
            // Report(0) is the version request; the answer 0, 0, 1 gives version 1, after which
            // FirmwareIsCorrect turns true.
            Assert.Equal(Report(0), device.OutputReports[0]);
            device.SendInput(0, 0, 1);
            WaitFor(() => plugin.SpecifiedDevices.Single().FirmwareIsCorrect == true);
            return device;
        }

        /// <summary>
        /// Returns the wheel's settings object by product ID and serial; the tests change it in
        /// place.
        /// </summary>
        private static RexingWheelSettings Settings(string serial) => RexingPlugin.FindSettings(RexingPlugin.PRODUCT_ID, serial);

        private static ConditionRexing When(DataItemRexing item, CriteriaRexing criteria = CriteriaRexing.Equals, double value = 0, string unit = null)
        {
            return new ConditionRexing { DataItem = item, Criteria1 = criteria, CriteriaValue1 = value, Unit = unit };
        }

        private static RexingRgbLedConditionSettings Rgb(int order, ConditionRexing condition, byte red, byte green, byte blue, BlinkingRexing blinking = BlinkingRexing.None)
        {
            return new RexingRgbLedConditionSettings { Order = order, Condition = condition, Red = red, Green = green, Blue = blue, Blinking = blinking };
        }

        [Fact]
        public void WheelGetsItsRgbAndSingleColourLedsForTheTelemetryAndNotTheSameTwice()
        {
            var plugin = new RexingPlugin();
            var device = Connect(plugin, "RX-1");
            var settings = Settings("RX-1");
            settings.FunctionLedSettings[0].Conditions.Add(Rgb(0, When(DataItemRexing.Rpm, CriteriaRexing.GreaterThan, 5000), 10, 20, 30));
            settings.FunctionLedSettings[1].Conditions.Add(Rgb(0, When(DataItemRexing.Speed, CriteriaRexing.GreaterThan, 300), 1, 2, 3));
            settings.ShiftArrayLedSettings[0].Conditions.Add(Rgb(0, When(DataItemRexing.Rpm, CriteriaRexing.GreaterThanEqual, 6000), 200, 0, 0));
            // The highest order is tried first; it does not hold, so the lower one lights the LED.
            settings.ShiftArrayLedSettings[1].Conditions.Add(Rgb(0, When(DataItemRexing.LedAlwaysOn), 0, 0, 255));
            settings.ShiftArrayLedSettings[1].Conditions.Add(Rgb(1, When(DataItemRexing.Rpm, CriteriaRexing.GreaterThan, 9000), 255, 255, 255));
            settings.SingleColorLedSettings[0].Conditions.Add(new RexingLedConditionSettings { Condition = When(DataItemRexing.Abs), Color = 255 });
            settings.SingleColorLedSettings[8].Conditions.Add(new RexingLedConditionSettings { Condition = When(DataItemRexing.Rpm, CriteriaRexing.SmallerThan, 1000), Color = 255 });
            settings.SingleColorLedSettings[9].Conditions.Add(new RexingLedConditionSettings { Condition = When(DataItemRexing.Gear, CriteriaRexing.Equals, 3), Color = 200 });
            // Saved and reloaded before any data is sent, so the conditions must survive a save
            // and Load.
            PluginSettings.Save();
            Configuration.Instance.Load();

            // The RGB frame holds three function LEDs and then eleven shift lights, three bytes
            // each; single-colour frames hold a page byte (0 or 1) and eight LEDs. At 50%,
            // function LED 1 gets (10,20,30) halved to (5,10,15) and LED 2 stays dark as 250 is
            // not over 300; shift light 1 gets red 100 and shift light 2 blue 127. Single-colour
            // LED 1 (ABS) gets 127, LED 9 stays off as RPM is not under 1000, LED 10 (gear 3) gets
            // 100.
            int before = device.OutputReports.Count;
            var data = new BririRoData { RPM = 6000, Speed = 250, ABS = true, Gear = 3 };
            plugin.OnUpdateData(data);
            // Sent twice: the second identical update produces no report, so exactly three follow.
            plugin.OnUpdateData(data);

            // Both brightness levels start at 50 %.
            Assert.Equal(new[]
            {
                Report(1, 5, 10, 15, 0, 0, 0, 0, 0, 0, 100, 0, 0, 0, 0, 127),
                Report(2, 0, 127, 0, 0, 0, 0, 0, 0, 0),
                Report(2, 1, 0, 100, 0, 0, 0, 0, 0, 0)
            }, device.OutputReports.Skip(before));
        }

        [Fact]
        public void SpeedLimiterPatternAlternatesItsColoursOnlyWhileTheLimiterIsOn()
        {
            var plugin = new RexingPlugin();
            var device = Connect(plugin, "RX-2");
            var settings = Settings("RX-2");
            settings.RgbLedsBrightness = 100;
            // Shift light 1's own green is never shown: while the limiter is on it takes the
            // pattern's two colours, red (255,0,0) and blue (0,0,255), alternating fast.
            settings.SpeedLimiterAlternatePatternSettings = new SpeedLimiterAlternatePatternSettingsRexing { AlternatingSpeed = BlinkingRexing.Fast, Red1 = 255, Blue2 = 255 };
            settings.ShiftArrayLedSettings[0].Conditions.Add(Rgb(0, When(DataItemRexing.SpeedLimiterAlternatePattern), 0, 255, 0));

            var shown = new HashSet<string>();
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 600)
            {
                plugin.OnUpdateData(new BririRoData { SpeedLimiter = true });
                // Bytes 11 to 13 of the latest RGB frame are shift light 1's red, green and blue.
                shown.Add(string.Join(",", device.OutputReports.Last(r => r[1] == 1).Skip(11).Take(3)));
                Thread.Sleep(20);
            }
            Assert.Equal(new[] { "0,0,255", "255,0,0" }, shown.OrderBy(s => s));

            plugin.OnUpdateData(new BririRoData());
            // With the limiter off the condition fails and shift light 1 goes dark.
            Assert.Equal(new byte[3], device.OutputReports.Last(r => r[1] == 1).Skip(11).Take(3));
        }

        [Fact]
        public void BrightnessButtonsShowTheLevelForTwoSecondsThenTheLedsComeAtIt()
        {
            var plugin = new RexingPlugin();
            var device = Connect(plugin, "RX-3");
            Settings("RX-3").ShiftArrayLedSettings[0].Conditions.Add(Rgb(0, When(DataItemRexing.LedAlwaysOn), 200, 0, 0));
            plugin.OnUpdateData(new BririRoData());
            // Red 200 at the default 50% brightness is 100 in shift light 1's red byte.
            Assert.Equal(Report(1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100), device.OutputReports.Last(r => r[1] == 1));

            int before = device.OutputReports.Count;
            // The input 0, 4, level sets the RGB brightness from the wheel; the wheel then shows
            // the level as lit shift lights, and the level is stored in the settings.
            device.SendInput(0, 4, 50);
            WaitFor(() => device.OutputReports.Count > before);
            // Six of the eleven shift lights, white at half brightness.
            Assert.Equal(Report(new byte[] { 1 }.Concat(new byte[9]).Concat(Enumerable.Repeat((byte)127, 18)).ToArray()), device.OutputReports.Last());
            Assert.Equal(50, Settings("RX-3").RgbLedsBrightness);

            device.SendInput(0, 4, 100);
            // At 100% all eleven shift lights are white at 255, 33 bytes.
            WaitFor(() => device.OutputReports.Last().Skip(11).Count(b => b == 255) == 33);
            plugin.OnUpdateData(new BririRoData { RPM = 1 });
            // While the level is on show, telemetry updates still send the pattern, not the
            // light's own colour.
            Assert.Equal(255, device.OutputReports.Last(r => r[1] == 1)[11]);
            Thread.Sleep(RexingPlugin.BRIGHTNESS_PATTERN_TIMEOUT + 100);
            plugin.OnUpdateData(new BririRoData { RPM = 2 });
            // After the timeout the light's own colour is back, now at 100% brightness: 200.
            Assert.Equal(Report(1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 200), device.OutputReports.Last(r => r[1] == 1));
        }

        [Fact]
        public void ConfigPageShowsTheWheelsButtonsAndSavesItsSingleColourBrightness()
        {
            var plugin = new RexingPlugin();
            var device = Connect(plugin, "RX-4");
            using (var form = plugin.PluginConfigForm)
            {
                form.Show();
                var log = (TextBox)form.Controls.Find("txtButtonsLog", true).Single();
                // The input 0, 3, 5, 1 makes the page log button 5 as pressed; DoEvents lets the
                // form handle the update while the loop waits.
                device.SendInput(0, 3, 5, 1);
                WaitFor(() => { Application.DoEvents(); return log.Text.Contains("1: button 5 pressed"); });
                var brightness = (TrackBar)form.Controls.Find("trcBrightness", true).Single();
                // The single-colour brightness starts at 50, like the RGB brightness.
                Assert.Equal(50, brightness.Value);
                brightness.Value = 80;
                Assert.True(form.OK());
            }
            Configuration.Instance.Load();
            Assert.Equal(80, Settings("RX-4").SingleColorLedsBrightness);
        }

        [Theory]
        [InlineData(false, "0,1,2,3,4,5")]
        [InlineData(true, "0,1,2,8,9,10")]
        public void ShiftLightWizardLightsTheShiftLightsOneAfterTheOther(bool symmetric, string lit)
        {
            // A fresh controller list with one wheel, so the wizard works on default settings.
            Configuration.Instance.ConfigurationSettings.RexingPluginSettings.Controllers = new List<AbstractRexingControllerSettings> { AbstractRexingControllerSettings.CreateInstance(RexingPlugin.PRODUCT_ID) };
            var settings = (RexingWheelSettings)Configuration.Instance.ConfigurationSettings.RexingPluginSettings.Controllers[0];
            using (var wizard = new ShiftLightWizard { Settings = settings })
            {
                wizard.Show();
                ((CheckBox)wizard.Controls.Find("chkShiftLights", true).Single()).Checked = true;
                ((CheckBox)wizard.Controls.Find("chkSymmetric", true).Single()).Checked = symmetric;
                ((NumericUpDown)wizard.Controls.Find("txtFrom", true).Single()).Value = 5000;
                ((NumericUpDown)wizard.Controls.Find("txtTo", true).Single()).Value = 7000;
                ((Button)wizard.Controls.Find("btnNext", true).Single()).PerformClick();
            }
            // Saved, reloaded and read again from the new list, so the wizard's values must
            // survive the reload.
            PluginSettings.Save();
            Configuration.Instance.Load();
            settings = (RexingWheelSettings)Configuration.Instance.ConfigurationSettings.RexingPluginSettings.Controllers[0];
            Assert.Equal(7000, settings.WizardSettings.ShiftLightsRpmTo);

            // At 6000 rpm, halfway from 5000 to 7000, six of the eleven shift lights are lit: the
            // first six in a row, or three from each end when symmetric. The frame lacks the
            // report's two leading bytes, so index 9 + 3i is light i's red after the three
            // function LEDs; a light counts as lit when its red or green is nonzero.
            settings.GetEvaluator().EvaluateRgbLeds(settings, new BririRoData { RPM = 6000 }, out byte[] frame);
            Assert.Equal(lit, string.Join(",", Enumerable.Range(0, 11).Where(i => frame[9 + i * 3] + frame[10 + i * 3] > 0)));
            // The first light is green.
            Assert.Equal(new byte[] { 0, 255, 0 }, frame.Skip(9).Take(3));
        }

        public static IEnumerable<object[]> Conditions()
        {
            // With RPM 6000, Speed 170 km/h and ABS on.
            yield return new object[] { When(DataItemRexing.Rpm, CriteriaRexing.GreaterThan, 6000), false };
            yield return new object[] { When(DataItemRexing.Rpm, CriteriaRexing.GreaterThanEqual, 6000), true };
            yield return new object[] { When(DataItemRexing.Rpm, CriteriaRexing.SmallerThan, 6000), false };
            yield return new object[] { When(DataItemRexing.Rpm, CriteriaRexing.SmallerThanEqual, 6000), true };
            yield return new object[] { When(DataItemRexing.Rpm, CriteriaRexing.Equals, 6000), true };
            // A value in another unit is compared in the item's own: 100 Mph is 161 km/h.
            yield return new object[] { When(DataItemRexing.Speed, CriteriaRexing.GreaterThan, 100, "Mph"), true };
            yield return new object[] { When(DataItemRexing.Speed, CriteriaRexing.GreaterThan, 110, "Mph"), false };
            // A flag holds when it is on, whatever the criteria; "Never" never holds.
            yield return new object[] { When(DataItemRexing.Abs, CriteriaRexing.GreaterThan), true };
            yield return new object[] { When(DataItemRexing.TC), false };
            yield return new object[] { When(DataItemRexing.None), false };
            // The second comparison (RPM below 7000 or 5000) counts only with And or Or.
            foreach (var (logic, first, second, lit) in new[] { (LogicOperatorRexing.None, true, false, true), (LogicOperatorRexing.And, true, false, false), (LogicOperatorRexing.And, true, true, true), (LogicOperatorRexing.Or, false, true, true), (LogicOperatorRexing.Or, false, false, false) })
            {
                // The first comparison holds for ABS (on) and not for TC (off); the second holds
                // for RPM 6000 below 7000 but not below 5000.
                var condition = When(first ? DataItemRexing.Abs : DataItemRexing.TC);
                condition.LogicOperator = logic;
                condition.DataItem2 = DataItemRexing.Rpm;
                condition.Criteria2 = CriteriaRexing.SmallerThan;
                condition.CriteriaValue2 = second ? 7000 : 5000;
                yield return new object[] { condition, lit };
            }
        }

        [Theory]
        [MemberData(nameof(Conditions))]
        public void ConditionLightsItsLedOnlyWhenItHolds(object condition, bool lit)
        {
            // A fresh wheel with one condition on single-colour LED 5 (index 4), colour 9; the LED
            // shows 9 when the condition holds and 0 otherwise.
            var settings = (RexingWheelSettings)AbstractRexingControllerSettings.CreateInstance(RexingPlugin.PRODUCT_ID);
            settings.SingleColorLedSettings[4].Conditions.Add(new RexingLedConditionSettings { Condition = (ConditionRexing)condition, Color = 9 });
            settings.GetEvaluator().EvaluateSingleColorLeds(settings, new BririRoData { RPM = 6000, Speed = 170, ABS = true }, out byte[] leds);
            Assert.Equal(lit ? 9 : 0, leds[4]);
        }

        [Theory]
        [InlineData(BlinkingRexing.None, "9")]
        [InlineData(BlinkingRexing.Fast, "0,9")]
        [InlineData(BlinkingRexing.Normal, "0,9")]
        public void BlinkingLedIsOffForHalfItsPeriod(BlinkingRexing blinking, string shown)
        {
            var settings = (RexingWheelSettings)AbstractRexingControllerSettings.CreateInstance(RexingPlugin.PRODUCT_ID);
            // An entry without a condition lights its LED, as the None row shows 9; sampling every
            // 15 ms for 700 ms must see both 0 and 9 at either blinking speed.
            settings.SingleColorLedSettings[0].Conditions.Add(new RexingLedConditionSettings { Color = 9, Blinking = blinking });
            var values = new SortedSet<byte>();
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 700)
            {
                settings.GetEvaluator().EvaluateSingleColorLeds(settings, new BririRoData(), out byte[] leds);
                values.Add(leds[0]);
                Thread.Sleep(15);
            }
            Assert.Equal(shown, string.Join(",", values));
        }
    }
}
