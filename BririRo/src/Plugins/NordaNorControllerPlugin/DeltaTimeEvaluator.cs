/*
 * Turns a display group's delta-time value into segment bytes for the board, leaving every blink
 * array null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal class DeltaTimeEvaluator : AdvanceSettingsEvaluator
    {
        /// <summary>
        /// The group's delta in seconds with its sign, e.g. -0.123 or 1.250.
        /// </summary>
        public override void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNornm = null;
            blinkFast = null;

            // Any other AdvanceSettings type leaves segments null as well.
            if (!(displaySettings.AdvanceSettings is DeltaTimeSettingsNordaNor settings))
            {
                return;
            }

            segments = new byte[Consts.NumberOfLeds];
            double value = data.GetValueFromPath(displaySettings.DataItem.DataPath()).Value;
            // Invariant culture keeps the dot as separator whatever the system locale; three
            // decimals turn -0.1234 into "-0.123", and the digit count from the settings goes
            // along to Segments.Write.
            Segments.Write(value.ToString("0.000", CultureInfo.InvariantCulture), segments, settings.GetTotalNumberOfDigits());
        }

    }
}
