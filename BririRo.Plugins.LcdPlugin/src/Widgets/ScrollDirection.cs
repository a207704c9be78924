/*
 * Horizontal is zero and the default; None comes second with value one.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum ScrollDirection
{
    Horizontal,
    None,
    Vertical,
    Auto
}
