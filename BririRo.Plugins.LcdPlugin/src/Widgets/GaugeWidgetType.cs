/*
 * Basic or Advance gauge type; Basic is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum GaugeWidgetType
{
    Basic,
    Advance
}
