/*
 * Shrink or RealSize; Shrink is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum ResizeMode
{
    Shrink,
    RealSize
}
