/*
 * Serializable settings classes describe a GI160 gear indicator: global brightness, per-LED shift
 * array entries with their conditions, the gear digit's main and secondary colours, wizard inputs
 * for shift and pit-stop lights, and two-part comparison conditions. Most classes only store
 * values, with no checks or constructors, so every reference member starts null and numbers start
 * at zero until assigned. GI160Settings is the root. Its constructor creates a GI160Evaluator
 * bound to that same instance, and GetEvaluator hands that evaluator out. LedColorGI adds a fixed
 * four-colour palette, value equality and a nearest-colour mapping from any RGB triple.
 */
using BririRo.Plugins.GearIndicators;
using System;
using System.Collections.Generic;

namespace BririRo.ConfigurationSettings.GearIndicators
{
    /// <summary>
    /// Serializable classes have their private fields serialized rather than their properties, so
    /// renaming a field changes the stored form for field-based serializers.
    /// </summary>
    [Serializable]
    public class ConditionGI
    {
        /// <summary>
        /// A first comparison (data item, criteria, value, unit) and a second one are stored side
        /// by side with an operator between them; nothing here checks that the second half is
        /// filled in.
        /// </summary>
        private DataItemGI dataItem;
        /// <summary>
        /// Doubles default to 0 and enums to their zero value, so an unset condition still holds
        /// concrete values.
        /// </summary>
        private double criteriaValue1;
		private CriteriaGI criteria1;
		private string unit;
        private LogicOperatorGI logicOperator;
        private DataItemGI dataItem2;
        private double criteriaValue2;
        private CriteriaGI criteria2;
        private string unit2;

        public DataItemGI DataItem { get => dataItem; set => dataItem = value; }
        public double CriteriaValue1 { get => criteriaValue1; set => criteriaValue1 = value; }
        public CriteriaGI Criteria1 { get => criteria1; set => criteria1 = value; }
        public string Unit { get => unit; set => unit = value; }
        public LogicOperatorGI LogicOperator { get => logicOperator; set => logicOperator = value; }
        public DataItemGI DataItem2 { get => dataItem2; set => dataItem2 = value; }
        public double CriteriaValue2 { get => criteriaValue2; set => criteriaValue2 = value; }
        public CriteriaGI Criteria2 { get => criteria2; set => criteria2 = value; }
        public string Unit2 { get => unit2; set => unit2 = value; }
    }

    [Serializable]
	public class GearIndicatorSettingSettings
	{
        /// <summary>
        /// There is no constructor, so both colours stay null until assigned.
        /// </summary>
        private GearIndicatorColor mainColor;
        private GearIndicatorColor secondaryColor;
        private bool useSecondaryColorRPM;
		/// <summary>
		/// Plain ints with no range check; a percent or gear limit outside the sensible range is
		/// stored unchanged.
		/// </summary>
		private int secondaryColorRpm;
		private bool useSecondaryColorRpmPerc;
		private bool useSecondaryColorWhenShiftLightsBlink;
		private int secondaryColorRpmPerc;
		private bool alsoBlink;
		private bool dontUseSecondaryColorOrBlinkWhenGearAbove;
		private int valueDontUseSecondaryColorOrBlinkWhenGearAbove;

