/*
 * Holds the persisted configuration for three related controller models: a button-identity class
 * per model, and settings classes for two of them that derive from AbstractControllerSettings.
 * Each settings class builds its own evaluator in its constructor, hands it the new settings
 * object, and returns that same evaluator from GetEvaluator. Display contents, LED arrays,
 * navigation buttons and flags are public read/write properties, which XmlSerializer writes out.
 * The hardware layout counts and the polling interval carry XmlIgnore, so they stay out of that
 * XML and must be set in memory each run. The button classes match a press by comparing both a
 * serial number and a button number.
 */
using BririRo.ConfigurationSettings.SimracingHardware;
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// Marked Serializable so binary formatters can persist it; XmlSerializer instead uses the
    /// public SerialNumber and ButtonNumber properties and the implicit parameterless constructor.
    /// </summary>
    [Serializable]
    public class ProRace2Buttons
    {
        /// <summary>
        /// Defaults to 0 until set, so a fresh instance identifies serial 0 and button 0 rather
        /// than "no button".
        /// </summary>
        private int serialNumber;
        /// <summary>
        /// Together with serialNumber this forms the pair that Match compares; neither value is
        /// range-checked.
        /// </summary>
        private int buttonNumber;

        public int SerialNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return serialNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { serialNumber = value; }
        }

        public int ButtonNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return buttonNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { buttonNumber = value; }
        }

        /// <summary>
        /// Lets settings code test whether an incoming press is the button stored here, without
        /// exposing the comparison to other assemblies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Match(int serialNumber, int buttonNumber)
        {
            // Both parts must be equal; with serial 1200 and button 7 stored, Match(1200, 7) is
            // true, while Match(1200, 8) and Match(1201, 7) are both false.
            return this.serialNumber == serialNumber && this.buttonNumber == buttonNumber;
        }
    }

    /// <summary>
    /// Settings for the model with two rows each of rotary encoders, toggle switches and rotary
    /// switches; the base class sees it through the ShiftLightSettings override and GetEvaluator.
    /// </summary>
    [Serializable]
    public class ProRace2Settings : AbstractControllerSettings
    {
        /// <summary>
        /// Excluded from binary serialization and, as a private field, from XML too; readonly, so
        /// the instance built in the constructor is the only one this object ever holds.
        /// </summary>
        [NonSerialized] readonly Plugins.SimracingHardware.AbstractEvaluator evaluator;

        /// <summary>
        /// Stored as a byte, so it holds 0 to 255, with no further range check in this class.
        /// </summary>
        private byte dontBlinkGear;
        /// <summary>
        /// Stored as a byte (0 to 255) with no validation here; 0 is the value until something
        /// assigns it.
        /// </summary>
        private byte brightness;
        /// <summary>
        /// Backs the sealed ShiftLightSettings override and starts as null, so readers must handle
        /// a missing array.
        /// </summary>
        private LedSettingsSRH[] shiftLightSettings;
        private LedSettingsSRH[] otherLedsSettings;
        /// <summary>
        /// Left and right display item arrays start as null; the getters return the stored array
        /// itself, so element changes by a caller alter these settings directly.
        /// </summary>
        private ProRaceDisplayedDataItem[] leftDisplayItems;
        private ProRaceDisplayedDataItem[] rightDisplayItems;
        /// <summary>
        /// The four navigation buttons start as null until assigned; each is a ProRace2Buttons, so
        /// the other models' button types cannot be stored here.
        /// </summary>
        private ProRace2Buttons leftDisplayNextButton;
        private ProRace2Buttons leftDisplayPrevButton;
        private ProRace2Buttons rightDisplayNextButton;
        private ProRace2Buttons rightDisplayPrevButton;
        /// <summary>
        /// Plain flags that default to false and are written to XML through their public
        /// properties.
        /// </summary>
        private bool showSpeedLimiterPattern;
        private bool readStateShiftLightsFromSimulator;
        private bool showDescriptionOnDataChanges;
        /// <summary>
        /// This layout field and the five below it, plus pollingInterval, are reached only through
        /// XmlIgnore properties, so a loaded configuration leaves them at 0 until code sets them.
        /// </summary>
        private byte rotaryEncodersRow1;
        private byte rotaryEncodersRow2;
        private byte toggleSwitchesRow1;
        private byte toggleSwitchesRow2;
        private byte rotarySwitchesRow1;
        private byte rotarySwitchesRow2;
        private byte pollingInterval;

        /// <summary>
        /// Runs the base constructor first, then creates the evaluator, so it exists before any
        /// caller can reach GetEvaluator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProRace2Settings() : base()
        {
            // Passes the settings object being built to the evaluator, tying each settings
            // instance to its own evaluator.
            evaluator = new Plugins.SimracingHardware.ProRace2Evaluator(this);
        }

        /// <summary>
        /// Returns the evaluator created in the constructor, so repeated calls give the same
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override Plugins.SimracingHardware.AbstractEvaluator GetEvaluator()
        {
            return evaluator;
        }

        public byte DontBlinkGear
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return dontBlinkGear; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { dontBlinkGear = value; }
        }

        public byte Brightness
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return brightness; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { brightness = value; }
        }

        /// <summary>
        /// Sealed, so classes deriving from this one cannot override it again; code holding the
        /// base type reads and writes this class's array.
        /// </summary>
        public sealed override LedSettingsSRH[] ShiftLightSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return shiftLightSettings; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { shiftLightSettings = value; }
        }

        /// <summary>
        /// Returns the stored array reference, not a copy, so element edits made by callers take
        /// effect on these settings.
        /// </summary>
        public LedSettingsSRH[] OtherLedsSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return otherLedsSettings; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { otherLedsSettings = value; }
        }

        /// <summary>
        /// Both display item lists are independent arrays; either may be null or empty, and nothing
        /// here keeps their lengths in step.
        /// </summary>
        public ProRaceDisplayedDataItem[] LeftDisplayItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return leftDisplayItems; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { leftDisplayItems = value; }
        }

        public ProRaceDisplayedDataItem[] RightDisplayItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rightDisplayItems; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rightDisplayItems = value; }
        }

        /// <summary>
        /// Replacing this property swaps the whole button object; changing SerialNumber on the
        /// returned object also changes what is stored here.
        /// </summary>
        public ProRace2Buttons LeftDisplayNextButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return leftDisplayNextButton; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { leftDisplayNextButton = value; }
        }

        public ProRace2Buttons LeftDisplayPrevButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return leftDisplayPrevButton; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { leftDisplayPrevButton = value; }
        }

        public ProRace2Buttons RightDisplayNextButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rightDisplayNextButton; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rightDisplayNextButton = value; }
        }

        public ProRace2Buttons RightDisplayPrevButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rightDisplayPrevButton; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rightDisplayPrevButton = value; }
        }

        public bool ShowSpeedLimiterPattern
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return showSpeedLimiterPattern; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { showSpeedLimiterPattern = value; }
        }

        public bool ReadStateShiftLightsFromSimulator
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return readStateShiftLightsFromSimulator; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { readStateShiftLightsFromSimulator = value; }
        }

        public bool ShowDescriptionOnDataChanges
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return showDescriptionOnDataChanges; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { showDescriptionOnDataChanges = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this out of the XML output and input, so it is never restored from a
        /// saved file and must be filled in at run time.
        /// </summary>
        [XmlIgnore]
        public byte RotaryEncodersRow1
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rotaryEncodersRow1; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rotaryEncodersRow1 = value; }
        }

        [XmlIgnore]
        public byte RotaryEncodersRow2
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rotaryEncodersRow2; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rotaryEncodersRow2 = value; }
        }

        [XmlIgnore]
        public byte ToggleSwitchesRow1
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return toggleSwitchesRow1; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { toggleSwitchesRow1 = value; }
        }

        [XmlIgnore]
        public byte ToggleSwitchesRow2
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return toggleSwitchesRow2; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { toggleSwitchesRow2 = value; }
        }

        [XmlIgnore]
        public byte RotarySwitchesRow1
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rotarySwitchesRow1; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rotarySwitchesRow1 = value; }
        }

        [XmlIgnore]
        public byte RotarySwitchesRow2
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rotarySwitchesRow2; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rotarySwitchesRow2 = value; }
        }

        /// <summary>
        /// Excluded from XML like the layout counts; as a byte its range is 0 to 255, and its unit
        /// is not set anywhere in this class.
        /// </summary>
        [XmlIgnore]
        public byte PollingInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return pollingInterval; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { pollingInterval = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetBrightness(byte[] data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetButtonConfiguration(byte[] data)
        {
        }
    }

    /// <summary>
    /// Same shape and matching rule as ProRace2Buttons, but a separate type, so ProRace3Settings
    /// accepts only this class for its navigation buttons.
    /// </summary>
    [Serializable]
    public class ProRace3Buttons
    {
        private int serialNumber;
        private int buttonNumber;

        public int SerialNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return serialNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { serialNumber = value; }
        }

        public int ButtonNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return buttonNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { buttonNumber = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Match(int serialNumber, int buttonNumber)
        {
            return this.serialNumber == serialNumber && this.buttonNumber == buttonNumber;
        }
    }

    /// <summary>
    /// Settings for the model with three rows of rotary encoders and toggle switches and no rotary
    /// switch rows; otherwise the members mirror ProRace2Settings.
    /// </summary>
    [Serializable]
    public class ProRace3Settings : AbstractControllerSettings
    {
        /// <summary>
        /// Not serialized and readonly; it is assigned once in the constructor, and GetEvaluator
        /// returns it.
        /// </summary>
        [NonSerialized] readonly Plugins.SimracingHardware.AbstractEvaluator evaluator;

        private byte dontBlinkGear;
        private byte brightness;
        private LedSettingsSRH[] shiftLightSettings;
        private LedSettingsSRH[] otherLedsSettings;
        private ProRaceDisplayedDataItem[] leftDisplayItems;
        private ProRaceDisplayedDataItem[] rightDisplayItems;
        private ProRace3Buttons leftDisplayNextButton;
        private ProRace3Buttons leftDisplayPrevButton;
        private ProRace3Buttons rightDisplayNextButton;
        private ProRace3Buttons rightDisplayPrevButton;
        private bool showSpeedLimiterPattern;
        private bool readStateShiftLightsFromSimulator;
        private bool showDescriptionOnDataChanges;
        private byte rotaryEncodersRow1;
        private byte rotaryEncodersRow2;
        /// <summary>
        /// The third encoder row and the third toggle row exist only in this model; like the other
        /// counts they are in-memory values that XML loading leaves at 0.
        /// </summary>
        private byte rotaryEncodersRow3;
        private byte toggleSwitchesRow1;
        private byte toggleSwitchesRow2;
        private byte toggleSwitchesRow3;
        private byte pollingInterval;

        /// <summary>
        /// Calls the base constructor before building the evaluator, so GetEvaluator never returns
        /// an unset field on a newly constructed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProRace3Settings() : base()
        {
            // Uses the model-specific evaluator type and gives it this settings object, so each
            // ProRace3Settings has its own evaluator.
            evaluator = new Plugins.SimracingHardware.ProRace3Evaluator(this);
        }

        /// <summary>
        /// Hands out the single evaluator made at construction; the base class gets the
        /// model-specific evaluator through this override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override Plugins.SimracingHardware.AbstractEvaluator GetEvaluator()
        {
            return evaluator;
        }

        public byte DontBlinkGear
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return dontBlinkGear; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { dontBlinkGear = value; }
        }

        public byte Brightness
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return brightness; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { brightness = value; }
        }

        /// <summary>
        /// Sealed override of the base property; the getter returns the stored array itself, which
        /// may be null on a fresh object.
        /// </summary>
        public sealed override LedSettingsSRH[] ShiftLightSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return shiftLightSettings; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { shiftLightSettings = value; }
        }

        public LedSettingsSRH[] OtherLedsSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return otherLedsSettings; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { otherLedsSettings = value; }
        }

        public ProRaceDisplayedDataItem[] LeftDisplayItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return leftDisplayItems; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { leftDisplayItems = value; }
        }

        public ProRaceDisplayedDataItem[] RightDisplayItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rightDisplayItems; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rightDisplayItems = value; }
        }

        /// <summary>
        /// Holds a ProRace3Buttons, null until assigned; callers that call Match on it must check
        /// for null first.
        /// </summary>
        public ProRace3Buttons LeftDisplayNextButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return leftDisplayNextButton; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { leftDisplayNextButton = value; }
        }

        public ProRace3Buttons LeftDisplayPrevButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return leftDisplayPrevButton; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { leftDisplayPrevButton = value; }
        }

        public ProRace3Buttons RightDisplayNextButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rightDisplayNextButton; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rightDisplayNextButton = value; }
        }

        public ProRace3Buttons RightDisplayPrevButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rightDisplayPrevButton; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rightDisplayPrevButton = value; }
        }

        public bool ShowSpeedLimiterPattern
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return showSpeedLimiterPattern; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { showSpeedLimiterPattern = value; }
        }

        public bool ReadStateShiftLightsFromSimulator
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return readStateShiftLightsFromSimulator; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { readStateShiftLightsFromSimulator = value; }
        }

        public bool ShowDescriptionOnDataChanges
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return showDescriptionOnDataChanges; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { showDescriptionOnDataChanges = value; }
        }

        /// <summary>
        /// XmlIgnore stops this count from being saved, so every load of the XML leaves it at 0
        /// until run-time code supplies it.
        /// </summary>
        [XmlIgnore]
        public byte RotaryEncodersRow1
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rotaryEncodersRow1; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rotaryEncodersRow1 = value; }
        }

        [XmlIgnore]
        public byte RotaryEncodersRow2
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rotaryEncodersRow2; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rotaryEncodersRow2 = value; }
        }

        /// <summary>
        /// Exists only in this model; excluded from XML, so it is rebuilt in memory rather than
        /// read from a saved configuration.
        /// </summary>
        [XmlIgnore]
        public byte RotaryEncodersRow3
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return rotaryEncodersRow3; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { rotaryEncodersRow3 = value; }
        }

        [XmlIgnore]
        public byte ToggleSwitchesRow1
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return toggleSwitchesRow1; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { toggleSwitchesRow1 = value; }
        }

        [XmlIgnore]
        public byte ToggleSwitchesRow2
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return toggleSwitchesRow2; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { toggleSwitchesRow2 = value; }
        }

        /// <summary>
        /// The third toggle row count, kept out of XML like the other layout values and stored as a
        /// byte from 0 to 255.
        /// </summary>
        [XmlIgnore]
        public byte ToggleSwitchesRow3
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return toggleSwitchesRow3; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { toggleSwitchesRow3 = value; }
        }

        /// <summary>
        /// Not persisted to XML; the field keeps its default of 0 after load until something
        /// assigns it.
        /// </summary>
        [XmlIgnore]
        public byte PollingInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return pollingInterval; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { pollingInterval = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetBrightness(byte[] data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetButtonConfiguration(byte[] data)
        {
        }
    }

    /// <summary>
    /// A third button-identity type with the same fields and matching rule as the other two, kept
    /// as its own type.
    /// </summary>
    [Serializable]
    public class ProRace4Buttons
    {
        private int serialNumber;
        private int buttonNumber;

        public int SerialNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return serialNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { serialNumber = value; }
        }

        public int ButtonNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get { return buttonNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)] 
            set { buttonNumber = value; }
        }

        /// <summary>
        /// Same two-part comparison as the other button classes; a button matches only on its own
        /// serial number and button number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Match(int serialNumber, int buttonNumber)
        {
            // Both values must match exactly; a default object (0, 0) matches only Match(0, 0).
            return this.serialNumber == serialNumber && this.buttonNumber == buttonNumber;
        }
    }
}
