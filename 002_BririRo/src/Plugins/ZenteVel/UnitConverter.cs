namespace BririRo.Plugins.ZenteVel
{
    using BririRo.ConfigurationSettings.PrecisionSimEngineering;
    using System;

    /// <summary>
    /// Class for converting a given unit to a target unit.
    /// </summary>
    internal static class UnitConverter
    {
        /// <summary>
        /// Method to convert a given unit to a target unit.
        /// </summary>
        /// <param name="dataItem">The dataitem to convert.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="unit">The unit the value to convert to specified as a string.</param>
        /// <returns>Returns the converted value.</returns>
        internal static double Convert(DataItemPSE dataItem, double value, string unit)
        {
            return 0;
        }

        internal static double ConvertToNativeUnit(DataItemPSE dataitem, double value, string unit)
        {
            return 0;
        }

        /// <summary>
        /// Unit labels, grouped by quantity, such as Kmh and Mph for speed.
        /// </summary>
        internal static class UnitsPSE
        {
            /// <summary>
            /// None is a single space rather than empty, so it never equals Position.
            /// </summary>
            public const string None = " ";
            public const string Kmh = "Km/h";
            public const string Mph = "Mph";

            public const string Litres = "Litres";
            public const string Gallons = "Gallons";

            /// <summary>
            /// These two use the degree sign, so this file must be saved in an encoding that keeps
            /// non-ASCII characters.
            /// </summary>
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
