/*
 * Three small serializable display enums: lap-time precision, iFlag incident style and iFlag
 * pit-speed mapping. Each first member is value 0, the default.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum LapTimeFormat
    {
        NoDefimalDigits,
        OneDecimalDigit,
        ThreeDecimalDigits
    }

    [Serializable]
    public enum iFlagIncidentStyleMap
    {
        Small,
        Big,
        Explode
    }

    [Serializable]
    public enum iFlagPitSpeedMap
    {
        Safe,
        Wide,
        Narrow,
        Aggressive
    }
}
