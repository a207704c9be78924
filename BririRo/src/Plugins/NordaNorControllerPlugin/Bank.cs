/*
 * Each bank byte is one less than the number in its name, so Bank1 is 0x00.
 */
namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal enum Bank : byte
    {
        Bank1 = 0x00,
        Bank2 = 0x01,
        Bank3 = 0x02,
        Bank4 = 0x03,
    }
}
