namespace BririRo.Plugins.SimHub
{
    /// <summary>
    /// The SimHub plugin's settings: the property server's address (this machine by default) and
    /// whether the main window starts the plugin on its own; kept in the program's settings
    /// (PluginsSettings.SimHubSettings).
    /// </summary>
    public class SimHubSettings
    {
        public bool AutoStart { get; set; }
        public string Host { get; set; } = SimHubPlugin.Host;
        public int Port { get; set; } = SimHubPlugin.Port;
    }
}
