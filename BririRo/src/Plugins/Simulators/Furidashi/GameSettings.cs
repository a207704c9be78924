using System.Collections.Generic;

namespace BririRo.Plugins.Simulators.Furidashi
{
    /// <summary>
    /// Keys of the game's settings, and the port the game sends its telemetry to.
    /// </summary>
    internal enum Setting
    {
        ShiftCutOff,
        DefaultUdpPort = 20782
    }

    /// <summary>
    /// The UDP port the plugin listens on, as the form last set it, kept in the program's settings
    /// (FuridashiSettings.Port, zero until stored, when the default port is used).
    /// </summary>
    internal static class GameSetting
    {
        public static int UdpPort
        {
            get => Configuration.Instance.ConfigurationSettings.FuridashiSettings.Port > 0 ? Configuration.Instance.ConfigurationSettings.FuridashiSettings.Port : (int)Setting.DefaultUdpPort;
            set => Configuration.Instance.ConfigurationSettings.FuridashiSettings.Port = value;
        }
    }

    /// <summary>
    /// The plugin's name and its per-game values (ShiftCutOff: the fraction of the peak RPM that
    /// lights the shift light), kept in memory; Save writes the program's settings, which keep the port.
    /// </summary>
    internal static class PluginSettings
    {
        public static string Name => "Furidashi";

        public static IDictionary<Setting, double> GameSettings { get; } = new Dictionary<Setting, double>();

        public static void Save() => Configuration.Instance.Save();
    }
}
