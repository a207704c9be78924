/*
 * Defines unit label strings and the serializable settings for a plugin: an enabled flag plus a
 * list of SpidControllerSetting entries. CreateDefault starts with an empty, non-null controller
 * list. CreateDefaultController builds an entry only for product ids 516 and 519 and returns null
 * for any other id, so callers must handle null before adding the result to Controllers.
 */
using System;
using System.Collections.Generic;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// These are const strings, so their values are compiled into any code that uses them.
    /// </summary>
    public static class UnitsSpid
    {
        public const string None = "";
        public const string Perc = "%";
        public const string Kmh = "Km/h";
        public const string Mph = "Mph";
        public const string Litres = "Litres";
        public const string Gallons = "Gallons";
        public const string DegreeC = "°C";
        public const string DegreeF = "°F";
        public const string Rpm = "Rpm";
        public const string Rpm10 = "Rpm/10";
        public const string Bar = "Bar";
    }

    [Serializable]
    public class SpidPluginSettings
    {
        bool enabled;
        List<SpidControllerSetting> controllers;

        public SpidPluginSettings()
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

        public List<SpidControllerSetting> Controllers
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

        internal static SpidPluginSettings CreateDefault()
        {
            // The list is created up front so that Controllers.Add works on a fresh default
            // without a null check.
            return new SpidPluginSettings { Controllers = new List<SpidControllerSetting>() };
        }

        /// <summary>
        /// SPIDPlugin.PRODUCT_ID_OLD (516) and PRODUCT_ID_NEW (519) get a controller that matches the given id or
        /// serial number; any other id gives null.
        /// </summary>
        internal static SpidControllerSetting CreateDefaultController(int ProductId, string idOrSerialNumber)
        {
            switch(ProductId)
            {
                case 516:
                case 519:
                    // The one string fills both SerialNumber and ID, so a match on either one
                    // finds this entry; for example, 519 with "A1" gives ProductId 519,
                    // SerialNumber "A1" and ID "A1".
                    return new SpidControllerSetting { ProductId = ProductId, SerialNumber = idOrSerialNumber, ID = idOrSerialNumber };
                // Any other id, such as 517, gives no controller.
                default:
                    return null;
            }
        }
    }
}
