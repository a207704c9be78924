using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.DLC247;
using BririRo.Stubs;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    public class DLC247Tests
    {
        // 7-segment patterns: bit n is segment n (a..g, then the point).
        private const byte _0 = 63, _1 = 6, _2 = 91, _3 = 79, _4 = 102, _6 = 125, _7 = 7, Dash = 64, Point = 128;

        private static DisplayGroupSettings Group(string name, DataItemsDLC item, Action<AdvanceSettings> set = null)
        {
            var group = new DisplayGroupSettings { Name = name, Enabled = true, DataItem = item };
            set?.Invoke(group.AdvanceSettings);
            return group;
        }

        /// <summary>
        /// Settings for a device: each group on the next digits, as many as given.
        /// </summary>
        private static DLC247ControllerSettings Controller(string serial, params (DisplayGroupSettings group, int digits)[] displays)
        {
            var controller = new DLC247ControllerSettings { SerialNumber = serial, DisplayGroups = displays.Select(d => d.group).ToList(), DisplaySettings = new List<DisplaySettings>() };
            byte byteIndex = 0;
            foreach (var display in displays)
            {
                controller.DisplaySettings.Add(new DisplaySettings { DisplayGroupName = display.group.Name, ByteIndex = byteIndex, Digits = display.digits });
                display.group.Controller = controller;
                byteIndex += (byte)display.digits;
            }
            return controller;
        }

        private static byte[][] Reports(byte[] segments, byte[] slow, byte[] norm, byte[] fast)
        {
            return new[] { (1, segments), (2, slow), (4, fast), (3, norm) }.Select(r => new byte[] { 0, (byte)r.Item1 }.Concat(r.Item2).ToArray()).ToArray();
        }

        [Fact]
        public void EachDeviceGetsItsGroupsAsFourReports()
        {
            var plugin = new DLC247Plugin();
            var gear = Group("Gear", DataItemsDLC.Gear, s => { ((GearValueSettings)s).BlinkRpmEnabled = true; ((GearValueSettings)s).BlinkRpm = 7000; });
            var lap = Group("Lap", DataItemsDLC.LapTime, s => ((LapTimeSettings)s).TimeFormat = LapTimeFormat.OneDecimalDigit);
            var rpm = Group("Rpm", DataItemsDLC.Rpm, s => { var g = (GeneralValuesSettings)s; g.NumberOfIntegers = 4; g.Criteria1 = CriteriaDLC.GreaterThanEqual; g.CriteriaValue1 = 7000; g.BlinkMode = BlinkModeDLC247.BlinkSlow; });
            plugin.DataProfile.Controllers.Add(Controller("DLC-A", (gear, 1), (lap, 4)));
            plugin.DataProfile.Controllers.Add(Controller("DLC-B", (rpm, 4)));
            using (var a = UsbStandIn.Plug(0x1209, DLC247Plugin.PRODUCT_ID, "DLC-A", 7, 7))
            using (var b = UsbStandIn.Plug(0x1209, DLC247Plugin.PRODUCT_ID, "DLC-B", 7, 7))
            using (var usb = new UsbDevices())
            {
                plugin.Enabled = true;
                Devices.Connect(usb, plugin);
                plugin.Init();
                try
                {
                    plugin.OnUpdateData(new BririRoData { Gear = 3, CurrentLapTime = 83.45, RPM = 7200 });
                    WaitForReports(a, 4);
                    WaitForReports(b, 4);
                    var none = new byte[5];
                    Assert.Equal(Reports(new byte[] { _3, _1 | Point, _2, _3 | Point, _4 }, none, none, new byte[] { _3, 0, 0, 0, 0 }), a.OutputReports);
                    var rpm7200 = new byte[] { _7, _2, _0, _0, 0 };
                    Assert.Equal(Reports(rpm7200, rpm7200, none, none), b.OutputReports);

                    plugin.OnUpdateData(new BririRoData { Gear = 3, CurrentLapTime = 83.45, RPM = 6000 });
                    WaitForReports(b, 8);
                    Assert.Equal(Reports(new byte[] { _6, _0, _0, _0, 0 }, none, none, none), b.OutputReports.Skip(4));

                    // A device's first report has the plugin ask it for its firmware version.
                    var query = new byte[] { 0, (byte)Command.ReadVersion, 0, 0, 0, 0, 0 };
                    Answer(b, () => b.OutputReports.Contains(query, SameBytes), 0, (byte)Command.ReadVersion, DLC247Plugin.REQUIRED_FIRMWARE);
                }
                finally
                {
                    plugin.OnUnload();
                }
            }
        }

        [Fact]
        public void ConfigFormPutsTheDisplaysOnTheDigitsInTurn()
        {
            var plugin = new DLC247Plugin();
            var controller = Controller("DLC-C", (Group("Gear", DataItemsDLC.Gear), 1), (Group("Lap", DataItemsDLC.LapTime), 4));
            controller.DisplaySettings.Clear();
            plugin.DataProfile.Controllers.Add(controller);
            using (var form = plugin.PluginConfigForm)
            {
                form.Show();
                var rows = form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<SingleDisplayControl>().ToList();
                void Set(int row, string group, int digits)
                {
                    ((ComboBox)rows[row].Controls["cmbDisplayGroup"]).SelectedItem = group;
                    ((ComboBox)rows[row].Controls["cmbDigit"]).SelectedItem = digits;
                }
                Set(1, "Gear", 1);
                Set(3, "Lap", 5);
                Assert.False(form.OK());
                Set(3, "Lap", 4);
                Assert.True(form.OK());
            }
            Assert.Equal(new[] { ("Gear", 0, 1), ("Lap", 1, 4) }, controller.DisplaySettings.Select(d => (d.DisplayGroupName, (int)d.ByteIndex, d.Digits)));
        }

        public static IEnumerable<object[]> Rules()
        {
            object[] Row(DisplayGroupSettings group, BririRoData data, byte[] segments, byte[] slow = null, byte[] norm = null, byte[] fast = null) =>
                new object[] { group, data, segments, slow ?? new byte[5], norm ?? new byte[5], fast ?? new byte[5] };

            // General values: zeros, decimals and the point; the criteria and their logic operator.
            yield return Row(Group("Oil", DataItemsDLC.OilTemp, s => { var g = (GeneralValuesSettings)s; g.NumberOfIntegers = 3; g.NumberOfDecimals = 1; g.ShowDecimalPoint = true; g.ShowZeros = true; }),
                new BririRoData { OilTemp = 12.34 }, new byte[] { 0, _0, _1, _2 | Point, _3 });
            yield return Row(Group("Oil", DataItemsDLC.OilTemp, s => { var g = (GeneralValuesSettings)s; g.NumberOfIntegers = 3; g.Criteria1 = CriteriaDLC.GreaterThan; g.CriteriaValue1 = 100; g.Criteria2 = CriteriaDLC.SmallerThan; g.CriterialValue2 = 120; g.LogicOperator = LogicOperatorDLC.And; g.BlinkMode = BlinkModeDLC247.BlinkNormal; }),
                new BririRoData { OilTemp = 121 }, new byte[] { 0, 0, _1, _2, _1 });
            yield return Row(Group("Oil", DataItemsDLC.OilTemp, s => { var g = (GeneralValuesSettings)s; g.NumberOfIntegers = 3; g.Criteria1 = CriteriaDLC.GreaterThan; g.CriteriaValue1 = 100; g.Criteria2 = CriteriaDLC.SmallerThan; g.CriterialValue2 = 120; g.LogicOperator = LogicOperatorDLC.And; g.BlinkMode = BlinkModeDLC247.BlinkNormal; }),
                new BririRoData { OilTemp = 110 }, new byte[] { 0, 0, _1, _1, _0 }, norm: new byte[] { 0, 0, _1, _1, _0 });
            // Speed is m/s; the group's unit converts it.
            yield return Row(Group("Speed", DataItemsDLC.Speed, s => ((GeneralValuesSettings)s).NumberOfIntegers = 3).With(g => g.Unit = "km/h"),
                new BririRoData { Speed = 20 }, new byte[] { 0, 0, 0, _7, _2 });
            // Gear: reverse and neutral; no blinking above the gear set.
            yield return Row(Group("Gear", DataItemsDLC.Gear), new BririRoData { Gear = -1 }, new byte[] { 0, 0, 0, 0, 80 });
            yield return Row(Group("Gear", DataItemsDLC.Gear, s => { var g = (GearValueSettings)s; g.ReadInGameShiftLight = true; g.DontBlinkAboveGearEnabled = true; g.DontBlinkAboveGearValue = 5; }),
                new BririRoData { Gear = 6, ShiftLight = true }, new byte[] { 0, 0, 0, 0, _6 });
            yield return Row(Group("Gear", DataItemsDLC.Gear, s => ((GearValueSettings)s).BlinkPercEnabled = true), new BririRoData { Gear = 0 }, new byte[] { 0, 0, 0, 0, 84 }, fast: new byte[] { 0, 0, 0, 0, 84 });
            // Times: a longer one keeps its leftmost digits; no time as dashes; a negative delta.
            yield return Row(Group("Lap", DataItemsDLC.LapTime, s => ((LapTimeSettings)s).TimeFormat = LapTimeFormat.ThreeDecimalDigits),
                new BririRoData { CurrentLapTime = 83.4567 }, new byte[] { _1 | Point, _2, _3 | Point, _4, 109 });
            yield return Row(Group("Best", DataItemsDLC.BestLapTime, s => { ((LapTimeSettings)s).TimeFormat = LapTimeFormat.OneDecimalDigit; ((LapTimeSettings)s).DisplayDashesWhenNoTime = true; }),
                new BririRoData { CurrentLapTime = 50 }, new byte[] { 0, Dash | Point, Dash, Dash | Point, Dash });
            yield return Row(Group("Gap", DataItemsDLC.GapFromNext), new BririRoData(), new byte[5]);
            yield return Row(Group("Delta", DataItemsDLC.DeltaToBestLap), new BririRoData { LapDeltaToBestLap = -0.1234 }, new byte[] { Dash, _0 | Point, _1, _2, _3 });
        }

        [Theory]
        [MemberData(nameof(Rules))]
        public void GroupShowsItsValueAndBlinksByItsRules(DisplayGroupSettings group, object data, byte[] segments, byte[] slow, byte[] norm, byte[] fast)
        {
            Controller("DLC-R", (group, 5));
            group.Evaluate((IBririRoData)data);
            Assert.Equal(new[] { segments, slow, norm, fast }, new[] { group.EvaluationResultSegments, group.EvaluationResultBlinkSlow, group.EvaluationResultsBlinkNorm, group.EvaluationResultBlinkFast });
        }

        [Fact]
        public void LedFlagLightsItsSlotAndBlinksByItsCriteria()
        {
            var led = new DLC247LedSettings { Data = DataItemsDLC.Pit, LedType = LedType.Flag, FlagMatching = 1, CorrespondingLed = 2 };
            led.BlinkingData.BlinkingCriteria = BlinkingCriteria.BlinkAbove;
            led.BlinkingData.BlinkAbove = 1;
            led.BlinkingData.BlinkingSpeed = BlinkingSpeed.Fast;
            var group = new DisplayGroupSettings { Name = "Pit", Enabled = true, AdvanceSettings = new LedsAdvanceSettings { LedSettings = new List<DLC247LedSettings> { led } } };
            group.Evaluate(new BririRoData { Pit = true });
            Assert.Equal(new[] { new byte[] { 0, 0, 1, 0, 0 }, new byte[] { 0, 0, 1, 0, 0 } }, new[] { group.EvaluationResultSegments, group.EvaluationResultBlinkFast });
            group.Evaluate(new BririRoData { Pit = false });
            Assert.Equal(new[] { new byte[5], new byte[5] }, new[] { group.EvaluationResultSegments, group.EvaluationResultBlinkFast });
        }
    }

    internal static class DLC247TestExtensions
    {
        public static DisplayGroupSettings With(this DisplayGroupSettings group, Action<DisplayGroupSettings> set)
        {
            set(group);
            return group;
        }
    }
}
