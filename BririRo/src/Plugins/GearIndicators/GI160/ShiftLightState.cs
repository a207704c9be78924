/*
 * Holds one shift light's colour, off by default, and its blink flag, compared by value.
 */
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicators.GI160
{
    internal class ShiftLightState
    {
        public LedColorGI Color { get; set; } = LedColorGI.OFF;

        public bool Blinking { get; set; }

        public override bool Equals(object obj) => obj is ShiftLightState other && other.Color == Color && other.Blinking == Blinking;

        /// <summary>
        /// Equal states share a colour, so hashing by colour alone keeps equal states hashing
        /// alike.
        /// </summary>
        public override int GetHashCode() => Color.GetHashCode();
    }
}
