/*
 * Lists the telemetry items a PrecisionSimEngineering setting can refer to. Each has a fixed
 * integer value, and most carry a Description attribute holding display text; on/off states such
 * as warnings, flags and lights are also marked IsFlag(true). Because every value is written out
 * explicitly, adding a member or reordering the source leaves the other numbers unchanged. The
 * names largely match DataItemRexing, but the numbers do not: 10 is TurboPressure here but
 * OilLevel there, so a plain cast between the two enums picks a different item.
 */
using System;
using System.ComponentModel;
using BririRo.Common.Framework.Data;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
    [Serializable]
    public enum DataItemPSE
    {
        /// <summary>
        /// Zero is the value a field of this type holds until it is set; its Description shows it
        /// as "Never".
        /// </summary>
        [Description("Never")]
        None = 0,
        /// <summary>
        /// Rpm, Speed and Fuel carry no Description attribute, so a lookup of that attribute finds
        /// none for them.
        /// </summary>
        Rpm = 1,
        /// <summary>
        /// The % variants are items of their own next to the raw ones (RpmPerc 2 beside Rpm 1), so
        /// a setting refers to one scale or the other.
        /// </summary>
        [Description("Rpm %")]
        RpmPerc = 2,
        Speed = 3,
        [Description("Gear Position")]
        Gear = 4,
        Fuel = 5,
        [Description("Fuel %")]
        FuelPerc = 6,
        [Description("Water Temperature")]
        WaterTemp = 7,
        [Description("Oil Temp.")]
        OilTemp = 8,
        [Description("Oil Pressure")]
        OilPressure = 9,
        [Description("Turbo Pressure")]
        TurboPressure = 10,
        /// <summary>
        /// This is a value item, not marked IsFlag, and its Description limits it to iRacing; the
        /// on/off DRS states are the separate items DrsIsActive, DrsIsEquipped and
        /// DrsActivationsLeft.
        /// </summary>
        [Description("DRS: status (IRacing only)")]
        DrsStatus = 11,
        /// <summary>
        /// Every member from here to SpeedLimiterAlternatePattern (12 through 29) is marked
        /// IsFlag(true), and each Description reads as an on/off state.
        /// </summary>
        [Description("Is in PIT lane")]
        [IsFlag(true)]
        IsInPitLane = 12,
        [Description("Hand Brake is ON")]
        [IsFlag(true)]
        HandBrake = 13,
        [Description("Abs is ON")]
        [IsFlag(true)]
        Abs = 14,
        [Description("Oil Warning is ON")]
        [IsFlag(true)]
        OilWarning = 15,
        [Description("Battery Warning is ON")]
        [IsFlag(true)]
        BatteryWarning = 16,
        [Description("Traction Control is ON")]
        [IsFlag(true)]
        TC = 17,
        [Description("DRS is ON")]
        [IsFlag(true)]
        DrsIsActive = 18,
        [Description("AdBlue Warning is ON")]
        [IsFlag(true)]
        AdBlueWarning = 19,
        [Description("Fuel Press. Warn. is ON")]
        [IsFlag(true)]
        FuelPressureWarning = 20,
        [Description("Shift Light is ON")]
        [IsFlag(true)]
        ShiftLight = 21,
        [Description("White Flag is ON")]
        [IsFlag(true)]
        WhiteFlag = 22,
        [Description("Black Flag is ON")]
        [IsFlag(true)]
        BlackFlag = 23,
        [Description("Red Flag is ON")]
        [IsFlag(true)]
        RedFlag = 24,
        [Description("Yellow Flag is ON")]
        [IsFlag(true)]
        YellowFlag = 25,
        [Description("Blue Flag is ON")]
        [IsFlag(true)]
        BlueFlag = 26,
        [Description("Green Flag is ON")]
        [IsFlag(true)]
        GreenFlag = 27,
        [Description("Speed Limiter is ON")]
        [IsFlag(true)]
        SpeedLimiter = 28,
        [Description("Speed Limiter (pattern)")]
        [IsFlag(true)]
        SpeedLimiterAlternatePattern = 29,
        /// <summary>
        /// AirTemp and RoadTemp sit at 30 and 31, after the flag block, so numeric order does not
        /// keep value items and flags apart.
        /// </summary>
        [Description("Air Temperature")]
        AirTemp = 30,
        [Description("Road Temperature")]
        RoadTemp = 31,


        /// <summary>
        /// Brakes, Clutch and Throttle have neither a Description nor an IsFlag mark.
        /// </summary>
        Brakes = 32,
        Clutch = 33,
        Throttle = 34,

        /// <summary>
        /// Wheel items come in blocks of four, always in the order front left, front right, rear
        /// left, rear right: pressure 35 to 38, brake temperature 39 to 42, wear 43 to 46.
        /// </summary>
        [Description("Wheel Front Left Pressure")]
        WheelFL_Pressure = 35,

        [Description("Wheel Front Right Pressure")]
        WheelFR_Pressure = 36,

        [Description("Wheel Rear Left Pressure")]
        WheelRL_Pressure = 37,


        [Description("Wheel Rear Right Pressure")]
        WheelRR_Pressure = 38,

        [Description("Wheel Front Left Brake Temperature")]
        WheelFL_BrakeTemp = 39,
        
        [Description("Wheel Front Right Brake Temperature")]
        WheelFR_BrakeTemp = 40,

        [Description("Wheel Rear Left Brake Temperature")]
        WheelRL_BrakeTemp = 41,

        [Description("Wheel Rear Right Brake Temperature")]
        WheelRR_BrakeTemp = 42,

        [Description("Wheel Front Left Wear")]
        WheelFL_Wear = 43,

        [Description("Wheel Front Right Wear")]
        WheelFR_Wear = 44,
        [Description("Wheel Rear Left Wear")]
        WheelRL_Wear = 45,

        [Description("Wheel Rear Right Wear")]
        WheelRR_Wear = 46,

        /// <summary>
        /// Tyre temperatures form three more blocks of four, one for each point across the tyre:
        /// Left 47 to 50, Center 51 to 54, Right 55 to 58, with the same wheel order inside each
        /// block.
        /// </summary>
        [Description("Wheel Front Left Temperature Left")]
        WheelFL_TempLeft = 47,

        [Description("Wheel Front Right Temperature Left")]
        WheelFR_TempLeft = 48,

        [Description("Wheel Rear Left Temperature Left")]
        WheelRL_TempLeft = 49,

        [Description("Wheel Rear Right Temperature Left")]
        WheelRR_TempLeft = 50,

        [Description("Wheel Front Left Temperature Center")]
        WheelFL_TempCenter = 51,

        [Description("Wheel Front Right Temperature Center")]
        WheelFR_TempCenter = 52,

        [Description("Wheel Rear Left Temperature Center")]
        WheelRL_TempCenter = 53,

        [Description("Wheel Rear Right Temperature Center")]
        WheelRR_TempCenter = 54,

        [Description("Wheel Front Left Temperature Right")]
        WheelFL_TempRight = 55,

        [Description("Wheel Front Right Temperature Right")]
        WheelFR_TempRight = 56,

        [Description("Wheel Rear Left Temperature Right")]
        WheelRL_TempRight = 57,

        [Description("Wheel Rear Right Temperature Right")]
        WheelRR_TempRight = 58,

        /// <summary>
        /// A second run of IsFlag items starts here and goes through DrsActivationsLeft at 71;
        /// WaterTempWarning is the on/off item, while WaterTemp at 7 is the value.
        /// </summary>
        [Description("Water Temp.")]
        [IsFlag(true)]
        WaterTempWarning = 59,

        [Description("Engine Failure")]
        [IsFlag(true)]
        EngineFailure = 60,

        [Description("Full Beam")]
        [IsFlag(true)]
        FullBeam = 61,

        [Description("Rev. Limiter")]
        [IsFlag(true)]
        RevLimiterWarning = 62,

        [Description("Engine Stalled")]
        [IsFlag(true)]
        EngineStalledWarning = 63,

        [Description("Ignition")]
        [IsFlag(true)]
        Ignition = 64,

        [Description("Turn Light Left")]
        [IsFlag(true)]
        TurnLeft = 65,

        [Description("Turn Light Right")]
        [IsFlag(true)]
        TurnRight = 66,

        /// <summary>
        /// TurnAny and TurnBoth are items of their own, not sums of TurnLeft and TurnRight; the
        /// enum has no [Flags] attribute, so its values are not meant to be OR-ed together.
        /// </summary>
        [Description("Turn Light Any")]
        [IsFlag(true)]
        TurnAny = 67,

        [Description("Turn Light Both")]
        [IsFlag(true)]
        TurnBoth = 68,

        [Description("Auto Shifter")]
        [IsFlag(true)]
        AutoShifter = 69,

        [Description("DRS is equipped")]
        [IsFlag(true)]
        DrsIsEquipped = 70,

        /// <summary>
        /// This is the flag form of the DRS count; the count itself is DrsNumberActivationsLeft at
        /// 72, which is not marked IsFlag.
        /// </summary>
        [Description("DRS activations left?")]
        [IsFlag(true)]
        DrsActivationsLeft = 71,

        [Description("DRS: number activations left")]
        DrsNumberActivationsLeft = 72,

        /// <summary>
        /// LapDistance and LapDistancePerc follow the same raw-versus-percent split as Rpm and
        /// Fuel.
        /// </summary>
        [Description("Lap Distance")]
        LapDistance = 73,

        [Description("Lap Distance %")]
        LapDistancePerc = 74,

        [Description("Cruise Control")]
        [IsFlag(true)]
        CruiseControlEnabled = 75,

        /// <summary>
        /// This value item pairs with the CruiseControlEnabled flag at 75.
        /// </summary>
        [Description("Cruise Speed")]
        CruiseControlSpeed = 76,

        [Description("Motor Brake")]
        [IsFlag(true)]
        MotorBrake = 77,

        [Description("Fuel Quantity Warning")]
        [IsFlag(true)]
        FuelQuantityWarning = 78,

        /// <summary>
        /// This value item pairs with BrakeAirPressureWarning at 80, the on/off item for the same
        /// system.
        /// </summary>
        [Description("Brakes Air Pressure")]
        BrakeAirPressurePsi = 79,

        [Description("Brakes Air Press. Warning")]
        [IsFlag(true)]
        BrakeAirPressureWarning = 80,

        [Description("Emergency Brakes")]
        [IsFlag(true)]
        EmergencyBrakesActive = 81,

        /// <summary>
        /// AdBlue has no Description; the warning for it is the separate flag AdBlueWarning at 19.
        /// </summary>
        AdBlue = 82,

        [Description("Head Lights")]
        [IsFlag(true)]
        HeadLights = 83,

        [Description("Wipers")]
        [IsFlag(true)]
        Wipers = 84,

        /// <summary>
        /// Odometer, at 85, is the highest value. Giving a new member a number that is already
        /// taken would make two names share one value.
        /// </summary>
        Odometer = 85
    }
}
