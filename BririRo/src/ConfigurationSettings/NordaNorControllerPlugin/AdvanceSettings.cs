using System;
using System.Xml.Serialization;

using BririRo.Common;
using BririRo.Plugins.NordaNorControllerPlugin;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    #region AdvanceSettingsNordaNor

    /// <summary>Represents the advance setting.</summary>
    [Serializable]
    [XmlInclude(typeof(LapTimeSettingsNordaNor))]
    [XmlInclude(typeof(GeneralValuesSettingsNordaNor))]
    [XmlInclude(typeof(GearValueSettingsNordaNor))]
    [XmlInclude(typeof(GapTimeSettingsNordaNor))]
    [XmlInclude(typeof(DeltaTimeSettingsNordaNor))]
    [XmlInclude(typeof(LedsAdvanceSettingsNordaNor))]
    public abstract class AdvanceSettingsNordaNor
    {
        /// <summary>
        /// Excluded from both binary and XML serialization. After loading it is null until
        /// GetEvaluator rebuilds it.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        internal AdvanceSettingsEvaluator evaluator;

        #region Methods

        /// <summary>Sets the evaluator.</summary>
        protected abstract void SetEvaluator();

        /// <summary>
        /// Builds the evaluator lazily on first use. An override of SetEvaluator that does not
        /// assign the field makes this return null and retry on each call.
        /// </summary>
        internal AdvanceSettingsEvaluator GetEvaluator()
        {
			if (this.evaluator == null)
            {
                this.SetEvaluator();
            }

            return this.evaluator;
        }

        /// <summary>Gets the number of digit this setting will use.</summary>
        /// <returns>The total number of digits.</returns>
        internal abstract byte GetTotalNumberOfDigits();

		#endregion Methods
	}
    #endregion AdvanceSettings

	#region BlinkingSettings

	/// <summary>Represents the blinking settings.</summary>
	[System.Serializable]
	public class BlinkingSettings
	{
		#region Properties

		/// <summary>
		/// These backing fields are what binary serialization of a [Serializable] type stores, so
		/// renaming them breaks data already saved that way. XmlSerializer works from the public
		/// properties instead.
		/// </summary>
		private bool blinkAlways;
		private bool blinkNever;
		private BlinkMode blinkMode;
		private Criteria criteria1;
		private double criteriaValue1;
		private double displayedValue1;
		private Criteria criteria2;
		private double criteriaValue2;
		private double displayedValue2;
		private LogicOperator operator_;
		private string unit;

		/// <summary>Gets or sets a value indicating whether the widget should blink always or not.</summary>
		/// <value><c>true</c> if blink always, <c>false</c> otherwise.</value>
		public bool BlinkAlways { get => blinkAlways; set => blinkAlways = value; }

		/// <summary>Gets or sets a value indicating whether the widget should never blink.</summary>
		/// <value><c>true</c> if blink never, <c>false</c> otherwise.</value>
		public bool BlinkNever { get => blinkNever; set => blinkNever = value; }

		/// <summary>Gets or sets the blink mode.</summary>
		/// <value>The blink mode.</value>
		public BlinkMode BlinkMode { get => blinkMode; set => blinkMode = value; }

		/// <summary>Gets or sets the critera 1.</summary>
		/// <value>The critera 1.</value>
		public Criteria Criteria1 { get => criteria1; set => criteria1 = value; }

		/// <summary>Gets or sets the critera value 1.</summary>
		/// <value>The critera value 1.</value>
		public double CriteriaValue1 { get => criteriaValue1; set => criteriaValue1 = value; }

		/// <summary>Gets or sets the displayed value 1</summary>
		/// <value>The displayed value 1.</value>
		public double DisplayedValue1 { get => displayedValue1; set => displayedValue1 = value; }

		/// <summary>Gets or sets the critera 2.</summary>
		/// <value>The critera 2.</value>
		public Criteria Criteria2 { get => criteria2; set => criteria2 = value; }

		/// <summary>Gets or sets the critera value 2.</summary>
		/// <value>The critera value 2.</value>
		public double CriteriaValue2 { get => criteriaValue2; set => criteriaValue2 = value; }

		/// <summary>Gets or sets the displayed value 2</summary>
		/// <value>The displayed value 2.</value>
		public double DisplayedValue2 { get => displayedValue2; set => displayedValue2 = value; }

		/// <summary>Gets or sets the logic operator.</summary>
		/// <value>The logic operator.</value>
		public LogicOperator Operator { get => operator_; set => operator_ = value; }

		/// <summary>Gets or sets the unit.</summary>
		/// <value>The unit.</value>
		public string Unit { get => unit; set => unit = value; }

		#endregion Properties
	}
	#endregion BlinkingSettings

	#region DeltaTimeSettingsNordaNor

	/// <summary>Represents the advance settings of the delta time.</summary>
	[Serializable]
    public class DeltaTimeSettingsNordaNor : AdvanceSettingsNordaNor
	{
		/// <summary>Milliseconds, set by DeltaTimesSettingsControl.</summary>
		public int DelayTime { get; set; }

		#region AdvanceSettingsNordaNor

		/// <summary>The evaluator for this type is the NordaNor plugin's one (EvaluatorsService).</summary>
		protected override void SetEvaluator()
		{
			evaluator = EvaluatorsService.GetEvaluator<DeltaTimeSettingsNordaNor>();
		}

		/// <summary>Gets the number of digit this setting will use.</summary>
		/// <returns>The total number of digits.</returns>
		internal override byte GetTotalNumberOfDigits()
		{
			// The sign and four digits, e.g. -0.123; no setting of this object changes it.
			return 5;
		}

		#endregion AdvanceSettingsNordaNor
	}
	#endregion DeltaTimeSettingsNordaNor
}
