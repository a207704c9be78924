using System;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// Data item that will be displayed on ProRace LEDs
    /// </summary>
    [Serializable]
    public enum ProRaceDisplayedDataItem
    {
        /// <summary>
        /// Values are implicit from 0, so Position is the default. Add new members at the end,
        /// because an insertion shifts every later number.
        /// </summary>
        Position = 0,

        Lap,

        SpeedKmh,

        SpeedMph,

        Rpm,

        GearPosition,

        FuelLiters,

        FuelGallons,

        FuelPerc,

        SystemTime,

        SystemTimeWithSeconds,


        LapTime_Mssmmm,

        LapTime_Mssm,

        LapTime_Mss,
        BestLapTime,
        LastLapTime,

        GapFromLeader,
        GapFromNext,

        /// <summary>
        /// Each unit is its own member, so the unit is fixed by the choice of item rather than by a
        /// separate setting.
        /// </summary>
        WaterTempF,
        WaterTempC,

        OilTempF,
        OilTempC,

        OilLevelL,
        OilLevelG,

        TurboPressureBar,

        LapAndPosition,

        AirTempF,
        AirTempC,

        RoadTempF,
        RoadTempC,

        DistanceToEnd,

        DeltaToBestLap,
        DeltaToSessionBestLap,
        DeltaToSessionLastLap,

        DeltaToOptimalLap,
        DeltaToSessionOptimalLap,

        SessionTimeLeft,
        DrsNumberActivations,

        LapDistance,
        LapDistancePerc,

        /// <summary>
        /// GapFromBehind is 40, not next to GapFromNext (17). Moving it beside GapFromNext would
        /// renumber everything from 18 to 39.
        /// </summary>
        GapFromBehind,

        CruiseControlSpeedKmh,
        CruiseControlSpeedMph,

        BrakeAirPressurePsi,
        BrakeAirPressureBar,

        AdBlueLiters,
        AdBlueGallons,

        OdometerKm,
        OdometerMiles,

        BrakeBias,

        FuelUsePerHourKgH
    }
}
