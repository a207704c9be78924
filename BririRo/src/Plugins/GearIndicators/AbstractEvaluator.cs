using System.Collections.Generic;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicators
{
    /// <summary>
    /// Turns a controller's settings and the current data into a result, which the serializer turns into USB reports.
    /// </summary>
    internal abstract class AbstractEvaluator
    {
        public abstract AbstractDataSerializer Serializer { get; }

        public abstract AbstractEvaluatorResult ClearDisplayEvaluationResult { get; }

        public abstract AbstractEvaluatorResult Evaluate(AbstractGearIndicatorsControllerSettings displaySettings, IBririRoData data);
    }

    internal abstract class AbstractEvaluatorResult
    {
        /// <summary>
        /// How many of its values show something; 0 is a result that only clears the display.
        /// </summary>
        public abstract int Length { get; }
    }

    internal abstract class AbstractDataSerializer
    {
        public abstract IEnumerable<byte[]> SerializeForUsbTransmission(AbstractEvaluatorResult result);

        /// <summary>
        /// Sends the controller's configuration to its device; a controller with none has nothing to send.
        /// </summary>
        public virtual void UpdateDeviceConfigData()
        {
        }
    }
}
