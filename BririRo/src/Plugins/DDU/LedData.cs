/*
 * One light's index, colour and speed; null Blinking means steady.
 */
using System.Drawing;

namespace BririRo.Plugins.DDU
{
    internal class LedData
    {
        public int X;
        public int Y;
        public Color Color;
        public BririRo.ConfigurationSettings.DDU.BlinkingDDU? Blinking;
    }
}
