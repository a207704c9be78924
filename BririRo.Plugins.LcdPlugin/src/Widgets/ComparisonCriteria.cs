/*
 * Equal, less-than or greater-than comparison; Equal is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum ComparisonCriteria
{
    Equal,
    LessThan,
    GreaterThan
}
