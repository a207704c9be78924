/*
 * Serializable controller settings that carry wizard settings and build their own Gpx.GpxEvaluator
 * the first time one is requested.
 */
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
	[Serializable]
	public class DduSettings : AbstractPseControllerSettings
	{
		/// <summary>
		/// Marked NonSerialized, so it is null after deserialization; GetEvaluator rebuilds and
		/// caches it.
		/// </summary>
		[NonSerialized]
		private AbstractEvaluator evaluator;

		private WizardSettings wizardSettings;

		public WizardSettings WizardSettings { get { return wizardSettings; } set { wizardSettings = value; } }

		internal override AbstractEvaluator GetEvaluator()
		{
			return evaluator ?? (evaluator = new Gpx.GpxEvaluator(this));
		}
	}
}
