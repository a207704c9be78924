/*
 * Converts values between a data item's native unit and the other units it lists. Units gives each
 * item's unit list with the native unit first. Factor and Offset look up that native unit and form
 * the linear map value × factor + offset, which Convert applies and ConvertToNativeUnit inverts.
 * Factors come from a table keyed by native and target unit. A pair missing from the table gives
 * factor 1 and, except for °C to °F, offset 0, so the value passes through unchanged.
 */
namespace BririRo.Plugins.ZenteVel
{
    using BririRo.ConfigurationSettings.PrecisionSimEngineering;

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
            // Example: 20 °C to °F gives 20 × 1.8 + 32 = 68.
            return value * Factor(dataItem, unit) + Offset(dataItem, unit);
        }

        internal static double ConvertToNativeUnit(DataItemPSE dataitem, double value, string unit)
        {
            // Example: 68 °F back to °C gives (68 − 32) / 1.8 = 20. Every factor is either 1 or a
            // nonzero table entry, so the division is defined.
            return (value - Offset(dataitem, unit)) / Factor(dataitem, unit);
        }

        /// <summary>
        /// The units a data item can be given in, its native unit (the telemetry's) first.
        /// </summary>
        internal static string[] Units(DataItemPSE dataItem)
        {
            // Used by the name rules below when no case matches.
            string name = dataItem.ToString();
            switch (dataItem)
            {
                case DataItemPSE.Rpm:
                    return new[] { UnitsPSE.Rpm };
                case DataItemPSE.Speed:
                    return new[] { UnitsPSE.Kmh, UnitsPSE.Mph };
                case DataItemPSE.CruiseControlSpeed:
                    // Cruise control speed is native in metres per second, unlike Speed.
                    return new[] { "m/s", UnitsPSE.Kmh, UnitsPSE.Mph };
                case DataItemPSE.Fuel:
                case DataItemPSE.AdBlue:
                    return new[] { UnitsPSE.Litres, UnitsPSE.Gallons };
                case DataItemPSE.OilPressure:
                case DataItemPSE.TurboPressure:
                    return new[] { UnitsPSE.Bar, UnitsPSE.kPa, UnitsPSE.Psi };
                case DataItemPSE.BrakeAirPressurePsi:
                    return new[] { UnitsPSE.Psi, UnitsPSE.Bar, UnitsPSE.kPa };
                case DataItemPSE.Odometer:
                    return new[] { UnitsPSE.Km, UnitsPSE.Miles };
                case DataItemPSE.Gear:
                    return new[] { UnitsPSE.Position };
                case DataItemPSE.WaterTemp:
                case DataItemPSE.OilTemp:
                case DataItemPSE.AirTemp:
                case DataItemPSE.RoadTemp:
                    return new[] { UnitsPSE.DegreeC, UnitsPSE.DegreeF };
            }
            // Matched by name: items ending in Perc or _Wear, plus Brakes, Clutch and Throttle,
            // are percentages.
            if (name.EndsWith("Perc") || name == "Brakes" || name == "Clutch" || name == "Throttle" || name.EndsWith("_Wear"))
            {
                return new[] { UnitsPSE.Perc };
            }
            // Wheel pressures are native in kPa, whereas OilPressure and TurboPressure are native
            // in Bar.
            if (name.StartsWith("Wheel") && name.EndsWith("_Pressure"))
            {
                return new[] { UnitsPSE.kPa, UnitsPSE.Bar, UnitsPSE.Psi };
            }
            if (name.StartsWith("Wheel") && name.Contains("Temp"))
            {
                return new[] { UnitsPSE.DegreeC, UnitsPSE.DegreeF };
            }
            return new[] { UnitsPSE.None };
        }

        /// <summary>
        /// What a value in the data item's native unit is multiplied by to give it in unit. A
        /// unit that is not one of the item's gives 1.
        /// </summary>
        private static double Factor(DataItemPSE dataItem, string unit)
        {
            string native = Units(dataItem)[0];
            // Example: Speed to Mph gives 1 / 1.609344 ≈ 0.621, so 100 Km/h is about 62.1 Mph.
            return PerNative(unit, native) ?? 1;
        }

        private static double Offset(DataItemPSE dataItem, string unit)
        {
            // Only a °C native item shown in °F has an offset. °F is never native here, so no
            // reverse case exists.
            return Units(dataItem)[0] == UnitsPSE.DegreeC && unit == UnitsPSE.DegreeF ? 32 : 0;
        }

        private static double? PerNative(string unit, string native)
        {
            if (unit == native)
            {
                return 1;
            }
            // The case labels join constants, so each one is a compile-time string of the form
            // native>target.
            switch (native + ">" + unit)
            {
                case UnitsPSE.Kmh + ">" + UnitsPSE.Mph:
                case UnitsPSE.Km + ">" + UnitsPSE.Miles:
                    return 1 / 1.609344;
                case "m/s>" + UnitsPSE.Kmh:
                    return 3.6;
                case "m/s>" + UnitsPSE.Mph:
                    // One mile per hour is 0.44704 m/s.
                    return 1 / 0.44704;
                case UnitsPSE.Litres + ">" + UnitsPSE.Gallons:
                    return 0.264172052;
                case UnitsPSE.DegreeC + ">" + UnitsPSE.DegreeF:
                    return 1.8;
                case UnitsPSE.Bar + ">" + UnitsPSE.kPa:
                    return 100;
                case UnitsPSE.Bar + ">" + UnitsPSE.Psi:
                    return 14.503774;
                case UnitsPSE.kPa + ">" + UnitsPSE.Bar:
                    return 0.01;
                case UnitsPSE.kPa + ">" + UnitsPSE.Psi:
                    return 0.14503774;
                case UnitsPSE.Psi + ">" + UnitsPSE.Bar:
                    // The inverse of the Bar to Psi factor, so converting there and back returns
                    // the start value up to rounding.
                    return 1 / 14.503774;
                case UnitsPSE.Psi + ">" + UnitsPSE.kPa:
                    return 1 / 0.14503774;
            }
            // The caller turns null into a factor of 1.
            return null;
        }

        /// <summary>
        /// These names serve both as entries in the unit lists and as keys in PerNative, so
        /// changing a name's text changes both.
        /// </summary>
        internal static class UnitsPSE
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
