/*
 * Two-valued comparison result, in which True is 0 and False is 1.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum IsEqualsTo
    {
        True, False
    }
}
