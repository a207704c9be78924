/*
 * Carries a device's reply with its firmware version: the number is stored once in Value and read
 * back under several names, while the serial number comes from the device.
 */
using BririRo.Common.UsbLibrary;
using System;
using System.Collections.Generic;

namespace BririRo.Common.Framework.USB
{
    /// <summary>
    /// A device answered with its firmware version.
    /// </summary>
    internal class FirmwareVersionReceivedEventArgs : EventArgs
    {
        public FirmwareVersionReceivedEventArgs(SpecifiedDevice device, int version)
        {
            Device = device;
            Value = version;
        }

        /// <summary>
        /// Same arguments in the other order; both constructors build the same object.
        /// </summary>
        public FirmwareVersionReceivedEventArgs(int version, SpecifiedDevice device) : this(device, version)
        {
        }

        public SpecifiedDevice Device { get; }

        public int Value { get; }

        public int FirmwareVersion => Value;

        public int Firmwarerev => Value;

        public int Version => Value;

        public string SerialNumber => Device?.SerialNumber;

        public IEnumerable<byte[]> Messages { get; set; }
    }
}
