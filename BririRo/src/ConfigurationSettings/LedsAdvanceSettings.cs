/*
 * LED advance settings: a browsable list of per-LED settings, an evaluator fetched from
 * EvaluatorsService for this type, and a digit total of zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BririRo.Plugins.DLC247;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class LedsAdvanceSettings : AdvanceSettings
    {
        #region  New List<DLC247LedSettings>
        [Category("Leds"), Browsable(true)]
        public List<DLC247LedSettings> LedSettings { get; set; }
        #endregion
        #region ctor
        public LedsAdvanceSettings() : base()
        {
        }
        #endregion

        #region Protected Members  
        /// <summary>
        /// Sets the evaluator.
        /// </summary>
        protected override void SetEvaluator()
        {
            // The lookup is keyed by LedsAdvanceSettings as the type argument.
            evaluator = EvaluatorsService.GetEvaluator<LedsAdvanceSettings>();
        }

        #endregion


        #region Internal Methods

        internal override byte GetTotalNumberOfDigits()
        {
            // Zero is returned whatever LedSettings holds.
            return 0;
        }

        #endregion
    }
}
