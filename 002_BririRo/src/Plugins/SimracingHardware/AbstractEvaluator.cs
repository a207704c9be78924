using BririRo.Common.Data;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware;

/// <summary>
/// Implementations fill four frames; the settings page sends only segments over USB.
/// </summary>
internal abstract class AbstractEvaluator
{
    public abstract void Evaluate(AbstractControllerSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkMedium, out byte[] blinkFast);
}
