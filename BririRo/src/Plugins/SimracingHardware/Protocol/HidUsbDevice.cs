using System.Collections.Concurrent;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.SimracingHardware.Protocol
{
    /// <summary>
    /// One report as the ProRace2 page builds it: Data[1] holds the command and Data[2] the
    /// sub-command.
    /// </summary>
    internal class HidReport
    {
        public HidReport(int reportSize)
        {
            Data = new byte[reportSize];
        }

        public byte[] Data { get; }
    }

    internal class HidDeviceData
    {
        public enum ReadStatus
        {
            Success,
            WaitTimedOut,
            NotConnected
        }
    }

    /// <summary>
    /// Request and reply with one unit. A report goes out through the device's own USB write; the
    /// reply is the next report the plugin receives from that device and hands on to
    /// ReportReceived.
    /// </summary>
    internal class HidUsbDevice
    {
        /// <summary>
        /// How long ReadReport waits for the reply.
        /// </summary>
        private const int READ_TIMEOUT_MS = 1000;

        private readonly SpecifiedDevice device;

        private readonly BlockingCollection<byte[]> replies = new BlockingCollection<byte[]>();

        internal HidUsbDevice(SpecifiedDevice device)
        {
            this.device = device;
        }

        /// <summary>
        /// The result of the last write or read; NotConnected after a write the device refused.
        /// </summary>
        public HidDeviceData.ReadStatus ReadStatus { get; private set; } = HidDeviceData.ReadStatus.Success;

        public bool WriteReport(HidReport report)
        {
            bool sent = device.SendData(report.Data);
            ReadStatus = sent ? HidDeviceData.ReadStatus.Success : HidDeviceData.ReadStatus.NotConnected;
            return sent;
        }

        public HidDeviceData.ReadStatus ReadReport(out HidReport report)
        {
            report = null;
            if (!replies.TryTake(out byte[] data, READ_TIMEOUT_MS))
                return ReadStatus = HidDeviceData.ReadStatus.WaitTimedOut;
            report = new HidReport(data.Length);
            data.CopyTo(report.Data, 0);
            return ReadStatus = HidDeviceData.ReadStatus.Success;
        }

        internal void ReportReceived(byte[] data)
        {
            replies.Add(data);
        }
    }
}
