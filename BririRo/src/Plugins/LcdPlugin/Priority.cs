/*
 * Two priority levels: Normal is 0 and Alert is 1.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum Priority
    {
        Normal, Alert
    }
}
