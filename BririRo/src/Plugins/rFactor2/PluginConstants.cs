namespace BririRo.Plugins.rFactor2
{
    /// <summary>
    /// Codes the rFactor 2 writer copies into the shared block from the game's scoring info.
    /// </summary>
    internal static class PluginConstants
    {
        /// <summary>
        /// The session phase (one byte in the block).
        /// </summary>
        internal enum rF2GamePhase : byte
        {
            FormationLap = 3
        }

        /// <summary>
        /// The full-course yellow state (one signed byte in the block); every state from
        /// FullCourseYellow upward is a phase of a full-course yellow.
        /// </summary>
        internal enum rF2YellowFlagStates : sbyte
        {
            FullCourseYellow = 1
        }
    }
}
