/*
 * Activation kinds, numbered from Regular as 0 to Never as 4.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum ActivationType
    {
        Regular, Rule, Change, Once, Never
    }
}
