/*
 * Mirrors a native object record: timestamp, discontinuity count, rotation, position, velocity,
 * ground-contact time, then 32 inline chars.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.TrackManiaTurbo;

internal struct SObjectState
{
	public uint Timestamp;

	public uint DiscontinuityCount;

	public Quat Rotation;

	public Vec3 Translation;

	public Vec3 Velocity;

	public uint LatestStableGroundContactTime;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public char[] NotUSed;
}