		public GearIndicatorColor MainColor { get => mainColor; set => mainColor = value; }
		public GearIndicatorColor SecondaryColor { get => secondaryColor; set => secondaryColor = value; }
		public bool UseSecondaryColorRPM { get => useSecondaryColorRPM; set => useSecondaryColorRPM = value; }
		public int SecondaryColorRpm { get => secondaryColorRpm; set => secondaryColorRpm = value; }
		public bool UseSecondaryColorRpmPerc { get => useSecondaryColorRpmPerc; set => useSecondaryColorRpmPerc = value; }
		public bool UseSecondaryColorWhenShiftLightsBlink { get => useSecondaryColorWhenShiftLightsBlink; set => useSecondaryColorWhenShiftLightsBlink = value; }
		public int SecondaryColorRpmPerc { get => secondaryColorRpmPerc; set => secondaryColorRpmPerc = value; }
		public bool AlsoBlink { get => alsoBlink; set => alsoBlink = value; }
		public bool DontUseSecondaryColorOrBlinkWhenGearAbove { get => dontUseSecondaryColorOrBlinkWhenGearAbove; set => dontUseSecondaryColorOrBlinkWhenGearAbove = value; }
		public int ValueDontUseSecondaryColorOrBlinkWhenGearAbove { get => valueDontUseSecondaryColorOrBlinkWhenGearAbove; set => valueDontUseSecondaryColorOrBlinkWhenGearAbove = value; }
    }
    /// <summary>
    /// Unlike LedColorGI, this class does not override Equals, so == compares references, not
    /// channels.
    /// </summary>
    [Serializable]
	public class GearIndicatorColor
	{
        private byte red;
        private byte green;
        private byte blue;
        public byte Red { get => red; set => red = value; }
        public byte Green { get => green; set => green = value; }
        public byte Blue { get => blue; set => blue = value; }
    }
    [Serializable]
    public class GI160Settings : AbstractGearIndicatorsControllerSettings
    {
        /// <summary>
        /// Marked NonSerialized so serializers honouring the attribute skip it; the evaluator is
        /// created by the constructor rather than stored.
        /// </summary>
        [NonSerialized]
        private readonly AbstractEvaluator evaluator;
        /// <summary>
        /// A byte caps brightness at 0–255 by type alone.
        /// </summary>
        private byte globalBrightness;
        /// <summary>
        /// Null until assigned; the array length is whatever the caller supplies.
        /// </summary>
        private GILedSettings[] shiftArrayLedSettings;
        private SpeedLimiterAlternatePatternSettingsGI speedLimiterAlternatePatternSettings;
        private GearIndicatorSettingSettings gearIndicator;
        private WizardSettingsGI160 wizardSettings;

        public byte GlobalBrightness { get => globalBrightness; set => globalBrightness = value; }
        public GILedSettings[] ShiftArrayLedSettings { get => shiftArrayLedSettings; set => shiftArrayLedSettings = value; }
        public SpeedLimiterAlternatePatternSettingsGI SpeedLimiterAlternatePatternSettings { get => speedLimiterAlternatePatternSettings; set => speedLimiterAlternatePatternSettings = value; }
        public GearIndicatorSettingSettings GearIndicator { get => gearIndicator; set => gearIndicator = value; }
        public WizardSettingsGI160 WizardSettings { get => wizardSettings; set => wizardSettings = value; }

        /// <summary>
        /// The evaluator receives this instance while all fields are still defaults, so settings
        /// assigned afterwards land on the object it already holds.
        /// </summary>
        public GI160Settings()
        {
            evaluator = new Plugins.GearIndicators.GI160.GI160Evaluator(this);
        }

        /// <summary>
        /// Returns the single evaluator made in the constructor, the same object on every call.
        /// </summary>
        internal override AbstractEvaluator GetEvaluator() => evaluator;
    }
    [Serializable]
    public class WizardSettingsGI160
    {
        private bool shiftLightsSymmetric;
        private int shiftLightsRpmFrom;
        private int shiftLightsRpmTo;
        /// <summary>
        /// Both colour and pit-stop arrays start null; nothing ties their lengths to the LED count.
        /// </summary>
        private LedColorGI[] shiftLightsColor;
        private string shiftLightsRpmUnit;
        private bool shiftPointON;
        private int shiftPointRPM;
        private string shiftPointRpmUnit;
        private PitStopLightsColors shiftPointLedsColor;
        private bool disablePitStopLights;
        private bool configurePitStopLightsIndividually;
        private bool alternatedPitStopLights;
        private PitStopLightsColors[] pitStopLightsStates;
        public bool ShiftLightsSymmetric { get => shiftLightsSymmetric; set => shiftLightsSymmetric = value; }
        public int ShiftLightsRpmFrom { get => shiftLightsRpmFrom; set => shiftLightsRpmFrom = value; }
        public int ShiftLightsRpmTo { get => shiftLightsRpmTo; set => shiftLightsRpmTo = value; }
        public LedColorGI[] ShiftLightsColor { get => shiftLightsColor; set => shiftLightsColor = value; }
        public string ShiftLightsRpmUnit { get => shiftLightsRpmUnit; set => shiftLightsRpmUnit = value; }
        public bool ShiftPointON { get => shiftPointON; set => shiftPointON = value; }
        public int ShiftPointRPM { get => shiftPointRPM; set => shiftPointRPM = value; }
        public string ShiftPointRpmUnit { get => shiftPointRpmUnit; set => shiftPointRpmUnit = value; }
        public PitStopLightsColors ShiftPointLedsColor { get => shiftPointLedsColor; set => shiftPointLedsColor = value; }
        public bool DisablePitStopLights { get => disablePitStopLights; set => disablePitStopLights = value; }
        public bool ConfigurePitStopLightsIndividually { get => configurePitStopLightsIndividually; set => configurePitStopLightsIndividually = value; }
        public bool AlternatedPitStopLights { get => alternatedPitStopLights; set => alternatedPitStopLights = value; }
        public PitStopLightsColors[] PitStopLightsStates { get => pitStopLightsStates; set => pitStopLightsStates = value; }
    }

