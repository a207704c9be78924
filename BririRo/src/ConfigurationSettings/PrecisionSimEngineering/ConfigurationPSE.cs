/*
 * Declares the PrecisionSimEngineering comparison criterion and blink rate, which match the DDU
 * versions in members and zero-based order.
 */
using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
    [Serializable]
    public enum CriteriaPSE
    {
        [Description("=")]
        Equals,
        [Description("<")]
        SmallerThan,
        [Description("<=")]
        SmallerThanEqual,
        [Description(">=")]
        GreaterThanEqual,
        [Description(">")]
        GreaterThan
    }

    [Serializable]
    public enum BlinkingPSE
    {
        None,
        Fast,
        Normal,
        Slow
    }
}
