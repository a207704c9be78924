/*
 * Exposes the enabled plugins as a read-only string array.
 */
namespace BririRo.Plugins.LcdPlugin;

internal interface IConfigurationService
{
	string[] EnabledPlugins { get; }
}
