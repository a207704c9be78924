/*
 * Normal or Alert priority; Normal is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum Priority
{
    Normal,
    Alert
}
