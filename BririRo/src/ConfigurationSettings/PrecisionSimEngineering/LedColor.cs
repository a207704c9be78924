/*
 * An LED's red, green and blue bytes, plus its blink mode.
 */
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
    [Serializable]
    public class LedColor
    {
        public byte Red { get ; set ; }
        public byte Green { get ; set ; }
        public byte Blue { get ; set ; }
        public BlinkingPSE Blinking { get ; set ; }
    }
}
