/*
 * Converts telemetry values between a data item's native unit and a display unit taken from the
 * list that Units gives for that item. Units picks the list first by explicit item cases and then
 * by patterns in the item's name, and its first entry counts as native. Convert applies a linear
 * map (factor, then offset), and ConvertToNativeUnit undoes it. Both read the factor and offset
 * from the same Units lookup, so the two calls invert each other. Factors come from a table keyed
 * on native and target unit, and a pair missing from it leaves the value unchanged.
 */
using BririRo.ConfigurationSettings.Rexing;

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
        /// <summary>
        /// Example: 20 °C shown in °F gives 20 * 1.8 + 32 = 68.
        /// </summary>
        internal static double Convert(DataItemRexing dataItem, double value, string unit)
        {
            return value * Factor(dataItem, unit) + Offset(dataItem, unit);
        }
        /// <summary>
        /// Example: 68 °F gives (68 - 32) / 1.8 = 20 °C. The divisor is never 0, since every table
        /// factor and the fallback of 1 are nonzero.
        /// </summary>
        internal static double ConvertToNativeUnit(DataItemRexing dataitem, double value, string unit)
        {
            return (value - Offset(dataitem, unit)) / Factor(dataitem, unit);
        }

        /// <summary>
        /// The units a data item can be given in, its native unit (the telemetry's) first.
        /// </summary>
        internal static string[] Units(DataItemRexing dataItem)
        {
            // Only the name rules after the switch use this. An undefined enum value becomes a
            // digit string, which matches no rule and falls through to None.
            string name = dataItem.ToString();
            switch (dataItem)
            {
                case DataItemRexing.Rpm:
                    return new[] { UnitsRexing.Rpm };
                case DataItemRexing.Speed:
                    return new[] { UnitsRexing.Kmh, UnitsRexing.Mph };
                case DataItemRexing.CruiseControlSpeed:
                    // This literal is not one of the UnitsRexing labels. Cruise control is the
                    // only item whose native unit is m/s, so the m/s table rows serve it alone.
                    return new[] { "m/s", UnitsRexing.Kmh, UnitsRexing.Mph };
                case DataItemRexing.Fuel:
                case DataItemRexing.OilLevel:
                case DataItemRexing.AdBlue:
                    return new[] { UnitsRexing.Litres, UnitsRexing.Gallons };
                case DataItemRexing.OilPressure:
                    // OilPressure is native in Bar, while brake air pressure is native in Psi and
                    // wheel pressure in kPa. The same three labels therefore convert with
                    // different factors depending on the item.
                    return new[] { UnitsRexing.Bar, UnitsRexing.kPa, UnitsRexing.Psi };
                case DataItemRexing.BrakeAirPressurePsi:
                    return new[] { UnitsRexing.Psi, UnitsRexing.Bar, UnitsRexing.kPa };
                case DataItemRexing.Odometer:
                    return new[] { UnitsRexing.Km, UnitsRexing.Miles };
                case DataItemRexing.Gear:
                    // Gear's only unit is the empty Position label, which has no table row, so its
                    // values pass through with factor 1.
                    return new[] { UnitsRexing.Position };
                case DataItemRexing.WaterTemp:
                case DataItemRexing.OilTemp:
                case DataItemRexing.AirTemp:
                case DataItemRexing.RoadTemp:
                    return new[] { UnitsRexing.DegreeC, UnitsRexing.DegreeF };
            }
            // The rules are checked in order, so a Wheel name ending in _Wear is given % here
            // before the wheel rules below are reached.
            if (name.EndsWith("Perc") || name == "Brakes" || name == "Clutch" || name == "Throttle" || name.EndsWith("_Wear"))
            {
                return new[] { UnitsRexing.Perc };
            }
            if (name.StartsWith("Wheel") && name.EndsWith("_Pressure"))
            {
                return new[] { UnitsRexing.kPa, UnitsRexing.Bar, UnitsRexing.Psi };
            }
            if (name.StartsWith("Wheel") && name.Contains("Temp"))
            {
                return new[] { UnitsRexing.DegreeC, UnitsRexing.DegreeF };
            }
            return new[] { UnitsRexing.None };
        }

        /// <summary>
        /// What a value in the data item's native unit is multiplied by to give it in unit. A
        /// unit that is not one of the item's (an empty one among them) gives 1.
        /// </summary>
        private static double Factor(DataItemRexing dataItem, string unit)
        {
            return PerNative(unit, Units(dataItem)[0]) ?? 1;
        }

        /// <summary>
        /// Only a native °C value shown in °F gets 32. Convert adds it after scaling, and
        /// ConvertToNativeUnit subtracts it before dividing.
        /// </summary>
        private static double Offset(DataItemRexing dataItem, string unit)
        {
            return Units(dataItem)[0] == UnitsRexing.DegreeC && unit == UnitsRexing.DegreeF ? 32 : 0;
        }

        private static double? PerNative(string unit, string native)
        {
            // The parameters arrive as unit then native, but the key puts native first, as in
            // "Bar>Psi".
            switch (native + ">" + unit)
            {
                case UnitsRexing.Kmh + ">" + UnitsRexing.Mph:
                case UnitsRexing.Km + ">" + UnitsRexing.Miles:
                    // Example: 100 km/h * (1 / 1.609344) ≈ 62.14 mph.
                    return 1 / 1.609344;
                case "m/s>" + UnitsRexing.Kmh:
                    // Example: 10 m/s * 3.6 = 36 km/h.
                    return 3.6;
                case "m/s>" + UnitsRexing.Mph:
                    return 1 / 0.44704;
                case UnitsRexing.Litres + ">" + UnitsRexing.Gallons:
                    return 0.264172052;
                case UnitsRexing.DegreeC + ">" + UnitsRexing.DegreeF:
                    return 1.8;
                // Each reversed pair below uses the reciprocal factor, so 2 bar gives 200 kPa and
                // 200 kPa * 0.01 gives 2 bar again.
                case UnitsRexing.Bar + ">" + UnitsRexing.kPa:
                    return 100;
                case UnitsRexing.Bar + ">" + UnitsRexing.Psi:
                    return 14.503774;
                case UnitsRexing.kPa + ">" + UnitsRexing.Bar:
                    return 0.01;
                case UnitsRexing.kPa + ">" + UnitsRexing.Psi:
                    return 0.14503774;
                case UnitsRexing.Psi + ">" + UnitsRexing.Bar:
                    return 1 / 14.503774;
                case UnitsRexing.Psi + ">" + UnitsRexing.kPa:
                    return 1 / 0.14503774;
            }
            // Null makes Factor fall back to 1. This happens for a unit equal to its native one,
            // such as "Km/h>Km/h", and for any label not in the table.
            return null;
        }
    }
}
