/*
 * Two-value equality flag; True is zero and therefore the default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum IsEqualsTo
{
    True,
    False
}
