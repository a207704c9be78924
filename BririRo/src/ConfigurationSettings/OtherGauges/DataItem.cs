/*
 * Lists the quantities an other-gauges setting can select, grouped into engine readings and driver
 * inputs. Each member has a Description, and none carries IsFlag.
 */
using System;
using System.ComponentModel;
using BririRo.Common.Framework.Data;

namespace BririRo.ConfigurationSettings.OtherGauges
{
    /// <summary>
    /// There is no None member, so FuelLevel is 0 and is what a default-initialized field of this
    /// type holds. Values run in declaration order up to Clutch at 11.
    /// </summary>
    [Serializable]
    public enum DataItem
    {
        #region Engine
        [Description("Fuel Level")]
        FuelLevel,
        [Description("Fuel Level %")] 
        FuelLevelPerc,
        [Description("Water Temperature")] 
        WaterTemp,
        [Description("Oil Temperature")] 
        OilTemp,
        [Description("Oil Pressure")] 
        OilPressure,
        [Description("Fuel Pressure")] 
        FuelPressure,
        [Description("Turbo Pressure")] 
        TurboPressure,
        [Description("Brakes Air Pressure")] 
        BrakesAirPressure,
        [Description("Adblue level")] 
        Adblue,
        #endregion
        
        #region Inputs
        [Description("Throttle Position")] 
        Throttle,
        [Description("Brake Position")] 
        Brake,
        [Description("Clutch Position")] 
        Clutch
        #endregion
    }
}
