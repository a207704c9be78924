/*
 * Mirrors a native vehicle record field by field: driver inputs, engine state, four-entry wheel
 * arrays, damper range, rumble, speed and several flags. The flags are 32-bit ints rather than
 * bools, and each array is marshalled inline with a fixed length, so field order and the SizeConst
 * values fix every later offset.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.TrackManiaTurbo;

internal struct SVehicleState
{
	public uint Timestamp;

	public float InputSteer;

	public float InputGasPedal;

	public int InputIsBraking;

	public int InputIsHorn;

	public float EngineRpm;

	public int EngineCurGear;

	public float EngineTurboRatio;

	public int EngineFreeWheeling;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
	public int[] WheelsIsGroundContact;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
	public int[] WheelsIsSliping;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
	public float[] WheelsDamperLen;

	public float WheelsDamperRangeMin;

	public float WheelsDamperRangeMax;

	public float RumbleIntensity;

	public uint SpeedMeter;

	public int IsInWater;

	public int IsSparkling;

	public int IsLightTrails;

	public int IsLightsOn;

	public int IsFlying;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public char[] NotUSed;
}
