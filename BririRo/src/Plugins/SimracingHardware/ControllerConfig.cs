using System.Collections.Generic;
using System.Linq;
using BririRo.Common.UsbLibrary;
using BririRo.Plugins.SimracingHardware.Protocol;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// The ProRace2 configuration link: one HidUsbDevice per unit, whose replies arrive through the
    /// plugin's DataReceived.
    /// </summary>
    internal class ControllerConfig
    {
        private readonly SimRacingHardwarePlugin plugin;

        private readonly Dictionary<SpecifiedDevice, HidUsbDevice> hidDevices = new Dictionary<SpecifiedDevice, HidUsbDevice>();

        internal ControllerConfig(SimRacingHardwarePlugin plugin)
        {
            this.plugin = plugin;
        }

        internal ProgramMode Program { get; } = new ProgramMode();

        /// <summary>
        /// The connected ProRace2 unit when there is exactly one; deviceCount tells how many there
        /// are.
        /// </summary>
        internal HidUsbDevice GetDeviceHidUsb(out int deviceCount)
        {
            List<SpecifiedDevice> devices = plugin.SpecifiedDevices.Where(d => d.ProductId == SimRacingHardwarePlugin.PRORACE2_PRODUCT_ID).ToList();
            deviceCount = devices.Count;
            return deviceCount == 1 ? GetHidUsbDevice(devices[0]) : null;
        }

        internal void ReportReceived(SpecifiedDevice device, byte[] data)
        {
            GetHidUsbDevice(device).ReportReceived(data);
        }

        private HidUsbDevice GetHidUsbDevice(SpecifiedDevice device)
        {
            lock (hidDevices)
            {
                if (!hidDevices.TryGetValue(device, out HidUsbDevice hid))
                {
                    hidDevices[device] = hid = new HidUsbDevice(device);
                }
                return hid;
            }
        }

        /// <summary>
        /// The reports of the unit's program (configuration) mode.
        /// </summary>
        internal class ProgramMode
        {
            /// <summary>
            /// Long enough for the serial number byte at index 40.
            /// </summary>
            private const int CONFIG_MODE_REPORT_LENGTH = 41;

            internal HidReport EnterConfigModeReport()
            {
                HidReport report = new HidReport(CONFIG_MODE_REPORT_LENGTH);
                report.Data[1] = SimRacingControllerSettings.PR2_SET_REPORT_COMMAND;
                report.Data[2] = SimRacingControllerSettings.PR2_REPORT_ENTER_PROGRAM_MODE;
                return report;
            }
        }
    }
}
