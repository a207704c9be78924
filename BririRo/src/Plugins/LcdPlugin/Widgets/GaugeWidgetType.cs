/*
 * Two gauge types, with DefaultSolid and NeedleStyle as aliases of Basic and Advance.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum GaugeWidgetType
    {
        Basic, Advance, DefaultSolid = Basic, NeedleStyle = Advance
    };
}
