/*
 * Display orientation: Portrait is 0 and Landscape is 1.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum Orientation
    {
        Portrait, Landscape
    }
}
