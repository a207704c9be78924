using BririRo.Common.Logging;
using BririRo.Common.UsbLibrary;
using System;
using System.Diagnostics;

namespace BririRo.Extensions
{
    /// <summary>
    /// The trace and the log the RevBurner plugin and its form write to.
    /// </summary>
    internal static class Shared
    {
        /// <summary>
        /// A trace line (seen by an attached debugger or trace listener).
        /// </summary>
        public static void WriteLine(string message)
        {
            Trace.WriteLine(message);
        }

        /// <summary>
        /// Writes the exception to the program's log file, with where it was caught.
        /// </summary>
        public static void LogException(Exception exception, string where)
        {
            TextFileLogger.LogMessage(where + ": " + exception);
        }
    }

    /// <summary>
    /// Writes to the RevBurner through the USB stack. Output reports and feature reports of one
    /// device are written one at a time.
    /// </summary>
    internal static class ClsDevice
    {
        private static readonly object sync = new object();

        /// <summary>
        /// Sends the data as an output report; false when there is no device or the write failed.
        /// The id only names the write in the trace.
        /// </summary>
        public static bool WriteData(SpecifiedDevice device, uint id, byte[] data)
        {
            if (device == null)
            {
                return false;
            }
            lock (sync)
            {
                bool sent = device.SendData(data);
                Shared.WriteLine($"WriteData {id:X8}: {BitConverter.ToString(data)} {(sent ? "sent" : "not sent")}");
                return sent;
            }
        }

        /// <summary>
        /// Sends a feature report holding the index and the value (big-endian, two bytes); true
        /// when the device took it.
        /// </summary>
        public static bool SetFeature(SpecifiedDevice device, byte index, int value)
        {
            if (device == null)
            {
                return false;
            }
            lock (sync)
            {
                bool useFeatureReports = device.UseFeatureReports;
                device.UseFeatureReports = true;
                try
                {
                    return device.SendData(new byte[] { index, (byte)((value >> 8) & 0xFF), (byte)(value & 0xFF) });
                }
                finally
                {
                    device.UseFeatureReports = useFeatureReports;
                }
            }
        }
    }
}
