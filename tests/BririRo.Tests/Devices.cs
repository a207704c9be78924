using BririRo.Common;
using BririRo.Common.Framework.USB;
using BririRo.Stubs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xunit;

namespace BririRo.Tests
{
    /// <summary>
    /// What the device tests share: stand-in devices handed to a plugin through the program's USB wiring,
    /// their reports, and waiting for the plugin's threads. An instance unplugs what it plugged and
    /// closes what it connected when disposed (the wiring first).
    /// </summary>
    internal sealed class Devices : IDisposable
    {
        private readonly List<IDisposable> plugged = new List<IDisposable>();

        public UsbStandIn Plug(int vendorId, int productId, string serialNumber, int inputReportLength = 65, int outputReportLength = 65)
        {
            UsbStandIn device = UsbStandIn.Plug(vendorId, productId, serialNumber, inputReportLength, outputReportLength);
            plugged.Add(device);
            return device;
        }

        /// <summary>
        /// Hands the plugin the devices plugged in now, closed with the others.
        /// </summary>
        public UsbDevices Add(IDataOutputPlugin plugin)
        {
            UsbDevices usb = Connect(plugin);
            plugged.Insert(0, usb);
            return usb;
        }

        public void Dispose()
        {
            plugged.ForEach(item => item.Dispose());
        }

        public static UsbDevices Connect(IDataOutputPlugin plugin) => Connect(new UsbDevices(), plugin);

        /// <summary>
        /// Registers the plugin with its product IDs and has the wiring hand it the devices plugged in now.
        /// </summary>
        public static UsbDevices Connect(UsbDevices usb, IDataOutputPlugin plugin)
        {
            usb.Register(plugin, UsbDevices.ProductIdsOf(plugin));
            usb.Start(IntPtr.Zero);
            return usb;
        }

        /// <summary>
        /// The window's WM_DEVICECHANGE with the given change.
        /// </summary>
        public static void DeviceChange(UsbDevices usb, int change) => usb.ProcessMessage(IntPtr.Zero, Win32Usb.WM_DEVICECHANGE, (IntPtr)change, IntPtr.Zero);

        public static void WaitFor(Func<bool> condition, string what = "the condition")
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out waiting for " + what);
                Thread.Sleep(10);
            }
        }

        public static void WaitForReports(UsbStandIn device, int count) => WaitFor(() => device.OutputReports.Count >= count, count + " reports");

        /// <summary>
        /// Sends the device's answer again until the program has taken it (a report sent before the
        /// program reads the device is lost).
        /// </summary>
        public static void Answer(UsbStandIn device, Func<bool> taken, params byte[] report)
        {
            WaitFor(() => taken() || device.SendInput(report) < 0 || SpinWait.SpinUntil(taken, 200), "the answer to be taken");
        }

        /// <summary>
        /// A whole report of the given length as the device records it: report ID 0, the bytes, zeros.
        /// </summary>
        public static byte[] Report(int length, params byte[] bytes) => new byte[] { 0 }.Concat(bytes).Concat(new byte[length - 1 - bytes.Length]).ToArray();

        /// <summary>
        /// Compares reports by their bytes.
        /// </summary>
        public static readonly IEqualityComparer<byte[]> SameBytes = new BytesComparer();

        private class BytesComparer : IEqualityComparer<byte[]>
        {
            public bool Equals(byte[] x, byte[] y) => x.SequenceEqual(y);

            public int GetHashCode(byte[] bytes) => bytes.Length;
        }
    }
}
