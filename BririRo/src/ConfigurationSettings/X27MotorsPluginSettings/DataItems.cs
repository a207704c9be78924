/*
 * Maps each X27 motor data item to a reading from the simulator data and to the unit that reading
 * is in, and converts scale values between that native unit and the unit the user picked, through
 * UnitConverter.
 */
using BririRo.Common.Data;
using BririRo.Plugins.OtherGauges;

namespace BririRo.ConfigurationSettings.X27MotorsPluginSettings
{
    /// <summary>
    /// A motor's data item: its value in the simulator data, in its native unit, and the units its scale can be
    /// given in.
    /// </summary>
    internal static class DataItems
    {
        public static double GetValue(this DataItemX27 item, IBririRoData data)
        {
            switch (item)
            {
                case DataItemX27.Rpm: return data.RPM;
                case DataItemX27.Speed: return data.Speed;
                case DataItemX27.FuelLevel: return data.Fuel;
                case DataItemX27.FuelLevelPerc: return data.FuelPerc;
                case DataItemX27.WaterTemp: return data.WaterTemp;
                case DataItemX27.WaterLevel: return data.WaterLevelLiters;
                case DataItemX27.OilTemp: return data.OilTemp;
                case DataItemX27.OilPressure: return data.OilPressBar;
                case DataItemX27.OilLevel: return data.OilLevelLiters;
                case DataItemX27.FuelPressure: return data.FuelPressure;
                case DataItemX27.TurboPressure: return data.TurboPressure;
                case DataItemX27.BrakesAirPressure: return data.BrakeAirPressurePsi;
                case DataItemX27.Adblue: return data.AdBlueLiters;
                case DataItemX27.Voltage: return data.VoltageVolts;
                case DataItemX27.FuelUse: return data.FuelUsePerHourKgH;
                case DataItemX27.Throttle: return data.Throttle;
                case DataItemX27.Brake: return data.Brake;
                // Clutch and any item not listed above fall through to the clutch value.
                default: return data.Clutch;
            }
        }

        public static string NativeUnit(this DataItemX27 item)
        {
            switch (item)
            {
                case DataItemX27.Rpm: return Units.RPM;
                case DataItemX27.Speed: return Units.Kmh;
                case DataItemX27.FuelLevel:
                case DataItemX27.WaterLevel:
                case DataItemX27.OilLevel:
                case DataItemX27.Adblue:
                    return Units.Litres;
                case DataItemX27.WaterTemp:
                case DataItemX27.OilTemp:
                    return Units.DegreeC;
                case DataItemX27.OilPressure:
                case DataItemX27.FuelPressure:
                case DataItemX27.TurboPressure:
                    return Units.Bar;
                case DataItemX27.BrakesAirPressure: return Units.Psi;
                case DataItemX27.Voltage: return Units.Volts;
                case DataItemX27.FuelUse: return Units.Kgh;
                // The remaining items, such as FuelLevelPerc, Throttle, Brake and Clutch, are
                // given as percentages.
                default: return Units.Perc;
            }
        }

        /// <summary>
        /// The choices offered for a scale are whatever UnitConverter lists for the item's native
        /// unit.
        /// </summary>
        public static string[] GetUnits(this DataItemX27 item) => UnitConverter.GetUnits(item.NativeUnit());

        /// <summary>
        /// Turns a value typed in the displayed unit into the native unit, so it matches what
        /// GetValue returns; e.g. a Speed value entered in another speed unit ends up in km/h.
        /// </summary>
        public static double FromDisplayedToNative(this DataItemX27 item, double value, string unit) => UnitConverter.Convert(value, unit, item.NativeUnit());

        /// <summary>
        /// The reverse conversion, for showing a stored native value in the chosen unit.
        /// </summary>
        public static double FromNativeToDisplayed(this DataItemX27 item, double value, string unit) => UnitConverter.Convert(value, item.NativeUnit(), unit);
    }
}
