/*
 * Race record: state, time, respawn and checkpoint counts, 125 inline checkpoint times and a
 * 32-char gameplay variant.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.TrackManiaTurbo;

internal struct SRaceState
{
	public ERaceState State;

	public uint Time;

	public uint NbRespawns;

	public uint NbCheckpoints;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 125)]
	public uint[] CheckpointTimes;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public char[] GameplayVariant;
}
