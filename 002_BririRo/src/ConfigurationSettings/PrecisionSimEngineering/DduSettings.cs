using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
	/// <summary>
	/// The private fields are what gets stored, so keep their names stable.
	/// </summary>
	[Serializable]
	public class DduSettings : AbstractPseControllerSettings
	{
		/// <summary>
		/// Never written to the saved form, so a restored instance holds the default here.
		/// </summary>
		[NonSerialized]
		private readonly AbstractEvaluator evaluator;

		/// <summary>
		/// The byte type limits this to 0 to 255.
		/// </summary>
		private byte globalBrightness;

		private DduLedSettings[] dduShiftArrayLedSettings;

		private DduLedSettings[] dduFunctionLedSettings;

		private SpeedLimiterAlternatePatternSettings speedLimiterAlternatePatternSettings;

		private WizardSettings wizardSettings;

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

		public SpeedLimiterAlternatePatternSettings SpeedLimiterAlternatePatternSettings { get { return speedLimiterAlternatePatternSettings; } set { speedLimiterAlternatePatternSettings = value; } }

		public WizardSettings WizardSettings { get { return wizardSettings; } set { wizardSettings = value; } }

		internal override AbstractEvaluator GetEvaluator()
		{
			return evaluator;
		}
	}
}
