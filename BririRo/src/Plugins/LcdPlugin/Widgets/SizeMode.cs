/*
 * Image size modes from ResizeToFit as 0 to CenterImage as 6. Stretch is an alias of ResizeToFit.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum SizeMode
    {
        ResizeToFit, RealSize, StretchTopLeft, StetchTopRight, StetchBottomRight, StetchBottomLeft, CenterImage,
        Stretch = ResizeToFit
    }
}
