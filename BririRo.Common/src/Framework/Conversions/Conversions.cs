using BririRo.Framework.Conversions;

namespace BririRo.Common
{
    /// <summary>
    /// Converts the SI values of the data (metres per second, litres, bar) to the units the
    /// configuration forms offer, by the unit's name.
    /// </summary>
    internal static class Conversions
    {
        /// <summary>
        /// Units the data already has (litres, bar, %, degrees, none) keep the value.
        /// </summary>
        public static double ConvertFromSiToUnit(double value, string unit)
        {
            switch ((unit ?? "").ToLowerInvariant())
            {
                case "km/h": return BririRoConvert.Instance.MSToKmh(value);
                case "mph": return BririRoConvert.Instance.MSToMph(value);
                case "gallons": return BririRoConvert.Instance.LitresToGallons(value);
                case "psi": return BririRoConvert.Instance.BarToPsi(value);
                case "kpa": return BririRoConvert.Instance.BarToKiloPascal(value);
                default: return value;
            }
        }
    }
}
