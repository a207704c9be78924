using System;

namespace BririRo.Plugins.SimracingHardware
{
    internal static class UnitConverter
    {
        /// <summary>
        /// Static and stateless: the result depends only on the data item, value and unit. Values
        /// come in km/h, km, litres, °C and bar, and go out in the unit given (one of UnitsSRH);
        /// any other unit leaves them as they are.
        /// </summary>
        internal static double Convert(BririRo.ConfigurationSettings.DataItemSRH dataItem, double value, string unit)
        {
            switch (unit)
            {
                case UnitsSRH.Mph:
                case UnitsSRH.Miles:
                    return value * AbstractEvaluator.KM_TO_MILES;
                case UnitsSRH.Gallons:
                    return value * AbstractEvaluator.LITRES_TO_GALLONS;
                case UnitsSRH.DegreeF:
                    return AbstractEvaluator.ToFahrenheit(value);
                case UnitsSRH.Psi:
                    return value * AbstractEvaluator.BAR_TO_PSI;
                case UnitsSRH.kPa:
                    return value * 100;
                default:
                    return value;
            }
        }

        internal static double ConvertToNativeUnit(BririRo.ConfigurationSettings.DataItemSRH dataitem, double value, string unit)
        {
            return 0;
        }
    }
}
