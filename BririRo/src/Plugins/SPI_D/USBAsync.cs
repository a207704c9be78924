using System.Runtime.CompilerServices;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.SPI_D
{
    /// <summary>
    /// The first two bytes of every report to the unit.
    /// </summary>
    internal static class USBAsync
    {
        /// <summary>
        /// Byte 0: the HID report ID, which the USB stack writes itself (SpecifiedDevice.SendData).
        /// </summary>
        internal const byte ReportID = 0;

        /// <summary>
        /// Byte 1: the length of the unit's reports. The code names no value; this one is chosen here.
        /// </summary>
        internal const byte ExpectedReceivedLength = 64;
    }

    internal static class USBAsyncDataReceived
    {
        /// <summary>
        /// What a device last exchanged: nothing yet, or SPI-D reports.
        /// </summary>
        internal enum DataType
        {
            NONE,
            SPID
        }
    }

    /// <summary>
    /// What the plugin keeps for each unit the USB stack handed it, and the unit's commands.
    /// </summary>
    internal static class SpidDevice
    {
        private class State
        {
            public string Id;
            public HardwareStatus Status;
            public USBAsyncDataReceived.DataType DataType;
        }

        private static readonly ConditionalWeakTable<SpecifiedDevice, State> states = new ConditionalWeakTable<SpecifiedDevice, State>();

        extension(SpecifiedDevice device)
        {
            /// <summary>
            /// The settings the unit shows: the settings the plugin keeps for the device.
            /// </summary>
            internal SpidControllerSetting Configuration
            {
                get => device.Settings as SpidControllerSetting;
                set => device.Settings = value;
            }

            /// <summary>
            /// The id the unit reported (READ_ID), as the settings' ID holds it; null until it answers.
            /// </summary>
            internal string Id
            {
                get => states.GetOrCreateValue(device).Id;
                set => states.GetOrCreateValue(device).Id = value;
            }

            internal USBAsyncDataReceived.DataType DataType
            {
                get => states.GetOrCreateValue(device).DataType;
                set => states.GetOrCreateValue(device).DataType = value;
            }

            internal void SetStatus(HardwareStatus status)
            {
                states.GetOrCreateValue(device).Status = status;
            }

            /// <summary>
            /// Writes a 64-byte report [ReportID, ExpectedReceivedLength, command, values…, 0…]; the USB
            /// stack puts the report ID in front of the rest.
            /// </summary>
            internal void SetOutputData(byte[] report)
            {
                byte[] data = new byte[report.Length - 1];
                System.Array.Copy(report, 1, data, 0, data.Length);
                device.SendData(data);
            }

            /// <summary>
            /// Sends a command with up to five values, whatever the firmware.
            /// </summary>
            internal void SendCommand(Command command, params byte[] values)
            {
                byte[] report = new byte[64];
                report[0] = USBAsync.ReportID;
                report[1] = USBAsync.ExpectedReceivedLength;
                report[2] = (byte)command;
                values.CopyTo(report, 3);
                device.SetOutputData(report);
            }

            /// <summary>
            /// Asks the unit for its id and firmware version (its answer reaches SPIDPlugin.DataReceived).
            /// </summary>
            internal void GetFirmwareVersion()
            {
                device.SendCommand(Command.READ_ID);
            }
        }
    }
}
