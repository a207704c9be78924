using System;

namespace BririRo.Common
{
	/// <summary>
	/// Typed reads from an address in another process's memory.
	/// </summary>
	internal interface IMemoryReader
	{
		/// <summary>
		/// Whether reads are made at all.
		/// </summary>
		bool Enabled { get; set; }

		byte ReadByte(IntPtr address);

		/// <summary>
		/// Size is a byte count.
		/// </summary>
		byte[] ReadBytes(IntPtr address, int size);

		double ReadDouble(IntPtr address);

		int ReadInt32(IntPtr address);

		long ReadInt64(IntPtr address);

		float ReadSingle(IntPtr address);
	}
}
