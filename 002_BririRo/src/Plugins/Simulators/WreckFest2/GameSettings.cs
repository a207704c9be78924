namespace BririRo.Plugins.Simulators.WreckFest2
{
    /// <summary>
    /// The port the form offers when none is set.
    /// </summary>
    internal enum Setting
    {
        DefaultUdpPort = 20777
    }

    /// <summary>
    /// The UDP port the plugin listens on, as the form last set it.
    /// </summary>
    internal static class GameSetting
    {
        public static int UdpPort { get; set; } = (int)Setting.DefaultUdpPort;
    }

    /// <summary>
    /// The port lives in memory: keeping it across runs belongs to the program's settings
    /// (PluginsSettings, WreckFest2Settings.Port), which are not joined to it here, so Save writes
    /// nothing of its own.
    /// </summary>
    internal static class PluginSettings
    {
        public static void Save()
        {
        }
    }
}
