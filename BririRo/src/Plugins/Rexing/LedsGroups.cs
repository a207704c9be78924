namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// The two groups the single-colour LEDs are sent in.
    /// </summary>
    internal enum LedsGroups : byte
    {
        Leds_1_to_8 = 0x00,
        Leds_9_to_16 = 0x01
    }
}
