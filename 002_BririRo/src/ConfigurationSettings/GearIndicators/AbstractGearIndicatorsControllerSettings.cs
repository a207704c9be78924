using System;
using System.Xml.Serialization;
using BririRo.Plugins.GearIndicators;

namespace BririRo.ConfigurationSettings.GearIndicators
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read GI160Settings through this abstract type. Any
    /// new subclass must be listed the same way, or serialization fails.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(GI160Settings))]
    public abstract class AbstractGearIndicatorsControllerSettings
    {
        private int productId;
        private string serialNumber;

        internal abstract AbstractEvaluator GetEvaluator();
        public int ProductId
        {
            get => productId;
            set => productId = value;
        }

        public string SerialNumber 
        {
            get => serialNumber;
            set => serialNumber = value;
        }

        /// <summary>
        /// The GI160 (GearIndicatorsPlugin.GEARUP_PRODUCT_ID, 0xDECA) is the one gear indicator; any other id gives null.
        /// </summary>
        public static AbstractGearIndicatorsControllerSettings CreateInstance(int productId)
        {
            return productId == 0xDECA ? new GI160Settings { ProductId = productId } : null;
        }

        protected AbstractGearIndicatorsControllerSettings() { }
    }

}
