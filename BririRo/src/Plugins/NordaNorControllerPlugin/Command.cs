/*
 * NordaNor controller command bytes, contiguous from ReturnVersionAndConfiguration at 0x00 to
 * ButtonPressed at 0x09, including three blinking speeds and ClearBlinking.
 */
namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal enum Command : byte
    {
        ReturnVersionAndConfiguration = 0x00,
        WriteSerialNumber = 0x01,
        WriteButtonsConfiguration = 0x02,
        SetBrightness = 0x03,
        SetSegments = 0x04,
        SetBlinkingSlow = 0x05,
        SetBlinkingMedium = 0x06,
        SetBlinkingFast = 0x07,
        ClearBlinking = 0x08,
        ButtonPressed = 0x09
    }
}
