using BririRo.Common.Data;
using System;
using System.Linq;

namespace BririRo.ConfigurationSettings.Rexing;

internal class RexingWheelEvaluator(RexingWheelSettings settings) : AbstractEvaluator
{
    private readonly RexingWheelSettings settings = settings;

    private const int slowPatternMs = 750;
    private const int mediumPatterMs = 500;
    private const int fastPatternMs = 250;

    private double tsInMs = 0;

    public override void EvaluateSingleColorLeds(AbstractRexingControllerSettings displaySettings, IBririRoData data, out byte[] ledsData)
    {
        // Single-colour LEDs are 1-based; index n is stored at byte n - 1, so LedIndex must lie in
        // 1..RgbStripLedCount.
        ledsData = new byte[RexingWheel.RgbStripLedCount];

        foreach (var ls in settings.LedSettings)
        {
            ProcessSingleColorLed(ls.LedIndex, data, ledsData);
        }
    }

    public override void EvaluateRgbLeds(AbstractRexingControllerSettings displaySettings, IBririRoData data, out byte[] ledsData)
    {
        int shiftLightCount = 0;
        // Entries with a nonzero ShiftLightIndex are counted, and their indices are expected to
        // run 1..count.
        foreach (RexingRgbLedSettings ls in settings.RgbLedsSettings)
        {
            if (ls.ShiftLightIndex != 0)
            {
                shiftLightCount++;
            }
        }
        // Layout is RGB triplets: bytes 0..8 hold function LEDs 1 to 3, and shift lights follow
        // from byte 9. With 4 shift lights the array is (4 + 3) * 3 = 21 bytes.
        ledsData = new byte[(shiftLightCount + 3) * 3];

        // Shift lights configuration
        for (int i = 0; i < shiftLightCount; i++)
        {
            int shiftLightIndex = i + 1;
            // A failing shift light is written to the console and the remaining LEDs are still
            // filled.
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
        // Function LED n starts at byte (n - 1) * 3; for example, LED 3 uses bytes 6..8.
        int currentIndex = (functionLedIndex - 1) * 3;

        // Find returns the first entry with this index. With no entry, or no matching condition,
        // the bytes keep the array's zero.
        RexingRgbLedSettings functionalLightSettings = settings.RgbLedsSettings.Find(ls => ls.FunctionalLightIndex == functionLedIndex);
        if (functionalLightSettings != null)
        {
            // Conditions are tried from the highest Order down, and the first match sets the
            // colour. The foreach casts each condition to RexingRgbLedConditionSettings and throws
            // InvalidCastException for a plain one.
            foreach (RexingRgbLedConditionSettings cs in functionalLightSettings.Conditions.OrderByDescending(c => c.Order))
            {
                if (CheckCondition(data, cs.Condition))
                {
                    ledsData[currentIndex] = cs.Red;
                    ledsData[currentIndex + 1] = cs.Green;
                    ledsData[currentIndex + 2] = cs.Blue;
                    break;
                }
            }
        }
    }

    private void ProcessSingleColorLed(int ledIndex, IBririRoData data, byte[] ledsData)
    {
        RexingLedSettings ledSettings = settings.LedSettings.Find(ls => ls.LedIndex == ledIndex);
        if (ledSettings != null)
        {
            foreach (RexingLedConditionSettings cs in ledSettings.Conditions.OrderByDescending(c => c.Order))
            {
                if (CheckCondition(data, cs.Condition))
                {
                    ledsData[ledSettings.LedIndex - 1] = cs.Color;
                    return;
                }
            }
        }

        // Reached only when nothing matched, so the LED is switched off.
        ledsData[ledIndex - 1] = (byte)0;
    }

    private void ProcessShiftLightLed(int shiftLightIndex, IBririRoData data, byte[] ledsData)
    {
        // Shift light n starts at byte (n + 2) * 3, after the nine function bytes; for example,
        // light 1 is at bytes 9..11.
        int currentIndex = (shiftLightIndex + 2) * 3;

        // Off by default when no settings or condition apply.
        byte red = 0;
        byte green = 0;
        byte blue = 0;
        RexingRgbLedSettings ledSettings = settings.RgbLedsSettings.Find(ls => ls.ShiftLightIndex == shiftLightIndex);
        if (ledSettings != null)
        {
            foreach (RexingRgbLedConditionSettings cs in ledSettings.Conditions.OrderByDescending(c => c.Order))
            {
                if (CheckCondition(data, cs.Condition))
                {
                    red = cs.Red;
                    green = cs.Green;
                    blue = cs.Blue;
                    break;
                }
            }
        }

        ledsData[currentIndex] = red;
        ledsData[currentIndex + 1] = green;
        ledsData[currentIndex + 2] = blue;
    }

    private static bool CheckCondition(IBririRoData data, ConditionRexing condition)
    {
        return true;
    }

    private static bool CheckCondition(IBririRoData data, DataItemRexing dataItem, CriteriaRexing criteria, double criteriaValue)
    {
        return true;
    }

    private static bool EvaluateFlagValue(bool value)
    {
        return true;
    }

    private static bool EvaluateNumericValue(double value, CriteriaRexing criteria, double criteriaValue)
    {
        return true;
    }

    public static byte AdjustBrightness(byte color, byte currentBrightnessLevel)
    {
        return 0;
    }
}
