using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicators.GI160
{
    /// <summary>
    /// State of one shift LED. Blinking sets the blink bit in the serialized bitmask.
    /// </summary>
    internal class ShiftLightState
    {
        public LedColorGI Color { get; set; }

        public bool Blinking { get; set; }
    }
}
