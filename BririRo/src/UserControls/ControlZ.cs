using System;

namespace BririRo.UserControls
{
    /// <summary>
    /// Helpers for the indicator LEDs and their brushes. The brushes are resources of the main
    /// window, one per colour, under the key GetIndicatorResourceKey gives.
    /// </summary>
    internal static class ControlZ
    {
        /// <summary>
        /// For example "Orange" gives "IndicatorOrangeBrush".
        /// </summary>
        public static string GetIndicatorResourceKey(string color)
        {
            return "Indicator" + color + "Brush";
        }

        /// <summary>
        /// The colour of the given name, whatever its case: "BLACK" gives LedColor.Black.
        /// </summary>
        public static UserControls.LedColor LedColor(string color)
        {
            return (UserControls.LedColor)Enum.Parse(typeof(UserControls.LedColor), color, true);
        }

        /// <summary>
        /// A new LED starts off (black).
        /// </summary>
        public static void setUpLed(Led led)
        {
            led.Color = UserControls.LedColor.Black;
        }
    }
}
