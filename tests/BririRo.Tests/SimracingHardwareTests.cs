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

namespace BririRo.Tests
{
    /// <summary>
    /// Runs alone: it uses the one settings holder and its file, and the plugin's timer needs pool
    /// threads.
    /// </summary>
    [CollectionDefinition(nameof(SimracingHardwareTests), DisableParallelization = true)]
    public class SimracingHardwareCollection
    {
    }

    [Collection(nameof(SimracingHardwareTests))]
    public class SimracingHardwareTests : IDisposable
    {
        private const int VENDOR_ID = 0x16C0;

        private readonly string folder = Path.Combine(Path.GetTempPath(), "BririRoSrh" + Guid.NewGuid().ToString("N"));

        private readonly List<IDisposable> disposables = new List<IDisposable>();

        private readonly SimRacingHardwarePlugin plugin = new SimRacingHardwarePlugin();

        public SimracingHardwareTests()
        {
            // Each open stand-in device holds a pool thread in its read; the plugin's timer needs one more.
            ThreadPool.SetMinThreads(16, 16);
            Configuration.FilePath = Path.Combine(folder, "PluginsSettings.json");
            Configuration.Instance.ConfigurationSettings.SimRacingHardwareSettings = SimRacingHardwarePluginSettings.CreateDefault();
            plugin.Init();
        }

        public void Dispose()
        {
            plugin.Enabled = false;
            disposables.ForEach(d => d.Dispose());
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>
        /// Plugs the units, hands them to the plugin through the USB wiring and waits until the
        /// plugin has initialised them (its version request is each unit's first report).
        /// </summary>
        private UsbStandIn[] Connect(params (int productId, string serial, int outLength)[] units)
        {
            UsbStandIn[] devices = units.Select(u => UsbStandIn.Plug(VENDOR_ID, u.productId, u.serial, 65, u.outLength)).ToArray();
            disposables.AddRange(devices);
            UsbDevices usb = new UsbDevices();
            disposables.Insert(0, usb);
            usb.Register(plugin, UsbDevices.ProductIdsOf(plugin));
            usb.Start(IntPtr.Zero);
            for (int i = 0; i < 200 && plugin.SuspendDataSend; i++) Thread.Sleep(10);
            Assert.False(plugin.SuspendDataSend);
            Assert.All(devices, d => Assert.Equal(new byte[] { 0, (byte)Command.ReadVersion }, d.OutputReports[0].Take(2)));
            return devices;
        }

        private T Settings<T>(UsbStandIn device) where T : AbstractControllerSettings => (T)plugin.GetSettings(device.SerialNumber, device.ProductId);

        private static ConditionSRH When(DataItemSRH item, CriteriaSRH criteria, double value) =>
            new ConditionSRH { AlwaysTrue = false, DataItem = item, Criteria1 = criteria, CriteriaValue1 = value };

        /// <summary>The payload of each report after the report id and the command.</summary>
        private static List<byte[]> Frames(UsbStandIn device, Command command) =>
            device.OutputReports.Where(r => r[1] == (byte)command).Select(r => r.Skip(2).ToArray()).ToList();

        [Fact]
        public void MicroGetsItsRgbFrameOnlyWhenItChanges()
        {
            UsbStandIn micro = Connect((SimRacingHardwarePlugin.PRORACE5_MICRO_PRODUCT_ID, "MIC-1", 229))[0];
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

            plugin.OnUpdateData(new BririRoData { Speed = 150, RPM = 4000 });
            plugin.OnUpdateData(new BririRoData { Speed = 150, RPM = 4000 });
            plugin.OnUpdateData(new BririRoData { Speed = 150, RPM = 6000 });

            List<byte[]> frames = Frames(micro, Command.LedControl);
            Assert.Equal(2, frames.Count);
            Assert.All(frames, f => Assert.Equal(227, f.Length));
            Assert.Equal(new byte[] { 255, 0, 0, 0, 128, 0 }, frames[0].Take(6));
            Assert.Equal(new byte[] { 255, 0, 0, 0, 0, 200 }, frames[1].Take(6));
            Assert.All(frames, f => Assert.All(f.Skip(6), b => Assert.Equal(0, b)));
        }

        [Fact]
        public void ProRace2ShowsItsDisplaysAndGear()
        {
            UsbStandIn proRace2 = Connect((SimRacingHardwarePlugin.PRORACE2_PRODUCT_ID, "PR2-1", 64))[0];
            ProRace2Settings settings = Settings<ProRace2Settings>(proRace2);
            settings.LeftDisplayItems = new[] { new ProRaceDisplayedDataItem { DataItem = ProRaceDataSource.SpeedKmh } };
            settings.RightDisplayItems = new[] { new ProRaceDisplayedDataItem { DataItem = ProRaceDataSource.Rpm } };

            plugin.OnUpdateData(new BririRoData { Speed = 123.4, RPM = 7500, Gear = 3 });

            // Right "  7500" in bytes 3, 4, 11, 0, 1, 2; left "   123" in bytes 10 down to 5; gear in 12.
            byte[] segments = Frames(proRace2, Command.SetDisplays).Single();
            Assert.Equal(new byte[] { 107, 250, 250, 0, 0, 171, 185, 130, 0, 0, 0, 168, 211 }, segments.Take(13));
            Assert.All(segments.Skip(13), b => Assert.Equal(0, b));
            Assert.Single(Frames(proRace2, Command.SetBlinkingFast));
        }

        [Fact]
        public void WheelDisplayShiftLightsFollowAnRpmRamp()
        {
            UsbStandIn wheel = Connect((SimRacingHardwarePlugin.WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID, "WD-1", 26))[0];
            ProRaceSettings settings = Settings<ProRaceSettings>(wheel);
            settings.ShiftLightSettings = Enumerable.Range(0, 5).Select(i => new LedSettingsSRH
            {
                ByteIndex = 10,
                BitIndex = (byte)i,
                NoBlinkCondition = When(DataItemSRH.Rpm, CriteriaSRH.GreaterThan, 1000 * (i + 1)),
                BlinkFastCondition = i == 4 ? When(DataItemSRH.Rpm, CriteriaSRH.GreaterThan, 6000) : null
            }).ToArray();

            foreach (int rpm in new[] { 500, 2500, 5500, 7000 })
            {
                plugin.OnUpdateData(new BririRoData { RPM = rpm });
            }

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
                Assert.Equal(new[] { "ProRace1 WD-2", "ProRace2 PR2-2", "ProRace Micro MIC-2" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
                Assert.Equal(new byte[] { 0, 0, SimRacingControllerSettings.PR2_SET_REPORT_COMMAND, SimRacingControllerSettings.PR2_REPORT_GET_BRIGHTNESS }, devices[1].OutputReports.Last().Take(4));
                Assert.Equal(77, ((TrackBar)tabs.TabPages[1].Controls.Find("trcBrightness", true).Single()).Value);

                ((TrackBar)tabs.TabPages[0].Controls.Find("trcLEDsRed", true).Single()).Value = 200;
                Assert.True(form.OK());
            }

            plugin.OnUpdateData(new BririRoData());
            Assert.Equal(200, Frames(devices[0], Command.SetDisplays).Last()[16]);
            Assert.Contains("\"RedLEDsBrightness\": 200", File.ReadAllText(Configuration.FilePath));
        }
    }
}
