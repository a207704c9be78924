/*
 * Horizontal alignment values in order: Left is 0, Center is 1 and Right is 2.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    };
}
