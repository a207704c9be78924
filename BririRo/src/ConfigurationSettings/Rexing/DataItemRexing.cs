/*
 * Lists the telemetry items a Rexing setting can refer to, each with an explicit integer. Most
 * members carry a Description attribute with display text, and on/off states are marked
 * IsFlag(true). The names mirror DataItemPSE but the numbers do not: OilLevel is inserted at 10,
 * and AirTemp, RoadTemp and DrsStatus move up to 12 through 14. So TurboPressure is 11 here but 10
 * in DataItemPSE, and a plain cast between the two gives the wrong item. The list ends with
 * LedAlwaysOn, which DataItemPSE lacks.
 */
using System;
using System.ComponentModel;
using BririRo.Common.Framework.Data;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable]
    public enum DataItemRexing
    {
        /// <summary>
        /// Zero is what an unset field of this type holds; its Description shows it as "Never".
        /// </summary>
        [Description("Never")]
        None = 0,
        Rpm = 1,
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
        /// <summary>
        /// OilLevel has no match in DataItemPSE, and every member after it sits at a different
        /// number than the member of the same name there.
        /// </summary>
        [Description("Oil Level")]
        OilLevel = 10,
        [Description("Turbo Pressure")]
        TurboPressure = 11,
        [Description("Air Temperature")]
        AirTemp = 12,
        [Description("Road Temperature")]
        RoadTemp = 13,
        /// <summary>
        /// This is a value item whose Description limits it to iRacing; the on/off DRS states are
        /// separate IsFlag items further down.
        /// </summary>
        [Description("DRS Status (IRacing)")]
        DrsStatus = 14,
        /// <summary>
        /// Members 15 through 32 are all marked IsFlag(true).
        /// </summary>
        [Description("Is in PIT lane")]
        [IsFlag(true)]
        IsInPitLane = 15,
        [Description("Hand Brake is ON")]
        [IsFlag(true)]
        HandBrake = 16,
        [Description("Abs is ON")]
        [IsFlag(true)]
        Abs = 17,
        [Description("Oil Warning is ON")]
        [IsFlag(true)]
        OilWarning = 18,
        [Description("Battery Warning is ON")]
        [IsFlag(true)]
        BatteryWarning = 19,
        [Description("Traction Control is ON")]
        [IsFlag(true)]
        TC = 20,
        [Description("DRS is ON")]
        [IsFlag(true)]
        DrsIsActive = 21,
        [Description("AdBlue Warning is ON")]
        [IsFlag(true)]
        AdBlueWarning = 22,
        [Description("Fuel Press. Warn. is ON")]
        [IsFlag(true)]
        FuelPressureWarning = 23,
        [Description("Shift Light is ON")]
        [IsFlag(true)]
        ShiftLight = 24,
        [Description("White Flag is ON")]
        [IsFlag(true)]
        WhiteFlag = 25,
        [Description("Black Flag is ON")]
        [IsFlag(true)]
        BlackFlag = 26,
        [Description("Red Flag is ON")]
        [IsFlag(true)]
        RedFlag = 27,
        [Description("Yellow Flag is ON")]
        [IsFlag(true)]
        YellowFlag = 28,
        [Description("Blue Flag is ON")]
        [IsFlag(true)]
        BlueFlag = 29,
        [Description("Green Flag is ON")]
        [IsFlag(true)]
        GreenFlag = 30,
        [Description("Speed Limiter is ON")]
        [IsFlag(true)]
        SpeedLimiter = 31,
        [Description("Speed Limiter (pattern)")]
        [IsFlag(true)]
        SpeedLimiterAlternatePattern = 32,


        /// <summary>
        /// Brakes, Clutch and Throttle carry neither a Description nor IsFlag.
        /// </summary>
        Brakes = 33,
        Clutch = 34,
        Throttle = 35,
        /// <summary>
        /// Per-wheel items come in groups of four in the order FL, FR, RL, RR: pressure 36 to 39,
        /// brake temperature 40 to 43, wear 44 to 47, then tyre temperature Left 48 to 51, Center
        /// 52 to 55 and Right 56 to 59.
        /// </summary>
        [Description("Wheel Front Left Pressure")]
        WheelFL_Pressure = 36,
        [Description("Wheel Front Right Pressure")]
        WheelFR_Pressure = 37,
        [Description("Wheel Rear Left Pressure")]
        WheelRL_Pressure = 38,
        [Description("Wheel Rear Right Pressure")]
        WheelRR_Pressure = 39,
        [Description("Wheel Front Left Brake Temperature")]
        WheelFL_BrakeTemp = 40,
        [Description("Wheel Front Right Brake Temperature")]
        WheelFR_BrakeTemp = 41,
        [Description("Wheel Rear Left Brake Temperature")]
        WheelRL_BrakeTemp = 42,
        [Description("Wheel Rear Right Brake Temperature")]
        WheelRR_BrakeTemp = 43,
        [Description("Wheel Front Left Wear")]
        WheelFL_Wear = 44,
        [Description("Wheel Front Right Wear")]
        WheelFR_Wear = 45,
        [Description("Wheel Rear Left Wear")]
        WheelRL_Wear = 46,
        [Description("Wheel Rear Right Wear")]
        WheelRR_Wear = 47,
        [Description("Wheel Front Left Temperature Left")]
        WheelFL_TempLeft = 48,
        [Description("Wheel Front Right Temperature Left")]
        WheelFR_TempLeft = 49,
        [Description("Wheel Rear Left Temperature Left")]
        WheelRL_TempLeft = 50,
        [Description("Wheel Rear Right Temperature Left")]
        WheelRR_TempLeft = 51,
        [Description("Wheel Front Left Temperature Center")]
        WheelFL_TempCenter = 52,
        [Description("Wheel Front Right Temperature Center")]
        WheelFR_TempCenter = 53,
        [Description("Wheel Rear Left Temperature Center")]
        WheelRL_TempCenter = 54,
        [Description("Wheel Rear Right Temperature Center")]
        WheelRR_TempCenter = 55,
        [Description("Wheel Front Left Temperature Right")]
        WheelFL_TempRight = 56,
        [Description("Wheel Front Right Temperature Right")]
        WheelFR_TempRight = 57,
        [Description("Wheel Rear Left Temperature Right")]
        WheelRL_TempRight = 58,
        [Description("Wheel Rear Right Temperature Right")]
        WheelRR_TempRight = 59,

        /// <summary>
        /// A second IsFlag run covers 60 through 72; WaterTempWarning is the on/off companion of
        /// the WaterTemp value at 7.
        /// </summary>
        [Description("Water Temp.")]
        [IsFlag(true)]
        WaterTempWarning = 60,

        [Description("Engine Failure")]
        [IsFlag(true)]
        EngineFailure = 61,

        [Description("Full Beam")]
        [IsFlag(true)]
        FullBeam = 62,

        [Description("Rev. Limiter")]
        [IsFlag(true)]
        RevLimiterWarning = 63,

        [Description("Engine Stalled")]
        [IsFlag(true)]
        EngineStalledWarning = 64,

        [Description("Ignition")]
        [IsFlag(true)]
        Ignition = 65,

        [Description("Turn Light Left")]
        [IsFlag(true)]
        TurnLeft = 66,

        [Description("Turn Light Right")]
        [IsFlag(true)]
        TurnRight = 67,

        /// <summary>
        /// TurnAny and TurnBoth are items of their own; this enum has no [Flags] attribute, so
        /// TurnLeft and TurnRight are not OR-ed into them.
        /// </summary>
        [Description("Turn Light Any")]
        [IsFlag(true)]
        TurnAny = 68,

        [Description("Turn Light Both")]
        [IsFlag(true)]
        TurnBoth = 69,

        [Description("Auto Shifter")]
        [IsFlag(true)]
        AutoShifter = 70,

        [Description("DRS is equipped")]
        [IsFlag(true)]
        DrsIsEquipped = 71,

        /// <summary>
        /// This is the flag form of the DRS count; the number itself is DrsNumberActivationsLeft at
        /// 73, which has no IsFlag mark.
        /// </summary>
        [Description("DRS activations left?")]
        [IsFlag(true)]
        DrsActivationsLeft = 72,
        [Description("DRS: number activations left")]
        DrsNumberActivationsLeft = 73,

        [Description("Lap Distance")]
        LapDistance = 74,

        /// <summary>
        /// This percent form of LapDistance is kept as a separate item, like RpmPerc and FuelPerc.
        /// </summary>
        [Description("Lap Distance %")]
        LapDistancePerc = 75,

        [Description("Cruise Control")]
        [IsFlag(true)]
        CruiseControlEnabled = 76,

        /// <summary>
        /// This value pairs with the CruiseControlEnabled flag at 76.
        /// </summary>
        [Description("Cruise Speed")]
        CruiseControlSpeed = 77,

        [Description("Motor Brake")]
        [IsFlag(true)]
        MotorBrake = 78,

        [Description("Fuel Quantity Warning")]
        [IsFlag(true)]
        FuelQuantityWarning = 79,

        /// <summary>
        /// This value item pairs with BrakeAirPressureWarning at 81, the flag for the same system.
        /// </summary>
        [Description("Brakes Air Pressure")]
        BrakeAirPressurePsi = 80,

        [Description("Brakes Air Press. Warning")]
        [IsFlag(true)]
        BrakeAirPressureWarning = 81,

        [Description("Emergency Brakes")]
        [IsFlag(true)]
        EmergencyBrakesActive = 82,
        /// <summary>
        /// AdBlue, like Odometer, has no Description attribute.
        /// </summary>
        AdBlue = 83,

        /// <summary>
        /// Its Description is the same text as FullBeam's at 62; the two differ only by name and
        /// value.
        /// </summary>
        [Description("Full Beam")]
        [IsFlag(true)]
        HeadLights = 84,

        [Description("Wipers")]
        [IsFlag(true)]
        Wipers = 85,

        Odometer = 86,

        /// <summary>
        /// LedAlwaysOn, at 87, is the highest value and exists only in this enum. Like the other
        /// on/off items, it is marked IsFlag.
        /// </summary>
        [Description("LED always ON")]
        [IsFlag(true)]
        LedAlwaysOn = 87
    }
}
