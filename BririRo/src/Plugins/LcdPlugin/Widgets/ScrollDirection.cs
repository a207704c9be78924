/*
 * Scroll directions: Horizontal is 0, None is 1, Vertical is 2 and Auto is 3.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum ScrollDirection
    {
        Horizontal, None, Vertical, Auto
    }
}
