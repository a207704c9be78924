/*
 * String constants used as unit labels, grouped into speed, volume, temperature, pressure,
 * percentage and distance, with a nested class for the steering-angle label.
 */
namespace BririRo.ConfigurationSettings
{
	public static class Units
	{
		/// <summary>
		/// A single dash marks a value that has no unit.
		/// </summary>
		public const string None = @"-";
		public const string Kmh = @"Km/h";
		public const string Mph = @"Mph";

		public const string Litres = @"Litres";
		public const string Gallons = @"Gallons";

		public const string DegreeC = @"°C";
		public const string DegreeF = @"°F";

		public const string kPa = @"kPa";
		public const string Bar = @"Bar";
		public const string Psi = @"Psi";

		public const string Perc = @"%";
		public const string Km = @"Km";
		public const string Miles = @"Miles";

		public static class SteeringWheelAngle
		{
			public const string NameDegrees = @"°";
		}

	}
}
