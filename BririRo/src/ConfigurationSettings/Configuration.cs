using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using BririRo.Common;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.OtherGauges;
using Newtonsoft.Json;

namespace BririRo
{
    /// <summary>
    /// The one PluginsSettings of the program. It is read from a JSON file in the user's application data folder
    /// the first time anything asks for it (a missing file or section gets the CreateDefault defaults), and
    /// written back whenever a configuration form has saved. The program calls Load at start.
    /// </summary>
    internal class Configuration
    {
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            // The controller lists hold subclasses of abstract settings types.
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Formatting = Formatting.Indented
        };

        private PluginsSettings configurationSettings;

        static Configuration()
        {
            BaseConfigForm.ConfigurationSaved += (sender, e) => Instance.Save();
            // An input plugin's key/value store keeps its values in the game section of the same name
            // (Dirt3Plugin: Dirt3Settings).
            PluginConfiguration.SettingsOf = plugin => typeof(PluginsSettings)
                .GetProperty(Regex.Replace(plugin.GetType().Name, "Plugin$", "") + "Settings", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                ?.GetValue(Instance.ConfigurationSettings);
        }

        public static Configuration Instance { get; } = new Configuration();

        /// <summary>
        /// Where the settings are kept.
        /// </summary>
        public static string FilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BririRo", "PluginsSettings.json");

        public PluginsSettings ConfigurationSettings
        {
            get
            {
                if (configurationSettings == null)
                {
                    Load();
                }
                return configurationSettings;
            }
        }

        /// <summary>
        /// Milliseconds the output plugins wait between two reports to a device.
        /// </summary>
        public int DataSendDelayMs { get; set; }

        public bool EnableFirmwareVersionCheck { get; set; } = true;

        public bool HideConfigSerialNumber { get; set; }

        /// <summary>
        /// Reads the file (if there is one) and gives every section it lacks its defaults.
        /// </summary>
        public void Load()
        {
            PluginsSettings settings = File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<PluginsSettings>(File.ReadAllText(FilePath), JsonSettings)
                : null;
            settings = settings ?? new PluginsSettings();

            foreach (PropertyInfo section in typeof(PluginsSettings).GetProperties())
            {
                if (section.PropertyType == typeof(string) || section.GetValue(settings) != null)
                {
                    continue;
                }
                MethodInfo createDefault = section.PropertyType.GetMethod("CreateDefault", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null);
                section.SetValue(settings, createDefault != null ? createDefault.Invoke(null, null) : Activator.CreateInstance(section.PropertyType));
            }
            configurationSettings = settings;
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(ConfigurationSettings, JsonSettings));
        }
    }

    /// <summary>
    /// The names the plugins use for the current settings; each reads the one Configuration.
    /// </summary>
    internal class SimHubInformation
    {
        public static SimHubInformation Instance { get; } = new SimHubInformation();

        public PluginsSettings Settings => Configuration.Instance.ConfigurationSettings;
    }

    internal static class BririRoConfiguration
    {
        public static OtherGaugesPluginSettings PluginSettings() => Configuration.Instance.ConfigurationSettings.OtherGaugesSettings;

        public static OtherGaugesPluginSettings ControlSettings() => Configuration.Instance.ConfigurationSettings.OtherGaugesSettings;
    }

    internal class Config
    {
        public static Config Instance { get; } = new Config();

        public static RelayControllerPluginSettings Settings => Configuration.Instance.ConfigurationSettings.RelayControllerSettings;

        public void SaveConfiguration() => Configuration.Instance.Save();
    }

    internal static class DashboardSettings
    {
        public static System.Collections.Generic.List<SpidControllerSetting> ControllerSettings => Configuration.Instance.ConfigurationSettings.SpidPluginSettings.Controllers;

        public static bool DebugMode { get; set; }
    }

    internal class ProfileManager
    {
        public static ProfileManager Current { get; } = new ProfileManager();

        public void SaveCurrectProfile() => Configuration.Instance.Save();
    }

    internal static class PluginSettings
    {
        public static void Save() => Configuration.Instance.Save();
    }

    /// <summary>
    /// The application options (Properties.Settings, user.config).
    /// </summary>
    internal static class UserSettings
    {
        public static Properties.Settings GetUserSettings() => Properties.Settings.Default;
    }

    internal static class AppSettings
    {
        public static Properties.Settings Instance => Properties.Settings.Default;
    }
}
