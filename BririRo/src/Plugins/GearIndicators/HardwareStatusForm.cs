using BririRo.Plugins.GearIndicators;

namespace BririRo.Forms
{
    /// <summary>
    /// Keeps the hardware status a device reported on the device, where the configuration pages
    /// show it.
    /// </summary>
    internal static class HardwareStatusForm
    {
        internal static void HardwareStatusChanged(GearIndicatorsHardwareStatus status)
        {
            status.Device.FirmwareVersion = status.FirmwareVersion;
            status.Device.FirmwareIsCorrect = status.FirmwareIsCorrect;
        }
    }
}
