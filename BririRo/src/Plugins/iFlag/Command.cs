namespace BririRo.Plugins.iFlag
{
    /// <summary>
    /// Byte 0 of every report to and from the flag panel. The code names none, so these are chosen
    /// here, after the DDU's (ReadVersion 0x00, SetLeds 0x01).
    /// </summary>
    internal enum Command : byte
    {
        ReadVersion = 0x00,
        /// <summary>
        /// A page: the command, then red, green and blue of each LED, row by row.
        /// </summary>
        SetLeds = 0x01,
        /// <summary>
        /// From the panel: its brightness buttons.
        /// </summary>
        BrightnessUp = 0x02,
        BrightnessDown = 0x03,
    };

    /// <summary>
    /// How fast the two pages of a flag alternate (iFlagPlugin.SLOW_SPEED_INTERVAL /
    /// FAST_SPEED_INTERVAL); the last word of a flag's name.
    /// </summary>
    internal enum BlinkSpeedIFlag
    {
        SLOW,
        FAST
    }
}
