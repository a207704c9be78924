/*
 * Gauge controller command bytes from DoNothing at 0x00 to SetSpeedPpm at 0x0A. Relay on, off and
 * invert take 0x06 to 0x08.
 */
namespace BririRo.Plugins.OtherGauges
{
    internal enum Command : byte
    {
        DoNothing = 0x00,
        ReadVersion = 0x01,
        SetSerialNumber = 0x02,
        SetSmallGauge = 0x03,
        SetRpm = 0x04,
        SetSpeed = 0x05,
        SwitchRelayOn = 0x06,
        SwitchRelayOff = 0x07,
        InvertRelayStatus = 0x08,
        SetRpmPpm = 0x09,
        SetSpeedPpm = 0x0A,
    };
}
