/*
 * Three-way change target of True, False or Any; True is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum ChangesTo
{
    True,
    False,
    Any
}
