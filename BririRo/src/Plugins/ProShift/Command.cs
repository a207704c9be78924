/*
 * ProShift command bytes, from SetBrightness at 0x00 to ButtonPressed at 0x04.
 */
namespace BririRo.Plugins.ProShift
{
    internal enum Command : byte
    {
        SetBrightness = 0x00,
        SetLed = 0x01,
        ReadVersion = 0x02,
        SetSerialNumber = 0x03,
        ButtonPressed = 0x04,
    }
}
