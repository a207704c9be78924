/*
 * Five dithering styles; LevelBased is zero, Bayer one, Floyd two, then the two ordered styles.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum DitheringStyle
{
    LevelBased,
    Bayer,
    Floyd,
    Ordered4X4,
    Ordered16X16
}
