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
    /// The UDP port the plugin listens on, as the form last set it, kept in the program's settings
    /// (WreckFest2Settings.Port, zero until stored, when the default port is used).
    /// </summary>
    internal static class GameSetting
    {
        public static int UdpPort
        {
            get => Configuration.Instance.ConfigurationSettings.WreckFest2Settings.Port > 0 ? Configuration.Instance.ConfigurationSettings.WreckFest2Settings.Port : (int)Setting.DefaultUdpPort;
            set => Configuration.Instance.ConfigurationSettings.WreckFest2Settings.Port = value;
        }
    }

    /// <summary>
    /// Save writes the program's settings, which keep the port.
    /// </summary>
    internal static class PluginSettings
    {
        public static void Save() => Configuration.Instance.Save();
    }
}
