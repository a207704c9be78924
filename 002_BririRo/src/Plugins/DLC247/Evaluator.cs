using BririRo.ConfigurationSettings;
using BririRo.Common.Data;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Base class for display-group evaluators. Each out array holds one byte per segment.
    /// </summary>
    abstract class Evaluator
    {
        public abstract void Evaluate(DisplayGroupSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast);
    }
}
