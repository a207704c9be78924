/*
 * Extra item settings with neutral and reverse values, XML-serializable through the base's
 * XmlInclude.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class GearPositionExtraSettings : BaseExtraSettings
    {
        public int NeutralValue { get; set; } = 41;
        public int ReverseValue { get; set; } = 1;
    }
}
