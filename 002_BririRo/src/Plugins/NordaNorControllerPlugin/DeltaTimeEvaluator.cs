using System.Diagnostics.CodeAnalysis;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal class DeltaTimeEvaluator : AdvanceSettingsEvaluator
    {
        /// <summary>
        /// All outputs are always null, so the caller resends its previous arrays for this display
        /// group.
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
