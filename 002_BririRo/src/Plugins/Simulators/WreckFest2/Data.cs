namespace BririRo.Plugins.Simulators.WreckFest2
{
	/// <summary>
	/// Plain holder of the readings passed on by WreckFest2Plugin. Lap times are in milliseconds,
	/// oil pressure in psi, water temperature in °C and speed in km/h.
	/// </summary>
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
		public bool GreenFlag;
		public bool YellowFlag;
		public bool FinishFlag;
		public bool BlueFlag;
		public bool WhiteFlag;
		public bool BlackFlag;
		public bool ShiftLightOn;
	}
}
