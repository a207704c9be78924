/*
 * LCD plugin command bytes, contiguous from SetData at 0x00 to BackLightOff at 0x04.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum Command : byte
    {
        SetData = 0x00,
        ReadVersion = 0x01,
        ButtonPressed_SetId = 0x02,
        SetBrightness = 0x03,
        BackLightOff = 0x04,
    };
}
