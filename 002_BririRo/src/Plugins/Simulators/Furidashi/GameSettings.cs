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
    /// The UDP port the plugin listens on, as the form last set it.
    /// </summary>
    internal static class GameSetting
    {
        public static int UdpPort { get; set; } = (int)Setting.DefaultUdpPort;
    }

    /// <summary>
    /// The plugin's name and its per-game values (ShiftCutOff: the fraction of the peak RPM that
    /// lights the shift light). They live in memory: keeping them and the port across runs belongs
    /// to the program's settings (PluginsSettings, FuridashiSettings.Port), which are not joined to
    /// them here, so Save writes nothing of its own.
    /// </summary>
    internal static class PluginSettings
    {
        public static string Name => "Furidashi";

        public static IDictionary<Setting, double> GameSettings { get; } = new Dictionary<Setting, double>();

        public static void Save()
        {
        }
    }
}
