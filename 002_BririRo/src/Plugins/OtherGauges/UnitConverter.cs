using BririRo.ConfigurationSettings.OtherGauges;

namespace BririRo.Plugins.OtherGauges
{
    static class UnitConverter
    {
        /// <summary>
        /// Goes from the item's native unit to unitTo, and ConvertToNativeUnit goes the other way.
        /// </summary>
        internal static double Convert(DataItem dataItem, double nativeValue, string unitTo) => 0;

        internal static double ConvertToNativeUnit(DataItem dataItem, double value, string unitFrom) => 0;

        public static string[] GetUnits(DataItem dataItem) => null;
    }
}
