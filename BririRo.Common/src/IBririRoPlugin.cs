/*
 * Lifecycle and settings contract shared by input and output plugins; the host is handed in
 * through the settable BririRoHost property.
 */
namespace BririRo.Common
{
	internal interface IBririRoPlugin
	{
		void OnLoad();

		void OnUnload();

		void ReloadSettings();

		BaseConfigForm PluginConfigForm { get; }

		bool SupportsConfigurationScreen { get; }

		string PluginName { get; }

		string PluginNotes { get; }

		IBririRoHost BririRoHost { get; set; }
	}
}
