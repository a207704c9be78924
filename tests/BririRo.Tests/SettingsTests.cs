using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using Xunit;

namespace BririRo.Tests
{
    public class SettingsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "BririRoSettings" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Configuration.FilePath = Path.Combine(folder, "PluginsSettings.json");
            Configuration.Instance.Load();
        }

        public void Dispose()
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        private static PluginsSettings Current => Configuration.Instance.ConfigurationSettings;

        [Fact]
        public void MissingFileGivesEveryDefault()
        {
            Assert.All(typeof(PluginsSettings).GetProperties().Where(p => p.CanWrite && p.PropertyType != typeof(string)), p => Assert.NotNull(p.GetValue(Current)));
            Assert.Equal(20777, Current.Dirt3Settings.Port);
            Assert.Empty(Current.DDUPluginSettings.Controllers);
            Assert.False(Current.SpidPluginSettings.Enabled);
        }

        public static IEnumerable<object[]> Changes()
        {
            // Each row changes one plugin's settings through the name that plugin reads them by, then reads it back after a reload.
            yield return Row(() => Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.Enabled = true, () => Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.Enabled);
            yield return Row(() => SimHubInformation.Instance.Settings.DduSettings.PluginIsEnabled = true, () => SimHubInformation.Instance.Settings.DduSettings.PluginIsEnabled);
            yield return Row(() => Config.Settings.Enabled = true, () => Config.Settings.Enabled);
            yield return Row(() => Current.FanControllerSettings.Enabled = true, () => Current.FanControllerSettings.Enabled);
            yield return Row(() => Current.GIMaxSettings.Rpm = 7500, () => Current.GIMaxSettings.Rpm == 7500);
            yield return Row(() => Current.PrecisionSimEngineeringPluginSettings.Controllers.Add(PrecisionSimEngineeringPluginSettings.CreateController("R1", 40431)),
                () => Current.PrecisionSimEngineeringPluginSettings.Controllers.Single() is DduRSettings r && r.SerialNumber == "R1");
            yield return Row(() => Current.Dirt3Settings.Port = 20999, () => Current.Dirt3Settings.Port == 20999);
            yield return Row(() => Current.ForzaHorizon6Settings.Port = 5300, () => Current.ForzaHorizon6Settings.Port == 5300);
        }

        private static object[] Row(Action change, Func<bool> changed) => new object[] { change, changed };

        [Theory]
        [MemberData(nameof(Changes))]
        public void ChangedValueSurvivesSaveAndReload(Action change, Func<bool> changed)
        {
            change();
            BririRo.PluginSettings.Save();
            Configuration.Instance.Load();
            Assert.True(changed());
        }
    }
}
