/*
 * ResizeToFit or RealSize; ResizeToFit is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum SizeMode
{
    ResizeToFit,
    RealSize
}
