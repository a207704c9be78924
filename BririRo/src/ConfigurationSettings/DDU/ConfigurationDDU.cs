/*
 * Declares the enumerations a DDU configuration is built from: a comparison criterion, a logic
 * operator for joining conditions, the data item a condition reads, and a blink rate. All four are
 * Serializable and take implicit values numbered from zero in declaration order. Inserting or
 * reordering members therefore shifts the numbers of every later member, and only appending keeps
 * existing values. Description attributes attach alternative text to a member. IsFlag(true) marks
 * a subset of the data items; here it sits on the items whose descriptions read as on/off states.
 */
using System;
using System.ComponentModel;
using BririRo.Common.Framework.Data;

namespace BririRo.ConfigurationSettings.DDU
{

    /// <summary>
    /// Each Description holds the comparison as an operator symbol, so Equals carries "=" and
    /// GreaterThan carries "&gt;". With implicit numbering Equals is 0 and GreaterThan is 4, and
    /// there is no not-equal member.
    /// </summary>
    [Serializable]
    public enum CriteriaDDU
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

    /// <summary>
    /// None is 0, so a default-initialized field of this type reads as None; Or is 1 and And is 2.
    /// </summary>
    [Serializable]
    public enum LogicOperatorDDU
    {
        None,
        Or,
        And
    }

    /// <summary>
    /// None, described as "Never", is 0 and is therefore the value of any default-initialized field
    /// of this type. Values follow declaration order, so Rpm is 1 and
    /// SessionElapsedTimeAsPercentage is the highest, which makes the end of the list the place for
    /// new items.
    /// </summary>
    [Serializable]
    public enum DataItemDDU
    {
        [Description("Never")]
        None,

        #region Integers
        /// <summary>
        /// Rpm through DrsStatus make up the Integers region, and none of them carries IsFlag.
        /// </summary>
        Rpm,
        [Description("Rpm %")]
        RpmPerc,
        Speed,
        [Description("Gear Position")]
        Gear,
        Fuel,
        [Description("Fuel %")]
        FuelPerc,
        [Description("Water Temperature")]
        WaterTemp,
        [Description("Oil Temp.")]
        OilTemp,
        [Description("Oil Pressure")]
        OilPressure,
        [Description("Turbo Pressure")]
        TurboPressure,
        [Description("DRS: status (IRacing only)")]
        DrsStatus,
        #endregion

        /// <summary>
        /// From here on, members marked IsFlag(true) are interleaved with unmarked ones such as
        /// AirTemp, Brakes and the wheel readings, so a member's position does not tell whether it
        /// is a flag.
        /// </summary>
        [Description("Is in PIT lane")]
        [IsFlag(true)]
        IsInPitLane,
        [Description("Hand Brake is ON")] 
        [IsFlag(true)]
        HandBrake,
        [Description("Abs is ON")]
        [IsFlag(true)]
        Abs,
        [Description("Oil Warning is ON")]
        [IsFlag(true)] 
        OilWarning,
        [Description("Battery Warning is ON")]
        [IsFlag(true)]
        BatteryWarning,
        [Description("Traction Control is ON")] 
        [IsFlag(true)]
        TC,
        [Description("DRS is ON")]
        [IsFlag(true)]
        DrsIsActive,
        [Description("AdBlue Warning is ON")] 
        [IsFlag(true)]
        AdBlueWarning,
        [Description("Fuel Press. Warn. is ON")] 
        [IsFlag(true)]
        FuelPressureWarning,
        [Description("Shift Light is ON")]
        [IsFlag(true)]
        ShiftLight,
        [Description("White Flag is ON")] 
        [IsFlag(true)]
        WhiteFlag,
        [Description("Black Flag is ON")] 
        [IsFlag(true)]
        BlackFlag,
        [Description("Red Flag is ON")] 
        [IsFlag(true)]
        RedFlag,
        [Description("Yellow Flag is ON")]
        [IsFlag(true)]
        YellowFlag,
        [Description("Blue Flag is ON")] 
        [IsFlag(true)]
        BlueFlag,
        [Description("Green Flag is ON")] 
        [IsFlag(true)]
        GreenFlag,
        [Description("Speed Limiter is ON")] 
        [IsFlag(true)]
        SpeedLimiter,
        [Description("Speed Limiter (pattern)")] 
        [IsFlag(true)]
        SpeedLimiterAlternatePattern,
        [Description("Air Temperature")]
        AirTemp,
        [Description("Road Temperature")]
        RoadTemp,

        /// <summary>
        /// Brakes, Clutch and Throttle have no Description attribute, so only their member names
        /// identify them.
        /// </summary>
        Brakes,
        Clutch,
        Throttle,

        /// <summary>
        /// Each wheel group lists the corners in the fixed order FL, FR, RL, RR. The temperature
        /// groups repeat that order three times, for the left, center and right readings.
        /// </summary>
        [Description("Wheel Front Left Pressure")]
        WheelFL_Pressure,
        [Description("Wheel Front Right Pressure")]
        WheelFR_Pressure,
        [Description("Wheel Rear Left Pressure")]
        WheelRL_Pressure,
        [Description("Wheel Rear Right Pressure")]
        WheelRR_Pressure,

