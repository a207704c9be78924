/*
 * Gap-time advance settings for a group: two flags for what to show when there is no time, the
 * evaluator that EvaluatorsService holds for this type, and a fixed width of four digits.
 */
using BririRo.Common.Data;
using BririRo.Plugins.NordaNorControllerPlugin;
using System;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable()]
    public class GapTimeSettingsNordaNor : AdvanceSettingsNordaNor
    {
        #region Properties
        public bool DisplayDashesWhenNoTime { get; set; }
        public bool DisplayZerosWhenNoTime { get; set; }
        #endregion

        #region Concrete methods
        /// <summary>
        /// The evaluator for this type is the NordaNor plugin's one (EvaluatorsService).
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<GapTimeSettingsNordaNor>();
        }
        #endregion

        internal override byte GetTotalNumberOfDigits()
        {
            // Fixed at four digits, whatever the two flags hold.
            return 4;
        }
    }
}
