using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicators
{
    internal interface IBaseControllerConfig
    {
        void Initialize(SpecifiedDevice device, AbstractGearIndicatorsControllerSettings controllerSetting, GearIndicatorsPlugin plugin);

        /// <summary>
        /// Save takes the abstract settings type shared by every gear indicator controller
        /// configuration, and it returns no failure result.
        /// </summary>
        void Save(AbstractGearIndicatorsControllerSettings abstractControllerSettings);

        /// <summary> Code to execute before the configuration form for the suitable controller is closed </summary>
        void Unload();
    }
}
