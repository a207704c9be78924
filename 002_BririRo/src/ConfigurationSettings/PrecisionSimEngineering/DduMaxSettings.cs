using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
	/// <summary>
	/// Serializable: the private fields, not the properties, make up the saved form, so field names
	/// must stay stable.
	/// </summary>
	[Serializable]
	public class DduMaxSettings : AbstractPseControllerSettings
	{
		/// <summary>
		/// Not saved. An instance restored from a saved setup keeps this field at its default
		/// value.
		/// </summary>
		[NonSerialized]
		private readonly AbstractEvaluator evaluator;

		/// <summary>
		/// A byte, so brightness is limited to 0 to 255.
		/// </summary>
		private byte globalBrightness;

		private DduLedSettings[] dduShiftArrayLedSettings;

		private DduLedSettings[] dduFunctionLedSettings;

		private SpeedLimiterAlternatePatternSettings speedLimiterAlternatePatternSettings;

		private WizardSettingsDduMax wizardSettings;

		public byte GlobalBrightness
		{
			get { return globalBrightness; }
			set { globalBrightness = value; }
		}

		public DduLedSettings[] DduShiftArrayLedSettings
		{
			get { return dduShiftArrayLedSettings; }
			set { dduShiftArrayLedSettings = value; }
		}

		public DduLedSettings[] DduFunctionLedSettings
		{
			get { return dduFunctionLedSettings; }
			set { dduFunctionLedSettings = value; }
		}

		public SpeedLimiterAlternatePatternSettings SpeedLimiterAlternatePatternSettings { get { return speedLimiterAlternatePatternSettings; }
			set { speedLimiterAlternatePatternSettings = value; } }

		public WizardSettingsDduMax WizardSettings { get { return wizardSettings; } set { wizardSettings = value; } }

		internal override AbstractEvaluator GetEvaluator()
		{
			return evaluator;
		}
	}
}
