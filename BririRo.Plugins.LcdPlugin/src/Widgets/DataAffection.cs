/*
 * Whether data affects position or speed; Position is the zero default.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets;

internal enum DataAffection
{
    Position,
    Speed
}
