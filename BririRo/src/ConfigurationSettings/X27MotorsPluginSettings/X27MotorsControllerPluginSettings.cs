/*
 * Serializable plugin-level X27 settings: an enable flag and a list of controller settings, with a
 * factory for a default set.
 */
using System;
using System.Collections.Generic;


namespace BririRo.ConfigurationSettings.X27MotorsPluginSettings
{
    [Serializable]
    public class X27MotorsControllerPluginSettings
    {
        public X27MotorsControllerPluginSettings()
        {
        }

        public bool Enabled { get; set; } = true;
        /// <summary>
        /// This has no initializer, so it is null on a plain new instance.
        /// </summary>
        public List<X27MotorsControllerSettings> Controllers { get; set; }

        internal static X27MotorsControllerPluginSettings CreateDefault()
        {
            X27MotorsControllerPluginSettings pluginSettings = new X27MotorsControllerPluginSettings();

            pluginSettings.Controllers = new List<X27MotorsControllerSettings>();
            
            // Adds four controllers with fixed serial numbers, each with product id 100. Their
            // four MotorSettings properties remain null, and MaxSpeed stays 0.
            pluginSettings.Controllers.Add(CreateControllerSettings("XXX001", 100));
            pluginSettings.Controllers.Add(CreateControllerSettings("XXX002", 100));
            pluginSettings.Controllers.Add(CreateControllerSettings("XXX003", 100));
            pluginSettings.Controllers.Add(CreateControllerSettings("XXX004", 100));

            return pluginSettings;
        }

        internal static X27MotorsControllerSettings CreateControllerSettings(string serialNumber, int productId)
        {
            var settings = new X27MotorsControllerSettings();
            settings.SerialNumber = serialNumber;
            settings.ProductId = productId;
            return settings;
        }
    }
}
