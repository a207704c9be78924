using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using BririRo.Plugins.ZenteVel;
using BririRo.Plugins.ZenteVel.DDU_R;
using BririRo.Stubs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Xunit;

namespace BririRo.Tests
{
    /// <summary>
    /// Runs alone: with other tests opening and closing stand-in devices at the same time, the
    /// stand-in sometimes loses a unit's reports.
    /// </summary>
    [CollectionDefinition(nameof(PseTests), DisableParallelization = true)]
    public class PseTestsCollection
    {
    }

    /// <summary>
    /// The PSE plugin with stand-in units. All in one class, so its tests never share the PSE
    /// product ids at the same time.
    /// </summary>
    [Collection(nameof(PseTests))]
    public class PseTests
    {
        private const int VendorId = 0x04D8;

        private static readonly byte[] FirmwareRequest = Report(0x01);

        /// <summary>
        /// A whole output report: report ID 0, the bytes, zeros up to the stand-in's 65 bytes.
        /// </summary>
        private static byte[] Report(params byte[] bytes) => new byte[] { 0 }.Concat(bytes).Concat(new byte[64 - bytes.Length]).ToArray();

        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
                Thread.Sleep(10);
            }
        }

        private static DduLedConditionSettings Rpm(int order, CriteriaPSE criteria, double rpm, byte red, byte green, byte blue, BlinkingPSE blinking = BlinkingPSE.None)
        {
            return new DduLedConditionSettings
            {
                Order = order,
                Condition = new ConditionPSE { DataItem = DataItemPSE.Rpm, Criteria1 = criteria, CriteriaValue1 = rpm, Unit = UnitConverter.UnitsPSE.Rpm },
                Red = red,
                Green = green,
                Blue = blue,
                Blinking = blinking
            };
        }

        /// <summary>
        /// Plugs the unit, has the program hand it to the plugin, answers the firmware request and
        /// returns the unit as the plugin sees it.
        /// </summary>
        private static SpecifiedDevice Connect(PrecisionSimEngineeringPlugin plugin, UsbDevices usb, UsbStandIn unit, params byte[] firmware)
        {
            usb.Register(plugin, UsbDevices.ProductIdsOf(plugin));
            usb.Start(IntPtr.Zero);
            SpecifiedDevice device = plugin.SpecifiedDevices.Single(d => d.SerialNumber == unit.SerialNumber);
            WaitFor(() => unit.OutputReports.Any(r => r.SequenceEqual(FirmwareRequest)));
            unit.SendInput(new byte[] { 0, 0x01 }.Concat(firmware).ToArray());
            WaitFor(() => device.FirmwareIsCorrect != null);
            return device;
        }

        private static IList<byte[]> FramesSince(UsbStandIn unit, int count) => unit.OutputReports.Skip(count).Where(r => !r.SequenceEqual(FirmwareRequest)).ToList();

        [Fact]
        public void DduRGetsItsLedFrameFromTheRpmOnlyWhenItChanges()
        {
            var plugin = new PrecisionSimEngineeringPlugin();
            using (var unit = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS, "DDUR-1"))
            using (var usb = new UsbDevices())
            {
                SpecifiedDevice device = Connect(plugin, usb, unit, 1, 4, 0);
                Assert.True(device.FirmwareIsCorrect);

                var settings = (DduRSettings)plugin.FindControllerSettings(device);
                Assert.Equal(13, settings.DduShiftArrayLedSettings.Length);
                settings.GlobalBrightness = 5;
                settings.DduShiftArrayLedSettings[0].Conditions.Add(Rpm(1, CriteriaPSE.GreaterThanEqual, 5000, 0, 255, 0));
                settings.DduShiftArrayLedSettings[1].Conditions.Add(Rpm(1, CriteriaPSE.GreaterThan, 6000, 200, 0, 0, BlinkingPSE.Fast));
                settings.DduShiftArrayLedSettings[1].Conditions.Add(Rpm(0, CriteriaPSE.GreaterThan, 7000, 0, 0, 100, BlinkingPSE.Slow));

                int sent = unit.OutputReports.Count;
                foreach (int rpm in new[] { 4999, 4999, 5000, 6500, 6500, 7200 })
                {
                    plugin.OnUpdateData(new BririRoData { RPM = rpm });
                }

                // 17 LEDs: 51 colour bytes, then 5 bytes of blink modes (two bits per LED).
                byte[] dark = new byte[56];
                byte[] at = (byte[])dark.Clone();
                at[1] = 127;
                byte[] above = (byte[])at.Clone();
                above[3] = 100;
                above[51] = (byte)BlinkingPSE.Fast << 2;
                byte[] higher = (byte[])at.Clone();
                higher[5] = 50;
                higher[51] = (byte)BlinkingPSE.Slow << 2;
                byte setAllLeds = (byte)Command.Command_SetAllLeds;
                Assert.Equal(new[] { Report(setAllLeds), Report(dark), Report(setAllLeds), Report(at), Report(setAllLeds), Report(above), Report(setAllLeds), Report(higher) }, FramesSince(unit, sent));
            }
        }

        /// <summary>
        /// Runs a form's button handler, as a click does.
        /// </summary>
        private static void Click(object form, string handler) => form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

        private static string Xml(AbstractPseControllerSettings settings)
        {
            var writer = new StringWriter();
            new XmlSerializer(settings.GetType()).Serialize(writer, settings);
            return writer.ToString();
        }

        [Fact]
        public void ConfigFormShowsAPagePerUnitSavesItAndImportsItsExport()
        {
            var plugin = new PrecisionSimEngineeringPlugin();
            string savedSettings = Configuration.FilePath;
            string export = Path.GetTempFileName();
            Configuration.FilePath = Path.GetTempFileName();
            try
            {
                using (var dduR = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS, "DDUR-2"))
                using (var ddu = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_PRODUCT_ID_NO_BUTTONS, "DDU-2"))
                using (var usb = new UsbDevices())
                {
                    SpecifiedDevice device = Connect(plugin, usb, dduR, 1, 4, 0);
                    var settings = (DduRSettings)plugin.FindControllerSettings(device);
                    settings.DduFunctionLedSettings[1].Conditions.Add(Rpm(0, CriteriaPSE.SmallerThan, 900, 9, 8, 7, BlinkingPSE.Normal));
                    string before = Xml(settings);

                    using (var form = (ConfigForm)plugin.PluginConfigForm)
                    {
                        form.Show();
                        Assert.Equal(new[] { PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS, PrecisionSimEngineeringPlugin.DDU_PRODUCT_ID_NO_BUTTONS }, form.Pages.Select(p => p.Key.ProductId).OrderByDescending(p => p));
                        var page = (DDUConfig)form.Pages.Single(p => p.Key == device).Value;
                        page.Export(export);
                        Click(page, "btnLedsQuickConfig_Click");
                        Assert.True(form.OK());
                    }
                    settings = (DduRSettings)plugin.FindControllerSettings(device);
                    ConditionPSE first = settings.DduShiftArrayLedSettings[0].Conditions.Single().Condition;
                    Assert.Equal(DataItemPSE.RpmPerc, first.DataItem);
                    Assert.Equal(60, first.CriteriaValue1);
                    Assert.Contains("\"CriteriaValue1\": 60.0", File.ReadAllText(Configuration.FilePath));

                    using (var form = (ConfigForm)plugin.PluginConfigForm)
                    {
                        form.Show();
                        ((DDUConfig)form.Pages.Single(p => p.Key == device).Value).Import(export);
                        Assert.True(form.OK());
                    }
                    Assert.Equal(before, Xml(plugin.FindControllerSettings(device)));
                }
            }
            finally
            {
                File.Delete(Configuration.FilePath);
                File.Delete(export);
                Configuration.FilePath = savedSettings;
            }
        }
    }
}
