using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// One device's page in the configuration form's tab.
    /// </summary>
    internal interface IBaseControllerConfig
    {
        /// <summary>
        /// The friendly name when one is set, otherwise the device's serial number.
        /// </summary>
        string SerialNumber { get; }

        void Initialize(SpecifiedDevice device, AbstractControllerSettings controllerSetting, SimRacingHardwarePlugin plugin);

        void Save(AbstractControllerSettings abstractControllerSettings);

        /// <summary> Code to execute before the configuration form for the suitable controller is closed </summary>
        void Unload();
    }
}
