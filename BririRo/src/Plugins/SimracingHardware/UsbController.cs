using System.Linq;
using System.Threading;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// What the Wheel Display page sends: raw output reports to the Wheel Displays, and the
    /// plugin's device timer.
    /// </summary>
    internal class UsbController
    {
        private readonly SimRacingHardwarePlugin plugin;

        internal UsbController(SimRacingHardwarePlugin plugin)
        {
            this.plugin = plugin;
        }

        internal void OutputReport(byte[] buffer)
        {
            foreach (SpecifiedDevice device in plugin.SpecifiedDevices.Where(d => d.ProductId == SimRacingHardwarePlugin.WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID || d.ProductId == SimRacingHardwarePlugin.WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID).ToList())
            {
                device.SendData(buffer);
            }
        }

        internal void StopTimer()
        {
            plugin.timer?.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// The devices are initialised again on the first tick, then frames follow the settings as
        /// they stand.
        /// </summary>
        internal void RestartTimer()
        {
            plugin.SuspendDataSend = true;
            plugin.ClearCache();
            plugin.timer?.Change(0, 33);
        }
    }
}
