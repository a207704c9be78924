using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.GearIndicators
{
    /// <summary>
    /// The firmware version a gear indicator reported, and whether the plugin supports it.
    /// </summary>
    internal class GearIndicatorsHardwareStatus
    {
        public GearIndicatorsHardwareStatus(SpecifiedDevice device, int firmwareVersion)
        {
            Device = device;
            FirmwareVersion = firmwareVersion;
        }

        public SpecifiedDevice Device { get; }

        public int FirmwareVersion { get; }

        public bool FirmwareIsCorrect => FirmwareVersion >= GearIndicatorsPlugin.REQUIRED_FIRMWARE_GI160;
    }

    /// <summary>
    /// The configuration page's test send: it runs while KeepRunning is set; the plugin clears it
    /// together with SuspendDataSend.
    /// </summary>
    internal static class SendTester
    {
        internal static bool KeepRunning { get; set; }
    }
}
