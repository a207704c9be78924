/*
 * Values for a change condition: True is 0, False is 1 and Any is 2.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum ChangesTo
    {
        True, False, Any
    }
}
