namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// Byte 0 of every report to and from the wheel. The code names no values; these are chosen
    /// here.
    /// </summary>
    internal enum Command : byte
    {
        /// <summary>
        /// To the wheel: asks for its firmware version. From the wheel: [ReadVersion, version].
        /// </summary>
        ReadVersion = 0x00,
        /// <summary>
        /// [SetRgbLeds, function LEDs 1-3 as red, green, blue, then the shift lights the same way].
        /// </summary>
        SetRgbLeds = 0x01,
        /// <summary>
        /// [SetSingleColorLeds, LedsGroups, one byte per LED of the group].
        /// </summary>
        SetSingleColorLeds = 0x02,
        /// <summary>
        /// From the wheel: [ButtonPressed, button number, 1 pressed / 0 released].
        /// </summary>
        ButtonPressed = 0x03,
        /// <summary>
        /// From the wheel: [BrightnessChanged, level 0-100], its brightness buttons were used.
        /// </summary>
        BrightnessChanged = 0x04
    }
}
