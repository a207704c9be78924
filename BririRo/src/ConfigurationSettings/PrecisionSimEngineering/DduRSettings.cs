/*
 * Serializable controller settings that carry DduR wizard settings and build their own
 * Gpx.GpxEvaluator the first time one is requested.
 */
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
	[Serializable]
	public class DduRSettings : AbstractPseControllerSettings
	{
		/// <summary>
		/// Marked NonSerialized, so it is null after deserialization; GetEvaluator rebuilds and
		/// caches it.
		/// </summary>
		[NonSerialized]
		private AbstractEvaluator evaluator;

		private WizardSettingsDduR wizardSettings;

		public WizardSettingsDduR WizardSettings { get { return wizardSettings; } set { wizardSettings = value; } }

		internal override AbstractEvaluator GetEvaluator()
		{
			return evaluator ?? (evaluator = new Gpx.GpxEvaluator(this));
		}
	}
}
