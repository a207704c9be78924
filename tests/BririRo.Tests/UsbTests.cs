/*
 * Checks how UsbDevices hands connected USB devices to output plugins. Two recording plugins
 * register under the product ids found by UsbDevices.ProductIdsOf, and devices plugged through
 * UsbStandIn appear only for the plugin whose ids match. Start gives each plugin one update; after
 * that, device-change messages decide when a new list is handed over. Writes and reads run through
 * the SpecifiedDevice a plugin was given, and they stop once that device is removed.
 */
using BririRo.Common;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.Stubs;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    public class UsbTests
    {
        /// <summary>
        /// Records every call UsbDevices makes: each device list, the count of change notices and
        /// each received report.
        /// </summary>
        private abstract class RecordingPlugin : DataOutputPluginBase
        {
            public readonly List<IList<SpecifiedDevice>> Updates = new List<IList<SpecifiedDevice>>();
            public int Changing;
            /// <summary>
            /// DataReceived may arrive on another thread, so received reports go into a
            /// BlockingCollection that the test waits on with a timeout.
            /// </summary>
            public readonly BlockingCollection<Tuple<SpecifiedDevice, byte[]>> Received = new BlockingCollection<Tuple<SpecifiedDevice, byte[]>>();

            public override bool SupportsConfigurationScreen => false;
            public override string PluginName => PluginCode;
            public override void UsbDeviceChanging() => Changing++;
            public override void UpdateDevices(IList<SpecifiedDevice> devices) => Updates.Add(devices);
            public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data) => Received.Add(Tuple.Create(specifiedDevice, data));
        }

        private class ShiftLightsPlugin : RecordingPlugin
        {
            internal const int PRODUCT_ID = 0x7A01;
            internal const int PRODUCT_ID_WITH_BUTTONS = 0x7A02;
            internal const int FIRMWARE_VERSION = 0x7A04;
            public override string PluginCode => "SHIFT";
        }

        private class GaugePlugin : RecordingPlugin
        {
            internal const int GAUGE_PRODUCT_ID = 0x7A03;
            public override string PluginCode => "GAUGE";
        }

        [Fact]
        public void PluginGetsItsDeviceWritesItReadsItAndLosesIt()
        {
            var lights = new ShiftLightsPlugin();
            var gauge = new GaugePlugin();
            // The second device carries the value of FIRMWARE_VERSION as its product id and must
            // not be handed to anyone, so ProductIdsOf does not take that constant.
            using (var device = UsbStandIn.Plug(0x1234, ShiftLightsPlugin.PRODUCT_ID, "SL-1", 9, 9))
            using (UsbStandIn.Plug(0x1234, ShiftLightsPlugin.FIRMWARE_VERSION, "NOBODY"))
            using (var usb = new UsbDevices())
            {
                usb.Register(lights, UsbDevices.ProductIdsOf(lights));
                usb.Register(gauge, UsbDevices.ProductIdsOf(gauge));
                usb.Start(IntPtr.Zero);

                // Start gives each registered plugin exactly one update: lights gets its one
                // device and gauge an empty list.
                SpecifiedDevice handed = Assert.Single(Assert.Single(lights.Updates));
                Assert.Equal("SL-1", handed.SerialNumber);
                Assert.Empty(Assert.Single(gauge.Updates));
                Assert.Equal(new[] { "SHIFT" }, usb.ConnectedPluginCodes);

                // Payloads of up to 8 bytes are accepted; 9 bytes is refused and nothing is
                // written.
                Assert.True(handed.SendData(new byte[] { 0x3B, 1, 2, 3, 4, 5, 6, 7 }));
                Assert.True(handed.SendData(new byte[] { 0x68 }));
                Assert.False(handed.SendData(new byte[9]));
                // Each output report is a leading 0 byte followed by the payload padded with zeros
                // to 8 bytes, so the 1-byte payload 0x68 becomes 9 bytes.
                Assert.Equal(new[] { new byte[] { 0, 0x3B, 1, 2, 3, 4, 5, 6, 7 }, new byte[] { 0, 0x68, 0, 0, 0, 0, 0, 0, 0 } }, device.OutputReports);

                // The input report's leading 0 is stripped, and the plugin gets 8 bytes padded
                // with zeros, tagged with the same SpecifiedDevice it was handed.
                Assert.Equal(1, device.SendInput(0, 0x50, 3));
                Assert.True(lights.Received.TryTake(out var received, 5000));
                Assert.Same(handed, received.Item1);
                Assert.Equal(new byte[] { 0x50, 3, 0, 0, 0, 0, 0, 0 }, received.Item2);

                int changing = lights.Changing;
                // Removal is seen only when the change message arrives: the plugin is warned once,
                // then given an empty list.
                device.Unplug();
                DeviceChange(usb, Win32Usb.DEVICE_REMOVECOMPLETE);
                Assert.Equal(changing + 1, lights.Changing);
                Assert.Empty(lights.Updates.Last());
                Assert.Empty(usb.ConnectedPluginCodes);
                // A handed device stops accepting writes once it is unplugged.
                Assert.False(handed.SendData(new byte[] { 1 }));
                Assert.Empty(gauge.Received);
            }
        }

        [Fact]
        public void PluginGetsTheDevicesOfAllItsProductIdsOnEachChangeOnly()
        {
            var lights = new ShiftLightsPlugin();
            using (UsbStandIn.Plug(0x1234, ShiftLightsPlugin.PRODUCT_ID_WITH_BUTTONS, "A"))
            using (UsbStandIn.Plug(0x4321, ShiftLightsPlugin.PRODUCT_ID, "B"))
            using (var usb = Devices.Connect(lights))
            {
                // Vendor ids do not matter: both product ids of the plugin are matched, one device
                // each, in a single update.
                Assert.Equal(new[] { "A", "B" }, lights.Updates.Single().Select(d => d.SerialNumber).OrderBy(s => s));

                // An arrival message that finds the same devices gives no new update.
                DeviceChange(usb, Win32Usb.DEVICE_ARRIVAL);
                Assert.Single(lights.Updates);

                using (UsbStandIn.Plug(0x1234, ShiftLightsPlugin.PRODUCT_ID, "C"))
                {
                    // A change code other than arrival or removal gives no update even with a new
                    // device plugged.
                    DeviceChange(usb, 0x0007);
                    Assert.Single(lights.Updates);
                    DeviceChange(usb, Win32Usb.DEVICE_ARRIVAL);
                    Assert.Equal(2, lights.Updates.Count);
                    Assert.Equal(new[] { "A", "B", "C" }, lights.Updates.Last().Select(d => d.SerialNumber).OrderBy(s => s));
                }
            }
        }
    }
}