        [Description("Wheel Front Left Brake Temperature")]
        WheelFL_BrakeTemp,
        [Description("Wheel Front Right Brake Temperature")]
        WheelFR_BrakeTemp,
        [Description("Wheel Rear Left Brake Temperature")]
        WheelRL_BrakeTemp,
        [Description("Wheel Rear Right Brake Temperature")]
        WheelRR_BrakeTemp,

        [Description("Wheel Front Left Wear")]
        WheelFL_Wear,
        [Description("Wheel Front Right Wear")]
        WheelFR_Wear,
        [Description("Wheel Rear Left Wear")]
        WheelRL_Wear,
        [Description("Wheel Rear Right Wear")]
        WheelRR_Wear,

        [Description("Wheel Front Left Temperature Left")]
        WheelFL_TempLeft,
        [Description("Wheel Front Right Temperature Left")]
        WheelFR_TempLeft,
        [Description("Wheel Rear Left Temperature Left")]
        WheelRL_TempLeft,
        [Description("Wheel Rear Right Temperature Left")]
        WheelRR_TempLeft,
        [Description("Wheel Front Left Temperature Center")]
        WheelFL_TempCenter,
        [Description("Wheel Front Right Temperature Center")]
        WheelFR_TempCenter,
        [Description("Wheel Rear Left Temperature Center")]
        WheelRL_TempCenter,
        [Description("Wheel Rear Right Temperature Center")]
        WheelRR_TempCenter,
        [Description("Wheel Front Left Temperature Right")]
        WheelFL_TempRight,
        [Description("Wheel Front Right Temperature Right")]
        WheelFR_TempRight,
        [Description("Wheel Rear Left Temperature Right")]
        WheelRL_TempRight,
        [Description("Wheel Rear Right Temperature Right")]
        WheelRR_TempRight,

        /// <summary>
        /// WaterTempWarning and EngineFailure are flags, kept apart from the unflagged WaterTemp
        /// reading near the top of the list.
        /// </summary>
        [Description("Water Temp.")]
        [IsFlag(true)]
        WaterTempWarning,
        [Description("Engine Failure")]
        [IsFlag(true)]
        EngineFailure,

        [Description("Full Beam")]
        [IsFlag(true)]
        FullBeam,
        [Description("Rev. Limiter")]
        [IsFlag(true)]
        RevLimiterWarning,
        [Description("Engine Stalled")]
        [IsFlag(true)]
        EngineStalledWarning,
        [Description("Ignition")]
        [IsFlag(true)]
        Ignition,
        [Description("Turn Light Left")]
        [IsFlag(true)]
        TurnLeft,
        [Description("Turn Light Right")]
        [IsFlag(true)]
        TurnRight,
        [Description("Turn Light Any")]
        [IsFlag(true)]
        TurnAny,
        [Description("Turn Light Both")]
        [IsFlag(true)]
        TurnBoth,

        [Description("Auto Shifter")]
        [IsFlag(true)]
        AutoShifter,

        #region iRacing DRS
        /// <summary>
        /// DrsIsEquipped and DrsActivationsLeft are flags, while DrsNumberActivationsLeft,
        /// described as a number, carries no IsFlag.
        /// </summary>
        [Description("DRS is equipped")]
        [IsFlag(true)]
        DrsIsEquipped,
        [Description("DRS activations left?")]
        [IsFlag(true)]
        DrsActivationsLeft,
        [Description("DRS: number activations left")]
        DrsNumberActivationsLeft,
        #endregion

        [Description("Lap Distance")]
        LapDistance,
        [Description("Lap Distance %")]
        LapDistancePerc,
        [Description("Cruise Control")]
        [IsFlag(true)]
        CruiseControlEnabled,
        [Description("Cruise Speed")]
        CruiseControlSpeed,
        [Description("Motor Brake")]
        [IsFlag(true)]
        MotorBrake,
        [Description("Fuel Quantity Warning")]
        [IsFlag(true)]
        FuelQuantityWarning,
        [Description("Brakes Air Pressure")]
        BrakeAirPressurePsi,
        [Description("Brakes Air Press. Warning")]
        [IsFlag(true)]
        BrakeAirPressureWarning,
        [Description("Emergency Brakes")]
        [IsFlag(true)]
        EmergencyBrakesActive,
        AdBlue,
        [Description("Full Beam")]
        [IsFlag(true)] 
        HeadLights,
        [Description("Wipers")]
        [IsFlag(true)]
        Wipers,
        Odometer,
        [Description("Is active")]
        [IsFlag(true)]
        IsActive,
        [Description("Traction Control 2 is ON")]
        [IsFlag(true)]
        IsTractionControl2Active,
        [Description("Brake Bias")]
        BrakeBias,
        [Description("Engine Max Rpm")]
        EngineMaxRpm,
        [Description("Session Best Lap Time")]
        SessionBestLapTime,
        [Description("Session Elapsed Time %")]
        SessionElapsedTimeAsPercentage,
    }

    /// <summary>
    /// None is 0 and is the default; Fast, Normal and Slow follow as 1 to 3, the same member order
    /// as ShiftLightsAlternateSpeed and BlinkingPSE.
    /// </summary>
    [Serializable]
    public enum BlinkingDDU
    {
        None,
        Fast,
        Normal,
        Slow
    }
}
