/*
 * Portrait or Landscape; Portrait is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum Orientation
{
    Portrait,
    Landscape
}
