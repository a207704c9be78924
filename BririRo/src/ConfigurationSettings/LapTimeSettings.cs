using System;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;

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
        /// DefaultSettings.CURRENTLAPTIMEFREEZE_NORMAL, or CURRENTLAPTIMEFREEZE_FREEZE: a current lap
        /// time that stops changing stays on the display for CurrentLapTimeFreezeInterval ms.
        /// </summary>
        public int CurrentLapTimeFreezeSetting { get; set; }

        public int CurrentLapTimeFreezeInterval { get; set; } = DefaultSettings.FreezeCurrentLapTimeInterval;

        public byte NumDashes { get; set; }

        /// <summary>
        /// The evaluator for this type is the DLC247 plugin's (EvaluatorsService).
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<LapTimeSettings>();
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
