/*
 * A 32-char magic, then version and size as 32-bit unsigned integers.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.TrackManiaTurbo;

internal struct SHeader
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public char[] Magic;

	public uint Version;

	public uint Size;
}
