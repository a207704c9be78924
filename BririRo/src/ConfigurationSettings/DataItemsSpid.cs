/*
 * Data items for Spid settings. There is no None member, so Rpm is value 0 and the default.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum DataItemsSpid
    {
        Rpm,
        RpmPerc,
        Speed,
        Fuel,
        FuelPerc,
        CurrentLap,
        Position,
        OilTemp,
        OilPressBar,
        WaterTemp,
        Gear,
        MaxRpm
    }
}
