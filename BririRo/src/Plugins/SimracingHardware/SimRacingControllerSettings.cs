namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// The ProRace2 configuration reports: byte 1 holds PR2_SET_REPORT_COMMAND, byte 2 one of the
    /// PR2_REPORT values, byte 3 its argument. The reply carries the brightness in byte 3 and the
    /// button learnt in byte 4.
    /// </summary>
    internal static class SimRacingControllerSettings
    {
        internal const byte PR2_SET_REPORT_COMMAND = 0x50;

        internal const byte PR2_REPORT_GET_BRIGHTNESS = 0x01;

        internal const byte PR2_REPORT_SET_BRIGHTNESS = 0x02;

        internal const byte PR2_REPORT_ENTER_PROGRAM_MODE = 0x03;

        internal const byte PR2_REPORT_EXIT_PROGRAM_MODE = 0x04;

        internal const byte PR2_REPORT_LEARN_BUTTON = 0x05;

        /// <summary>
        /// Argument of PR2_REPORT_ENTER_PROGRAM_MODE that unlocks the configuration.
        /// </summary>
        internal const byte PR2_QUICK_CONFIG = 0x01;
    }
}
