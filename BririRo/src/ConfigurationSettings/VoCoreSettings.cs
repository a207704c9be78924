/*
 * Serializable top-level VoCore settings: a start flag plus the list of per-display settings.
 */
using System;
using System.Collections.Generic;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class VoCoreSettings
    {
        public bool StartDisplays { get; set; } = true;

        /// <summary>
        /// This has no initializer, so it is null unless CreateDefault or a deserializer fills it.
        /// </summary>
        public List<VoCoreDisplaySettings> DisplaysSettings { get; set; }

        /// <summary>
        /// Builds three entries from fixed serial numbers. Each entry comes from
        /// CreateDefaultVoCoreDisplaySettings, so each starts disabled at brightness 50.
        /// </summary>
        internal static VoCoreSettings CreateDefault()
        {
            VoCoreSettings settings = new VoCoreSettings();
            settings.DisplaysSettings = new List<VoCoreDisplaySettings>();
            settings.DisplaysSettings.Add(CreateProRaceController("F222222"));
            settings.DisplaysSettings.Add(CreateProRaceController("F777777"));
            settings.DisplaysSettings.Add(CreateProRaceController("F000000"));

            return settings;
        }

        internal static VoCoreDisplaySettings CreateProRaceController(string serialNumber)
        {
            return VoCoreDisplaySettings.CreateDefaultVoCoreDisplaySettings(serialNumber);
        }
    }
}
