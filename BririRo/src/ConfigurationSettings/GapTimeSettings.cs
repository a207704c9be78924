/*
 * Display options for the gap items (gap to the leader or to the next car): two flags that choose
 * what to show when there is no time, a 10-digit width, and an evaluator taken from the DLC247
 * plugin's service.
 */
using System;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class GapTimeSettings : AdvanceSettings
    {
        private bool displayDashesWhenNoTime; //display ----:--.--- instead of 0:00.000 if there is no lap time
        /// <summary>
        /// Chooses zeros for the no-time case. The two flags are independent here, and nothing in
        /// this class stops both from being set.
        /// </summary>
        private bool displayZerosWhenNoTime;

        public GapTimeSettings()
        {

        }

        public bool DisplayDashesWhenNoTime
        {
            get
            {
                return displayDashesWhenNoTime;
            }
            set
            {
                displayDashesWhenNoTime = value;
            }
        }

        public bool DisplayZerosWhenNoTime
        {
            get
            {
                return displayZerosWhenNoTime;
            }
            set
            {
                displayZerosWhenNoTime = value;
            }
        }

        /// <summary>
        /// The evaluator for this type is the DLC247 plugin's (EvaluatorsService).
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<GapTimeSettings>();
        }

        internal override byte GetTotalNumberOfDigits()
        {
            return 10;
        }

    }
}
