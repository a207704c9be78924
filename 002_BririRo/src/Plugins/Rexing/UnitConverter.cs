using iRacingSdkWrapper;
using System;
using BririRo.ConfigurationSettings.Rexing;
using BririRo.GameAdapter.iRacing;
using BririRo.GameAdapter;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// Values pass through Convert and ConvertToNativeUnit, together with the DataItemRexing they
    /// belong to.
    /// </summary>
    internal static class UnitConverter
    {
        /// <summary>
        /// Unit label strings. None is a single space, so it does not equal Position, which is
        /// empty.
        /// </summary>
        internal static class UnitsRexing
        {
            public const string None = " ";
            public const string Kmh = "Km/h";
            public const string Mph = "Mph";
            public const string Litres = "Litres";
            public const string Gallons = "Gal";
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
        internal static double Convert(DataItemRexing dataItem, double value, string unit)
        {
            return 0;
        }
        internal static double ConvertToNativeUnit(DataItemRexing dataitem, double value, string unit)
        {
            return 0;
        }
    }
}
