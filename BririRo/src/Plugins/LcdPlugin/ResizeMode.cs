/*
 * Two resize modes: Shrink is 0 and RealSize is 1.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum ResizeMode
    {
        Shrink,
        RealSize
    }
}
