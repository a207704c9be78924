using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BririRo.Common.Data;
using BririRo.Common.Framework;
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

            if (!(displaySettings is GeneralValuesSettingsNordaNor settings))
            {
                return;
            }

            segments = new byte[Consts.NumberOfLeds];

            // SimHub sources take their settings from SimhubSpecific instead of the user's own
            // values.
            GeneralValuesSettingsNordaNor sSettings = settings.SimHubData ? SimhubSpecific.GetSimHubAutoSettings(settings) : settings;

            DataValue dataValue = data.GetValueFromPath(sSettings.DataPath);

            double value = dataValue.Value;

            // Booleans collapse to 0 or 1 before conversion.
            if (dataValue.NativeType == typeof(bool))
            {
                value = value >= 1 ? 1 : 0;
            }
            // Throws ArgumentOutOfRangeException for a battery, voltage or temperature item whose
            // unit the converter does not handle.
            value = UnitConverter.Convert(sSettings.DataItem, value, sSettings.NativeUnit);


            // Voltage is divided by 1000 after conversion, e.g. 12500 becomes 12.5.
            if (sSettings.DataItem == DataItemsNordaNor.Voltage)
            {
                value /= 1000D;
            }



            double formatedValue = value;

            if (sSettings.Formatting == NumericFormattingMethodsNordaNor.Standard)
            {
                // Multiplier and rounding apply only to Standard formatting; other methods keep
                // the converted value.
                formatedValue = Math.Round(value * sSettings.Multiplier, sSettings.Decimals);
            }
            string numberString = CreateFormatString(sSettings.TranslationSettings.NumberOfDigits);

            if (!string.IsNullOrEmpty(sSettings.ExtraNumericFormattingString))
            {
                // An unparsable extra string is ignored. With Standard formatting this second
                // scaling rounds to one decimal fewer, never below 0.
                if (double.TryParse(sSettings.ExtraNumericFormattingString, out double extraNumbericFormattingValue))
                {
                    formatedValue = Math.Round(formatedValue * extraNumbericFormattingValue,
                        sSettings.Formatting == NumericFormattingMethodsNordaNor.Standard
                            ? Math.Max(0, sSettings.Decimals - 1)
                            : 0);
                }
            }
            // The format has no decimal point, so fractions are dropped and the integer part is
            // zero-padded to the digit count, e.g. 7 on 3 digits gives "007".
            string text = formatedValue.ToString(numberString);
            for (byte i = 0; i < text.Length; i++)
            {
                // Longer text keeps only its leftmost NumberOfDigits characters; a minus sign uses
                // one digit.
                if (i >= sSettings.TranslationSettings.NumberOfDigits)
                {
                    break;

                }

                segments[i] = Segments.GetSegments(text[i]);
            }
        }

        private static string CreateFormatString(int numberOfChars)
        {
            // Zero or negative digit counts still produce "0".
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
