using System.Runtime.InteropServices;

namespace BririRo.Plugins.Simulators.WreckFest2
{
	/// <summary>
	/// Plain holder of the readings passed on by WreckFest2Plugin. Lap times are in milliseconds,
	/// oil pressure in psi, water temperature in °C and speed in km/h. A datagram carries these
	/// fields in this order, packed, little-endian, each flag in one byte.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal class Data
	{
		public int Rpm;
		public int MaxRpm;
		public float SpeedKmh;
		public sbyte Gear;
		public float WaterTempC;
		public float OilPressurePsi;
		public float Brake;
		public float Clutch;
		public float Throttle;
		public int CurrentLap;
		public int Position;
		public short TotalLaps;
		public int CurrentLapTime;
		public int BestLapTime;
		public int LastLapTime;
		[MarshalAs(UnmanagedType.U1)]
		public bool GreenFlag;
		[MarshalAs(UnmanagedType.U1)]
		public bool YellowFlag;
		[MarshalAs(UnmanagedType.U1)]
		public bool FinishFlag;
		[MarshalAs(UnmanagedType.U1)]
		public bool BlueFlag;
		[MarshalAs(UnmanagedType.U1)]
		public bool WhiteFlag;
		[MarshalAs(UnmanagedType.U1)]
		public bool BlackFlag;
		[MarshalAs(UnmanagedType.U1)]
		public bool ShiftLightOn;
	}
}
