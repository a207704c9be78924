/*
 * Adds the red, green and blue bytes an RGB LED shows when the inherited condition holds. SetColor
 * writes them, in that order, into three consecutive output bytes unless the condition is on the
 * speed limiter pattern.
 */
using System;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable]
    public class RexingRgbLedConditionSettings : RexingLedConditionSettings
    {
        private byte red;
        private byte green;
        private byte blue;
 
        public byte Red
        {
            get { return red; }
            set { red = value; }
        }

        public byte Green
        {
            get { return green; }
            set { green = value; }
        }

        public byte Blue
        {
            get { return blue; }
            set { blue = value; }
        }
    }
}
