/*
 * Display size contract: Width, Height, AllowResize, and SetSize, which takes a Size.
 */
using System.Drawing;

namespace BririRo.Plugins.LcdPlugin
{
    internal interface IGraphicDisplayHardware
    {
        bool AllowResize { get; }
        int Height { get; }
        void SetSize(Size size);
        int Width { get; }
    }
}
