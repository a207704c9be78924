using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.Common.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Evaluator for one settings type. A null output tells the caller to resend the array it last
    /// sent.
    /// </summary>
    internal abstract class AdvanceSettingsEvaluator
    {
        protected AdvanceSettingsEvaluator()
        {
        }

        public abstract void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast);
    }
}
