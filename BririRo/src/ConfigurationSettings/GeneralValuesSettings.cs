using System;
using System.ComponentModel;
using BririRo.Plugins.DLC247;

namespace BririRo.ConfigurationSettings
{

    /// <summary>
    /// A class to contain the general settingd for the system such as number of Integers, decimals, etc
    /// </summary>
    [Serializable]
    public class GeneralValuesSettings : AdvanceSettings
    {
        #region Properties

        /// <summary>
        /// Gets or sets the number of integers.
        /// </summary>
        [DefaultValue(3)]
        public byte NumberOfIntegers { get; set; }
        /// <summary>
        /// Gets or sets the number of decimals.
        /// </summary>
        [DefaultValue(0)]
        public byte NumberOfDecimals { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show decimal point].
        /// </summary>
        [DefaultValue(true)]
        public bool ShowDecimalPoint { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show zeros].
        /// </summary>
        [DefaultValue(true)]
        public bool ShowZeros { get; set; }

        /// <summary>
        /// By default no criterion is set, the two criteria are combined with Or, and blinking is
        /// Always.
        /// </summary>
        public BlinkModeDLC247 BlinkMode { get; set; } = BlinkModeDLC247.Always;
        public CriteriaDLC Criteria1 { get; set; } = CriteriaDLC.None;
        public double CriteriaValue1 { get; set; }
        public CriteriaDLC Criteria2 { get; set; } = CriteriaDLC.None;
        public double CriterialValue2 { get; set; }
        public LogicOperatorDLC LogicOperator { get; set; } = LogicOperatorDLC.Or;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralValuesSettings"/> class.
        /// </summary>
        public GeneralValuesSettings()
        {
        }
        #endregion



        #region Protected Members  
        /// <summary>
        /// Sets the evaluator.
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<GeneralValuesSettings>();
        }

        #endregion


        /// <summary>
        /// The digit total is the integer count plus the decimal count. For example, 3 integers and
        /// 2 decimals give 5. The cast to byte wraps any sum above 255.
        /// </summary>
        internal override byte GetTotalNumberOfDigits()
        {
            return (byte)(NumberOfIntegers + NumberOfDecimals);
        }
    }
}
