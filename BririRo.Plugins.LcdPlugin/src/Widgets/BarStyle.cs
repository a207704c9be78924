/*
 * Six bar directions, four edge to edge and two center-based; BottomToTop is the zero default.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum BarStyle
{
    BottomToTop,
    TopToBottom,
    LeftToRight,
    RightToLeft,
    CenterUpDown,
    CenterLeftRight
}
