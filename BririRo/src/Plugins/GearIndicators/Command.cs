/*
 * Gear indicator command bytes. The codes 0x00 and 0x02 have no member.
 */
namespace BririRo.Plugins.GearIndicators
{
    internal enum Command : byte
    {
        SetGear = 0x01,
        VersionNumber = 0x03,
        SetShiftLights = 0x04,
    }
}
