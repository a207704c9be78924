/*
 * Configuration contract that exposes EnabledPlugins, a string array with only a getter.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal interface IConfigurationService
    {
        string[] EnabledPlugins { get; }
    }
}
