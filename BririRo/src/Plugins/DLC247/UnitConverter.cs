/*
 * Converts values of four data items between their native unit and the unit a display shows.
 * Convert goes from native to display unit, as GeneralEvaluator uses it, and ConvertToNativeUnit
 * goes back. Fuel and AdBlue are native in litres, and both speeds in m/s. Any other item, and any
 * unit string that is not an exact, case-sensitive match such as "L", returns the value unchanged.
 */
using BririRo.Common.Data.Items;
using BririRo.ConfigurationSettings;
using System;
using System.Linq;

namespace BririRo.Plugins.DLC247
{
    static class UnitConverter
    {
        internal static double Convert(DataItemsDLC dataItem, double value, string unit)
        {
            switch (dataItem)
            {
                case DataItemsDLC.Fuel:
                    switch (unit)
                    {
                        case "l":
                            return value;
                        case "gal":
                            // Multiplies by US gallons per litre: 50 l becomes 13.21 gal.
                            return value * 0.264172052; //to us galons
                        default:
                            return value;
                    }
                case DataItemsDLC.AdBlueLiters:
                    switch (unit)
                    {
                        case "l":
                            return value;
                        case "gal":
                            return value * 0.264172052;   //to us galons
                        default:
                            return value;
                    }
                case DataItemsDLC.CruiseControlSpeedMs:
                    switch (unit)
                    {
                        case "m/s":
                            return value;
                        case "km/h":
                            // Multiplies by km/h per m/s: 30 m/s becomes 108 km/h.
                            return value * 3.6;
                        case "mph":
                            // One mph is exactly 0.44704 m/s, so the value is divided by it: 30
                            // m/s becomes about 67.11 mph.
                            return value / 0.44704;
                        default:
                            return value;
                    }
                case DataItemsDLC.Speed:
                    switch (unit)
                    {
                        case "m/s":
                            return value;
                        case "km/h":
                            return value * 3.6;
                        case "mph":
                            return value / 0.44704;
                        default:
                            return value;
                    }

                default:
                    return value;
            }
        }

        /// <summary>
        /// The inverse of Convert for the same items and units; a value given in the unit named
        /// comes back in the native unit.
        /// </summary>
        internal static double ConvertToNativeUnit(DataItemsDLC dataItem, double value, string unit)
        {
            switch (dataItem)
            {
                //always in l from iRacing
                case DataItemsDLC.Fuel:
                    switch (unit)
                    {
                        case "l":
                            return value;
                        case "gal":
                            // Dividing undoes Convert's multiplication: 13.21 gal gives back about
                            // 50 l.
                            return value / 0.264172052; //from us galons
                        default:
                            return value;
                    }
                case DataItemsDLC.AdBlueLiters:
                    switch (unit)
                    {
                        case "l":
                            return value;
                        case "gal":
                            return value / 0.264172052;   //from us galons
                        default:
                            return value;
                    }

                //Always in m/s from iRacing
                case DataItemsDLC.CruiseControlSpeedMs:
                    switch (unit)
                    {
                        case "m/s":
                            return value;
                        case "km/h":
                            // 0.277778 approximates 1/3.6, so a round trip is close but not exact:
                            // 108 km/h gives 30.000024 m/s.
                            return value * 0.277778;
                        case "mph":
                            // Multiplying undoes Convert's division: 67.108 mph gives back about
                            // 30 m/s.
                            return value * 0.44704;
                        default:
                            return value;
                    }

                case DataItemsDLC.Speed:
                    switch (unit)
                    {
                        case "m/s":
                            return value;
                        case "km/h":
                            return value * 0.277778;
                        case "mph":
                            return value * 0.44704;
                        default:
                            return value;
                    }

                default:
                    return value;
            }
        }
    }
}
