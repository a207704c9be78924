/*
 * Holds the DDU plugin's persisted state, which is an on/off flag and the list of per-device
 * controller settings. CreateDefault gives a disabled plugin with an empty list. CreateController
 * builds the entry for one detected device from its product id and serial number.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml.Serialization;

using BririRo.ConfigurationSettings.DDU;

namespace BririRo.ConfigurationSettings
{
    [Serializable()]
    public class DDUPluginSettings
    {
        private bool enabled;
        private List<AbstractDduControllerSettings> controllers;

        public DDUPluginSettings()
        {

        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Alias of Enabled that is left out of JSON output, so only Enabled is written and read
        /// there.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool PluginIsEnabled
        {
            get => Enabled;
            set => Enabled = value;
        }

        public List<AbstractDduControllerSettings> Controllers
        {
            get
            {
                return controllers;
            }
            set
            {
                controllers = value;
            }
        }

        internal static DDUPluginSettings CreateDefault()
        {
            DDUPluginSettings settings = new DDUPluginSettings
            {
                Enabled = false,
                Controllers = new List<AbstractDduControllerSettings>()
            };

            return settings;
        }

        /// <summary>
        /// Builds controller settings for a detected device through AbstractDduControllerSettings.CreateInstance.
        /// </summary>
        internal static AbstractDduControllerSettings CreateController(string serialNumber, int productId)
        {
            // CreateInstance picks the concrete settings type from the product id, and the id and
            // serial are then stored on the result.
            AbstractDduControllerSettings controller = AbstractDduControllerSettings.CreateInstance(productId);
            controller.ProductId = productId;
            controller.SerialNumber = serialNumber;
            return controller;
        }
    }
}
