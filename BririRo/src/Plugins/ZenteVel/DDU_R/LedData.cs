/*
 * Plain mutable record pairing an X, Y position with a color and an optional BlinkingPSE value.
 */
using System.Drawing;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;

namespace BririRo.Plugins.ZenteVel.DDU_R
{
    internal class LedData
    {
        public int X, Y;
        public Color Color;
        public BlinkingPSE? Blinking;
    }
}
