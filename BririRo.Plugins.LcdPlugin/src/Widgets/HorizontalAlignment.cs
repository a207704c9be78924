/*
 * Left, Center or Right alignment, with Left as the zero default.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum HorizontalAlignment
{
    Left,
    Center,
    Right
}
