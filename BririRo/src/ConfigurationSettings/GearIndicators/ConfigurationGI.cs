/*
 * Declares the enumerations for gear indicator configuration: a comparison criterion, a logic
 * operator, the data item to test, and a shift-light alternation speed. Each is Serializable and
 * numbered from zero in declaration order. CriteriaGI and LogicOperatorGI have the same members
 * and values as their DDU counterparts.
 */
using System;
using System.ComponentModel;
using BririRo.Common.Framework.Data;

namespace BririRo.ConfigurationSettings.GearIndicators
{

    [Serializable]
    public enum CriteriaGI
    {
        [Description("=")]
        Equals,
        [Description("<")]
        SmallerThan,
        [Description("<=")]
        SmallerThanEqual,
        [Description(">=")]
        GreaterThanEqual,
        [Description(">")]
        GreaterThan
    }

    [Serializable]
    public enum LogicOperatorGI
    {
        None,
        Or,
        And
    }

    /// <summary>
    /// None is 0, Rpm is 1 and RpmPerc is 2. Retarder has IsFlag but no Description, and Speed
    /// through Coolant carry neither attribute.
    /// </summary>
    [Serializable]
    public enum DataItemGI
    {
        [Description("Never")]
        None,
        Rpm,
        [Description("Rpm %")]
        RpmPerc,
        [Description("Speed Limiter (alternated pattern)")]
        [IsFlag(true)]
        SpeedLimiterAlternatePattern,
        [Description("Speed Limiter Light")]
        [IsFlag(true)]
        SpeedLimiter,
        // The items the GI160 evaluator reads besides the ones above.
        [Description("Ignition On")]
        [IsFlag(true)]
        IgnitionOn,
        [Description("Left Blinker")]
        [IsFlag(true)]
        LeftBlinker,
        [Description("Right Blinker")]
        [IsFlag(true)]
        RightBlinker,
        [Description("Low Beam")]
        [IsFlag(true)]
        LowBeam,
        [Description("High Beam")]
        [IsFlag(true)]
        HighBeam,
        [Description("Warning Lights")]
        [IsFlag(true)]
        WarningLights,
        [IsFlag(true)]
        Retarder,
        Speed,
        Throttle,
        Brake,
        Clutch,
        Coolant,
        [Description("In Pit Lane")]
        [IsFlag(true)]
        IsInPitLane
    } 
    
    /// <summary>
    /// Same four members in the same order as BlinkingDDU, with None as 0 and the default.
    /// </summary>
    [Serializable]
    public enum ShiftLightsAlternateSpeed
    {
        None,
        Fast,
        Normal,
        Slow
    }
}
