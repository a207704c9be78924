/*
 * A background colour is given either as a named colour or as an ARGB value.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum BackGroundColorType
    {
        NamedColor,
        ARGBColor
    }
}
