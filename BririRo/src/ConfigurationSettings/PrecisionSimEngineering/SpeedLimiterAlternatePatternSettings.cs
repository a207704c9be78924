/*
 * Colours the GPX evaluator alternates on LEDs lit by a speed-limiter-pattern condition.
 */
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
    [Serializable]
    public class SpeedLimiterAlternatePatternSettings
    {
        /// <summary>
        /// Slow gives a 750 ms period, Fast 250 ms, anything else 500 ms; None keeps the first
        /// colour.
        /// </summary>
        public BlinkingPSE AlternatingSpeed { get; set; }
        public byte Red1 { get; set; }
        public byte Green1 { get; set; }
        public byte Blue1 { get; set; }
        public byte Red2 { get; set; }
        public byte Green2 { get; set; }
        public byte Blue2 { get; set; }
    }
}
