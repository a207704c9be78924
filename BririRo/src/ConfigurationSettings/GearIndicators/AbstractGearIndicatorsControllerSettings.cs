/*
 * Base of the gear indicator settings, with a factory that builds the default GI160 configuration
 * from a product id. XmlInclude lets XmlSerializer write and read GI160Settings objects held
 * through this abstract type. Each subclass supplies its evaluator through GetEvaluator. The
 * Evaluator property calls GetEvaluator on every read and caches nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BririRo.Plugins.GearIndicators;

namespace BririRo.ConfigurationSettings.GearIndicators
{
    [Serializable]
    [XmlInclude(typeof(GI160Settings))]
    public abstract class AbstractGearIndicatorsControllerSettings
    {
        private int productId;
        private string serialNumber;

        internal abstract AbstractEvaluator GetEvaluator();

        internal AbstractEvaluator Evaluator => GetEvaluator();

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
        /// Its six shift lights start with no conditions and its gear digit red.
        /// </summary>
        public static AbstractGearIndicatorsControllerSettings CreateInstance(int productId)
        {
            if (productId != GearIndicatorsPlugin.GEARUP_PRODUCT_ID)
                return null;
            var shiftLights = new GILedSettings[6];
            for (byte index = 0; index < shiftLights.Length; index++)
            {
                // LED index and shift light index both equal the array position, so light 0 drives
                // LED 0 and light 5 drives LED 5.
                shiftLights[index] = new GILedSettings { LedIndex = index, ShiftLightIndex = index, IsShiftLight = true, Conditions = new List<GILedConditionSettings>() };
            }
            return new GI160Settings
            {
                ProductId = productId,
                ShiftArrayLedSettings = shiftLights,
                GearIndicator = new GearIndicatorSettingSettings { MainColor = new GearIndicatorColor { Red = 255 }, SecondaryColor = new GearIndicatorColor { Red = 255 } },
                SpeedLimiterAlternatePatternSettings = new SpeedLimiterAlternatePatternSettingsGI(),
                WizardSettings = new WizardSettingsGI160 { PitStopLightsStates = new PitStopLightsColors[0] }
            };
        }

        protected AbstractGearIndicatorsControllerSettings() { }
    }

}
