/*
 * Holds a serializable on/off flag and a list of per-controller settings for a plugin.
 * CreateDefault gives an instance whose Controllers list is still null. CreateController picks the
 * concrete settings type from the product id and then stamps the serial number onto it.
 */
using BririRo.ConfigurationSettings.Rexing;
using System.Collections.Generic;
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class RexingPluginSettings
    {
        bool enabled;
        List<AbstractRexingControllerSettings> controllers;

        public RexingPluginSettings()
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

        public List<AbstractRexingControllerSettings> Controllers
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

        /// <summary>
        /// Controllers is left null here, so a caller must assign a list before adding controllers.
        /// </summary>
        internal static RexingPluginSettings CreateDefault()
        {
            return new RexingPluginSettings();
        }

        internal static AbstractRexingControllerSettings CreateController(string serialNumber, int productId)
        {
            AbstractRexingControllerSettings controller = AbstractRexingControllerSettings.CreateInstance(productId);
            // When CreateInstance yields null for the product id, that null is returned as is and
            // no serial number is set.
            if (controller != null)
                controller.SerialNumber = serialNumber;
            return controller;
        }
    }
}
