/*
 * Per-item telemetry settings: enable flag, scaling factors, slot byte and optional extras.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class XSimDataItemSettings
    {
        public string Description { get; set; }
        public bool InUse { get; set; } = true;
        public bool DivideOrMultiply { get; set; } = true;
        public double MultiplyFactor { get; set; }
        public double AddFactor { get; set; }
        public byte SlotNumber { get; set; }
        /// <summary>
        /// Typed as the base class, so a GearPositionExtraSettings instance can be serialized here.
        /// </summary>
        public BaseExtraSettings ExtraSettings { get; set; }
    }
}
