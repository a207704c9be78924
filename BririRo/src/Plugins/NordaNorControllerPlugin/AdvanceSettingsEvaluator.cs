using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.Common.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Evaluator for one settings type, over the display group's own digits (LEDs: the whole
    /// frame). A null output leaves that part of the group dark.
    /// </summary>
    internal abstract class AdvanceSettingsEvaluator
    {
        protected AdvanceSettingsEvaluator()
        {
        }

        public abstract void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast);
    }
}
