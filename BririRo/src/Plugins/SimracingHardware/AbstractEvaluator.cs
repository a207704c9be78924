/*
 * Turns live telemetry into LED bitmask frames and display numbers for the simracing hardware
 * units. ProcessLed lights one LED by running its blink and no-blink conditions through
 * CheckCondition. CheckCondition reads the data item's live value with GetDataValue, passes flags
 * through EvaluateFlag, and converts numbers to the condition's unit before EvaluateNumericValue
 * and Compare test them. GetDisplayedValue picks the number a display shows and applies the
 * conversion constants at the end of the class. All members are static and keep no state between
 * calls.
 */
using System;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware;

/// <summary>
/// Implementations fill four frames; the settings page sends only segments over USB.
/// </summary>
internal abstract class AbstractEvaluator
{
    /// <summary>
    /// Each out array is a frame indexed by LED byte, one bit per LED. ProcessLed sets a bit in a
    /// blink mask only together with the same bit in segments.
    /// </summary>
    public abstract void Evaluate(AbstractControllerSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkMedium, out byte[] blinkFast);

    /// <summary>
    /// The live value of a condition's data item: a bool for the flag items, a double for the
    /// others, null for None.
    /// </summary>
    protected static object GetDataValue(DataItemSRH dataItem, IBririRoData data)
    {
        // The switch is target-typed to object, so each arm boxes its own type. TurnBoth is
        // derived: it is true only while both turn lights are on. CruiseControlSpeed turns m/s
        // into km/h; for example, 25 m/s × 3.6 = 90.
        object value = dataItem switch
        {
            DataItemSRH.Rpm => data.RPM,
            DataItemSRH.RpmPerc => data.RpmPerc,
            DataItemSRH.Speed => data.Speed,
            DataItemSRH.Gear => data.Gear,
            DataItemSRH.DistanceToEnd => data.DistanceToEnd,
            DataItemSRH.TurboPressure => data.TurboPressure,
            DataItemSRH.Fuel => data.Fuel,
            DataItemSRH.FuelPerc => data.FuelPerc,
            DataItemSRH.OilTemp => data.OilTemp,
            DataItemSRH.OilPressure => data.OilPressBar,
            DataItemSRH.OilLevel => data.OilLevelLiters,
            DataItemSRH.WaterTemp => data.WaterTemp,
            DataItemSRH.AirTemp => data.AirTempCelsius,
            DataItemSRH.RoadTemp => data.RoadTempCelsius,
            DataItemSRH.Brakes => data.Brake,
            DataItemSRH.Clutch => data.Clutch,
            DataItemSRH.Throttle => data.Throttle,
            DataItemSRH.WheelFL_Pressure => data.WheelFrontLeftPressure,
            DataItemSRH.WheelFR_Pressure => data.WheelFrontRightPressure,
            DataItemSRH.WheelRL_Pressure => data.WheelRearLeftPressure,
            DataItemSRH.WheelRR_Pressure => data.WheelRearRightPressure,
            DataItemSRH.WheelFL_BrakeTemp => data.WheelFrontLeftTempBrake,
            DataItemSRH.WheelFR_BrakeTemp => data.WheelFrontRightTempBrake,
            DataItemSRH.WheelRL_BrakeTemp => data.WheelRearLeftTempBrake,
            DataItemSRH.WheelRR_BrakeTemp => data.WheelRearRightTempBrake,
            DataItemSRH.WheelFL_Wear => data.WheelFrontLeftWear,
            DataItemSRH.WheelFR_Wear => data.WheelFrontRightWear,
            DataItemSRH.WheelRL_Wear => data.WheelRearLeftWear,
            DataItemSRH.WheelRR_Wear => data.WheelRearRightWear,
            DataItemSRH.WheelFL_TempLeft => data.WheelFrontLeftTempLeft,
            DataItemSRH.WheelFR_TempLeft => data.WheelFrontRightTempLeft,
            DataItemSRH.WheelRL_TempLeft => data.WheelRearLeftTempLeft,
            DataItemSRH.WheelRR_TempLeft => data.WheelRearRightTempLeft,
            DataItemSRH.WheelFL_TempCenter => data.WheelFrontLeftTempCenter,
            DataItemSRH.WheelFR_TempCenter => data.WheelFrontRightTempCenter,
            DataItemSRH.WheelRL_TempCenter => data.WheelRearLeftTempCenter,
            DataItemSRH.WheelRR_TempCenter => data.WheelRearRightTempCenter,
            DataItemSRH.WheelFL_TempRight => data.WheelFrontLeftTempRight,
            DataItemSRH.WheelFR_TempRight => data.WheelFrontRightTempRight,
            DataItemSRH.WheelRL_TempRight => data.WheelRearLeftTempRight,
            DataItemSRH.WheelRR_TempRight => data.WheelRearRightTempRight,
            DataItemSRH.HandBrake => data.HandBrake,
            DataItemSRH.Abs => data.ABS,
            DataItemSRH.BatteryWarning => data.BatteryWarning,
            DataItemSRH.EngineFailure => data.EngineFailure,
            DataItemSRH.FullBeam => data.LightsFullBeam,
            DataItemSRH.RevLimiterWarning => data.RevLimiterWarning,
            DataItemSRH.EngineStalledWarning => data.EngineStalledWarning,
            DataItemSRH.OilWarning => data.OilWarning,
            DataItemSRH.Pit => data.Pit,
            DataItemSRH.ShiftLight => data.ShiftLight,
            DataItemSRH.SpeedLimiter => data.SpeedLimiter,
            DataItemSRH.TC => data.TC,
            DataItemSRH.FuelPressureWarning => data.FuelPressureWarning,
            DataItemSRH.Ignition => data.Ignition,
            DataItemSRH.WaterTempWarning => data.WaterTempWarning,
            DataItemSRH.TurnLeft => data.TurnLightLeft,
            DataItemSRH.TurnRight => data.TurnLightRight,
            DataItemSRH.TurnAny => data.TurnLightAny,
            DataItemSRH.TurnBoth => data.TurnLightLeft && data.TurnLightRight,
            DataItemSRH.WhiteFlag => data.WhiteFlag,
            DataItemSRH.BlackFlag => data.BlackFlag,
            DataItemSRH.RedFlag => data.RedFlag,
            DataItemSRH.YellowFlag => data.YellowFlag,
            DataItemSRH.BlueFlag => data.BlueFlag,
            DataItemSRH.GreenFlag => data.GreenFlag,
            DataItemSRH.AutoShifter => data.AutoShifter,
            DataItemSRH.IsInPitLane => data.IsInPitLane,
            DataItemSRH.DrsIsEquipped => data.DrsIsEquipped,
            DataItemSRH.DrsIsActive => data.DrsIsActive,
            DataItemSRH.DrsActivationsLeft => data.DrsActivationsAvailable,
            DataItemSRH.DrsNumberActivationsLeft => data.DrsNumberOfActivationsAvailable,
            DataItemSRH.LapDistance => data.LapDistance,
            DataItemSRH.LapDistancePerc => data.LapDistancePerc,
            DataItemSRH.CruiseControlEnabled => data.CruiseControlEnabled,
            DataItemSRH.CruiseControlSpeed => data.CruiseControlSpeedMs * 3.6,
            DataItemSRH.MotorBrake => data.MotorBrake,
            DataItemSRH.FuelQuantityWarning => data.FuelQuantityWarning,
            DataItemSRH.BrakeAirPressurePsi => data.BrakeAirPressurePsi,
            DataItemSRH.BrakeAirPressureWarning => data.BrakeAirPressureWarning,
            DataItemSRH.EmergencyBrakesActive => data.EmergencyBrakesActive,
            DataItemSRH.AdBlue => data.AdBlueLiters,
            DataItemSRH.AdBlueWarning => data.AdBlueWarning,
            DataItemSRH.HeadLights => data.HeadLights,
            DataItemSRH.Wipers => data.Wipers,
            DataItemSRH.Odometer => data.OdometerKm,
            DataItemSRH.FuelUse => data.FuelUsePerHourKgH,
            DataItemSRH.DrsStatus => data.DrsStatus,
            _ => null,
        };
        // Nulls and bools pass through unchanged. Every other value, integer ones such as Gear
        // included, becomes a boxed double, which the `is double` test in CheckCondition depends
        // on.
        return value == null || value is bool ? value : Convert.ToDouble(value);
    }

