using BririRo.ConfigurationSettings.OtherGauges;
using System.Collections.Generic;
using System.Linq;

namespace BririRo.Plugins.OtherGauges
{
    static class UnitConverter
    {
        /// <summary>
        /// The units a value can be shown in, each with its native (first) unit.
        /// </summary>
        private static readonly string[][] UnitFamilies =
        {
            new[] { Units.DegreeC, Units.DegreeF },
            new[] { Units.Litres, Units.Gallons },
            new[] { Units.Bar, Units.kPa, Units.Psi },
            new[] { "Km/h", "Mph" }
        };

        /// <summary>
        /// How many of the family's first unit one of these makes (temperatures are worked out apart).
        /// </summary>
        private static readonly IDictionary<string, double> Factors = new Dictionary<string, double>
        {
            { Units.Gallons, 3.785411784 },
            { Units.kPa, 0.01 },
            { Units.Psi, 0.0689475729 },
            { "Mph", 1.609344 }
        };

        /// <summary>
        /// Goes from the item's native unit to unitTo, and ConvertToNativeUnit goes the other way.
        /// </summary>
        internal static double Convert(DataItem dataItem, double nativeValue, string unitTo) => Convert(nativeValue, NativeUnit(dataItem), unitTo);

        internal static double ConvertToNativeUnit(DataItem dataItem, double value, string unitFrom) => Convert(value, unitFrom, NativeUnit(dataItem));

        public static string[] GetUnits(DataItem dataItem) => GetUnits(NativeUnit(dataItem));

        /// <summary>
        /// The units of the native unit's family, the native one first.
        /// </summary>
        internal static string[] GetUnits(string nativeUnit)
        {
            string[] family = UnitFamilies.FirstOrDefault(units => units.Contains(nativeUnit)) ?? new[] { nativeUnit };
            return new[] { nativeUnit }.Concat(family.Where(unit => unit != nativeUnit)).ToArray();
        }

        /// <summary>
        /// A value in unitFrom given in unitTo, two units of one family (a unit of no family stays as it is,
        /// and a value of no unit is taken as given in unitTo).
        /// </summary>
        internal static double Convert(double value, string unitFrom, string unitTo)
        {
            if (unitFrom == unitTo || string.IsNullOrEmpty(unitFrom))
                return value;

            // To the family's first unit, then to unitTo
            double first = unitFrom == Units.DegreeF ? (value - 32) * 5 / 9 : value * Factor(unitFrom);
            return unitTo == Units.DegreeF ? first * 9 / 5 + 32 : first / Factor(unitTo);
        }

        private static double Factor(string unit) => unit != null && Factors.TryGetValue(unit, out double factor) ? factor : 1;

        /// <summary>
        /// The unit the simulator data gives the item in.
        /// </summary>
        internal static string NativeUnit(DataItem dataItem)
        {
            switch (dataItem)
            {
                case DataItem.FuelLevel:
                case DataItem.Adblue:
                    return Units.Litres;
                case DataItem.WaterTemp:
                case DataItem.OilTemp:
                    return Units.DegreeC;
                case DataItem.OilPressure:
                case DataItem.FuelPressure:
                case DataItem.TurboPressure:
                    return Units.Bar;
                case DataItem.BrakesAirPressure:
                    return Units.Psi;
                default:
                    return Units.Perc;
            }
        }
    }
}
