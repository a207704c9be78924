/*
 * DLC247 one-byte command codes, contiguous from SetBrightness at 0x00 to SetSerialNumber at 0x07,
 * with three blinking speeds and ClearBlinking.
 */
namespace BririRo.Plugins.DLC247
{
    internal enum Command : byte
    {
        SetBrightness = 0x00,
        SetDisplays = 0x01,
        SetBlinkingSlow = 0x02,
        SetBlinkingNorm = 0x03,
        SetBlinkingFast = 0x04,
        ClearBlinking = 0x05,
        ReadVersion = 0x06,
        SetSerialNumber = 0x07,
    }
}