    [Serializable]
	public class PitStopLightsColors
	{
        private LedColorGI color;
        private bool blinking;
		public LedColorGI Color { get => color; set => color = value; }
        public bool Blinking { get => blinking; set => blinking = value; }
    }
    [Serializable]
    public class LedColorGI
    {
        /// <summary>
        /// The colours a GI160 LED can show; the evaluator and the serializer compare with them.
        /// </summary>
        internal static readonly LedColorGI OFF = new LedColorGI();
        /// <summary>
        /// Each palette entry sets one channel to 255 and leaves the others at 0; OFF keeps all
        /// three at 0.
        /// </summary>
        internal static readonly LedColorGI RED = new LedColorGI { Red = 255 };
        internal static readonly LedColorGI GREEN = new LedColorGI { Green = 255 };
        internal static readonly LedColorGI BLUE = new LedColorGI { Blue = 255 };

        private byte red;
        private byte green;
        private byte blue;

        public byte Red { get => red; set => red = value; }
        public byte Green { get => green; set => green = value; }
        public byte Blue { get => blue; set => blue = value; }

        /// <summary>
        /// The LED colour nearest to an RGB colour: off when black, else its strongest channel
        /// (red before green before blue).
        /// </summary>
        internal static LedColorGI Nearest(byte red, byte green, byte blue)
        {
            // All-zero input is the only case mapped to OFF; any non-zero channel yields a colour.
            if (red == 0 && green == 0 && blue == 0)
                return OFF;
            // Ties favour red: Nearest(200, 200, 10) passes both >= tests and returns RED.
            if (red >= green && red >= blue)
                return RED;
            // Reached only when red loses to green or to blue; a green–blue tie picks green, e.g.
            // Nearest(0, 90, 90) gives GREEN, while (0, 0, 1) gives BLUE.
            return green >= blue ? GREEN : BLUE;
        }

        /// <summary>
        /// Equality compares the three channel values, so a separately built colour with Red 255
        /// equals RED; a null or non-LedColorGI argument gives false.
        /// </summary>
        public override bool Equals(object obj) => obj is LedColorGI other && other.red == red && other.green == green && other.blue == blue;

        /// <summary>
        /// Packs the channels into 24 bits, e.g. (255, 0, 0) gives 0xFF0000 = 16711680, so colours
        /// that are Equals always hash alike and distinct colours never collide.
        /// </summary>
        public override int GetHashCode() => (red << 16) | (green << 8) | blue;

        /// <summary>
        /// Calls the static object.Equals, which returns true for two nulls, false when only one is
        /// null, and otherwise uses the override above, avoiding recursion into this operator.
        /// </summary>
        public static bool operator ==(LedColorGI left, LedColorGI right) => Equals(left, right);

        public static bool operator !=(LedColorGI left, LedColorGI right) => !Equals(left, right);
    }

    [Serializable]
    public class GILedSettings
    {
        /// <summary>
        /// Indexes are bytes, limiting each to 0–255; IsShiftLight is a separate flag, not derived
        /// from which index is set.
        /// </summary>
        private byte ledIndex;
        private byte shiftLightIndex;
        private byte functionalLightIndex;
        private bool isShiftLight;
        private List<GILedConditionSettings> conditions;
        public byte LedIndex { get => ledIndex; set => ledIndex = value; }
        public byte ShiftLightIndex { get => shiftLightIndex; set => shiftLightIndex = value; }
        public byte FunctionalLightIndex { get => functionalLightIndex; set => functionalLightIndex = value; }
        public bool IsShiftLight { get => isShiftLight; set => isShiftLight = value; }

        /// <summary>
        /// Null until assigned; an entry with no conditions list is stored as-is.
        /// </summary>
        public List<GILedConditionSettings> Conditions { get => conditions; set => conditions = value; }
    }
}
