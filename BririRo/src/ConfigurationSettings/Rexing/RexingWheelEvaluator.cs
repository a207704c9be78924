/*
 * Turns a Rexing wheel's LED settings and a telemetry snapshot into byte arrays: one byte per
 * single-colour LED, and three bytes (red, green, blue) per RGB LED. For each LED it takes the
 * conditions from the highest Order down, checks each against telemetry read by reflection on
 * IBririRoData, and applies the first that holds. Blinking and the speed limiter pattern alternate
 * by the time of day. Each Evaluate call stamps tsInMs before processing, so every LED in one call
 * shares the same phase.
 */
using BririRo.Common.Data;
using BririRo.Plugins.Rexing;
using BririRo.Plugins.RexingWheels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BririRo.ConfigurationSettings.Rexing;

internal class RexingWheelEvaluator(RexingWheelSettings settings) : AbstractEvaluator
{
    private readonly RexingWheelSettings settings = settings;

    /// <summary>
    /// Blink and alternation periods; an LED shows its first state for the first half of each
    /// period.
    /// </summary>
    private const int slowPatternMs = 750;
    private const int mediumPatterMs = 500;
    private const int fastPatternMs = 250;

    /// <summary>
    /// Milliseconds since midnight, set at the start of each Evaluate call and read by the blink
    /// helpers. It drops back to 0 at midnight, which restarts the cycle.
    /// </summary>
    private double tsInMs = 0;

    /// <summary>
    /// The telemetry member each data item reads, where its name differs from the item's.
    /// </summary>
    private static readonly Dictionary<DataItemRexing, string> otherNames = new Dictionary<DataItemRexing, string>
    {
        { DataItemRexing.Rpm, nameof(IBririRoData.RPM) },
        { DataItemRexing.OilPressure, nameof(IBririRoData.OilPressBar) },
        { DataItemRexing.OilLevel, nameof(IBririRoData.OilLevelLiters) },
        { DataItemRexing.Abs, nameof(IBririRoData.ABS) },
        { DataItemRexing.SpeedLimiterAlternatePattern, nameof(IBririRoData.SpeedLimiter) },
        { DataItemRexing.AirTemp, nameof(IBririRoData.AirTempCelsius) },
        { DataItemRexing.RoadTemp, nameof(IBririRoData.RoadTempCelsius) },
        { DataItemRexing.Brakes, nameof(IBririRoData.Brake) },
        { DataItemRexing.FullBeam, nameof(IBririRoData.LightsFullBeam) },
        { DataItemRexing.TurnLeft, nameof(IBririRoData.TurnLightLeft) },
        { DataItemRexing.TurnRight, nameof(IBririRoData.TurnLightRight) },
        { DataItemRexing.TurnAny, nameof(IBririRoData.TurnLightAny) },
        { DataItemRexing.DrsActivationsLeft, nameof(IBririRoData.DrsActivationsAvailable) },
        { DataItemRexing.DrsNumberActivationsLeft, nameof(IBririRoData.DrsNumberOfActivationsAvailable) },
        { DataItemRexing.CruiseControlSpeed, nameof(IBririRoData.CruiseControlSpeedMs) },
        { DataItemRexing.AdBlue, nameof(IBririRoData.AdBlueLiters) },
        { DataItemRexing.Odometer, nameof(IBririRoData.OdometerKm) },
    };

    public override void EvaluateSingleColorLeds(AbstractRexingControllerSettings displaySettings, IBririRoData data, out byte[] ledsData)
    {
        // Byte i holds the LED with LedIndex i + 1, so every configured LedIndex must lie from 1
        // to RexingWheel.RgbStripLedCount.
        ledsData = new byte[RexingWheel.RgbStripLedCount];
        tsInMs = DateTime.Now.TimeOfDay.TotalMilliseconds;

        foreach (var ls in settings.SingleColorLedSettings)
        {
            // If two entries share a LedIndex, Array.Find returns the first entry each time, so
            // the later duplicate's conditions are never used.
            ProcessSingleColorLed(ls.LedIndex, data, ledsData);
        }
    }

