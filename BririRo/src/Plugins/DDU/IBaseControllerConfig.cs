/*
 * Contract for a DDU controller configuration. Initialize takes the USB device, the controller
 * settings and the plugin, Save takes settings, and Unload takes nothing.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.DDU;

namespace BririRo.Plugins.DDU
{
    internal interface IBaseControllerConfig
    {
        void Initialize(SpecifiedDevice device, AbstractDduControllerSettings controllerSetting, DduPlugin plugin);

        void Save(AbstractDduControllerSettings abstractControllerSettings);

        void Unload();
    }
}