    /// <summary>
    /// A condition holds when AlwaysTrue is set, or when the live value of its data item meets it.
    /// No condition, and the None item, never hold.
    /// </summary>
    protected static bool CheckCondition(IBririRoData data, ConditionSRH condition)
    {
        // This check runs before AlwaysTrue is read, so a missing condition yields false instead
        // of throwing.
        if (condition == null)
        {
            return false;
        }
        // AlwaysTrue short-circuits before any data is read, so such a condition holds even when
        // its data item is None.
        if (condition.AlwaysTrue)
        {
            return true;
        }
        object value = GetDataValue(condition.DataItem, data);
        // Flag items skip unit conversion and the criteria entirely.
        if (value is bool flag)
        {
            return EvaluateFlag(flag, condition);
        }
        // Numbers are converted from the item's native unit into the condition's unit before
        // comparing, so CriteriaValue1 and CriteriaValue2 are in the user's unit. A null value
        // (the None item) fails the pattern and gives false.
        return value is double number && EvaluateNumericValue(UnitConverter.Convert(condition.DataItem, number, condition.Unit), condition);
    }

    /// <summary>
    /// A flag item holds while the flag is set.
    /// </summary>
    protected static bool EvaluateFlag(bool flag, ConditionSRH condition)
    {
        return flag;
    }

