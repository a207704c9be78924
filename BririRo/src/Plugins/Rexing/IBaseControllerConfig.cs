/*
 * A configuration page's contract: it is filled from a device, its settings and the plugin, saves
 * into settings, then unloads.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.Rexing;

namespace BririRo.Plugins.Rexing
{
    internal interface IBaseControllerConfig
    {
        void Initialize(SpecifiedDevice device, AbstractRexingControllerSettings cs, RexingPlugin plugin);

        void Save(AbstractRexingControllerSettings abstractControllerSettings);

        void Unload();
    }
}
