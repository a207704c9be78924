using System.Diagnostics.CodeAnalysis;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal class GapTimeEvaluator : AdvanceSettingsEvaluator
    {
        /// <summary>
        /// Every output is null, so the caller falls back to the last arrays it sent.
        /// </summary>
        public override void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNornm = null;
            blinkFast = null;
        }
    }
}