    /// <summary>
    /// The first criterion, joined by the logic operator with the second one.
    /// </summary>
    protected static bool EvaluateNumericValue(double value, ConditionSRH condition)
    {
        // Example: with the value 6500, GreaterThan 6000 And SmallerThan 7000, both comparisons
        // hold and the result is true. At 7200 the second comparison fails and the result is
        // false.
        bool first = Compare(value, condition.Criteria1, condition.CriteriaValue1);
        switch (condition.LogicOperator)
        {
            // With And, the second comparison runs only if the first held.
            case LogicOperatorSRH.And:
                return first && Compare(value, condition.Criteria2, condition.CriteriaValue2);
            // With Or, the second comparison runs only if the first failed.
            case LogicOperatorSRH.Or:
                return first || Compare(value, condition.Criteria2, condition.CriteriaValue2);
            // Any other operator ignores the second criterion and its value.
            default:
                return first;
        }
    }

    private static bool Compare(double value, CriteriaSRH criteria, double criteriaValue)
    {
        // Each criterion compares the live value on the left against the configured value on the
        // right.
        switch (criteria)
        {
            case CriteriaSRH.SmallerThan:
                return value < criteriaValue;
            case CriteriaSRH.SmallerThanEqual:
                return value <= criteriaValue;
            case CriteriaSRH.GreaterThanEqual:
                return value >= criteriaValue;
            case CriteriaSRH.GreaterThan:
                return value > criteriaValue;
            // Every criterion not listed above falls back to exact equality of the two doubles. A
            // reading of 99.999 therefore does not match 100.
            default:
                return value == criteriaValue;
        }
    }

