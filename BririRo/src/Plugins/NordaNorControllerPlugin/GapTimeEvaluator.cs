/*
 * Turns a display group's gap-time value into segment bytes for the board, leaving every blink
 * array null, and leaving segments null when the group is not set up for gap time.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal class GapTimeEvaluator : AdvanceSettingsEvaluator
    {
        /// <summary>
        /// The group's gap in seconds on its digits, e.g. 1.234 or 12.34; with no gap, dashes or
        /// zeros when the settings ask for them, else dark digits.
        /// </summary>
        public override void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNornm = null;
            blinkFast = null;

            if (!(displaySettings.AdvanceSettings is GapTimeSettingsNordaNor settings))
            {
                return;
            }

            // Sized for all four banks of eight bytes, whatever the digit count.
            segments = new byte[Consts.NumberOfLeds];
            double value = data.GetValueFromPath(displaySettings.DataItem.DataPath()).Value;
            // Zero or a negative value counts as no gap; for example 12.3456 is written as
            // "12.346".
            if (value > 0)
            {
                Segments.Write(value.ToString("0.000", CultureInfo.InvariantCulture), segments, settings.GetTotalNumberOfDigits());
            }
            else if (settings.DisplayDashesWhenNoTime)
            {
                Segments.Write("----", segments, settings.GetTotalNumberOfDigits());
            }
            else if (settings.DisplayZerosWhenNoTime)
            {
                Segments.Write("0.000", segments, settings.GetTotalNumberOfDigits());
            }
        }
    }
}
