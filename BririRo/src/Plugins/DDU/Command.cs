/*
 * DDU command codes, one byte each, numbered from 0x00 (ReadVersion) to 0x05 (SetSerialNumber).
 */
namespace BririRo.Plugins.DDU
{
    internal enum Command : byte
    {
        ReadVersion = 0x00,
        SetLeds = 0x01,
        SetOutputEnable = 0x02,
        ButtonPressed = 0x03,
        ButtonReleased = 0x04,
        SetSerialNumber = 0x05,
    };
}
