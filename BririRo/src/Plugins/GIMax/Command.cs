/*
 * GIMax command bytes, from SetBrightness at 0x00 to ReadVersion at 0x03.
 */
namespace BririRo.Plugins.GIMax
{
    internal enum Command : byte
    {
        SetBrightness = 0x00,
        SetGearAndBlink = 0x01,
        SetGearDontBlink = 0x02,
        ReadVersion = 0x03,
    };
}
