/*
 * Groups unit handling for DDU data items: two conversion methods, each taking a data item, a
 * value and a unit label, and the unit labels themselves in UnitsDDU.
 */
namespace BririRo.Plugins.DDU
{
    internal static class UnitConverter
    {
        internal static double Convert(BririRo.ConfigurationSettings.DDU.DataItemDDU dataItem, double value, string unit)
        {
            return 0;
        }

        internal static double ConvertToNativeUnit(BririRo.ConfigurationSettings.DDU.DataItemDDU dataitem, double value, string unit)
        {
            return 0;
        }

        /// <summary>
        /// Labels are plain display strings, so a unit matches only by its exact text, including
        /// case and the degree sign.
        /// </summary>
        internal static class UnitsDDU
        {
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
            public const string Position = "";
        }
    }
}
