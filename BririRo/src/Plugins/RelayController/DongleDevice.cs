using System.Text;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.RelayController
{
    /// <summary>
    /// The relay board the plugin talks to first (the first one it was handed), with what the
    /// board has said about itself.
    /// </summary>
    internal class DongleDevice
    {
        public DongleDevice(SpecifiedDevice device)
        {
            Device = device;
        }

        public SpecifiedDevice Device { get; }

        public DeviceInfo Info { get; } = new DeviceInfo();
    }

    /// <summary>
    /// Filled from the board's identification report (SH_ID_BT).
    /// </summary>
    internal class DeviceInfo
    {
        /// <summary>
        /// True once the identification report has arrived.
        /// </summary>
        public bool IsInitialized { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Takes the name that follows the four ID bytes of the report.
        /// </summary>
        public void Read(byte[] report)
        {
            Name = Encoding.ASCII.GetString(report, 4, report.Length - 4).Split('\0')[0];
            IsInitialized = true;
        }
    }

    internal static class DeviceHelper
    {
        /// <summary>
        /// True once the board has identified itself (false while there is no board).
        /// </summary>
        public static bool IsInfoSetComplete(DongleDevice device)
        {
            return device != null && device.Info.IsInitialized;
        }
    }
}
