/*
 * Renders one data item as a number on a group's digits: the raw value is collapsed to 0 or 1 if
 * boolean, unit-converted, scaled by the decimal count and rounded, formatted, then written one
 * character per digit, with a point lit after the integer part.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal class GeneralEvaluator : AdvanceSettingsEvaluator
    {
        public override void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments,
            out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNornm = null;
            blinkFast = null;

            if (!(displaySettings.AdvanceSettings is GeneralValuesSettingsNordaNor settings))
            {
                return;
            }

            segments = new byte[Consts.NumberOfLeds];

            GeneralValuesSettingsNordaNor sSettings = settings;

            // The group's data item, shown in the group's unit.
            DataValue dataValue = data.GetValueFromPath(displaySettings.DataItem.DataPath());

            double value = dataValue.Value;

            if (dataValue.NativeType == typeof(bool))
            {
                // Any value of at least 1 counts as true, so 0.5 shows as 0.
                value = value >= 1 ? 1 : 0;
            }
            // Throws ArgumentOutOfRangeException for a voltage or temperature item whose unit
            // the converter does not handle.
            value = UnitConverter.Convert(displaySettings.DataItem, value, displaySettings.Unit);

            // The decimals are shown as digits: 12.34 with one decimal gives 123, the point lit
            // after the integers.
            double formatedValue = Math.Round(value * Math.Pow(10, sSettings.NumberOfDecimals));
            string numberString = CreateFormatString(sSettings.GetTotalNumberOfDigits());
            // formatedValue was rounded to even at midpoints, Math.Round's default: 12.25 with one
            // decimal becomes 122.5, then 122.
            string text = formatedValue.ToString(numberString);
            for (byte i = 0; i < text.Length; i++)
            {
                // Text longer than the digit count keeps its leftmost characters: 12345 on three
                // digits shows 123, and a minus sign uses up a digit.
                if (i >= sSettings.GetTotalNumberOfDigits())
                {
                    break;

                }

                segments[i] = Segments.GetSegments(text[i]);
            }

            if (sSettings.ShowDecimalPoint && sSettings.NumberOfIntegers > 0)
            {
                // ORs the point into the last integer digit: with two integers the point sits on
                // the second digit, index 1.
                segments[sSettings.NumberOfIntegers - 1] |= Segments.GetSegments('.');
            }
        }

        private static string CreateFormatString(int numberOfChars)
        {
            // Zero or negative counts still yield a single "0".
            if (numberOfChars < 1)
            {
                numberOfChars = 1;
            }

            string text = "0";
            for (int i = 0; i < numberOfChars - 1; i++)
            {
                text +=  "#";
            }

            return text;
        }
    }
}
