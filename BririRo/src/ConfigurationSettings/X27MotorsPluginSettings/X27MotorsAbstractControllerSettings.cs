/*
 * Abstract base for controller settings. XmlInclude lets XmlSerializer write and read the derived
 * X27MotorsControllerSettings where the base type is declared.
 */
using System;
using System.Xml.Serialization;

using BririRo.Plugins.X27MotorsControllerPlugin;


namespace BririRo.ConfigurationSettings.X27MotorsPluginSettings
{
    [Serializable]
    [XmlInclude(typeof(X27MotorsControllerSettings))]
    public abstract class X27MotorsAbstractControllerSettings
    {
        abstract internal AbstractEvaluator GetEvaluator();

        public int ProductId { get; set; }
        public string SerialNumber { get; set; } = string.Empty;
    }
}
