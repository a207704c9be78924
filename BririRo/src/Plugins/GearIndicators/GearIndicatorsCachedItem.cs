using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicators
{
    /// <summary>
    /// What was last sent to a device: the settings it was evaluated with and the result.
    /// </summary>
    internal class GearIndicatorsCachedItem
    {
        public AbstractGearIndicatorsControllerSettings Settings { get; set; }

        public AbstractEvaluatorResult LastEvaluatorResult { get; set; }
    }
}
