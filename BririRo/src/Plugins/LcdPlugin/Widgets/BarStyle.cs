/*
 * Fill directions and styles for bar widgets, from BottomToTop as 0 to ProgressiveInverted as 7.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum BarStyle
    {
        BottomToTop,
        TopToBottom,
        LeftToRight,
        RightToLeft,
        CenterUpDown,
        CenterLeftRight,
        Progressive,
        ProgressiveInverted
    };
}
