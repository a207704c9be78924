/*
 * Serializable display settings for a general value in the NordaNor controller plugin: integer and
 * decimal digit counts, decimal point and zero display, a blink mode and two criteria with a logic
 * operator. It fits the AdvanceSettingsNordaNor base by overriding the evaluator lookup with one
 * keyed on this type and by reporting a fixed digit count.
 */
using BririRo.Common.Data;
using BririRo.Plugins.NordaNorControllerPlugin;
using System;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable()]
    public class GeneralValuesSettingsNordaNor : AdvanceSettingsNordaNor
    {
        #region Properties
        public byte NumberOfIntegers { get; set; }
        public byte NumberOfDecimals { get; set; }
        public bool ShowDecimalPoint { get; set; }
        public bool ShowZeros { get; set; }
        public BlinkMode BlinkMode { get; set; }
        /// <summary>
        /// Criteria1 with CriteriaValue1 and Criteria2 with CriterialValue2 form two condition
        /// pairs, with LogicOperator held beside them; this class only stores these values and
        /// never reads them itself.
        /// </summary>
        public Criteria Criteria1 { get; set; }
        public double CriteriaValue1 { get; set; }
        public Criteria Criteria2 { get; set; }
        public double CriterialValue2 { get; set; }
        public LogicOperator LogicOperator { get; set; }
        #endregion

        #region Override methods
        /// <summary>
        /// The evaluator for this type is the NordaNor plugin's one (EvaluatorsService).
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<GeneralValuesSettingsNordaNor>();
        }
        #endregion

        /// <summary>
        /// Always three digits, whatever NumberOfIntegers and NumberOfDecimals hold.
        /// </summary>
        internal override byte GetTotalNumberOfDigits()
        {
            return 3;
        }
    }
}
