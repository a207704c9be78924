using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.OtherGauges
{
    /// <summary>
    /// A packet waiting to be written to its device.
    /// </summary>
    internal class SpecifiedDataPacket
    {
        public SpecifiedDataPacket(SpecifiedDevice device, byte[] data)
        {
            Device = device;
            Data = data;
        }

        public SpecifiedDevice Device { get; }

        public byte[] Data { get; }
    }
}
