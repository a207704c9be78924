/*
 * Defines the stored settings for a ProRace5 controller and the button type it uses.
 * ProRace5Buttons identifies a button by a serial number and a button number, and Match succeeds
 * only when both equal the pair it is given. ProRace5Settings holds brightness, per-LED settings
 * for 32 shift lights and 32 other LEDs, six data items for each of two displays, four paging
 * buttons and behaviour flags. It also creates a ProRace5Evaluator from itself and returns it from
 * GetEvaluator. SetBrightness and SetButtonConfiguration copy bytes from a raw buffer at offsets
 * defined on AbstractController, and XmlSerializer ignores the three rows of layout bytes and the
 * polling interval.
 */
using BririRo.Plugins.SimracingHardware;
using System;
using System.Linq;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// The wheel a ProRace5 button sits on.
    /// </summary>
    public enum ProRace5Wheel
    {
        /// <summary>
        /// RightWheel is the only member, so its value is 0, which is the default SerialNumber of
        /// every new ProRace5Buttons.
        /// </summary>
        RightWheel
    }

    [Serializable]
    public class ProRace5Buttons
    {
        /// <summary>
        /// Stored as a plain int, so any number can be set, not only values of ProRace5Wheel.
        /// </summary>
        int serialNumber = (int)ProRace5Wheel.RightWheel;
        /// <summary>
        /// Defaults to 0, so a fresh button identifies the pair (0, 0).
        /// </summary>
        int buttonNumber;

        public int SerialNumber { get => serialNumber; set => serialNumber = value; }

        public int ButtonNumber { get => buttonNumber; set => buttonNumber = value; }

        /// <summary>
        /// Both numbers must be equal. For example, a button with serial 0 and button 5 matches
        /// Match(0, 5) but not Match(0, 6) or Match(1, 5).
        /// </summary>
        internal bool Match(int serialNumber, int buttonNumber)
        {
            return this.serialNumber == serialNumber && this.buttonNumber == buttonNumber;
        }
    }

    [Serializable]
    public class ProRace5Settings : AbstractControllerSettings
    {
        /// <summary>
        /// NonSerialized and readonly: left out of serialized output and assigned only in the
        /// constructor.
        /// </summary>
        [NonSerialized] private readonly AbstractEvaluator evaluator;

        byte brightness = 3;

        /// <summary>
        /// Select creates a distinct LedSettingsSRH for each of the 32 slots in both arrays, so no
        /// two slots share an object.
        /// </summary>
        private LedSettingsSRH[] shiftLightSettings = Enumerable.Range(0, 32).Select(_ => new LedSettingsSRH()).ToArray<LedSettingsSRH>();
        private LedSettingsSRH[] otherLedsSettings = Enumerable.Range(0, 32).Select(_ => new LedSettingsSRH()).ToArray<LedSettingsSRH>();

        /// <summary>
        /// Six null slots per display until items are assigned.
        /// </summary>
        private ProRaceDisplayedDataItem[] rightDisplayItems = new ProRaceDisplayedDataItem[6];
        private ProRaceDisplayedDataItem[] leftDisplayItems = new ProRaceDisplayedDataItem[6];

        /// <summary>
        /// All four buttons start as (0, 0), so until they are configured, one press matching that
        /// pair matches every paging button.
        /// </summary>
        private ProRace5Buttons leftDisplayPrevButton = new ProRace5Buttons();
        private ProRace5Buttons leftDisplayNextButton = new ProRace5Buttons();

        private ProRace5Buttons rightDisplayPrevButton = new ProRace5Buttons();
        private ProRace5Buttons rightDisplayNextButton = new ProRace5Buttons();

        private bool speedLimiterPattern = true;

        private bool shiftLightsFromSim = true;
        private bool showDataChanges = true;

        /// <summary>
        /// Three rows for each kind of control, all 0 until SetButtonConfiguration or a setter
        /// assigns them.
        /// </summary>
        private byte rotaryEncodersRow1 = 0;
        private byte rotaryEncodersRow2 = 0;
        private byte rotaryEncodersRow3 = 0;

        private byte toggleSwitchesRow1 = 0;
        private byte toggleSwitchesRow2 = 0;
        private byte toggleSwitchesRow3 = 0;

        private byte rotarySwitchesRow1 = 0;
        private byte rotarySwitchesRow2 = 0;
        private byte rotarySwitchesRow3 = 0;

        /// <summary>
        /// Starts at 50 and, being XmlIgnore, returns to 50 after an XML load.
        /// </summary>
        private byte pollingInterval = 50;

        public ProRace5Settings()
        {
            evaluator = new ProRace5Evaluator(this);
        }

        internal override AbstractEvaluator GetEvaluator()
        {
            return evaluator;
        }

        public byte Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }

        /// <summary>
        /// Sealed override with no length check in the setter, so a replaced array may not have 32
        /// entries.
        /// </summary>
        public sealed override LedSettingsSRH[] ShiftLightSettings { get => shiftLightSettings; set => shiftLightSettings = value; }

        public LedSettingsSRH[] OtherLedsSettings { get => otherLedsSettings; set => otherLedsSettings = value; }

        public ProRaceDisplayedDataItem[] LeftDisplayItems { get => leftDisplayItems; set => leftDisplayItems = value; }

        public ProRaceDisplayedDataItem[] RightDisplayItems { get => rightDisplayItems; set => rightDisplayItems = value; }

        public ProRace5Buttons LeftDisplayNextButton { get => leftDisplayNextButton; set => leftDisplayNextButton = value; }

        public ProRace5Buttons LeftDisplayPrevButton { get => leftDisplayPrevButton; set => leftDisplayPrevButton = value; }

        public ProRace5Buttons RightDisplayNextButton { get => rightDisplayNextButton; set => rightDisplayNextButton = value; }

        public ProRace5Buttons RightDisplayPrevButton { get => rightDisplayPrevButton; set => rightDisplayPrevButton = value; }

        public bool ShowSpeedLimiterPattern
        {
            get { return speedLimiterPattern; }
            set { speedLimiterPattern = value; }
        }

        public bool ReadStateShiftLightsFromSimulator
        {
            get { return shiftLightsFromSim; }
            set { shiftLightsFromSim = value; }
        }

        public bool ShowDescriptionOnDataChanges
        {
            get { return showDataChanges; }
            set { showDataChanges = value; }
        }

        /// <summary>
        /// XmlIgnore keeps the device-reported layout bytes and the polling interval out of
        /// XmlSerializer output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public byte RotaryEncodersRow1 { get => rotaryEncodersRow1; set => rotaryEncodersRow1 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte RotaryEncodersRow2 { get => rotaryEncodersRow2; set => rotaryEncodersRow2 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte RotaryEncodersRow3 { get => rotaryEncodersRow3; set => rotaryEncodersRow3 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte ToggleSwitchesRow1 { get => toggleSwitchesRow1; set => toggleSwitchesRow1 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte ToggleSwitchesRow2 { get => toggleSwitchesRow2; set => toggleSwitchesRow2 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte ToggleSwitchesRow3 { get => toggleSwitchesRow3; set => toggleSwitchesRow3 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte RotarySwitchesRow1 { get => rotarySwitchesRow1; set => rotarySwitchesRow1 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte RotarySwitchesRow2 { get => rotarySwitchesRow2; set => rotarySwitchesRow2 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte RotarySwitchesRow3 { get => rotarySwitchesRow3; set => rotarySwitchesRow3 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte PollingInterval { get => pollingInterval; set => pollingInterval = value; }

        /// <summary>
        /// Reads only brightness, from SHIFT_LIGHTS_CAT_BYTE, because this model has no gear blink
        /// value; a buffer that does not reach that offset throws.
        /// </summary>
        internal void SetBrightness(byte[] data)
        {
            Brightness = data[AbstractController.SHIFT_LIGHTS_CAT_BYTE];
        }

        /// <summary>
        /// Copies nine bytes, three rows each for rotary encoders, toggle switches and rotary
        /// switches. A null or short buffer throws partway, and rows already assigned keep their
        /// new values.
        /// </summary>
        internal void SetButtonConfiguration(byte[] data)
        {
            RotaryEncodersRow1 = data[AbstractController.ROTARY_ENCODERS_ROW_1_BYTE];
            RotaryEncodersRow2 = data[AbstractController.ROTARY_ENCODERS_ROW_2_BYTE];
            RotaryEncodersRow3 = data[AbstractController.ROTARY_ENCODERS_ROW_3_BYTE];

            ToggleSwitchesRow1 = data[AbstractController.TOGGLES_ROW_1_BYTE];
            ToggleSwitchesRow2 = data[AbstractController.TOGGLES_ROW_2_BYTE];
            ToggleSwitchesRow3 = data[AbstractController.TOGGLES_ROW_3_BYTE];

            RotarySwitchesRow1 = data[AbstractController.ROTARIES_ROW_1_BYTE];
            RotarySwitchesRow2 = data[AbstractController.ROTARIES_ROW_2_BYTE];
            RotarySwitchesRow3 = data[AbstractController.ROTARIES_ROW_3_BYTE];
        }
    }
}
