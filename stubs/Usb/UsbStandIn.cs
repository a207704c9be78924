// Stands in for a USB HID device plugged into this machine. The devices live in the native
// library built from hid.c beside this file, which stands in for the Windows HID layer that the
// project's own Win32Usb calls (BririRo.Common.dll.config maps the DLL names to it), so HIDDevice,
// SpecifiedDevice, UsbHidPort and UsbManager run unchanged above it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace BririRo.Stubs
{
    /// <summary>
    /// One fake HID device: plug it, read the reports the program wrote to it, send it input.
    /// Reports are whole HID reports: byte 0 is the report ID.
    /// </summary>
    internal sealed class UsbStandIn : IDisposable
    {
        private delegate IntPtr OpenHost();

        private delegate void CloseHost(IntPtr handle);

        [DllImport("libbririrohid.so")]
        private static extern void hidfake_host(OpenHost open, CloseHost close);

        [DllImport("libbririrohid.so")]
        private static extern int hidfake_plug(int vid, int pid, string serial, int inLength, int outLength, int featureLength);

        [DllImport("libbririrohid.so")]
        private static extern void hidfake_unplug(int id);

        [DllImport("libbririrohid.so")]
        private static extern int hidfake_input(int id, byte[] data, int length);

        [DllImport("libbririrohid.so")]
        private static extern void hidfake_set_feature(int id, byte[] data, int length);

        [DllImport("libbririrohid.so")]
        private static extern int hidfake_report_count(int id);

        [DllImport("libbririrohid.so")]
        private static extern int hidfake_report(int id, int index, byte[] buffer, int length, out int feature);

        /// <summary>
        /// The descriptors Mono opened for the native side, by handle, until it closes them.
        /// </summary>
        private static readonly Dictionary<IntPtr, FileStream> hostFiles = new Dictionary<IntPtr, FileStream>();

        private static readonly OpenHost openHost = () =>
        {
            FileStream file = new FileStream("/dev/null", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            IntPtr handle = file.SafeFileHandle.DangerousGetHandle();
            lock (hostFiles)
            {
                hostFiles[handle] = file;
            }
            return handle;
        };

        private static readonly CloseHost closeHost = handle =>
        {
            FileStream file;
            lock (hostFiles)
            {
                file = hostFiles[handle];
                hostFiles.Remove(handle);
            }
            file.Dispose();
        };

        static UsbStandIn()
        {
            hidfake_host(openHost, closeHost);
        }

        private readonly int id;

        private UsbStandIn(int id, int vendorId, int productId, string serialNumber)
        {
            this.id = id;
            VendorId = vendorId;
            ProductId = productId;
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// Plugs a device in. The program sees it on its next look (UsbManager.Init, or a
        /// WM_DEVICECHANGE with DBT_DEVICEARRIVAL given to UsbManager.ProcessMessage).
        /// </summary>
        public static UsbStandIn Plug(int vendorId, int productId, string serialNumber,
            int inputReportLength = 65, int outputReportLength = 65, int featureReportLength = 0)
        {
            int id = hidfake_plug(vendorId, productId, serialNumber, inputReportLength, outputReportLength, featureReportLength);
            if (id < 0)
            {
                throw new InvalidOperationException("The stand-in holds no more devices");
            }
            return new UsbStandIn(id, vendorId, productId, serialNumber);
        }

        public int VendorId { get; }

        public int ProductId { get; }

        public string SerialNumber { get; }

        /// <summary>
        /// Every output report written to the device, in order.
        /// </summary>
        public IList<byte[]> OutputReports => Reports(false);

        /// <summary>
        /// Every feature report written to the device (HidD_SetFeature), in order.
        /// </summary>
        public IList<byte[]> FeatureReports => Reports(true);

        /// <summary>
        /// The device sends an input report (zero-padded to its input report length) to every
        /// handle the program has open on it; returns how many handles got it.
        /// </summary>
        public int SendInput(params byte[] report)
        {
            int reached = hidfake_input(id, report, report.Length);
            if (reached < 0)
            {
                throw new ArgumentException("The report is longer than the device's input report", nameof(report));
            }
            return reached;
        }

        /// <summary>
        /// The report the device answers HidD_GetFeature with from now on.
        /// </summary>
        public void SetFeatureReport(params byte[] report)
        {
            hidfake_set_feature(id, report, report.Length);
        }

        /// <summary>
        /// Unplugs the device: it leaves the device list, reads on it end and writes fail. The
        /// program notices on its next look (a WM_DEVICECHANGE with DBT_DEVICEREMOVECOMPLETE).
        /// </summary>
        public void Unplug()
        {
            hidfake_unplug(id);
        }

        public void Dispose()
        {
            Unplug();
        }

        private IList<byte[]> Reports(bool feature)
        {
            List<byte[]> reports = new List<byte[]>();
            int count = hidfake_report_count(id);
            for (int index = 0; index < count; index++)
            {
                byte[] buffer = new byte[4096];
                int isFeature;
                int length = hidfake_report(id, index, buffer, buffer.Length, out isFeature);
                if ((isFeature != 0) == feature)
                {
                    reports.Add(buffer.Take(length).ToArray());
                }
            }
            return reports;
        }
    }
}
