/*
 * Widget modes numbered from Standard as 0 to Steering as 10.
 */
namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum Mode
    {
        Standard, Threshold, Rotation, AutoLinear, AutoLoop, Static, Fuel, Throttle, Gear, RPM, Steering
    }
}