    public override void EvaluateRgbLeds(AbstractRexingControllerSettings displaySettings, IBririRoData data, out byte[] ledsData)
    {
        int shiftLightCount = 0;
        tsInMs = DateTime.Now.TimeOfDay.TotalMilliseconds;
        foreach (RexingRgbLedSettings ls in settings.ShiftArrayLedSettings)
        {
            // Shift lights are then processed as indexes 1 to this count, so an entry whose index
            // exceeds the count is never looked up.
            if (ls.ShiftLightIndex != 0)
            {
                shiftLightCount++;
            }
        }
        // Function LEDs take bytes 0 to 8, and 3 bytes per shift light follow. Example with 12
        // counted shift lights: (12 + 3) * 3 = 45 bytes, with shift light 1 at bytes 9 to 11.
        ledsData = new byte[(shiftLightCount + 3) * 3];

        // Shift lights configuration
        for (int i = 0; i < shiftLightCount; i++)
        {
            int shiftLightIndex = i + 1;
            // A failure on one shift light is written to the console and the loop moves on, so the
            // other lights are still set.
            try
            {
                ProcessShiftLightLed(shiftLightIndex, data, ledsData);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        // Wheel functional lights configuration
        ProcessFunctionLeds(1, data, ledsData);
        ProcessFunctionLeds(2, data, ledsData);
        ProcessFunctionLeds(3, data, ledsData);
    }

    private void ProcessFunctionLeds(int functionLedIndex, IBririRoData data, byte[] ledsData)
    {
        // Function LED 1 maps to bytes 0 to 2, LED 2 to bytes 3 to 5, and LED 3 to bytes 6 to 8.
        // The bytes are not cleared here because the array is new and already 0.
        int currentIndex = (functionLedIndex - 1) * 3;

        RexingRgbLedSettings functionalLightSettings = Array.Find(settings.FunctionLedSettings, ls => ls.FunctionalLightIndex == functionLedIndex);
        if (functionalLightSettings != null)
        {
            // Highest Order wins: the first condition that holds sets the colour, or leaves the
            // bytes at 0 during a blink's off half.
            foreach (RexingRgbLedConditionSettings cs in functionalLightSettings.Conditions.OrderByDescending(c => c.Order))
            {
                if (CheckCondition(data, cs.Condition))
                {
                    if (!IsBlinkingOff(cs.Blinking))
                    {
                        SetColor(ledsData, currentIndex, cs);
                    }
                    // The loop stops even during the off half, so a lower-Order condition cannot
                    // light the LED while it blinks off.
                    break;
                }
            }
        }
    }

    private void ProcessSingleColorLed(int ledIndex, IBririRoData data, byte[] ledsData)
    {
        RexingLedSettings ledSettings = Array.Find(settings.SingleColorLedSettings, ls => ls.LedIndex == ledIndex);
        if (ledSettings != null)
        {
            foreach (RexingLedConditionSettings cs in ledSettings.Conditions.OrderByDescending(c => c.Order))
            {
                if (CheckCondition(data, cs.Condition))
                {
                    // The found entry's LedIndex equals ledIndex, so this write and the fallback
                    // below hit the same byte.
                    ledsData[ledSettings.LedIndex - 1] = IsBlinkingOff(cs.Blinking) ? (byte)0 : cs.Color;
                    return;
                }
            }
        }

        // Reached when no entry or no condition matches, which leaves the LED dark.
        ledsData[ledIndex - 1] = (byte)0;
    }

    private void ProcessShiftLightLed(int shiftLightIndex, IBririRoData data, byte[] ledsData)
    {
        // Shift lights follow the 9 function LED bytes: index 1 maps to bytes 9 to 11, and index 2
        // to bytes 12 to 14.
        int currentIndex = (shiftLightIndex + 2) * 3;

        // The bytes are cleared first because the loop can end without writing, either in a
        // blink's off half or when nothing matches.
        ledsData[currentIndex] = 0;
        ledsData[currentIndex + 1] = 0;
        ledsData[currentIndex + 2] = 0;
        RexingRgbLedSettings ledSettings = Array.Find(settings.ShiftArrayLedSettings, ls => ls.ShiftLightIndex == shiftLightIndex);
        if (ledSettings != null)
        {
            // Same precedence as function LEDs: the highest Order holding condition decides, and
            // the loop stops there.
            foreach (RexingRgbLedConditionSettings cs in ledSettings.Conditions.OrderByDescending(c => c.Order))
            {
                if (CheckCondition(data, cs.Condition))
                {
                    if (!IsBlinkingOff(cs.Blinking))
                    {
                        SetColor(ledsData, currentIndex, cs);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The condition's colour, or with a condition on the speed limiter pattern the pattern's first
    /// colour for the first half of its period and its second colour for the second half.
    /// </summary>
    private void SetColor(byte[] ledsData, int currentIndex, RexingRgbLedConditionSettings cs)
    {
        SpeedLimiterAlternatePatternSettingsRexing pattern = settings.SpeedLimiterAlternatePatternSettings;
        // A null condition gives null here, so it takes the plain colour path.
        if (cs.Condition?.DataItem == DataItemRexing.SpeedLimiterAlternatePattern && pattern != null)
        {
            // None means no alternation, so the first colour stays. Example with Slow: if tsInMs %
            // 750 is below 375 the first colour shows, and otherwise the second.
            bool first = pattern.AlternatingSpeed == BlinkingRexing.None || tsInMs % PeriodMs(pattern.AlternatingSpeed) < PeriodMs(pattern.AlternatingSpeed) / 2;
            ledsData[currentIndex] = first ? pattern.Red1 : pattern.Red2;
            ledsData[currentIndex + 1] = first ? pattern.Green1 : pattern.Green2;
            ledsData[currentIndex + 2] = first ? pattern.Blue1 : pattern.Blue2;
            return;
        }
        ledsData[currentIndex] = cs.Red;
        ledsData[currentIndex + 1] = cs.Green;
        ledsData[currentIndex + 2] = cs.Blue;
    }

    internal static int PeriodMs(BlinkingRexing speed)
    {
        // Any value other than Slow or Fast, None included, gives the medium 500 ms.
        return speed == BlinkingRexing.Slow ? slowPatternMs : speed == BlinkingRexing.Fast ? fastPatternMs : mediumPatterMs;
    }

    /// <summary>
    /// A blinking LED is off for the second half of its period.
    /// </summary>
    private bool IsBlinkingOff(BlinkingRexing blinking)
    {
        // Example with Fast: tsInMs of 1130 gives 1130 % 250 = 130, which is at least 125, so the
        // LED is off.
        return blinking != BlinkingRexing.None && tsInMs % PeriodMs(blinking) >= PeriodMs(blinking) / 2;
    }

    /// <summary>
    /// A null condition always holds. The second comparison counts only with And or Or. Each
    /// criteria value is given in its unit and compared in the data item's native unit.
    /// </summary>
    internal static bool CheckCondition(IBririRoData data, ConditionRexing condition)
    {
        if (condition == null)
        {
            return true;
        }

        bool criteria1 = CheckCondition(data, condition.DataItem, condition.Criteria1, UnitConverter.ConvertToNativeUnit(condition.DataItem, condition.CriteriaValue1, condition.Unit));
        switch (condition.LogicOperator)
        {
            // The && and || operators short-circuit, so the second item is only read and converted
            // when it can change the result.
            case LogicOperatorRexing.And:
                return criteria1 && CheckCondition(data, condition.DataItem2, condition.Criteria2, UnitConverter.ConvertToNativeUnit(condition.DataItem2, condition.CriteriaValue2, condition.Unit2));
            case LogicOperatorRexing.Or:
                return criteria1 || CheckCondition(data, condition.DataItem2, condition.Criteria2, UnitConverter.ConvertToNativeUnit(condition.DataItem2, condition.CriteriaValue2, condition.Unit2));
        }
        return criteria1;
    }

    /// <summary>
    /// An on/off item holds when it is on, whatever the criteria; None ("Never") never holds.
    /// </summary>
    private static bool CheckCondition(IBririRoData data, DataItemRexing dataItem, CriteriaRexing criteria, double criteriaValue)
    {
        // ReadValue also gives null for a name that matches no IBririRoData property, so such a
        // condition never holds.
        object value = ReadValue(data, dataItem);
        if (value == null)
        {
            return false;
        }
        if (value is bool flag)
        {
            return EvaluateFlagValue(flag);
        }
        return EvaluateNumericValue(Convert.ToDouble(value), criteria, criteriaValue);
    }

    /// <summary>
    /// The item's value in the telemetry, in its native unit; null for None.
    /// </summary>
    private static object ReadValue(IBririRoData data, DataItemRexing dataItem)
    {
        switch (dataItem)
        {
            case DataItemRexing.None:
                return null;
            case DataItemRexing.TurnBoth:
                // Holds only while both turn lights are on at once.
                return data.TurnLightLeft && data.TurnLightRight;
            case DataItemRexing.LedAlwaysOn:
                // Always true, so the condition holds whatever its criteria.
                return true;
        }

        string name;
        if (!otherNames.TryGetValue(dataItem, out name))
        {
            // WheelFL_Pressure reads WheelFrontLeftPressure, WheelRR_BrakeTemp reads WheelRearRightTempBrake.
            name = dataItem.ToString().Replace("WheelFL_", "WheelFrontLeft").Replace("WheelFR_", "WheelFrontRight")
                .Replace("WheelRL_", "WheelRearLeft").Replace("WheelRR_", "WheelRearRight").Replace("BrakeTemp", "TempBrake");
        }
        // GetProperty matches the name case-sensitively and only among members declared on
        // IBririRoData itself, not on interfaces it inherits.
        PropertyInfo property = typeof(IBririRoData).GetProperty(name);
        return property?.GetValue(data);
    }

    private static bool EvaluateFlagValue(bool value)
    {
        return value;
    }

    private static bool EvaluateNumericValue(double value, CriteriaRexing criteria, double criteriaValue)
    {
        switch (criteria)
        {
            case CriteriaRexing.Equals:
                // Equals compares the two doubles exactly.
                return value == criteriaValue;
            case CriteriaRexing.SmallerThan:
                return value < criteriaValue;
            case CriteriaRexing.SmallerThanEqual:
                return value <= criteriaValue;
            case CriteriaRexing.GreaterThanEqual:
                return value >= criteriaValue;
            case CriteriaRexing.GreaterThan:
                return value > criteriaValue;
        }
        // Any criteria not listed above never holds.
        return false;
    }

    /// <summary>
    /// The brightness level is a percentage: 50 halves the colour, 100 and above keep it.
    /// </summary>
    public static byte AdjustBrightness(byte color, byte currentBrightnessLevel)
    {
        // Example: colour 200 at level 30 gives 200 * 30 / 100 = 60. The product is computed as an
        // int, so it cannot overflow before the division.
        return (byte)(color * Math.Min((int)currentBrightnessLevel, 100) / 100);
    }
}
