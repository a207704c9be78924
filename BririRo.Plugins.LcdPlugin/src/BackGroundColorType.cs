/*
 * Chooses between a named color and an ARGB color; NamedColor is the zero default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum BackGroundColorType
{
    NamedColor,
    ARGBColor
}
