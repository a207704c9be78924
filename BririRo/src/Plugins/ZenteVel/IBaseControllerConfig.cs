/*
 * ZenteVel controller configuration contract, typed to the PrecisionSimEngineering settings and
 * plugin, with Initialize, Save and Unload members.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;

namespace BririRo.Plugins.ZenteVel
{
    internal interface IBaseControllerConfig
    {
        void Initialize(SpecifiedDevice device, AbstractPseControllerSettings controllerSetting, PrecisionSimEngineeringPlugin plugin);

        void Save(AbstractPseControllerSettings abstractControllerSettings);

        void Unload();
    }
}
