/*
 * Sets out the settings of the PSE display units and the contract for turning them into LED data.
 * Each controller settings subclass supplies its own evaluator through GetEvaluator, and Evaluate
 * fills an LED byte array from those settings and the live IBririRoData. CreateInstance maps a USB
 * product id to a subclass, then CreateLeds fills it in: full brightness, one LED entry per shift
 * light and per function light, each with an empty condition list, and a red/blue speed limiter
 * pattern. Clone makes a deep copy through XML and needs every subclass listed in the XmlInclude
 * attributes. ConditionPSE and DduLedSettings hold the per-LED rules.
 */
using BririRo.Common.Data;
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
    /// <summary>
    /// Base for the code that computes a display's LED bytes; each settings subclass returns its
    /// own evaluator from GetEvaluator.
    /// </summary>
    abstract internal class AbstractEvaluator
    {

        /// <summary>
        /// The global brightness is the configuration page's 1 to 10: 10 (or more) keeps the colour,
        /// 5 halves it, 0 turns it off.
        /// </summary>
        public static byte AdjustBrightness(byte color, byte globalBrightness)
        {
            // The multiply runs first, in int arithmetic. So 255 at brightness 5 gives 1275 / 10 =
            // 127 (truncated), and the top case 255 * 10 / 10 = 255 still fits in a byte.
            return (byte)(color * Math.Min((int)globalBrightness, 10) / 10);
        }

        /// <summary>
        /// ledsData is an out parameter, so every implementation must assign it on every path, even
        /// when no LED is lit.
        /// </summary>
        public abstract void Evaluate(AbstractPseControllerSettings displaySettings, IBririRoData data, out byte[] ledsData);
    }
    /// <summary>
    /// The XmlInclude list lets the XmlSerializer that Clone builds on this abstract type write and
    /// read each concrete subclass. Each new subclass needs its own entry here, or Clone fails on
    /// it.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(GpxSettings))]
    [System.Xml.Serialization.XmlInclude(typeof(DduRSettings))]
    [System.Xml.Serialization.XmlInclude(typeof(DduSettings))]
    [System.Xml.Serialization.XmlInclude(typeof(DduMaxSettings))]
    public abstract class AbstractPseControllerSettings
    {
        private int productId;
        private string serialNumber;

        internal abstract AbstractEvaluator GetEvaluator();

        /// <summary>
        /// The product ids are PrecisionSimEngineeringPlugin's: DDU 19380/19381, DDU MAX 44234, DDU R 40431,
        /// GPX 61898. LMX has no settings class of its own: the plugin names it a DDU ("DDU LMX"), so
        /// 61899/12975 get the DDU's. Any other id gives null.
        /// </summary>
        public static AbstractPseControllerSettings CreateInstance(int productId)
        {
            switch (productId)
            {
                case 19380:
                case 19381:
                case 61899:
                case 12975:
                    // The id passed in is the one stored, so an LMX keeps its own product id while
                    // using the DDU layout of 10 shift lights.
                    return CreateLeds(new DduSettings { ProductId = productId, WizardSettings = new WizardSettings() }, 10);
                case 44234:
                    return CreateLeds(new DduMaxSettings { ProductId = productId, WizardSettings = new WizardSettingsDduMax() }, 10);
                case 40431:
                    // With 13 shift LEDs, this unit's function LEDs take LedIndex 13 to 16.
                    return CreateLeds(new DduRSettings { ProductId = productId, WizardSettings = new WizardSettingsDduR() }, 13);
                case 61898:
                    return CreateLeds(new GpxSettings { ProductId = productId, WizardSettings = new WizardSettingsGpx() }, 10);
            }
            // Callers must check for null before using the result.
            return null;
        }

        /// <summary>
        /// The number of function LEDs (the pit-stop lights) every unit has after its shift-light
        /// array. The counts of both are chosen, as nothing in the tree states them: the wizards
        /// draw 10 shift lights on a DDU, 13 on a DDU R, and 4 pit-stop lights.
        /// </summary>
        internal const int FUNCTION_LEDS = 4;

        /// <summary>
        /// Full brightness, no conditions (every LED dark) and the speed limiter pattern alternating
        /// red and blue at normal speed.
        /// </summary>
        private static AbstractPseControllerSettings CreateLeds(AbstractPseControllerSettings settings, int shiftLeds)
        {
            settings.GlobalBrightness = 10;
            settings.DduShiftArrayLedSettings = new DduLedSettings[shiftLeds];
            for (int index = 0; index < shiftLeds; index++)
            {
                // LedIndex equals ShiftLightIndex because the shift array starts at LED 0. Each
                // entry gets its own empty list, so conditions added to one LED do not appear on
                // another.
                settings.DduShiftArrayLedSettings[index] = new DduLedSettings { LedIndex = (byte)index, ShiftLightIndex = (byte)index, IsShiftLight = true, Conditions = new System.Collections.Generic.List<DduLedConditionSettings>() };
            }
            settings.DduFunctionLedSettings = new DduLedSettings[FUNCTION_LEDS];
            for (int index = 0; index < FUNCTION_LEDS; index++)
            {
                // Function LEDs follow the shift array: with 10 shift LEDs, function light 0 is
                // LED 10 and light 3 is LED 13. IsShiftLight stays false and ShiftLightIndex stays
                // 0.
                settings.DduFunctionLedSettings[index] = new DduLedSettings { LedIndex = (byte)(shiftLeds + index), FunctionalLightIndex = (byte)index, Conditions = new System.Collections.Generic.List<DduLedConditionSettings>() };
            }
            settings.SpeedLimiterAlternatePatternSettings = new SpeedLimiterAlternatePatternSettings { AlternatingSpeed = BlinkingPSE.Normal, Red1 = 255, Blue2 = 255 };
            return settings;
        }

        /// <summary>
        /// A byte, as the configuration page's trackbar (1 to 10) sets it.
        /// </summary>
        public byte GlobalBrightness { get; set; }

        public DduLedSettings[] DduShiftArrayLedSettings { get; set; }

        public DduLedSettings[] DduFunctionLedSettings { get; set; }

        public SpeedLimiterAlternatePatternSettings SpeedLimiterAlternatePatternSettings { get; set; }

        /// <summary>
        /// A deep copy, made by writing and reading the settings as XML.
        /// </summary>
        public AbstractPseControllerSettings Clone()
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(AbstractPseControllerSettings));
            using (var stream = new System.IO.MemoryStream())
            {
                // Only public read/write properties are written, so state held only in fields or
                // in non-public members is not copied.
                serializer.Serialize(stream, this);
                // Rewinds the stream, which the write left at its end; without this, Deserialize
                // finds no data and throws.
                stream.Position = 0;
                return (AbstractPseControllerSettings)serializer.Deserialize(stream);
            }
        }

        public int ProductId
        {
            get
            {
                return this.productId;
            }
            set
            {
                productId = value;
            }
        }
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }
    }

    /// <summary>
    /// Up to two comparisons, each made of a data item, a criterion, a value and a unit, joined by
    /// LogicOperator. The class only stores them and does not evaluate them.
    /// </summary>
    [System.Serializable]
    public class ConditionPSE
    {
        private DataItemPSE dataItem;
        /// <summary>
        /// The field shares its name with the implicit setter parameter. CriteriaValue1's setter
        /// needs this.value to reach the field, while its getter, which has no parameter, reads the
        /// field through the bare name.
        /// </summary>
        private double value;
        private CriteriaPSE criteria1;
        private string unit;
        private LogicOperatorPSE logicOperator;
        private DataItemPSE dataItem2;
        private double value2;
        private CriteriaPSE criteria2;
        private string unit2;

        public ConditionPSE()
        { }
        public DataItemPSE DataItem
        {
            get
            {
                return dataItem;
            }
            set
            {
                this.dataItem = value;
            }
        }
        public double CriteriaValue1
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        public CriteriaPSE Criteria1
        {
            get
            {
                return criteria1;
            }
            set
            {
                this.criteria1 = value;
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                this.unit = value;
            }
        }
        public LogicOperatorPSE LogicOperator
        {
            get
            {
                return logicOperator;
            }
            set
            {
                this.logicOperator = value;
            }
        }

        public DataItemPSE DataItem2
        {
            get
            {
                return dataItem2;
            }
            set
            {
                this.dataItem2 = value;
            }
        }
        public double CriteriaValue2
        {
            get
            {
                return value2;
            }
            set
            {
                this.value2 = value;
            }
        }
        public CriteriaPSE Criteria2
        {
            get
            {
                return criteria2;
            }
            set
            {
                this.criteria2 = value;
            }
        }

        public string Unit2
        {
            get
            {
                return unit2;
            }
            set
            {
                this.unit2 = value;
            }
        }
    }

    /// <summary>
    /// One LED's position and rules. LedIndex is its position across the whole unit. IsShiftLight
    /// decides whether ShiftLightIndex or FunctionalLightIndex applies, giving its position within
    /// its own array, as CreateLeds fills them.
    /// </summary>
    [System.Serializable]
    public class DduLedSettings
    {
        private byte ledIndex;
        private byte shiftLightIndex;
        private byte functionalLightIndex;
        private bool isShiftLight;
        /// <summary>
        /// Null after the bare constructor; CreateLeds sets an empty list on every LED it creates.
        /// </summary>
        private System.Collections.Generic.List<DduLedConditionSettings> conditions;

        public DduLedSettings()
        { }
        public byte LedIndex
        {
            get
            {
                return this.ledIndex;
            }
            set
            {
                this.ledIndex = value;
            }
        }

        public byte ShiftLightIndex
        {
            get
            {
                return this.shiftLightIndex;
            }
            set
            {
                this.shiftLightIndex = value;
            }
        }

        public byte FunctionalLightIndex
        {
            get
            {
                return this.functionalLightIndex;
            }
            set
            {
                this.functionalLightIndex = value;
            }
        }

        public bool IsShiftLight
        {
            get
            {
                return this.isShiftLight;
            }
            set
            {
                this.isShiftLight = value;
            }
        }
        public System.Collections.Generic.List<DduLedConditionSettings> Conditions
        {
            get
            {
                return this.conditions;
            }
            set
            {
                this.conditions = value;
            }
        }
    }
}
