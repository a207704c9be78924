/*
 * Builds a group's LED frame from its list of LED rules. Each rule reads its data item, decides on
 * or off from a flag value or from one or two threshold comparisons, then ORs or clears its LED's
 * MixingByte bits at its 1-based matrix positions and may OR the same bits into one blink mask.
 * Rules share the arrays and run in list order, so a later rule can clear segment bits an earlier
 * one set; clearing leaves the blink masks as they are.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal class LedEvaluator : AdvanceSettingsEvaluator
    {
        public override void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments,
            out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNorm = null;
            blinkFast = null;

            if (!(displaySettings.AdvanceSettings is LedsAdvanceSettingsNordaNor settings))
            {
                return;
            }

            // Fresh arrays each call, so nothing carries over from the previous sample.
            segments = new byte[Consts.NumberOfLeds];
            blinkSlow = new byte[Consts.NumberOfLeds];
            blinkNorm = new byte[Consts.NumberOfLeds];
            blinkFast = new byte[Consts.NumberOfLeds];

            // Each LED rule reads its own data item in its own unit.
            foreach (LedSettingsNordaNor sSettings in settings.LedSettings)
            {
                DataValue dataValue = data.GetValueFromPath(sSettings.Data.DataPath());

                if (dataValue.NativeType == typeof(bool))
                {
                    // Convert.ToBoolean on a double is true for any nonzero value, so 0.5 lights
                    // the LED here.
                    bool rValue = Convert.ToBoolean(dataValue.Value);
                    EvaluateFlagValue(sSettings, rValue, segments, blinkSlow, blinkNorm, blinkFast);
                }
                else
                {
                    double value = dataValue.Value;
                    if (LedSettingsNordaNor.FlagItems.Contains(sSettings.Data))
                    {
                        // Flag items stored as numbers use a threshold instead: 0.5 becomes 0 and
                        // 1.7 becomes 1, before unit conversion and the criteria.
                        value = value >= 1 ? 1 : 0;
                    }
                    // Conversion uses the rule's own unit, so two rules on one item can compare in
                    // different units; as in GeneralEvaluator, an unhandled voltage or temperature
                    // unit throws.
                    value = UnitConverter.Convert(sSettings.Data, value, sSettings.Unit);

                    EvaluateNumericValue(sSettings, value, segments, blinkSlow, blinkNorm, blinkFast);
                }
            }
        }

        private static void EvaluateFlagValue(LedSettingsNordaNor ls, bool value, byte[] segments, byte[] blinkSlow,
            byte[] blinkNorm, byte[] blinkFast)
        {
            if (value == false)
            {
                // The flag path touches only the first matrix position; any further positions of
                // the LED are left unchanged.
                segments[ls.Led.MatrixPositions[0] - 1] &= (byte)~ls.Led.MixingByte;
                return;
            }
            segments[ls.Led.MatrixPositions[0] - 1] |= ls.Led.MixingByte;
            BlinkingSettings blinkSettings = ls.Blinking;
            // Here value is always true, so the blink criteria are compared against 1.
            if (CheckBlinkConditions(blinkSettings, value ? 1 : 0))
            {
                // A BlinkMode other than these three adds no blink bits, leaving the LED steadily
                // lit.
                switch (blinkSettings.BlinkMode)
                {
                    case BlinkMode.BlinkFast:
                        blinkFast[ls.Led.MatrixPositions[0] - 1] |= ls.Led.MixingByte;
                        break;
                    case BlinkMode.BlinkNormal:
                        blinkNorm[ls.Led.MatrixPositions[0] - 1] |= ls.Led.MixingByte;
                        break;
                    case BlinkMode.BlinkSlow:
                        blinkSlow[ls.Led.MatrixPositions[0] - 1] |= ls.Led.MixingByte;
                        break;
                }
            }
        }

        private static void EvaluateNumericValue(LedSettingsNordaNor ls, double value, byte[] segments, byte[] blinkSlow,
            byte[] blinkNorm, byte[] blinkFast)
        {
            // Criteria1, joined with Criteria2 by the rule's operator.
            bool turnOn = Meets(ls.Criteria1, ls.CriteriaValue1, ls.Operator, ls.Criteria2, ls.CriteriaValue2, value);

            if (!turnOn)
            {
                // Off clears the bits at every position of the LED.
                foreach (int ledPosition in ls.Led.MatrixPositions)
                {
                    // The complement is cast back to byte so &= clears just this LED's bits and
                    // keeps other LEDs that share the byte.
                    segments[ledPosition - 1] &= (byte)~ls.Led.MixingByte;
                }
                return;
            }

            foreach (int ledPosition in ls.Led.MatrixPositions)
            {
                segments[ledPosition - 1] |= ls.Led.MixingByte;
                BlinkingSettings blinkSettings = ls.Blinking;
                // Blink criteria use the same value at each position, so all positions of one LED
                // blink alike.
                if (CheckBlinkConditions(blinkSettings, value))
                {
                    switch (blinkSettings.BlinkMode)
                    {
                        case BlinkMode.BlinkFast:
                            blinkFast[ledPosition - 1] |= ls.Led.MixingByte;
                            break;
                        case BlinkMode.BlinkNormal:
                            blinkNorm[ledPosition - 1] |= ls.Led.MixingByte;
                            break;
                        case BlinkMode.BlinkSlow:
                            blinkSlow[ledPosition - 1] |= ls.Led.MixingByte;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Same comparisons as the on condition, using Blinking's thresholds; BlinkAlways and
        /// BlinkNever decide without them.
        /// </summary>
        private static bool CheckBlinkConditions(BlinkingSettings blinkSettings, double value)
        {
            // BlinkNever wins over BlinkAlways when both are set.
            if (blinkSettings.BlinkNever)
            {
                return false;
            }
            return blinkSettings.BlinkAlways || Meets(blinkSettings.Criteria1, blinkSettings.CriteriaValue1, blinkSettings.Operator, blinkSettings.Criteria2, blinkSettings.CriteriaValue2, value);
        }

        private static bool Meets(Criteria criteria1, double criteriaValue1, LogicOperator logicOperator, Criteria criteria2, double criteriaValue2, double value)
        {
            // Criteria1 is always evaluated; with And, a false first result skips Criteria2.
            // Example: GreaterThan 5 And SmallerThan 10 is met by 7 but not by 12.
            bool first = Compare(criteria1, criteriaValue1, value);
            switch (logicOperator)
            {
                case LogicOperator.And:
                    return first && Compare(criteria2, criteriaValue2, value);
                case LogicOperator.Or:
                    return first || Compare(criteria2, criteriaValue2, value);
                default:
                    // Any other operator ignores Criteria2 entirely.
                    return first;
            }
        }

        /// <summary>
        /// Equality uses Consts.Tolerance so floating-point noise does not flip the LED. Unknown
        /// criteria are never met.
        /// </summary>
        private static bool Compare(Criteria criteria, double criteriaValue, double value)
        {
            switch (criteria)
            {
                case Criteria.Equals:
                    return Math.Abs(criteriaValue - value) < Consts.Tolerance;

                case Criteria.NotEquals:
                    return Math.Abs(criteriaValue - value) >= Consts.Tolerance;

                case Criteria.GreaterThan:
                    // Ordering comparisons are exact, with no tolerance, so GreaterThanEqual 100
                    // fails for 99.9999.
                    return value > criteriaValue;

                case Criteria.GreaterThanEqual:
                    return value >= criteriaValue;

                case Criteria.SmallerThan:
                    return value < criteriaValue;

                case Criteria.SmallerThanEqual:
                    return value <= criteriaValue;

                default:
                    return false;
            }
        }
    }
}
