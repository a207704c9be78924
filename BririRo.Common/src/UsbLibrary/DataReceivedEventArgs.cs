/*
 * Pairs a byte array with a SpecifiedDevice as event data; both properties are set only here.
 */
using System;

namespace BririRo.Common.UsbLibrary
{
	internal class DataReceivedEventArgs : EventArgs
	{
		public byte[] Data { get; private set; }

		public SpecifiedDevice SpecifiedDevice { get; private set; }

		public DataReceivedEventArgs(byte[] data, SpecifiedDevice specifiedDevice)
		{
			// The array reference is stored without copying, so the caller's later writes show
			// through Data.
			this.Data = data;
			this.SpecifiedDevice = specifiedDevice;
		}
	}
}
