/*
 * Holds one settings object per plugin or data source, so the whole configuration can be stored
 * and loaded as a single JSON object through Newtonsoft.Json. Each public read-write property
 * becomes one member of that object, keyed by the property name under default naming. Each
 * member's value is the nested settings object. Two read-only aliases give existing entries a
 * second name and are kept out of the JSON. The class holds no logic, so callers read or replace
 * the nested objects directly.
 */
using System;
using Newtonsoft.Json;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.ConfigurationSettings.NextionDisplays;
using BririRo.ConfigurationSettings.OtherGauges;
using BririRo.ConfigurationSettings.X27MotorsPluginSettings;
using BririRo.ConfigurationSettings.SimracingHardware;
using Newtonsoft.Json.Serialization;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class PluginsSettings
    {
        /// <summary>
        /// This is stored as an ordinary member next to the settings entries, and nothing in this
        /// class checks or reads it.
        /// </summary>
        public string Name { get; set; }
        public GIMaxSettings GIMaxSettings { get; set; }
        public RevBurnerSettings RevBurnerSettings { get; set; }
        public RevBurnerProtoSettings RevBurnerProtoSettings { get; set; }
        public RevBurnerSpeedSettings RevBurnerSpeedSettings { get; set; }
        public SpidPluginSettings SpidPluginSettings { get; set; }
        /// <summary>
        /// The property name, not the type name, sets the JSON key under default naming, so this
        /// entry is keyed DLC247PluginsSettings. Renaming it would stop saved values from binding,
        /// because Newtonsoft skips unknown members by default.
        /// </summary>
        public DLC247PluginSettings DLC247PluginsSettings { get; set; }
        public LcdPluginSettings LcdPluginSettings { get; set; }
        public ProShiftPluginSettings ProShiftSettings { get; set; }
        public SimRacingHardwarePluginSettings SimRacingHardwareSettings { get; set; }
        public OtherGaugesPluginSettings OtherGaugesSettings { get; set; }
        public RelayControllerPluginSettings RelayControllerSettings { get; set; }
        public FanControllerPluginSettings FanControllerSettings { get; set; }
        public NordaNorPluginSettings NordaNorPluginSettings { get; set; }
        public iFlagPluginSettings iFlagPluginSettings { get; set; }
        public NextionDisplaysPluginSettings NextionDisplaysPluginSettings { get; set; }
        public PrecisionSimEngineeringPluginSettings PrecisionSimEngineeringPluginSettings { get; set; }
        public X27MotorsControllerPluginSettings X27PluginSettings { get; set; }
        public RexingPluginSettings RexingPluginSettings { get; set; }
        public DDUPluginSettings DDUPluginSettings { get; set; }
        public GearIndicatorsPluginSettings GearIndicatorsPluginSettings { get; set; }

        /// <summary>
        /// Newtonsoft serializes getter-only properties too, so without JsonIgnore this alias would
        /// write the same gear-indicator settings a second time under GearIndicatorsSettings. It
        /// returns the stored GearIndicatorsPluginSettings value and cannot be assigned.
        /// </summary>
        [JsonIgnore]
        public GearIndicatorsPluginSettings GearIndicatorsSettings => GearIndicatorsPluginSettings;
        /// <summary>
        /// This follows the same alias pattern for DDUPluginSettings: reads go to the stored
        /// property, and setting DDUPluginSettings is the only way to change what DduSettings
        /// returns.
        /// </summary>
        [JsonIgnore]
        public DDUPluginSettings DduSettings => DDUPluginSettings;

        public Dirt2Settings Dirt2Settings { get; set; }
        public Dirt3Settings Dirt3Settings { get; set; }
        public F12010Settings F12010Settings { get; set; }
        public F12011Settings F12011Settings { get; set; }
        public F12012Settings F12012Settings { get; set; }
        public F12013Settings F12013Settings { get; set; }
        public F12015Settings F12015Settings { get; set; }
        public F12016Settings F12016Settings { get; set; }
        public F12017Settings F12017Settings { get; set; }
        public F12018Settings F12018Settings { get; set; }
        public F12019Settings F12019Settings { get; set; }
        public F12020Settings F12020Settings { get; set; }
        public F12021Settings F12021Settings { get; set; }
        public F12022Settings F12022Settings { get; set; }
        public F12023Settings F12023Settings { get; set; }
        public F12024Settings F12024Settings { get; set; }
        public F12025Settings F12025Settings { get; set; }
        public GridSettings GridSettings { get; set; }
        public Grid2Settings Grid2Settings { get; set; }
        public GridAutosportSettings GridAutosportSettings { get; set; }
        public Grid2019Settings Grid2019Settings { get; set; }
        public LfsSettings LfsSettings { get; set; }
        public BeamNgDriveSettings BeamNgDriveSettings { get; set; }
        public TduSettings TduSettings { get; set; }
        public NeedForSpeedShiftSettings NeedForSpeedShiftSettings { get; set; }
        public NeedForSpeedShift2Settings NeedForSpeedShift2Settings { get; set; }
        public NitroStuntRacingSettings NitroStuntRacingSettings { get; set; }
        public XSimPluginSettings XSimSettings { get; set; }
        public DirtRallySettings DirtRallySettings { get; set; }
        public RemoteBririRoSettings RemoteBririRoSettings { get; set; }
        public NoLimits2Settings NoLimits2Settings { get; set; }
        public Dirt4Settings Dirt4Settings { get; set; }
        public ForzaMotorsport7Settings ForzaMotorsport7Settings { get; set; }
        public DirtRally2Settings DirtRally2Settings { get; set; }
        public GliderSimSettings GliderSimSettings { get; set; }
        public ForzaHorizon4Settings ForzaHorizon4Settings { get; set; }
        public ForzaHorizon5Settings ForzaHorizon5Settings { get; set; }
        public ForzaHorizon6Settings ForzaHorizon6Settings { get; set; }
        public KartKraftSettings KartKraftSettings { get; set; }
        public MotoGp18Settings MotoGp18Settings { get; set; }
        public WrcGenerationsSettings WrcGenerationsSettings { get; set; }
        public Wrc2023Settings Wrc2023Settings { get; set; }
        public WreckFest2Settings WreckFest2Settings { get; set; }
        public FuridashiSettings FuridashiSettings { get; set; }
        /// <summary>
        /// rFactorSettings, rFactor2Settings and SimracewaySettings share one type but are separate
        /// properties with separate JSON keys, so each keeps its own value. A change to the
        /// rFactorSettings type changes the shape of all three entries.
        /// </summary>
        public rFactorSettings rFactorSettings { get; set; }
        public rFactorSettings rFactor2Settings { get; set; }
        public rFactorSettings SimracewaySettings { get; set; }
        public Plugins.SimHub.SimHubSettings SimHubSettings { get; set; }
    }

}
