/*
 * Maps each NordaNor data item to the name of an IBririRoData property and reads that property by
 * reflection. The value is turned into a double and wrapped with the property's declared type.
 * DataPath produces the name and GetValueFromPath consumes it, so the names it builds must match
 * the interface's property names exactly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// A value read from the data: the number, and the type it has there (a flag reads 1 or 0).
    /// </summary>
    internal class DataValue
    {
        public DataValue(double value, Type nativeType)
        {
            Value = value;
            NativeType = nativeType;
        }

        public double Value { get; }

        public Type NativeType { get; }
    }

    /// <summary>
    /// A data item's path is the name of the IBririRoData property that holds it.
    /// </summary>
    internal static class DataPaths
    {
        /// <summary>
        /// Items whose property name differs from their enum name in ways the text swaps in
        /// DataPath cannot produce.
        /// </summary>
        private static readonly Dictionary<DataItemsNordaNor, string> PropertyNames = new Dictionary<DataItemsNordaNor, string>
        {
            { DataItemsNordaNor.OilPressure, "OilPressBar" },
            { DataItemsNordaNor.OilLevel, "OilLevelLiters" },
            { DataItemsNordaNor.Rpm, "RPM" },
            { DataItemsNordaNor.LapTime, "CurrentLapTime" },
            { DataItemsNordaNor.SplitLap, "SplitTime" },
            { DataItemsNordaNor.Abs, "ABS" },
            { DataItemsNordaNor.FullBeam, "LightsFullBeam" },
            { DataItemsNordaNor.TurnLeft, "TurnLightLeft" },
            { DataItemsNordaNor.TurnRight, "TurnLightRight" },
            { DataItemsNordaNor.TurnAny, "TurnLightAny" },
            { DataItemsNordaNor.AirTemp, "AirTempCelsius" },
            { DataItemsNordaNor.RoadTemp, "RoadTempCelsius" },
            { DataItemsNordaNor.Odometer, "OdometerKm" },
            { DataItemsNordaNor.BrakesAirPressure, "BrakeAirPressurePsi" },
        };

        internal static string DataPath(this DataItemsNordaNor item)
        {
            string name;
            if (PropertyNames.TryGetValue(item, out name))
            {
                return name;
            }
            // Any other item's path comes from its enum name with fixed text swaps applied in
            // order to the whole string; for example, DeltaToBestLap becomes LapDeltaToBestLap.
            return item.ToString()
                .Replace("WheelFL_", "WheelFrontLeft").Replace("WheelFR_", "WheelFrontRight")
                .Replace("WheelRL_", "WheelRearLeft").Replace("WheelRR_", "WheelRearRight")
                .Replace("BrakeTemp", "TempBrake").Replace("DeltaTo", "LapDeltaTo");
        }

        /// <summary>
        /// Reads the property the path names; a path that names none reads 0.
        /// </summary>
        internal static DataValue GetValueFromPath(this IBririRoData data, string path)
        {
            // Only public properties declared on the interface type itself are found, matched
            // case-sensitively by name.
            PropertyInfo property = typeof(IBririRoData).GetProperty(path);
            if (property == null)
            {
                return new DataValue(0, typeof(double));
            }
            object value = property.GetValue(data);
            return new DataValue(value is bool flag ? (flag ? 1 : 0) : Convert.ToDouble(value), property.PropertyType);
        }
    }
}
