/*
 * Supported display hardware kinds: USBD480 is 0 and VoCore is 1.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum DisplayType
    {
        USBD480,
        VoCore
    }
}
