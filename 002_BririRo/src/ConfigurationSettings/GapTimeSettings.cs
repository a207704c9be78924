using System;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;
using BririRo.Plugins.DLC247.Values;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// Formatting options for gap times, shown on ten digits.
    /// </summary>
    [Serializable]
    public class GapTimeSettings : AdvanceSettings
    {
        private bool displayDashesWhenNoTime; //display ----:--.--- instead of 0:00.000 if there is no lap time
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
        /// Both flags are read only when the evaluator is built. Changing them later leaves a
        /// cached evaluator unchanged. The evaluator and the transformer get the same digit count.
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = new DigitsEvaluator(GetTotalNumberOfDigits(), new GapTimeDigitsTransformer(displayDashesWhenNoTime, displayZerosWhenNoTime, GetTotalNumberOfDigits()));
        }

        internal override byte GetTotalNumberOfDigits()
        {
            return 10;
        }

    }
}
