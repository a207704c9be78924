/*
 * Base for evaluators that turn controller settings and live data into a byte frame for the LEDs.
 */
using BririRo.Common.Data;

namespace BririRo.ConfigurationSettings.DDU
{
    internal abstract class AbstractEvaluator
    {
        public abstract void Evaluate(AbstractDduControllerSettings displaySettings, IBririRoData data, out byte[] ledsData);
    }
}
