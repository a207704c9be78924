using System;

namespace BririRo.Plugins.SimracingHardware
{
    internal static class UnitConverter
    {
        /// <summary>
        /// Static and stateless: the result depends only on the data item, value and unit.
        /// </summary>
        internal static double Convert(BririRo.ConfigurationSettings.DataItemSRH dataItem, double value, string unit)
        {
            return 0;
        }

        internal static double ConvertToNativeUnit(BririRo.ConfigurationSettings.DataItemSRH dataitem, double value, string unit)
        {
            return 0;
        }
    }
}
