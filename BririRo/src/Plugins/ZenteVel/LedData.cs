/*
 * Plain mutable holder of an X/Y position, a Color and an optional BlinkingPSE setting.
 */
namespace BririRo.Plugins.ZenteVel
{
    using BririRo.ConfigurationSettings.PrecisionSimEngineering;
    using System.Drawing;

    internal class LedData
    {
        public int X;
        public int Y;
        public Color Color;
        /// <summary>
        /// Nullable, so it can be left unset.
        /// </summary>
        public BlinkingPSE? Blinking;
    }
}
