/*
 * Comparison operators for SimracingHardware conditions, numbered 0 to 4; each Description holds
 * the operator symbol, from "=" to ">".
 */
using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    [Serializable]
    public enum CriteriaSRH
    {
        [Description("=")]
        Equals = 0,
        [Description("<")]
        SmallerThan = 1,
        [Description("<=")]
        SmallerThanEqual = 2,
        [Description(">=")]
        GreaterThanEqual = 3,
        [Description(">")]
        GreaterThan = 4
    }
}
