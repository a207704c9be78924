/*
 * Dithering methods in declaration order, from LevelBased as 0 to Ordered16X16 as 4.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum DitheringStyle
    {
        LevelBased, Bayer, Floyd, Ordered4X4, Ordered16X16
    };
}
