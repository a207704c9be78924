/*
 * Serializable base for Rexing controller settings, holding the product id and serial number plus
 * a factory for a new wheel's default settings. XmlInclude lets XmlSerializer write and read
 * RexingWheelSettings through this base type. Each subclass supplies, through GetEvaluator, the
 * object that turns its settings into LED bytes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BririRo.Plugins.RexingWheels;

namespace BririRo.ConfigurationSettings.Rexing
{
    [System.Serializable,
     XmlInclude(typeof(RexingWheelSettings))]
    public abstract class AbstractRexingControllerSettings
    {
        private int productId;
        private string serialNumber;

        public int ProductId
        {
            get { return productId; }
            set { productId = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        internal abstract AbstractEvaluator GetEvaluator();

        /// <summary>
        /// The Rexing wheel (RexingPlugin.PRODUCT_ID, 0xF43B) is the one controller; any other id gives null.
        /// Its LEDs start without conditions, so dark.
        /// </summary>
        public static AbstractRexingControllerSettings CreateInstance(int productId)
        {
            if (productId != 0xF43B)
            {
                return null;
            }
            // Adds one single-colour entry per LED counted by RexingWheel.RgbStripLedCount, and
            // one RGB entry per shift light and per function LED, each numbered from 1. The
            // evaluator finds entries by these numbers. The RGB entries keep LedIndex at 0, and
            // EvaluateRgbLeds counts shift lights by a nonzero ShiftLightIndex.
            return new RexingWheelSettings
            {
                ProductId = productId,
                SingleColorLedsBrightness = 50,
                SingleColorLedSettings = Enumerable.Range(1, RexingWheel.RgbStripLedCount)
                    .Select(index => new RexingLedSettings { LedIndex = (byte)index, Conditions = new List<RexingLedConditionSettings>() }).ToArray(),
                ShiftArrayLedSettings = Enumerable.Range(1, RexingWheel.ShiftLightCount)
                    .Select(index => new RexingRgbLedSettings { ShiftLightIndex = (byte)index, IsShiftLight = true, Conditions = new List<RexingLedConditionSettings>() }).ToArray(),
                FunctionLedSettings = Enumerable.Range(1, RexingWheel.FunctionLedCount)
                    .Select(index => new RexingRgbLedSettings { FunctionalLightIndex = (byte)index, Conditions = new List<RexingLedConditionSettings>() }).ToArray(),
                SpeedLimiterAlternatePatternSettings = new SpeedLimiterAlternatePatternSettingsRexing(),
                WizardSettings = new WizardSettingsRexing()
            };
        }
    }
}
