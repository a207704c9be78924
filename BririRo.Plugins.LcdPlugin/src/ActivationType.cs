/*
 * Lists five activation types; Regular is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum ActivationType
{
    Regular,
    Rule,
    Change,
    Once,
    Never
}
