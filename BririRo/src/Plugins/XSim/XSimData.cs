/*
 * Mirrors X-Sim's shared-memory block as inline int arrays in this order. Evaluator reads SlotData
 * at an item's SlotNumber, and a number at or past the array's length (40 when marshalled) yields
 * 0.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.XSim;

internal struct XSimData
{
	/// <summary>
	/// How often X-Sim writes the block, in milliseconds.
	/// </summary>
	internal const int PacketPeriodMs = 10;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
	public int[] SlotStarted;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
	public int[] RemoteShutdown;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
	public int[] SlotData;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
	public int[] VisualAxis;

	public int PositionX;

	public int PositionY;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
	public int[] SavePosition;

	public int MoveAll;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
	public int[] Sync;
}
