/*
 * Blink rates for SimracingHardware items: None 0, Fast 1, Normal 2, Slow 3.
 */
using System;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    [Serializable]
    public enum BlinkingSRH
    {
        None = 0,
        Fast = 1,
        Normal = 2,
        Slow = 3
    }
}
