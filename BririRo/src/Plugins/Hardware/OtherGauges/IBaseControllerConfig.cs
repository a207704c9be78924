using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.OtherGauges;
using BririRo.Plugins.OtherGauges;

namespace BririRo.Plugins.Hardware.OtherGauges
{
    /// <summary>
    /// Interface for a base controller configuration class.
    /// </summary>
    internal interface IBaseControllerConfig
    {
        void Initialize(SpecifiedDevice device, OtherGaugesAbstractControllerSettings controllerSettings, ProGaugePlugin plugin);

        /// <summary>
        /// Save returns a bool here, unlike the void Save of the DDU, gear indicator and ZenteVel
        /// configurations.
        /// </summary>
        bool Save(OtherGaugesAbstractControllerSettings abstractControllerSettings);
    }
}
