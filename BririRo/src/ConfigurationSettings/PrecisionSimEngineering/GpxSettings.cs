/*
 * Settings for a GPX unit. Each GetEvaluator call builds a new GpxEvaluator on this object, which
 * reads these settings live at every evaluation.
 */
using BririRo.ConfigurationSettings.PrecisionSimEngineering.Gpx;
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
    [Serializable]
    public class GpxSettings : AbstractPseControllerSettings
    {
        [NonSerialized] private readonly GpxEvaluator evaluator;
        public WizardSettingsGpx WizardSettings { get ; set ; }

        public GpxSettings()
        {
        }

        internal override AbstractEvaluator GetEvaluator()
        {
            // Not cached, so each caller gets its own evaluator.
            return new GpxEvaluator(this);
        }
    }
}
