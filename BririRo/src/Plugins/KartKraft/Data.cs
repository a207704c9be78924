namespace BririRo.Plugins.KartKraft
{
	/// <summary>
	/// The values the plugin passes on, from one datagram: speed in km/h, pedals in percent, lap
	/// times in seconds.
	/// </summary>
	internal class Data
	{
		public int RPM;
		public int Gear;
		public double Speed;
		public int CurrentLap;
		public double CurrentLapTime;
		public double LastLapTime;
		public int Position;
		public double Brake;
		public double Throttle;
	}
}
