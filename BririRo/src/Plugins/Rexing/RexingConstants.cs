namespace BririRo.Plugins.Rexing
{
    internal static class RexingConstants
    {
        /// <summary>
        /// The clipboard format of copied LED conditions (an array of RexingLedConditionSettings).
        /// </summary>
        internal const string CLIPBOARD_LED_CONDITIONS_KEY = "BririRo.Rexing.LedConditions";
    }
}
