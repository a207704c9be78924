using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BririRo.Common;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using Xunit;
using Xunit.Sdk;

// Every configuration form that saves writes the one settings file, so tests do not run side by side,
// and each test starts from a settings file of its own in a temporary folder, never the user's.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: BririRo.Tests.TemporarySettings]

namespace BririRo.Tests
{
    /// <summary>
    /// Gives the first test, and each next one once the last has run, a settings file of its own in a new temporary
    /// folder and the defaults in memory. Both happen before the test class is made, so a class may still choose a
    /// file of its own in its constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal class TemporarySettingsAttribute : BeforeAfterTestAttribute
    {
        private static string folder;

        public TemporarySettingsAttribute()
        {
            if (folder == null)
                Fresh();
        }

        private static void Fresh()
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            folder = Path.Combine(Path.GetTempPath(), "BririRoSettings" + Guid.NewGuid().ToString("N"));
            Configuration.FilePath = Path.Combine(folder, "PluginsSettings.json");
            Configuration.Instance.Load();
        }

        public override void After(MethodInfo methodUnderTest) => Fresh();
    }

    public class SettingsTests
    {
        private static PluginsSettings Current => Configuration.Instance.ConfigurationSettings;

        private static void SaveThroughAFormAndReload()
        {
            using (var form = new BaseConfigForm())
                Assert.True(form.OK());
            Configuration.Instance.Load();
        }

        [Fact]
        public void MissingFileGivesEveryDefault()
        {
            Assert.All(typeof(PluginsSettings).GetProperties().Where(p => p.CanWrite && p.PropertyType != typeof(string)), p => Assert.NotNull(p.GetValue(Current)));
            Assert.Equal(20777, Current.Dirt3Settings.Port);
            Assert.Empty(Current.DDUPluginSettings.Controllers);
            Assert.False(Current.SpidPluginSettings.Enabled);
        }

        [Fact]
        public void EverySectionKeepsAChangedValue()
        {
            var changed = new Dictionary<string, object>();
            foreach (PropertyInfo section in Sections)
            {
                object settings = section.GetValue(Current);
                PropertyInfo value = FirstValue(settings.GetType());
                object next = Next(value.GetValue(settings));
                value.SetValue(settings, next);
                changed[section.Name] = next;
            }
            SaveThroughAFormAndReload();
            Assert.All(Sections, section => Assert.Equal(changed[section.Name], FirstValue(section.PropertyType).GetValue(section.GetValue(Current))));
        }

        private static IEnumerable<PropertyInfo> Sections => typeof(PluginsSettings).GetProperties().Where(p => p.CanWrite && p.PropertyType != typeof(string));

        private static PropertyInfo FirstValue(Type type) => type.GetProperties().First(p => p.CanRead && p.CanWrite && Next(p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : "") != null);

        private static object Next(object value) => value switch
        {
            bool b => !b,
            int i => i + 7,
            byte b => (byte)(b + 7),
            double d => d + 0.5,
            string t => t + "x",
            _ => null
        };

        public static IEnumerable<object[]> Changes()
        {
            // Controllers are kept through their abstract settings types.
            yield return Row(() => Current.PrecisionSimEngineeringPluginSettings.Controllers.Add(PrecisionSimEngineeringPluginSettings.CreateController("R1", 40431)),
                () => Current.PrecisionSimEngineeringPluginSettings.Controllers.Single() is DduRSettings r && r.SerialNumber == "R1");
            // A group's options survive although setting its data item replaces them.
            yield return Row(() =>
                {
                    DLC247ControllerSettings controller = DLC247PluginSettings.CreateDefaultController("D1");
                    ((GapTimeSettings)controller.DisplayGroups.Single(g => g.DataItem == DataItemsDLC.GapFromLeader).AdvanceSettings).DisplayDashesWhenNoTime = true;
                    Current.DLC247PluginsSettings.Controllers.Add(controller);
                },
                () => ((GapTimeSettings)Current.DLC247PluginsSettings.Controllers.Single().DisplayGroups.Single(g => g.DataItem == DataItemsDLC.GapFromLeader).AdvanceSettings).DisplayDashesWhenNoTime);
            yield return Row(() => new Dirt3Plugin().Configuration.SetValue("Port", "20999"), () => new Dirt3Plugin().Configuration.GetIntValue("Port", 0) == 20999);
            // The port Furidashi's and Wreckfest 2's forms set is kept in their game sections.
            yield return Row(() => Plugins.Simulators.Furidashi.GameSetting.UdpPort = 20999, () => Current.FuridashiSettings.Port == 20999);
            yield return Row(() => Plugins.Simulators.WreckFest2.GameSetting.UdpPort = 20998, () => Current.WreckFest2Settings.Port == 20998);
            // SimHub's and Remote BririRo's settings, which the window reads at start, are kept too.
            yield return Row(() => new Plugins.SimHub.SimHubPlugin().Settings.AutoStart = true, () => new Plugins.SimHub.SimHubPlugin().Settings.AutoStart);
            yield return Row(() => new Plugins.RemoteBririRo.RemoteBririRoPlugin().Settings.port = 20997, () => new Plugins.RemoteBririRo.RemoteBririRoPlugin().Settings.port == 20997);
        }

        // An input plugin's own key/value store keeps its values in the game section of its name.
        private class Dirt3Plugin : Fakes.InputPlugin
        {
        }

        private static object[] Row(Action change, Func<bool> changed) => new object[] { change, changed };

        [Theory]
        [MemberData(nameof(Changes))]
        public void ChangedValueSurvivesSaveAndReload(Action change, Func<bool> changed)
        {
            change();
            SaveThroughAFormAndReload();
            Assert.True(changed());
        }
    }
}
