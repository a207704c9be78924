namespace BririRo.Plugins.ZenteVel
{
    internal enum LedsGroups : byte
    {
        /// <summary>
        /// The value times 8, plus 1, is the first LED: 0x02 gives 17.
        /// </summary>
        Leds_1_to_8 = 0x00,
        Leds_9_to_16 = 0x01,
        Leds_17_to_24 = 0x02,
        Leds_25_to_32 = 0x03,
        /// <summary>
        /// Chosen here, as nothing else states them: the configuration page's groups, sent as the
        /// first byte of a Command_ConfigureDdu report.
        /// </summary>
        ShiftLeds1 = 0x04,
        ShiftLeds2 = 0x05,
        ShiftLeds3 = 0x06,
        Brightness = 0x07,
        All = 0x08
    };
}