    /// <summary>
    /// Lights one LED: its bit in the segments, and in the blink mask of the first blink condition
    /// that holds (fast, then normal, then slow). Without a blink condition the no-blink condition
    /// decides.
    /// </summary>
    protected static void ProcessLed(IBririRoData data, LedSettingsSRH led, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
    {
        // The ternary chain fixes the priority fast, normal, slow. Once one condition holds, the
        // later ones are not evaluated, so an LED lands in at most one blink mask.
        byte[] blink = CheckCondition(data, led.BlinkFastCondition) ? blinkFast
            : CheckCondition(data, led.BlinkNormCondition) ? blinkNorm
            : CheckCondition(data, led.BlinkSlowCondition) ? blinkSlow
            : null;
        // This method only ORs bits in and never clears one. An LED shows dark only if the frames
        // it writes into start zeroed.
        if (blink == null && !CheckCondition(data, led.NoBlinkCondition))
        {
            return;
        }
        // BitIndex 0–7 selects a bit within the byte. For example, BitIndex 3 gives 0x08, and with
        // ByteIndex 2 that bit is ORed into segments[2].
        byte bit = (byte)(1 << led.BitIndex);
        segments[led.ByteIndex] |= bit;
        // A blinking LED is also set in segments, so the unit has the LED lit in the base frame
        // and the mask marks it to blink.
        if (blink != null)
        {
            blink[led.ByteIndex] |= bit;
        }
    }

    /// <summary>
    /// The value a display shows for its data item, in the item's unit; times in seconds.
    /// </summary>
    protected static double GetDisplayedValue(ProRaceDataSource dataItem, IBririRoData data)
    {
        // Unit variants share one source reading and scale it. For example, SpeedMph at 100 km/h
        // returns 100 × 0.621371 = 62.1371.
        switch (dataItem)
        {
            case ProRaceDataSource.Position: return data.Position;
            case ProRaceDataSource.Lap: return data.CurrentLap;
            case ProRaceDataSource.SpeedKmh: return data.Speed;
            case ProRaceDataSource.SpeedMph: return data.Speed * KM_TO_MILES;
            case ProRaceDataSource.Rpm: return data.RPM;
            case ProRaceDataSource.GearPosition: return data.Gear;
            case ProRaceDataSource.FuelLiters: return data.Fuel;
            case ProRaceDataSource.FuelGallons: return data.Fuel * LITRES_TO_GALLONS;
            case ProRaceDataSource.FuelPerc: return data.FuelPerc;
            case ProRaceDataSource.SystemTime:
            // This is local wall-clock time as seconds since midnight; 14:30:15 gives 52215. Both
            // system-time sources return the same number.
            case ProRaceDataSource.SystemTimeWithSeconds: return DateTime.Now.TimeOfDay.TotalSeconds;
            case ProRaceDataSource.LapTime_Mssmmm:
            case ProRaceDataSource.LapTime_Mssm:
            // All three lap-time formats return the same seconds value, so this method does not
            // distinguish between them.
            case ProRaceDataSource.LapTime_Mss: return data.CurrentLapTime;
            case ProRaceDataSource.BestLapTime: return data.BestLapTime;
            case ProRaceDataSource.LastLapTime: return data.LastLapTime;
            case ProRaceDataSource.GapFromLeader: return data.GapFromLeader;
            case ProRaceDataSource.GapFromNext: return data.GapFromNext;
            case ProRaceDataSource.GapFromBehind: return data.GapFromBehind;
            case ProRaceDataSource.WaterTempF: return ToFahrenheit(data.WaterTemp);
            case ProRaceDataSource.WaterTempC: return data.WaterTemp;
            case ProRaceDataSource.OilTempF: return ToFahrenheit(data.OilTemp);
            case ProRaceDataSource.OilTempC: return data.OilTemp;
            case ProRaceDataSource.OilLevelL: return data.OilLevelLiters;
            case ProRaceDataSource.OilLevelG: return data.OilLevelLiters * LITRES_TO_GALLONS;
            case ProRaceDataSource.TurboPressureBar: return data.TurboPressure;
            // Only the lap number is returned here; the position is not part of the result.
            case ProRaceDataSource.LapAndPosition: return data.CurrentLap;
            case ProRaceDataSource.AirTempF: return ToFahrenheit(data.AirTempCelsius);
            case ProRaceDataSource.AirTempC: return data.AirTempCelsius;
            case ProRaceDataSource.RoadTempF: return ToFahrenheit(data.RoadTempCelsius);
            case ProRaceDataSource.RoadTempC: return data.RoadTempCelsius;
            case ProRaceDataSource.DistanceToEnd: return data.DistanceToEnd;
            case ProRaceDataSource.DeltaToBestLap: return data.LapDeltaToBestLap;
            case ProRaceDataSource.DeltaToSessionBestLap: return data.LapDeltaToSessionBestLap;
            case ProRaceDataSource.DeltaToSessionLastLap: return data.LapDeltaToSessionLastLap;
            case ProRaceDataSource.DeltaToOptimalLap: return data.LapDeltaToOptimalLap;
            case ProRaceDataSource.DeltaToSessionOptimalLap: return data.LapDeltaToSessionOptimalLap;
            case ProRaceDataSource.SessionTimeLeft: return data.SessionTimeLeft;
            case ProRaceDataSource.DrsNumberActivations: return data.DrsNumberOfActivationsAvailable;
            case ProRaceDataSource.LapDistance: return data.LapDistance;
            case ProRaceDataSource.LapDistancePerc: return data.LapDistancePerc;
            case ProRaceDataSource.CruiseControlSpeedKmh: return data.CruiseControlSpeedMs * 3.6;
            // The source is in m/s. Multiplying by 3.6 gives km/h and the mile factor then gives
            // mph; for example, 25 m/s → 90 km/h → about 55.92 mph.
            case ProRaceDataSource.CruiseControlSpeedMph: return data.CruiseControlSpeedMs * 3.6 * KM_TO_MILES;
            case ProRaceDataSource.BrakeAirPressurePsi: return data.BrakeAirPressurePsi;
            // Dividing psi by BAR_TO_PSI gives bar; for example, 29.0076 psi / 14.5038 = 2 bar.
            case ProRaceDataSource.BrakeAirPressureBar: return data.BrakeAirPressurePsi / BAR_TO_PSI;
            case ProRaceDataSource.AdBlueLiters: return data.AdBlueLiters;
            case ProRaceDataSource.AdBlueGallons: return data.AdBlueLiters * LITRES_TO_GALLONS;
            case ProRaceDataSource.OdometerKm: return data.OdometerKm;
            case ProRaceDataSource.OdometerMiles: return data.OdometerKm * KM_TO_MILES;
            case ProRaceDataSource.BrakeBias: return data.BrakeBias;
            case ProRaceDataSource.FuelUsePerHourKgH: return data.FuelUsePerHourKgH;
            // Sources not listed, and any future ones, show 0 rather than throwing.
            default: return 0;
        }
    }

    /// <summary>
    /// One kilometre in miles; it is used for speeds, cruise-control speed and the odometer.
    /// </summary>
    internal const double KM_TO_MILES = 0.621371;

    /// <summary>
    /// One litre in US gallons; for example, 10 L × 0.264172 = 2.64172 gal. It is used for fuel,
    /// oil level and AdBlue.
    /// </summary>
    internal const double LITRES_TO_GALLONS = 0.264172;

    /// <summary>
    /// Pounds per square inch in one bar. The constant is used as a divisor because the source
    /// value is already in psi.
    /// </summary>
    internal const double BAR_TO_PSI = 14.5038;

    /// <summary>
    /// Because celsius is a double, 9 / 5 is not done in integer arithmetic. For example, 100 × 9 /
    /// 5 + 32 = 212 and −40 maps to −40.
    /// </summary>
    internal static double ToFahrenheit(double celsius) => celsius * 9 / 5 + 32;
}
