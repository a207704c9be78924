/*
 * Serializable settings for a USBD480 display: an on/off flag, a brightness byte, six path strings
 * and two joystick buttons for stepping to the previous or next design.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class USBD480DisplaySettings
    {
        public USBD480DisplaySettings()
        {
        }

        /// <summary>
        /// Gives the same values as the parameterless constructor, because EnableDisplay already
        /// starts as true and everything else keeps its initializer.
        /// </summary>
        internal static USBD480DisplaySettings CreateDefaultUSBD480Settings()
        {
            USBD480DisplaySettings settings = new USBD480DisplaySettings();
            settings.EnableDisplay = true;
            return settings;
        }

        public bool EnableDisplay { get; set; } = true;
        public byte Brightness { get; set; } = 0;

        public string Path1 { get; set; } = string.Empty;
        public string Path2 { get; set; } = string.Empty;
        public string Path3 { get; set; } = string.Empty;
        public string Path4 { get; set; } = string.Empty;
        public string Path5 { get; set; } = string.Empty;
        public string Path6 { get; set; } = string.Empty;

        public JoystickButton PrevDesignJoystickButton { get; set; } = new JoystickButton();
        public JoystickButton NextDesignJoystickButton { get; set; } = new JoystickButton();
    }
}
