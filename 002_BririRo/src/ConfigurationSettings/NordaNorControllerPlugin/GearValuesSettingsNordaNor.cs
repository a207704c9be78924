using System.Windows;
using System.Windows.Controls;
using System;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    /// <summary>
    /// NONE is the default, being the first member.
    /// </summary>
    public enum LogicOperator
    {
        NONE,
        AND,
        OR
    }

    [Serializable()]
    public class TruckGearSettings
    {
        public int Gear { get; set; }
        public string TruckGear { get; set; }
    }
}
