using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NextionDisplays;



namespace BririRo.Plugins.NextionDisplays
{
    abstract class AbstractNextionDisplayEvaluator
    {
        /// <summary>
        /// Turns one snapshot of sim data into display command strings, returned through commands.
        /// </summary>
        public abstract void Evaluate(IBririRoData data, out string[] commands);
    }
    class NextionDisplayEvaluator : AbstractNextionDisplayEvaluator
    {
        NextionDisplaySettings settings;

        public NextionDisplayEvaluator(AbstractNextionDisplaySettings settings)
        {
        }

        public override void Evaluate(IBririRoData data, out string[] commands)
        {
            // An empty array, never null.
            commands = new string[0];
        }
    }
}
