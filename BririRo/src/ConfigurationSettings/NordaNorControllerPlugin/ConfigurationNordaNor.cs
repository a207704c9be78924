/*
 * Declares the serializable enums used for the NordaNor controller plugin's settings: comparison
 * criteria, the operator joining conditions, the data items a setting can read, blink speeds and
 * lap time precision. There are no methods or shared state; every member takes its value from its
 * position, and many data items carry a System.ComponentModel Description label. Values here do
 * not line up with the DDU and gear indicator enums, so anything moving a setting between them has
 * to go by member name. For example, WaterTemp is 3 here but 7 in DataItemDDU.
 */
using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    /// <summary>
    /// GreaterThan is 3 and GreaterThanEqual is 4. This is swapped relative to CriteriaDDU,
    /// CriteriaGI and CriteriaPSE, so map by name when moving a rule between them. There are no
    /// Description symbols here.
    /// </summary>
    [Serializable]
    public enum Criteria
    {
        /// <summary>
        /// Equals is 0, so a criteria field that was never set reads as Equals.
        /// </summary>
        Equals,
        SmallerThan,
        SmallerThanEqual,
        GreaterThan,
        GreaterThanEqual,
        /// <summary>
        /// NotEquals is 5. CriteriaDDU and CriteriaGI stop at GreaterThan with no member of this
        /// meaning, so a NotEquals rule has no counterpart there, by name or by number.
        /// </summary>
        NotEquals
    }

    /// <summary>
    /// Same members and order as LogicOperatorDDU and LogicOperatorGI, so None 0, Or 1 and And 2
    /// match across all three by number.
    /// </summary>
    [Serializable]
    public enum LogicOperator
    {
        None,
        Or,
        And
    }

    /// <summary>
    /// None is 0, the value of an unset field. No member carries IsFlag, since this file does not
    /// reference that attribute. Values follow position, so inserting a member renumbers everything
    /// after it; add new members at the end.
    /// </summary>
    [Serializable]
    public enum DataItemsNordaNor
    {
        /// <summary>
        /// None is 0, as in DataItemDDU, but has no Description here, so it carries no "Never"
        /// label.
        /// </summary>
        None,
        /// <summary>
        /// LEDs, Rpm, Speed, Fuel, Brake, Throttle, Clutch, Laps, Cars, Position, Abs, Pit and
        /// Ignition carry no Description attribute, so a lookup of DescriptionAttribute on them
        /// finds none.
        /// </summary>
        LEDs,

        [Description("Distance to End")]
        DistanceToEnd,
        [Description("Water Temperature")]
        WaterTemp,
        [Description("Oil Temperature")]
        OilTemp,
        [Description("Oil Pressure")]
        OilPressure,
        [Description("Oil Level")]
        OilLevel,
        [Description("Turbo Pressure")]
        TurboPressure,
        /// <summary>
        /// Rpm is 8 here and 1 in DataItemDDU, which shows why a stored number cannot be reused
        /// across the two enums.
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
        [Description("Brake Bias")]
        BrakeBias,
        Brake,
        Throttle,
        Clutch,
        [Description("Lap Time")]
        LapTime,
        [Description("Best Lap Time")]
        BestLapTime,
        [Description("Last Lap Time")]
        LastLapTime,
        [Description("Split Lap Time")]
        SplitLap,
        [Description("Gap from Leader")]
        GapFromLeader,
        [Description("Gap from Next")]
        GapFromNext,
        [Description("Current Lap")]
        CurrentLap,
        Laps,
        Cars,
        Position,
        [Description("White Flag")]
        WhiteFlag,
        [Description("Black Flag")]
        BlackFlag,
        [Description("Red Flag")]
        RedFlag,
        [Description("Yellow Flag")]
        YellowFlag,
        [Description("Blue Flag")]
        BlueFlag,
        [Description("Green Flag")]
        GreenFlag,
        Abs,
        [Description("Battery Warning")]
        BatteryWarning,
        [Description("Engine Warning")]
        EngineFailure,
        [Description("Full Beam")]
        FullBeam,
        [Description("Hand Brake")]
        HandBrake,
        [Description("Oil Warning")]
        OilWarning,
        [Description("Water Temp. Warning")]
        WaterTempWarning,
        [Description("Rev Limiter Warning")]
        RevLimiterWarning,
        [Description("Fuel Pressure Warning")]
        FuelPressureWarning,
        [Description("Engine Stalled Warning")]
        EngineStalledWarning,
        /// <summary>
        /// Pit and IsInPitLane below are separate members with different values, 43 and 75.
        /// </summary>
        Pit,
        Ignition,
        [Description("Shift Light")]
        ShiftLight,
        [Description("Speed Limiter")]
        SpeedLimiter,
        [Description("Traction Control")]
        TC,
        [Description("Turning Light Left")]
        TurnLeft,
        [Description("Turning Light Right")]
        TurnRight,
        [Description("Turning Light Any")]
        TurnAny,
        /// <summary>
        /// The label reads "Hazard Lights", where DataItemDDU's TurnBoth reads "Turn Light Both".
        /// </summary>
        [Description("Hazard Lights")] 
        TurnBoth,
        /// <summary>
        /// The wheel members are grouped by wheel, with all FL items first, while DataItemDDU
        /// groups them by measurement. The same member name therefore has a different relative
        /// position in the two enums.
        /// </summary>
        [Description("Wheel FL Pressure")]
        WheelFL_Pressure,
        [Description("Wheel FL Brake Temperature")]
        WheelFL_BrakeTemp,
        [Description("Wheel FL Temperature Center")]
        WheelFL_TempCenter,
        [Description("Wheel FL Temperature Left")]
        WheelFL_TempLeft,
        [Description("Wheel FL Temperature Right")]
        WheelFL_TempRight,
        [Description("Wheel FL Wear")]
        WheelFL_Wear,
        [Description("Wheel FR Pressure")]
        WheelFR_Pressure,
        [Description("Wheel FR Brake Temperature")]
        WheelFR_BrakeTemp,
        [Description("Wheel FR Temperature Center")]
        WheelFR_TempCenter,
        [Description("Wheel FR Temperature Left")]
        WheelFR_TempLeft,
        [Description("Wheel FR Temperature Right")]
        WheelFR_TempRight,
        [Description("Wheel FR Wear")]
        WheelFR_Wear,
        [Description("Wheel RL Pressure")]
        WheelRL_Pressure,
        [Description("Wheel RL Brake Temperature")]
        WheelRL_BrakeTemp,
        [Description("Wheel RL Temperature Center")]
        WheelRL_TempCenter,
        [Description("Wheel RL Temperature Left")]
        WheelRL_TempLeft,
        [Description("Wheel RL Temperature Right")]
        WheelRL_TempRight,
        [Description("Wheel RL Wear")]
        WheelRL_Wear,
        [Description("Wheel RR Pressure")]
        WheelRR_Pressure,
        [Description("Wheel RR Brake Temperature")]
        WheelRR_BrakeTemp,
        [Description("Wheel RR Temperature Center")]
        WheelRR_TempCenter,
        [Description("Wheel RR Temperature Left")]
        WheelRR_TempLeft,
        [Description("Wheel RR Temperature Right")]
        WheelRR_TempRight,
        [Description("Wheel RR Wear")]
        WheelRR_Wear,
        [Description("Air Temperature")]
        AirTemp,
        [Description("Road Temperature")]
        RoadTemp,
        [Description("Is In Pit Lane")]
        IsInPitLane,
        [Description("Kers Charge")]
        KersCharge,
        [Description("Kers Input")]
        KersInput,

        [Description("Auto Shifter")]
        AutoShifter,

        /// <summary>
        /// Five lap deltas, each against a different reference lap.
        /// </summary>
        [Description("Delta to Best Lap")]
        DeltaToBestLap,
        [Description("Delta to Session Best")]
        DeltaToSessionBestLap,
        [Description("Delta to Session Last")]
        DeltaToSessionLastLap,
        [Description("Delta to Optimal Lap")]
        DeltaToOptimalLap,
        [Description("Delta to Session Optimal Lap")]
        DeltaToSessionOptimalLap,

        #region iRacing DRS
        /// <summary>
        /// These DRS members say "Available" where DataItemDDU says "Left", so members cannot be
        /// matched across the two enums by name alone.
        /// </summary>
        [Description("DRS Status (IRacing)")]
        DrsStatus,
        /// <summary>
        /// DrsIsEquipped and DrsIsActive share names with DataItemDDU members but have no IsFlag
        /// attribute here.
        /// </summary>
        [Description("DRS is equipped")]
        DrsIsEquipped,
        [Description("DRS is active")]
        DrsIsActive,
        [Description("DRS: activations available")]
        DrsActivationsAvailable,
        [Description("DRS: number of activations available")]
        DrsNumberOfActivationsAvailable,
        #endregion
        
        [Description("Lap Distance")]
        LapDistance,
        [Description("Lap Distance %")]
        LapDistancePerc,
        /// <summary>
        /// Sits here, not beside GapFromLeader and GapFromNext. Moving it there would renumber
        /// every member in between.
        /// </summary>
        [Description("Gap from Behind")]
        GapFromBehind,
        [Description("Cruise Control Enabled")]
        CruiseControlEnabled,
        /// <summary>
        /// Called CruiseControlSpeed in DataItemDDU, so this one does not match by name either.
        /// </summary>
        [Description("Cruise Control Speed")]
        CruiseControlSpeedMs,
        [Description("Motor Brake")]
        MotorBrake,
        [Description("Fuel Quantity Warning")]
        FuelQuantityWarning,
        /// <summary>
        /// BrakeAirPressurePsi and BrakesAirPressure further down share the label "Brakes Air
        /// Pressure", so the label alone does not tell which member was chosen.
        /// </summary>
        [Description("Brakes Air Pressure")]
        BrakeAirPressurePsi,
        [Description("Brakes Air Press. Warning")]
        BrakeAirPressureWarning,
        [Description("Emergency Brakes Active")]
        EmergencyBrakesActive,
        /// <summary>
        /// Named AdBlue in DataItemDDU. The label here is "AdBlue".
        /// </summary>
        [Description("AdBlue")]
        AdBlueLiters,
        [Description("AdBlue Warning")]
        AdBlueWarning,
        /// <summary>
        /// DataItemDDU labels its HeadLights "Full Beam", and this enum has a separate FullBeam
        /// member with that label.
        /// </summary>
        [Description("Head Lights")]
        HeadLights,
        [Description("Wipers")]
        Wipers,
        [Description("Wipers Speed")]
        WipersSpeed,
        [Description("Odometer")]
        Odometer,
        /// <summary>
        /// The label is a composite format string. It needs string.Format with an argument before
        /// display, or it shows the literal "{0}".
        /// </summary>
        [Description("Button {0}")]
        Button,
        [Description("Lateral Acceleration")]
        LateralAcceleration,
        [Description("Longitudinal Acceleration")]
        ForwardAcceleration,
        [Description("Vertical Acceleration")]
        VerticalAcceleration,
        /// <summary>
        /// HorizontalAcceleration is shown as "Combined Acceleration", and ForwardAcceleration as
        /// "Longitudinal Acceleration", so the label and the name differ.
        /// </summary>
        [Description("Combined Acceleration")]
        HorizontalAcceleration,
        [Description("Brakes Air Pressure")]
        BrakesAirPressure,
        /// <summary>
        /// The suffixes Volts, Liters, KgH and Ms in these member names mark units that their
        /// labels leave out.
        /// </summary>
        [Description("Engine Voltage")]
        VoltageVolts,
        [Description("Water Level")]
        WaterLevelLiters,
        [Description("Fuel User per Hour")]
        FuelUsePerHourKgH,
        /// <summary>
        /// A level value here, where DataItemGI has Retarder as a flag.
        /// </summary>
        [Description("Retarder Level")]
        RetarderLevel,
        [Description("Parking Lights")]
        ParkingLights,
        [Description("Beacon Lights")]
        BeaconLights,
        [Description("Dashboard Backlight")]
        DashboardBacklight,
        /// <summary>
        /// Five spotter members: one car on each side, two cars on each side, and cars on both
        /// sides at once.
        /// </summary>
        [Description("One Spotter Car LEFT")]
        SpotterCarLeft,
        [Description("One Spotter Car RIGHT")]
        SpotterCarRight,
        [Description("Two Spotter Cars LEFT")]
        SpotterCarsLeft,
        [Description("Two Spotter Cars RIGHT")]
        SpotterCarsRight,
        [Description("Spotter Cars LEFT and RIGHT")]
        SpotterCarsLeftAndRight,
        [Description("Pit Speed HIGH")]
        PitSpeedHigh,
        /// <summary>
        /// PitSpeedHigh and PitSpeedLow are distinct members, not one item compared against two
        /// criteria. The trailing comma lets a new member be appended after PitSpeedLow without
        /// touching this line.
        /// </summary>
        [Description("Pit Speed LOW")]
        PitSpeedLow,
    }

    /// <summary>
    /// Values run DontBlink 0, BlinkSlow 1, BlinkNormal 2, BlinkFast 3, the reverse of BlinkingDDU
    /// and BlinkingPSE after the zero member. BlinkSlow (1) equals Fast (1) by number, so convert
    /// by name.
    /// </summary>
    [Serializable]
    public enum BlinkMode
    {
        /// <summary>
        /// DontBlink is 0, so a blink field that was never set means no blinking.
        /// </summary>
        DontBlink,
        BlinkSlow,
        BlinkNormal,
        /// <summary>
        /// BlinkFast is 3, the same number as Slow in BlinkingDDU. Copying by number turns the
        /// fastest blink into the slowest.
        /// </summary>
        BlinkFast
    }

    /// <summary>
    /// Values are 0, 1 and 2, so the value is not the digit count: ThreeDecimalDigits is 2.
    /// </summary>
    [Serializable] 
    public enum LapTimeFormatNordaNor { NoDecimalDigits, OneDecimalDigit, ThreeDecimalDigits }
}
