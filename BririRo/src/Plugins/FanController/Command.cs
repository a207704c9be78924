/*
 * Fan controller command bytes, from SetPwm at 0x00 through ReturnVersion at 0x03.
 */
namespace BririRo.Plugins.FanController
{
    internal enum Command : byte
    {
        SetPwm = 0x00,
        ReadVersion = 0x01,
        SetSerialNumber = 0x02,
        ReturnVersion = 0x03,
    };
}
