/*
 * Unit label strings. UnitConverter switches on them, so a label must match exactly, case
 * included, to select its conversion.
 */
namespace BririRo.Plugins.SimracingHardware
{
    internal static class UnitsSRH
    {
        /// <summary>
        /// A single space, not an empty string.
        /// </summary>
        public const string None = " ";
        public const string Kmh = "Km/h";
        public const string Mph = "Mph";
        public const string Litres = "Litres";
        public const string Gallons = "Gallons";
        public const string DegreeC = "°C";
        public const string DegreeF = "°F";
        public const string kPa = "kPa";
        public const string Bar = "Bar";
        public const string Psi = "Psi";
        public const string Perc = "%";
        public const string Rpm = "Rpm";
        public const string Km = "Km";
        public const string Miles = "Miles";
        public const string Kgh = "Kg/h";
    }
}
