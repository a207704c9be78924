/*
 * Lists the 106 data items a DLC setting can refer to, numbered 0 (None) to 105 (Odometer) in
 * declaration order. Unlike DataItemSRH it adds lap-timing, gap, delta and Kers items, puts flags
 * before warnings, and groups wheel values by corner instead of by measurement. Description
 * attributes give readable labels, and several differ from the member name, such as EngineFailure
 * shown as Engine Warning. Values are implicit, so inserting a member renumbers everything after
 * it.
 */
using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum DataItemsDLC
    {
        /// <summary>
        /// None is 0, so an unset item is None; LEDs (1) has no counterpart in DataItemSRH.
        /// </summary>
        None,
        LEDs,
        [Description("Distance to End")]
        DistanceToEnd,
        [Description("Water Temperature")]
        WaterTemp,
        [Description("Oil Temperature")]
        OilTemp,
        [Description("Oil Pressure")]
        OilPressure,
        [Description("Turbo Pressure")]
        TurboPressure,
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
        /// <summary>
        /// LapTime through Position (17 to 26) are timing and session values with no DataItemSRH
        /// counterpart.
        /// </summary>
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
        /// <summary>
        /// Flags take 27 to 32 in the order White, Black, Red, Yellow, Blue, Green, which matches
        /// DataItemSRH's order but not its numbers (61 to 66).
        /// </summary>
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
        /// <summary>
        /// The label says Engine Warning while the member is EngineFailure, so anything working
        /// from Description text sees a different word than the name.
        /// </summary>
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
        [Description("Turning Light Both")]
        TurnBoth,
        /// <summary>
        /// Each corner takes six consecutive values in the order Pressure, BrakeTemp, TempCenter,
        /// TempLeft, TempRight, Wear, starting at 52 for FL. Corner c (FL 0, FR 1, RL 2, RR 3) with
        /// item i sits at 52 + 6c + i, so WheelRL_Wear is 52 + 12 + 5 = 69.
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
        /// <summary>
        /// KersCharge and KersInput (79, 80) exist only in this enum, not in DataItemSRH.
        /// </summary>
        [Description("Kers Charge")]
        KersCharge,
        [Description("Kers Input")]
        KersInput,
        [Description("Auto Shifter")]
        AutoShifter,
        /// <summary>
        /// The five delta items (82 to 86) also have no DataItemSRH counterpart.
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
        [Description("DRS is equipped")]
        DrsIsEquipped,
        [Description("DRS is active")]
        DrsIsActive,
        [Description("DRS: activations available")]
        DrsActivationsAvailable,
        [Description("DRS: number of activations available")]
        DrsNumberOfActivationsAvailable,
        [Description("Lap Distance")]
        LapDistance,
        [Description("Lap Distance %")]
        LapDistancePerc,
        /// <summary>
        /// GapFromBehind is 93, far from GapFromLeader and GapFromNext (21, 22); its place in the
        /// list, not its meaning, sets its number.
        /// </summary>
        [Description("Gap from Behind")]
        GapFromBehind,
        [Description("Cruise Control Enabled")]
        CruiseControlEnabled,
        [Description("Cruise Control Speed")]
        CruiseControlSpeedMs,
        [Description("Motor Brake")]
        MotorBrake,
        [Description("Fuel Quantity Warning")]
        FuelQuantityWarning,
        [Description("Brakes Air Pressure")]
        BrakeAirPressurePsi,
        [Description("Brakes Air Press. Warning")]
        BrakeAirPressureWarning,
        [Description("Emergency Brakes Active")]
        EmergencyBrakesActive,
        [Description("AdBlue")]
        AdBlueLiters,
        [Description("AdBlue Warning")]
        AdBlueWarning,
        [Description("Head Lights")]
        HeadLights,
        [Description("Wipers")]
        Wipers,
        /// <summary>
        /// Odometer is the last member (105); items added after it keep all existing values.
        /// </summary>
        [Description("Odometer")]
        Odometer
    }
}
