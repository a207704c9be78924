using System;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// Data item that will be displayed on ProRace LEDs, with what the displays show of it when it
    /// is chosen.
    /// </summary>
    [Serializable]
    public class ProRaceDisplayedDataItem
    {
        public ProRaceDataSource DataItem { get; set; }

        /// <summary>
        /// DataItem as the number text the ProRace2 page matches.
        /// </summary>
        [XmlIgnore]
        public string Value
        {
            get => ((int)DataItem).ToString();
            set => DataItem = (ProRaceDataSource)int.Parse(value);
        }

        /// <summary>
        /// Position of the item in its display's list.
        /// </summary>
        public int Index { get; set; }

        public int ExtraParameter1 { get; set; }

        public ProRaceDataSource ExtraParameter2 { get; set; } = ProRaceDataSource.UNEMPLOYED;

        public string Name => DataItem.ToString();

        public string Description { get; set; }

        public string Unit { get; set; }
    }

    /// <summary>
    /// The data a ProRace display can show.
    /// </summary>
    [Serializable]
    public enum ProRaceDataSource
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

        FuelUsePerHourKgH,

        /// <summary>
        /// No data: an item's unused extra parameter.
        /// </summary>
        UNEMPLOYED,

        /// <summary>
        /// Bytes set by the user, not telemetry; never offered in the display lists.
        /// </summary>
        CUSTOM_BYTES
    }
}
