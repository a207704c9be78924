/*
 * Contract for an X27 motors controller configuration. Initialize takes the USB device, the
 * controller settings and the X27MotorsPlugin instance.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.X27MotorsPluginSettings;
using BririRo.Plugins.X27MotorsControllerPlugin;

namespace BririRo.Plugins.Hardware.X27MotorsPlugin.ConfigurationForm
{
    /// <summary>
    /// Interface for a base controller configuration class.
    /// </summary>
    internal interface IBaseControllerConfig
    {
        void Initialize(SpecifiedDevice device, X27MotorsAbstractControllerSettings controllerSettings, X27MotorsControllerPlugin.X27MotorsPlugin plugin);

        /// <summary>
        /// Save returns a bool, and the interface has no Unload member.
        /// </summary>
        bool Save(X27MotorsAbstractControllerSettings abstractControllersettings);
    }
}
