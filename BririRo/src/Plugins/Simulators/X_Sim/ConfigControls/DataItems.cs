namespace BririRo.Plugins.Simulators.X_Sim.ConfigControls
{
    /// <summary>
    /// The values X-Sim can feed, one per item of XSimPluginSettings.
    /// </summary>
    internal enum DataItems
    {
        GearIndicator,
        Rpm,
        Speed,
        FuelLiters,
        WaterTemp,
        OilTemp,
        OilPress,
        TurboPress,
        WheelFLPress,
        WheelFLBrakeTemp,
        WheelFLTempLeft,
        WheelFLTempCenter,
        WheelFLTempRight,
        WheelFRPress,
        WheelFRBrakeTemp,
        WheelFRTempLeft,
        WheelFRTempCenter,
        WheelFRTempRight,
        WheelRLPress,
        WheelRLBrakeTemp,
        WheelRLTempLeft,
        WheelRLTempCenter,
        WheelRLTempRight,
        WheelRRPress,
        WheelRRBrakeTemp,
        WheelRRTempLeft,
        WheelRRTempCenter,
        WheelRRTempRight,
        CurrentLap,
        Position,
        CurrentLapTime,
        LastLapTime,
        BestLapTime
    }
}
