/*
 * Serializable settings for one VoCore display, found by serial number, with an enable flag,
 * brightness, six path strings and two joystick buttons for switching to the previous or next
 * design.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class VoCoreDisplaySettings
    {
        public VoCoreDisplaySettings()
        {
        }

        /// <summary>
        /// The factory's defaults differ from a plain new instance. The factory gives Enabled false
        /// and Brightness 50, while the initializers give Enabled true and Brightness 0.
        /// </summary>
        public static VoCoreDisplaySettings CreateDefaultVoCoreDisplaySettings(string serialNumber)
        {
            VoCoreDisplaySettings settings = new VoCoreDisplaySettings();
            settings.SerialNumber = serialNumber;
            settings.Brightness = 50;
            settings.Enabled = false;
            return settings;
        }

        public bool Enabled { get; set; } = true;

        public string SerialNumber { get; set; } = string.Empty;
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
