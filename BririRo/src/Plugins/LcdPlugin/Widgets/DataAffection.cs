/*
 * Two values, Position as 0 and Speed as 1, naming what the data affects.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum DataAffection
    {
        Position, Speed
    };
}
