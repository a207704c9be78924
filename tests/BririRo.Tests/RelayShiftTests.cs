using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.RelayController;
using BririRo.Stubs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace BririRo.Tests
{
    /// <summary>
    /// The relay controller and ProShift plugins with stand-in devices.
    /// </summary>
    public class RelayShiftTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "BririRoRelayShift" + Guid.NewGuid().ToString("N"));

        public RelayShiftTests()
        {
            Configuration.FilePath = Path.Combine(folder, "PluginsSettings.json");
            Configuration.Instance.Load();
        }

        public void Dispose()
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>
        /// A whole output report: report ID 0, the bytes, zeros up to the stand-in's 65 bytes.
        /// </summary>
        private static byte[] Report(params byte[] bytes) => new byte[] { 0 }.Concat(bytes).Concat(new byte[64 - bytes.Length]).ToArray();

        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Plugs a relay board in, has the program hand it to the plugin and answers the plugin's
        /// request for the board's identification, after which the plugin sends data.
        /// </summary>
        private static RelayControllerPlugin ConnectRelayBoard(UsbDevices usb, UsbStandIn board)
        {
            var plugin = new RelayControllerPlugin();
            plugin.Init();
            usb.Register(plugin, UsbDevices.ProductIdsOf(plugin));
            usb.Start(IntPtr.Zero);
            WaitFor(() => board.OutputReports.Contains(Report(1), new ReportComparer()));
            board.SendInput(new byte[] { 0 }.Concat(BitConverter.GetBytes(SH_ID_BT.ID_BT)).Concat(Encoding.ASCII.GetBytes("Relay board")).ToArray());
            WaitFor(() => !plugin.SuspendDataSend);
            return plugin;
        }

        private static RelaySetting Relay(RelayControllerPlugin plugin, string serialNumber, int number) => plugin.ControllerSetting.Single(cs => cs.SerialNumber == serialNumber).RelaySettings.Single(r => r.Order == number);

        private static byte[] Send(RelayControllerPlugin plugin, UsbStandIn board, BririRoData data)
        {
            int count = board.OutputReports.Count;
            plugin.OnUpdateData(data);
            WaitFor(() => board.OutputReports.Count > count);
            return board.OutputReports.Last();
        }

        private class ReportComparer : IEqualityComparer<byte[]>
        {
            public bool Equals(byte[] x, byte[] y) => x.SequenceEqual(y);

            public int GetHashCode(byte[] obj) => obj.Length;
        }

        [Fact]
        public void RelaysFollowTheirCriteriaJoinedByAndOrOr()
        {
            using (var board = UsbStandIn.Plug(0x1234, RelayControllerPlugin.PRODUCT_ID, "RL-1"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectRelayBoard(usb, board);
                RelaySetting inBand = Relay(plugin, "RL-1", 1);
                inBand.Data = DataItemsRelayController.Rpm;
                inBand.Criteria = CriteriaRelayController.GreaterThan;
                inBand.CriteriaValue = 5000;
                inBand.Operator = LogicOperatorRelayController.And;
                inBand.Criteria2 = CriteriaRelayController.SmallerThan;
                inBand.CriteriaValue2 = 7000;
                RelaySetting outOfBand = Relay(plugin, "RL-1", 3);
                outOfBand.Data = DataItemsRelayController.Speed;
                outOfBand.Criteria = CriteriaRelayController.SmallerThan;
                outOfBand.CriteriaValue = 10;
                outOfBand.Operator = LogicOperatorRelayController.Or;
                outOfBand.Criteria2 = CriteriaRelayController.GreaterThan;
                outOfBand.CriteriaValue2 = 80;

                Assert.Equal(Report(0, 0x05, 0, 0), Send(plugin, board, new BririRoData { RPM = 6000, Speed = 90 }));
                Assert.Equal(Report(0, 0x04, 0, 0), Send(plugin, board, new BririRoData { RPM = 7500, Speed = 5 }));
                Assert.Equal(Report(0, 0x01, 0, 0), Send(plugin, board, new BririRoData { RPM = 5500, Speed = 50 }));
                plugin.OnUnload();
            }
        }

        [Fact]
        public void HeldRelayStaysOnForItsHoldTimeThenReleases()
        {
            using (var board = UsbStandIn.Plug(0x1234, RelayControllerPlugin.PRODUCT_ID, "RL-2"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectRelayBoard(usb, board);
                RelaySetting pit = Relay(plugin, "RL-2", 2);
                pit.Data = DataItemsRelayController.Pit;
                pit.RelayHoldHighMs = 1000;

                var watch = Stopwatch.StartNew();
                Assert.Equal(Report(0, 0x02, 0, 0), Send(plugin, board, new BririRoData { Pit = true }));
                long on = watch.ElapsedMilliseconds;
                byte[] held = Send(plugin, board, new BririRoData());
                // Checked only when the machine got here within the hold time.
                if (watch.ElapsedMilliseconds < 1000)
                    Assert.Equal(Report(0, 0x02, 0, 0), held);
                WaitFor(() => watch.ElapsedMilliseconds > on + 1050);
                Assert.Equal(Report(0, 0, 0, 0), Send(plugin, board, new BririRoData()));
                plugin.OnUnload();
            }
        }

        [Theory]
        [InlineData(BlinkingEnum.BlinkAtNormFrequency, 250)]
        [InlineData(BlinkingEnum.BlinkAtLowFrequency, 500)]
        public void BlinkingRelayTogglesAtItsSpeedWhileOn(BlinkingEnum blinking, int halfPeriodMs)
        {
            using (var board = UsbStandIn.Plug(0x1234, RelayControllerPlugin.PRODUCT_ID, "RL-3"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectRelayBoard(usb, board);
                RelaySetting ignition = Relay(plugin, "RL-3", 4);
                ignition.Data = DataItemsRelayController.Ignition;
                ignition.Blinking = blinking;

                var states = new List<bool>();
                var watch = Stopwatch.StartNew();
                while (watch.ElapsedMilliseconds < 3 * halfPeriodMs)
                {
                    states.Add(Send(plugin, board, new BririRoData { Ignition = true })[2] == 0x08);
                    Thread.Sleep(10);
                }
                Assert.Contains(true, states);
                Assert.Contains(false, states);
                // A state lasts about half a period, so it changes at most about every half period.
                int changes = states.Zip(states.Skip(1), (a, b) => a != b).Count(c => c);
                Assert.InRange(changes, 1, 4);
                Assert.Equal(Report(0, 0, 0, 0), Send(plugin, board, new BririRoData { Ignition = false }));
                plugin.OnUnload();
            }
        }

        [Fact]
        public void RelayConfigFormShowsTheBoardAndSavesAChangedRow()
        {
            using (var board = UsbStandIn.Plug(0x1234, RelayControllerPlugin.PRODUCT_ID, "RL-4"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectRelayBoard(usb, board);
                Relay(plugin, "RL-4", 2).Data = DataItemsRelayController.Speed;
                Relay(plugin, "RL-4", 2).CriteriaValue = 250;
                using (var form = (ConfigForm)plugin.PluginConfigForm)
                {
                    form.Show();
                    var tab = Assert.Single(form.Controls.OfType<System.Windows.Forms.TabControl>().Single().TabPages.Cast<System.Windows.Forms.TabPage>());
                    var row = (RelaySettingControl)((System.Windows.Forms.Control)tab.Tag).Controls.Find("1", true).Single();
                    Field<System.Windows.Forms.ComboBox>(row, "cmbData").SelectedIndex = (int)DataItemsRelayController.Rpm;
                    Field<System.Windows.Forms.ComboBox>(row, "cmbCriteria").SelectedItem = CriteriaRelayController.GreaterThan;
                    Field<System.Windows.Forms.NumericUpDown>(row, "txtCriteriaValue").Value = 80;
                    Assert.True(form.OK());
                }
                Configuration.Instance.Load();
                RelaySetting saved = Relay(plugin, "RL-4", 1);
                Assert.Equal(new object[] { DataItemsRelayController.Rpm, CriteriaRelayController.GreaterThan, 80.0 }, new object[] { saved.Data, saved.Criteria, saved.CriteriaValue });
                Assert.Equal(250, Relay(plugin, "RL-4", 2).CriteriaValue);
                plugin.OnUnload();
            }
        }

        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
    }
}
