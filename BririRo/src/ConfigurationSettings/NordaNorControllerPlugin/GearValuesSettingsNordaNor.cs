/*
 * Serializable record pairing an integer gear with a string truck gear value.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable()]
    public class TruckGearSettings
    {
        public int Gear { get; set; }
        public string TruckGear { get; set; }
    }
}
