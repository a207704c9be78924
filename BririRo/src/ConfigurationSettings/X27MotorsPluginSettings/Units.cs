/*
 * Unit label strings, defined as constants, for temperature, volume, percentage, pressure, engine
 * speed, road speed, voltage and mass flow, of the kind MotorSettings.Unit holds.
 */
namespace BririRo.ConfigurationSettings.X27MotorsPluginSettings
{
    internal static class Units
    {
        public const string DegreeC = "°C";
        public const string DegreeF = "°F";
        public const string Litres = "Litres";
        public const string Gallons = "Gallons";
        public const string Perc = "%";
        public const string kPa = "kPa";
        public const string Bar = "Bar";
        public const string Psi = "Psi";
        public const string RPM = "RPM";
        public const string Kmh = "Km/h";
        public const string Mph = "Mph";
        public const string Volts = "Volts";
        public const string Kgh = "Kg/h";
    }
}
