/*
 * Standard, Threshold or Rotation; Standard is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum Mode
{
    Standard,
    Threshold,
    Rotation
}
