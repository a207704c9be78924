using System;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// Values run 0 to 107 in declaration order. They match DataItemsRelayController only up to
    /// IsInPitLane (66), because that list inserts KersCharge and KersInput after it. A LED reads
    /// the value of the relay data item of the same name, else the IBririRoData member of that
    /// name; the items from SteeringAngle on have neither and read 0, except BrakeBias.
    /// </summary>
    [Serializable]
    public enum DataItemsProShift
    {
        None,
        Abs,
        BatteryWarning,
        OilWarning,
        WaterTempWarning,
        RevLimiterWarning,
        FuelPressureWarning,
        EngineStalledWarning,
        EngineFailure,
        FullBeam,
        Ignition,
        Pit,
        SpeedLimiter,
        ShiftLight,
        TC,
        TurnLightBoth,
        TurnLightAny,
        TurnLightLeft,
        TurnLightRight,
        CurrentLap,
        Position,
        WhiteFlag,
        BlackFlag,
        BlueFlag,
        GreenFlag,
        RedFlag,
        YellowFlag,
        Gear,
        HandBrake,
        Rpm,
        RpmPercentage,
        Speed,
        Brake,
        Throttle,
        Clutch,
        Fuel,
        FuelPerc,
        OilTemp,
        OilPress,
        WaterTemp,
        Turbo,
        WheelFL_Wear,
        WheelFR_Wear,
        WheelRL_Wear,
        WheelRR_Wear,
        WheelFL_Pressure,
        WheelFR_Pressure,
        WheelRL_Pressure,
        WheelRR_Pressure,
        WheelFL_BrakeTemp,
        WheelFR_BrakeTemp,
        WheelRL_BrakeTemp,
        WheelRR_BrakeTemp,
        WheelFL_Temp_L,
        WheelFL_Temp_C,
        WheelFL_Temp_R,
        WheelFR_Temp_L,
        WheelFR_Temp_C,
        WheelFR_Temp_R,
        WheelRL_Temp_L,
        WheelRL_Temp_C,
        WheelRL_Temp_R,
        WheelRR_Temp_L,
        WheelRR_Temp_C,
        WheelRR_Temp_R,
        AutoShifter,
        IsInPitLane,
        /// <summary>
        /// DrsIsEquipped is 67 here and 69 in DataItemsRelayController, so numbers cannot be copied
        /// between the two.
        /// </summary>
        DrsIsEquipped,
        DrsIsActive,
        DrsActivationsLeft,
        DrsNumberOfActivationsLeft,
        CruiseControlEnabled,
        MotorBrake,
        FuelQuantityWarning,
        BrakeAirPressurePsi,
        BrakeAirPressureWarning,
        EmergencyBrakesActive,
        /// <summary>
        /// AdBlue here is AdBlueLiters in DataItemsRelayController.
        /// </summary>
        AdBlue,
        AdBlueWarning,
        HeadLights,
        Wipers,
        WipersSpeed,
        /// <summary>
        /// Spotter members are ordered differently from DataItemsRelayController: SpotterCarLeft is
        /// 82 here and 86 there.
        /// </summary>
        SpotterCarLeft,
        SpotterCarRight,
        SpotterCarsLeft,
        SpotterCarsRight,
        AnySpotterCarsLeft,
        AnySpotterCarsRight,
        /// <summary>
        /// Spelled SpotterCarLeftAndRight; DataItemsRelayController uses SpotterCarsLeftAndRight,
        /// so a plain name match fails for this member.
        /// </summary>
        SpotterCarLeftAndRight,
        PitSpeedHigh,
        PitSpeedLow,
        SteeringAngle,
        PitSpeed,
        PitSpeedLimit,
        FuelLevelRequired,
        PitLftWarning,
        PitRfWarning,
        PitLrWarning,
        PitRrWarning,
        PitrpwarningAny,
        BrakeBias,
        StarterStatus,
        ShiftLight1,
        ShiftLight2,
        ShiftLight3,
        ShiftLight4,
        DemoLight,
        BlinkLight
    }
}
