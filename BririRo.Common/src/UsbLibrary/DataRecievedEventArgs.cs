using System;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>
    /// Carries one read's bytes together with the device they came from, so one handler can serve
    /// several devices.
    /// </summary>
    internal class DataRecievedEventArgs : EventArgs
    {
        private byte[] _data;

        public byte[] Data
        {
            get
            {
                return _data;
            }

            // Private setter: the data and the device are fixed at construction and handlers
            // cannot replace them. The array contents themselves stay writable.
            private set
            {
                _data = value;
            }
        }

        private SpecifiedDevice _specifiedDevice;

        public SpecifiedDevice SpecifiedDevice
        {
            get
            {
                return _specifiedDevice;
            }

            // Private for the same reason as Data: the source device cannot be swapped by a
            // handler.
            private set
            {
                _specifiedDevice = value;
            }
        }

        public DataRecievedEventArgs(byte[] data, SpecifiedDevice specifiedDevice)
        {
            Data = data;
            SpecifiedDevice = specifiedDevice;
        }
    }
}
