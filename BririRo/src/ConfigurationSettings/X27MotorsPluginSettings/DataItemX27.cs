using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings.X27MotorsPluginSettings
{
    /// <summary>
    /// There are no explicit values and no None member. Rpm is 0 and therefore the default.
    /// Declaration order fixes every number, ending with Clutch at 17, so add new members only at
    /// the end.
    /// </summary>
    [Serializable]
    public enum DataItemX27
    {
        Rpm,
        Speed,

        [Description("Fuel Level")]
        FuelLevel,

        /// <summary>
        /// In percent (will vary in 0-100 interval).
        /// </summary>
        [Description("Fuel Level %")]
        FuelLevelPerc,

        [Description("Water Temperature")]
        WaterTemp,

        [Description("Water Level")]
        WaterLevel,

        [Description("Oil Temperature")]
        OilTemp,

        [Description("Oil Pressure")]
        OilPressure,

        [Description("Oil Level")]
        OilLevel,

        [Description("Fuel Pressure")]
        FuelPressure,

        [Description("Turbo Pressure")]
        TurboPressure,

        [Description("Brakes Air Pressure")]
        BrakesAirPressure,

        [Description("Adblue level")]
        Adblue,

        [Description("Engine Voltage")]
        Voltage,

        /// <summary>
        /// Fuel Level comparison to previous data
        /// </summary>
        [Description("Fuel Usage")]
        FuelUse,

        /// <summary>
        /// Throttle pedal position
        /// </summary>
        [Description("Throttle Position")]
        Throttle,

        /// <summary>
        /// Brake pedal position
        /// </summary>
        [Description("Brake Position")]
        Brake,

        /// <summary>
        /// Clutch pedal position
        /// </summary>
        [Description("Clutch Position")]
        Clutch
    }
}
