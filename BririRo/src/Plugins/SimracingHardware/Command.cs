namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// First byte of every report the plugin writes to a unit. A frame goes out as four reports
    /// (displays, then the slow, normal and fast blink masks); the micro unit takes its whole RGB
    /// frame in one LedControl report.
    /// </summary>
    internal enum Command : byte
    {
        SetDisplays = 0x01,
        SetBlinkingSlow = 0x02,
        SetBlinkingNorm = 0x03,
        SetBlinkingFast = 0x04,
        LedControl = 0x05,
        ButtonPressed = 0x06,
        SetButtonConfiguration = 0x07,
        SetBrightness = 0x08,
        ReadVersion = 0x09
    }
}
