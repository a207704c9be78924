/*
 * Holds one LED's panel position, colour and optional blink speed; savers use Y + 1 as its LED
 * number.
 */
#region

using System.Drawing;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;


#endregion 

namespace BririRo.Plugins.ZenteVel.DDUMAX {
    internal class LedData {
        public int X, Y;
        public Color Color;
        public BlinkingPSE? Blinking;
    }
}
