using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
	/// <summary>
	/// Serializable: private fields form the saved setup, so renaming or removing one changes what
	/// saved setups contain.
	/// </summary>
	[Serializable]
	public class DduRSettings : AbstractPseControllerSettings
	{
		/// <summary>
		/// Excluded from saving. After loading, this field is at its default rather than any
		/// earlier value.
		/// </summary>
		[NonSerialized]
		private readonly AbstractEvaluator evaluator;

		/// <summary>
		/// The byte type limits brightness to 0 to 255.
		/// </summary>
		private byte globalBrightness;

		private DduLedSettings[] dduShiftArrayLedSettings;

		private DduLedSettings[] dduFunctionLedSettings;

		private SpeedLimiterAlternatePatternSettings speedLimiterAlternatePatternSettings;

		private WizardSettingsDduR wizardSettings;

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

		public SpeedLimiterAlternatePatternSettings SpeedLimiterAlternatePatternSettings
		{
			get { return speedLimiterAlternatePatternSettings; }
			set { speedLimiterAlternatePatternSettings = value; }
		}

		public WizardSettingsDduR WizardSettings { get { return wizardSettings; } set { wizardSettings = value; } }

		internal override AbstractEvaluator GetEvaluator()
		{
			return evaluator;
		}
	}
}
