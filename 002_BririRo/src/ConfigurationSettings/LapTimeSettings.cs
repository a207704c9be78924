using System;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;
using BririRo.Plugins.DLC247.Values;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// Formatting options for lap times on a ten-digit display.
    /// </summary>
    [Serializable]
    public class LapTimeSettings : AdvanceSettings
    {
        private LapTimeFormat timeFormat; //seconds or 1/1000 formated
        private bool displayDashesWhenNoTime; //display ----:--.--- instead of 0:00.000 if there is no lap time
        private bool displayZerosWhenNoTime;

        public LapTimeSettings()
        {

        }

        public LapTimeFormat TimeFormat
        {
            get
            {
                return timeFormat;
            }
            set
            {
                timeFormat = value;
            }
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
        /// The format and both no-time flags are captured when the evaluator is built and cached.
        /// Changing them later does not affect an existing evaluator.
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = new DigitsEvaluator(GetTotalNumberOfDigits(), new LapTimeDigitsTransformer(timeFormat, displayDashesWhenNoTime, displayZerosWhenNoTime, GetTotalNumberOfDigits()));
        }

        /// <summary>
        /// The same width goes to both the evaluator and the transformer, so their digit layouts
        /// agree.
        /// </summary>
        internal override byte GetTotalNumberOfDigits()
        {
            return 10;
        }
    }
}
