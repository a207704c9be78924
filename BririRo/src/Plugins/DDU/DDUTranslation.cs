using System;
using System.Linq;

namespace BririRo.Plugins.DDU
{
    /// <summary>
    /// The kind of value a data item gives; GetUnitsType names the units it can be shown in.
    /// </summary>
    internal enum UnitTypeDDU
    {
        None,
        Speed,
        Volume,
        Temperature,
        Pressure,
        Percentage,
        Rpm,
        Distance,
        Gear
    }

    // Each list of units ends with None, which the condition editor leaves out: its empty entry
    // stands for it. TransmissionGears has no None, so the editor keeps every gear.
    internal enum NoUnitsDDU { None }

    internal enum SpeedUnitsDDU { Kmh, Mph, None }

    internal enum VolumeUnitsDDU { Litres, Gallons, None }

    internal enum TemperatureUnitsDDU { DegreeC, DegreeF, None }

    internal enum PressureUnitsDDU { kPa, Bar, Psi, None }

    internal enum PercentageUnitsDDU { Percentage, None }

    internal enum RpmUnitsDDU { Rpm, None }

    internal enum DistanceUnitsDDU { Km, Miles, None }

    internal enum TransmissionGears { Reverse, Neutral, First, Second, Third, Fourth, Fifth, Sixth, Seventh, Eighth }

    internal static class UnitTypeDDUExtensions
    {
        public static Type GetUnitsType(this UnitTypeDDU unit)
        {
            switch (unit)
            {
                case UnitTypeDDU.Speed:
                    return typeof(SpeedUnitsDDU);
                case UnitTypeDDU.Volume:
                    return typeof(VolumeUnitsDDU);
                case UnitTypeDDU.Temperature:
                    return typeof(TemperatureUnitsDDU);
                case UnitTypeDDU.Pressure:
                    return typeof(PressureUnitsDDU);
                case UnitTypeDDU.Percentage:
                    return typeof(PercentageUnitsDDU);
                case UnitTypeDDU.Rpm:
                    return typeof(RpmUnitsDDU);
                case UnitTypeDDU.Distance:
                    return typeof(DistanceUnitsDDU);
                case UnitTypeDDU.Gear:
                    return typeof(TransmissionGears);
            }
            return typeof(NoUnitsDDU);
        }
    }

    /// <summary>
    /// A data item as the LED condition editor lists it: the item, the kind of its value and the
    /// LEDs it may drive (letters, 'A' for LED 0). Two of them are equal when they name the same
    /// item.
    /// </summary>
    internal class DataItemDDU
    {
        public ConfigurationSettings.DDU.DataItemDDU DataItemId { get; set; }

        public UnitTypeDDU Unit { get; set; }

        public string[] CompatibleLeds { get; set; }

        public override string ToString()
        {
            return DataItemId.ToString();
        }

        public override bool Equals(object obj)
        {
            return obj is DataItemDDU other && other.DataItemId == DataItemId;
        }

        public override int GetHashCode()
        {
            return DataItemId.GetHashCode();
        }

        public static bool operator ==(DataItemDDU left, DataItemDDU right)
        {
            return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
        }

        public static bool operator !=(DataItemDDU left, DataItemDDU right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    /// The data items the LED condition editor offers.
    /// </summary>
    internal static class DDUTranslation
    {
        /// <summary>
        /// The LEDs a DDU frame carries colours for.
        /// </summary>
        private static readonly string[] Leds = { "A", "B", "C", "D" };

        /// <summary>
        /// Every item, each a new copy that any LED may use.
        /// </summary>
        public static DataItemDDU[] DataItems => Enum.GetValues(typeof(ConfigurationSettings.DDU.DataItemDDU)).Cast<ConfigurationSettings.DDU.DataItemDDU>().Select(Item).ToArray();

        public static DataItemDDU Item(ConfigurationSettings.DDU.DataItemDDU dataItem)
        {
            return new DataItemDDU { DataItemId = dataItem, Unit = UnitOf(dataItem), CompatibleLeds = (string[])Leds.Clone() };
        }

        /// <summary>
        /// The kind of value, from the item's name.
        /// </summary>
        private static UnitTypeDDU UnitOf(ConfigurationSettings.DDU.DataItemDDU dataItem)
        {
            string name = dataItem.ToString();
            if (name.EndsWith("Perc") || name.EndsWith("Percentage") || name.EndsWith("_Wear") || name == "Brakes" || name == "Clutch" || name == "Throttle")
                return UnitTypeDDU.Percentage;
            if (name == "Speed" || name == "CruiseControlSpeed")
                return UnitTypeDDU.Speed;
            if (name == "Fuel" || name == "AdBlue")
                return UnitTypeDDU.Volume;
            if (name.EndsWith("Temp") || name.Contains("_Temp"))
                return UnitTypeDDU.Temperature;
            if (name.Contains("Pressure") && !name.EndsWith("Warning"))
                return UnitTypeDDU.Pressure;
            if (name == "Rpm" || name == "EngineMaxRpm")
                return UnitTypeDDU.Rpm;
            if (name == "LapDistance" || name == "Odometer")
                return UnitTypeDDU.Distance;
            if (name == "Gear")
                return UnitTypeDDU.Gear;
            return UnitTypeDDU.None;
        }
    }
}
