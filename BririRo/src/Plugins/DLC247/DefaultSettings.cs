namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// The DLC247's layout and the plugin's fixed values. A device has SegmentsCount digits; each
    /// report carries one byte per digit after the command byte, bit n of that byte being segment n
    /// (a to g, then the point), so a report is 1 + SegmentsCount = 6 bytes.
    /// </summary>
    internal static class DefaultSettings
    {
        internal const int SegmentsCount = 5;
        internal const int SegmentsPerDigit = 8;
        /// <summary>
        /// The index of the last digit.
        /// </summary>
        internal const int MAX_DIGIT = SegmentsCount - 1;
        /// <summary>
        /// The most digits one display can have.
        /// </summary>
        internal const int SameDigitsCount = SegmentsCount;
        internal const int BARGRAPH_DIGIT = 3;
        internal const int NumofOddDigits = 2;
        /// <summary>
        /// LapTimes holds seconds already, as IBririRoData does.
        /// </summary>
        internal const double LAP_TIME_DIVIDER = 1;
        /// <summary>
        /// Milliseconds a frozen current lap time stays on the display.
        /// </summary>
        internal const int FreezeCurrentLapTimeInterval = 5000;
        internal const int CURRENTLAPTIMEFREEZE_NORMAL = 0;
        internal const int CURRENTLAPTIMEFREEZE_FREEZE = 1;
        internal const int FIRMWARE_NEEDED = DLC247Plugin.REQUIRED_FIRMWARE;
        internal const string ControllerType = DLC247Plugin.PLUGIN_CODE;
    }
}
