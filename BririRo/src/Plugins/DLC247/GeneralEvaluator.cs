using System;
using System.Globalization;
using BririRo.ConfigurationSettings;
using BririRo.Common.Data;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Display-group evaluator for general values.
    /// </summary>
    internal class GeneralEvaluator : Evaluator
    {
        /// <summary>
        /// Shows the group's data item in its unit with the settings' integers and decimals, and
        /// blinks it at the settings' blink mode while the criteria are met.
        /// </summary>
        public override void Evaluate(DisplayGroupSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            byte[] Array1 = new byte[DefaultSettings.SegmentsCount];
            segments = Array1;
            // Initialize segments to off
            for (int i = 0; i < DefaultSettings.SegmentsCount; i++)
                Array1[i] = 0;

            byte[] Array2 = new byte[DefaultSettings.SegmentsCount];
            blinkSlow = Array2;
            // Clear-out the segment blink slow
            for (int i = 0; i < segments.Length; i++)
                Array2[i] = 0;

            byte[] Array3 = new byte[DefaultSettings.SegmentsCount];
            blinkNornm = Array3;
            // Clear-out the segment normal blink
            for (int i = 0; i < segments.Length; i++)
                Array3[i] = 0;

            byte[] Array4 = new byte[DefaultSettings.SegmentsCount];
            blinkFast = Array4;
            // Clear-out the segment blink fast
            for (int i = 0; i < segments.Length; i++)
                Array4[i] = 0;

            GeneralValuesSettings settings = (GeneralValuesSettings)displaySettings.AdvanceSettings;
            double value = UnitConverter.Convert(displaySettings.DataItem, displaySettings.DataItem.GetBririRoDataValue(data), displaySettings.Unit);
            Show(displaySettings, FormatValue(settings, value), segments);
            if (CriteriaMet(settings, value))
            {
                Blink(settings.BlinkMode, segments, blinkSlow, blinkNornm, blinkFast);
            }
        }

        /// <summary>
        /// The value rounded to NumberOfDecimals, its integers padded with zeros to NumberOfIntegers
        /// when ShowZeros is set, and the decimals after a point when ShowDecimalPoint is set.
        /// </summary>
        private static string FormatValue(GeneralValuesSettings settings, double value)
        {
            long scale = (long)Math.Pow(10, settings.NumberOfDecimals);
            long units = (long)Math.Round(Math.Abs(value) * scale);
            string text = string.Format(CultureInfo.InvariantCulture, CreateFormatString(settings.ShowZeros ? settings.NumberOfIntegers : 0), units / scale);
            if (settings.NumberOfDecimals > 0)
            {
                text += (settings.ShowDecimalPoint ? "." : "") + (units % scale).ToString(new string('0', settings.NumberOfDecimals));
            }
            return (value < 0 && units > 0 ? "-" : "") + text;
        }

        /// <summary>
        /// The first criterion, joined to the second by the logic operator; a criterion of None is
        /// never met.
        /// </summary>
        private static bool CriteriaMet(GeneralValuesSettings settings, double value)
        {
            bool first = CriterionMet(settings.Criteria1, value, settings.CriteriaValue1);
            bool second = CriterionMet(settings.Criteria2, value, settings.CriterialValue2);
            switch (settings.LogicOperator)
            {
                case LogicOperatorDLC.And:
                    return first && second;
                case LogicOperatorDLC.Or:
                    return first || second;
                default:
                    return first;
            }
        }

        private static bool CriterionMet(CriteriaDLC criteria, double value, double criteriaValue)
        {
            switch (criteria)
            {
                case CriteriaDLC.Equals:
                    return value == criteriaValue;
                case CriteriaDLC.SmallerThan:
                    return value < criteriaValue;
                case CriteriaDLC.SmallerThanEqual:
                    return value <= criteriaValue;
                case CriteriaDLC.GreaterThanEqual:
                    return value >= criteriaValue;
                case CriteriaDLC.GreaterThan:
                    return value > criteriaValue;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Creates a zero-padded format string for the given number of characters
        /// </summary>
        /// <param name="numberOfChars">Number of characters to pad to</param>
        /// <returns>The format string</returns>
        private static string CreateFormatString(int numberOfChars)
        {
            // With numberOfChars 3 this gives "{0:000}", which formats 7 as "007". Longer numbers
            // are not cut. A value of 0 gives "{0:}", which leaves the value unpadded.
            string strTemp;
            strTemp = new string('0', numberOfChars);
            return "{0:" + strTemp + "}";
        }
    }
}
