/*
 * Lists the 89 data items an SRH setting can refer to, numbered 0 (None) to 88 (DrsStatus) in
 * declaration order. Continuous readings such as Rpm, temperatures and wheel values come first.
 * From HandBrake on, most members are on/off states marked IsFlag(true), with a few measurable
 * items such as LapDistance and Odometer mixed in. Description attributes hold readable labels
 * where the name alone is terse. Because values are implicit, inserting or reordering a member
 * renumbers every member after it, which changes any setting held as a number.
 */
using BririRo.Common.Framework.Data;
using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum DataItemSRH
    {
        /// <summary>
        /// None is labelled Never and is value 0, so a default or unset item is None.
        /// </summary>
        [Description("Never")]
        None,
        Rpm,
        [Description("Rpm %")]
        RpmPerc,
        Speed,
        /// <summary>
        /// Gear is 4 here but 10 in DataItemsDLC. The two enums share many names under different
        /// numbers, so a numeric cast between them picks another member; DLC Gear cast to
        /// DataItemSRH gives OilPressure.
        /// </summary>
        Gear,
        [Description("Distance to End")]
        DistanceToEnd,
        [Description("Turbo Pressure")]
        TurboPressure,
        Fuel,
        [Description("Fuel %")]
        FuelPerc,
        [Description("Oil Temp.")]
        OilTemp,
        [Description("Oil Pressure")]
        OilPressure,
        [Description("Oil Level")]
        OilLevel,
        [Description("Water Temperature")]
        WaterTemp,
        [Description("Air Temperature")]
        AirTemp,
        [Description("Road Temperature")]
        RoadTemp,
        Brakes,
        Clutch,
        Throttle,
        /// <summary>
        /// Six wheel groups (pressure, brake temperature, wear, then left, center and right
        /// temperature) fill 18 to 41. Each group runs FL, FR, RL, RR in four consecutive values,
        /// so a corner's value is its group start plus 0 to 3; WheelRL_Wear is 26 + 2 = 28.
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
        /// Every member from HandBrake (42) through DrsActivationsLeft (71), thirty in all, carries
        /// IsFlag(true); after that it varies member by member.
        /// </summary>
        [IsFlag(true)]
        [Description("Hand Brake")]
        HandBrake,
        [IsFlag(true)]
        [Description("ABS")]
        Abs,
        [IsFlag(true)]
        [Description("Battery Warning")]
        BatteryWarning,
        [IsFlag(true)]
        [Description("Engine Failure")]
        EngineFailure,
        [IsFlag(true)]
        [Description("Full Beam")]
        FullBeam,
        [IsFlag(true)]
        [Description("Rev. Limiter")]
        RevLimiterWarning,
        [IsFlag(true)]
        [Description("Engine Stalled")]
        EngineStalledWarning,
        [IsFlag(true)]
        [Description("Oil Warning")]
        OilWarning,
        [IsFlag(true)]
        [Description("Pit")]
        Pit,
        [IsFlag(true)]
        [Description("Shift Light")]
        ShiftLight,
        [IsFlag(true)]
        [Description("Speed Limiter")]
        SpeedLimiter,
        [IsFlag(true)]
        [Description("Traction Control")]
        TC,
        [IsFlag(true)]
        [Description("Fuel Press.")]
        FuelPressureWarning,
        [IsFlag(true)]
        [Description("Ignition")]
        Ignition,
        [IsFlag(true)]
        [Description("Water Temp.")]
        WaterTempWarning,
        [IsFlag(true)]
        [Description("Turn Light Left")]
        TurnLeft,
        [IsFlag(true)]
        [Description("Turn Light Right")]
        TurnRight,
        [IsFlag(true)]
        [Description("Turn Light Any")]
        TurnAny,
        [IsFlag(true)]
        [Description("Turn Light Both")]
        TurnBoth,
        [IsFlag(true)]
        [Description("White Flag")]
        WhiteFlag,
        [IsFlag(true)]
        [Description("Black Flag")]
        BlackFlag,
        [IsFlag(true)]
        [Description("Red Flag")]
        RedFlag,
        [IsFlag(true)]
        [Description("Yellow Flag")]
        YellowFlag,
        [IsFlag(true)]
        [Description("Blue Flag")]
        BlueFlag,
        [IsFlag(true)]
        [Description("Green Flag")]
        GreenFlag,
        [IsFlag(true)]
        [Description("Auto Shifter")]
        AutoShifter,
        [IsFlag(true)]
        [Description("IsInPitLane")]
        IsInPitLane,
        [IsFlag(true)]
        [Description("DRS is equipped")]
        DrsIsEquipped,
        [IsFlag(true)]
        [Description("DRS is active")]
        DrsIsActive,
        /// <summary>
        /// Named DrsActivationsLeft here but DrsActivationsAvailable in DataItemsDLC, so matching
        /// items across the two enums by name misses this pair, as with DrsNumberActivationsLeft,
        /// CruiseControlSpeed and AdBlue.
        /// </summary>
        [IsFlag(true)]
        [Description("DRS activations left?")]
        DrsActivationsLeft,
        /// <summary>
        /// DrsNumberActivationsLeft (72) is the first member after HandBrake without IsFlag. The
        /// later ones without it are LapDistance, LapDistancePerc, CruiseControlSpeed,
        /// BrakeAirPressurePsi, AdBlue, Odometer, FuelUse and DrsStatus.
        /// </summary>
        [Description("DRS: number activations left")]
        DrsNumberActivationsLeft,
        [Description("Lap Distance")]
        LapDistance,
        [Description("Lap Distance %")]
        LapDistancePerc,
        [IsFlag(true)]
        [Description("Cruise Control")]
        CruiseControlEnabled,
        [Description("Cruise Speed")]
        CruiseControlSpeed,
        [IsFlag(true)]
        [Description("Motor Brake")]
        MotorBrake,
        [IsFlag(true)]
        [Description("Fuel Quantity Warning")]
        FuelQuantityWarning,
        [Description("Brakes Air Pressure")]
        BrakeAirPressurePsi,
        [IsFlag(true)]
        [Description("Brakes Air Press. Warning")]
        BrakeAirPressureWarning,
        [IsFlag(true)]
        [Description("Emergency Brakes")]
        EmergencyBrakesActive,
        AdBlue,
        [IsFlag(true)]
        [Description("AdBlue Warning")]
        AdBlueWarning,
        [IsFlag(true)]
        [Description("Full Beam")]
        HeadLights,
        [IsFlag(true)]
        [Description("Wipers")]
        Wipers,
        Odometer,
        /// <summary>
        /// FuelUse and DrsStatus have no counterpart in DataItemsDLC; adding members after
        /// DrsStatus (88) leaves every existing value unchanged.
        /// </summary>
        [Description("Fuel Usage")]
        FuelUse,
        [Description("Drs Status (IRacing)")]
        DrsStatus
    }
}
