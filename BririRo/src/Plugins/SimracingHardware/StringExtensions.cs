using System.Text.RegularExpressions;

namespace BririRo.Plugins.SimracingHardware
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Puts a space before each capital that follows a lower-case letter or digit, and turns
        /// underscores into spaces: "SpeedKmh" gives "Speed Kmh", "LapTime_Mss" "Lap Time Mss".
        /// </summary>
        internal static string SeparateWords(this string text)
        {
            return Regex.Replace(text.Replace('_', ' '), "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }
}
