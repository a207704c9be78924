using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.ProShift
{
    /// <summary>
    /// A ProShift unit the plugin has been handed since it started, connected now or not.
    /// </summary>
    internal class ProShiftDevice
    {
        public ProShiftDevice(SpecifiedDevice device, bool connected)
        {
            Device = device;
            Connected = connected;
        }

        /// <summary>
        /// The unit as the USB layer last handed it over.
        /// </summary>
        public SpecifiedDevice Device { get; }

        public bool Connected { get; }

        public string SerialNumber => Device.SerialNumber;

        /// <summary>
        /// Both ProShift products are SMD bars.
        /// </summary>
        public bool SmdVersion => Device.ProductId == ProShiftPlugin.PRODUCT_ID_SMD_NO_BUTTONS || Device.ProductId == ProShiftPlugin.PRODUCT_ID_SMD_WITH_BUTTONS;

        public static implicit operator SpecifiedDevice(ProShiftDevice device) => device.Device;
    }
}
