/*
 * Serializable data describing when and how fast an LED blinks: a speed, a criteria choice with
 * thresholds, and two criteria joined by a logic operator. It holds values only, with no logic.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum BlinkingSpeed
    {
        Slow,
        Normal,
        Fast
    }

    /// <summary>
    /// When an LED blinks; None never.
    /// </summary>
    [Serializable]
    public enum BlinkingCriteria
    {
        None,
        AlwaysBlink,
        BlinkAbove,
        BlinkBelow,
        BlinkBetween
    }

    [Serializable]
    public class DLC247BlinkingSettings
    {
        /// <summary>
        /// New instances start with BlinkNever true and BlinkAlways false; the setters are
        /// independent, so nothing keeps the two flags in step.
        /// </summary>
        public bool BlinkAlways { get; set; } = false;
        public bool BlinkNever { get; set; } = true;
        public BlinkModeDLC247 BlinkMode { get; set; } = BlinkModeDLC247.Always;
        public CriteriaDLC Criteria1 { get; set; } = CriteriaDLC.None;
        public double CriteriaValue1 { get; set; }
        public double DisplayedValue1 { get; set; }

        public CriteriaDLC Criteria2 { get; set; } = CriteriaDLC.None;
        public double CriteriaValue2 { get; set; }
        public double DisplayedValue2 { get; set; }
        public LogicOperatorDLC Operator { get; set; } = LogicOperatorDLC.Or;
        public string Unit { get; set; }

        public BlinkingSpeed BlinkingSpeed { get; set; }
        /// <summary>
        /// Enum properties without initializers start at their first member, so a new instance has
        /// BlinkingSpeed Slow and BlinkingCriteria None.
        /// </summary>
        public BlinkingCriteria BlinkingCriteria { get; set; }
        public double BlinkAbove { get; set; }
        public double BlinkBelow { get; set; }
        public double BlinkMin { get; set; }
        public double BlinkMax { get; set; }

        #region ctor
        public DLC247BlinkingSettings() { }
        #endregion
    }
}
