/*
 * Nextion display command bytes, from ReturnVersion at 0x00 to WriteCommand at 0x02.
 */
namespace BririRo.Plugins.NextionDisplays
{
    internal enum Command : byte
    {
        ReturnVersion = 0x00,
        WriteSerialNumber = 0x01,
        WriteCommand = 0x02,
    }
}
