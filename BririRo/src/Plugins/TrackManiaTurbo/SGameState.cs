/*
 * Mirrors a native game-state record: the state value, then inline char arrays of 64, 64, 256 and
 * 128; changing any SizeConst shifts the fields after it.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.TrackManiaTurbo;

internal struct SGameState
{
	public EGameState State;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public char[] GameplayVariant;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public char[] MapId;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
	public char[] MapName;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
	public char[] NotUSed;
}
