using System.Collections.Generic;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Reads the value of a display-group data item: each item is the IBririRoData member of the same
    /// name or of the name listed here; a flag reads 1 or 0, an item the data lacks reads 0.
    /// </summary>
    internal static class DataItemValues
    {
        private static readonly Dictionary<DataItemsDLC, string> PropertyNames = new Dictionary<DataItemsDLC, string>
        {
            { DataItemsDLC.OilPressure, "OilPressBar" },
            { DataItemsDLC.LapTime, "CurrentLapTime" },
            { DataItemsDLC.SplitLap, "SplitTime" },
            { DataItemsDLC.FullBeam, "LightsFullBeam" },
            { DataItemsDLC.TurnLeft, "TurnLightLeft" },
            { DataItemsDLC.TurnRight, "TurnLightRight" },
            { DataItemsDLC.TurnAny, "TurnLightAny" },
            { DataItemsDLC.AirTemp, "AirTempCelsius" },
            { DataItemsDLC.RoadTemp, "RoadTempCelsius" },
            { DataItemsDLC.Odometer, "OdometerKm" },
        };

        internal static double GetBririRoDataValue(this DataItemsDLC item, IBririRoData data)
        {
            if (item == DataItemsDLC.TurnBoth)
            {
                return data.TurnLightLeft && data.TurnLightRight ? 1 : 0;
            }
            string name;
            if (!PropertyNames.TryGetValue(item, out name))
            {
                name = item.ToString()
                    .Replace("WheelFL_", "WheelFrontLeft").Replace("WheelFR_", "WheelFrontRight")
                    .Replace("WheelRL_", "WheelRearLeft").Replace("WheelRR_", "WheelRearRight")
                    .Replace("BrakeTemp", "TempBrake").Replace("DeltaTo", "LapDeltaTo");
            }
            return data.GetValue<double>(name);
        }
    }
}
