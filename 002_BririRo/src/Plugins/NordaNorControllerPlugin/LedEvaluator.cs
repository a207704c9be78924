using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BririRo.Common.Data;
using BririRo.Common.Framework;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Sets and clears only the bits in MixingByte at each matrix position, leaving other bits in
    /// the same byte untouched.
    /// </summary>
    internal class LedEvaluator : AdvanceSettingsEvaluator
    {
        public override void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments,
            out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNorm = null;
            blinkFast = null;

            if (!(displaySettings is LedsAdvanceSettingsNordaNor settings))
            {
                return;
            }

            // All four arrays start at zero, so blink masks only hold bits set during this call.
            segments = new byte[Consts.NumberOfLeds];
            blinkSlow = new byte[Consts.NumberOfLeds];
            blinkNorm = new byte[Consts.NumberOfLeds];
            blinkFast = new byte[Consts.NumberOfLeds];

            LedsAdvanceSettingsNordaNor sSettings = settings.SimHubData ? SimhubSpecific.GetSimHubAutoSettings(settings) : settings;

            DataValue dataValue = data.GetValueFromPath(sSettings.DataPath);

            // Boolean sources take the flag path, which uses only the first matrix position.
            if (dataValue.NativeType == typeof(bool))
            {
                bool rValue = Convert.ToBoolean(dataValue.Value);
                EvaluateFlagValue(sSettings, rValue, segments, blinkSlow, blinkNorm, blinkFast);
            }
            else
            {
                double value = dataValue.Value;
                // Flag items collapse to 0 or 1 so conditions compare against those values.
                if (LedSettingsNordaNor.FlagItems.Contains(sSettings.DataItem))
                {
                    value = value >= 1 ? 1 : 0;
                }
                value = UnitConverter.Convert(sSettings.DataItem, value, sSettings.NativeUnit);


                // Voltage is divided by 1000 after conversion, e.g. 12500 becomes 12.5.
                if (sSettings.DataItem == DataItemsNordaNor.Voltage)
                {
                    value /= 1000D;
                }

                EvaluateNumericValue(sSettings, value, segments, blinkSlow, blinkNorm, blinkFast);
            }
        }

        private static void EvaluateFlagValue(LedSettingsNordaNor ls, bool value, byte[] segments, byte[] blinkSlow,
            byte[] blinkNorm, byte[] blinkFast)
        {
            if (value == false)
            {
                // Matrix positions are 1-based, so position 1 is index 0.
                segments[ls.Led.MatrixPositions[0] - 1] &= (byte)~ls.Led.MixingByte;
                return;
            }
            segments[ls.Led.MatrixPositions[0] - 1] |= ls.Led.MixingByte;
            BlinkingSettings blinkSettings = ls.Blinking;
            if (CheckBlinkConditions(blinkSettings, value))
            {
                switch (blinkSettings.SelectedBlinkSpeed)
                {
                    case BlinkingSpeedsNordaNor.Fast:
                        blinkFast[ls.Led.MatrixPositions[0] - 1] |= ls.Led.MixingByte;
                        break;
                    case BlinkingSpeedsNordaNor.Normal:
                        blinkNorm[ls.Led.MatrixPositions[0] - 1] |= ls.Led.MixingByte;
                        break;
                    case BlinkingSpeedsNordaNor.Slow:
                        blinkSlow[ls.Led.MatrixPositions[0] - 1] |= ls.Led.MixingByte;
                        break;
                }
            }
        }

        private static void EvaluateNumericValue(LedSettingsNordaNor ls, double value, byte[] segments, byte[] blinkSlow,
            byte[] blinkNorm, byte[] blinkFast)
        {
            bool turnOn;
            switch (ls.Condition)
            {
                case ConditionsNordaNor.EqulasTo:
                    // Equality uses Consts.Tolerance so floating-point noise does not flip the
                    // LED.
                    turnOn = Math.Abs(ls.Value - value) < Consts.Tolerance;
                    break;
                case ConditionsNordaNor.GreaterThan:
                    turnOn = value > ls.Value;
                    break;
                case ConditionsNordaNor.GreaterThanOrEguals:
                    turnOn = value >= ls.Value;
                    break;
                case ConditionsNordaNor.LessThan:
                    turnOn = value < ls.Value;
                    break;
                case ConditionsNordaNor.LessThanOrEquals:
                    turnOn = value <= ls.Value;
                    break;

                // Unknown conditions leave the LED off.
                default:
                    turnOn = false;
                    break;
            }

            // Off clears just the mask bits at every position; blink arrays stay zero there.
            if (!turnOn)
            {
                foreach (int ledPosition in ls.Led.MatrixPositions)
                {
                    segments[ledPosition - 1] &= (byte)~ls.Led.MixingByte;
                }
                return;
            }

            foreach (int ledPosition in ls.Led.MatrixPositions)
            {
                segments[ledPosition - 1] |= ls.Led.MixingByte;
                BlinkingSettings blinkSettings = ls.Blinking;
                // Blinking is tested against the same value but its own threshold, e.g. on above
                // 7000 and blinking at 7500 or more.
                if (CheckBlinkConditions(blinkSettings, value))
                {
                    switch (blinkSettings.SelectedBlinkSpeed)
                    {
                        case BlinkingSpeedsNordaNor.Fast:
                            blinkFast[ledPosition - 1] |= ls.Led.MixingByte;
                            break;
                        case BlinkingSpeedsNordaNor.Normal:
                            blinkNorm[ledPosition - 1] |= ls.Led.MixingByte;
                            break;
                        case BlinkingSpeedsNordaNor.Slow:
                            blinkSlow[ledPosition - 1] |= ls.Led.MixingByte;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Same comparisons as the on condition, using Blinking's threshold; unknown conditions
        /// never blink.
        /// </summary>
        private static bool CheckBlinkConditions(BlinkingSettings blinkSettings, double value)
        {
            switch (blinkSettings.SelectedConditions)
            {
                case BlinkingConditionsNordaNor.EqulasTo:
                    return Math.Abs(blinkSettings.Value - value) < Consts.Tolerance;

                case BlinkingConditionsNordaNor.GreaterThan:
                    return value > blinkSettings.Value;

                case BlinkingConditionsNordaNor.GreaterThanOrEguals:
                    return value >= blinkSettings.Value;

                case BlinkingConditionsNordaNor.LessThan:
                    return value < blinkSettings.Value;

                case BlinkingConditionsNordaNor.LessThanOrEquals:
                    return value <= blinkSettings.Value;

                default:
                    return false;
            }
        }
    }
}
