using System;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// Any new subclass needs its own XmlInclude here, or XML serialization of it fails.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(GearPositionExtraSettings))]
    public abstract class BaseExtraSettings
    {
        // Base class - empty, but required to allow GearPositionExtraSettings
        // to be xml serialized instead
    }
}
