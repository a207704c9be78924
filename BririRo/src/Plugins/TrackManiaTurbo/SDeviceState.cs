/*
 * Mirrors a native layout: Euler angles, centred yaw and altitude, then 32 inline chars.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.TrackManiaTurbo;

internal struct SDeviceState
{
	public Vec3 Euler;

	public float CenteredYaw;

	public float CenteredAltitude;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public char[] NotUSed;
}
