/*
 * Sets how SimracingHardware conditions combine: None (0), Or (1) or And (2).
 */
using System;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    [Serializable]
    public enum LogicOperatorSRH
    {
        None = 0,
        Or,
        And,
    }
}
