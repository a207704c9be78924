namespace BririRo.Plugins.RexingWheels
{
    /// <summary>
    /// The LEDs of the Rexing wheel: single-colour LEDs (sent in two groups, 1 to 8 and 9 to 16),
    /// RGB shift lights and three RGB function LEDs.
    /// </summary>
    internal static class RexingWheel
    {
        /// <summary>
        /// The single-colour LEDs, one byte each.
        /// </summary>
        internal const int RgbStripLedCount = 16;

        internal const int ShiftLightCount = 11;

        internal const int FunctionLedCount = 3;
    }
}
