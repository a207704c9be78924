/*
 * Holds the stored settings for a ProRace4 controller: brightness and a gear blink value, per-LED
 * settings for 20 shift lights and 12 other LEDs, six data items for each of two displays, the
 * four buttons that page those displays, and some behaviour flags. Each instance builds a
 * ProRace4Evaluator from itself in the constructor and returns it from GetEvaluator, so the
 * evaluator works on this same object. SetBrightness and SetButtonConfiguration copy single bytes
 * out of a raw buffer at offsets defined on AbstractController. XmlSerializer skips the layout
 * bytes and the polling interval, so after an XML load they hold their field defaults until set
 * again.
 */
using BririRo.Plugins.SimracingHardware;
using System;
using System.Linq;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    [Serializable]
    public class ProRace4Settings : AbstractControllerSettings
    {
        /// <summary>
        /// NonSerialized keeps the evaluator out of the serialized settings, and readonly means
        /// only the constructor can assign it.
        /// </summary>
        [NonSerialized] private readonly AbstractEvaluator evaluator;

        byte brightness = 3;

        /// <summary>
        /// Defaults to 0; SetBrightness fills it from the byte at OTHER_LEDS_CAT_BYTE, and it is
        /// exposed as DontBlinkGear.
        /// </summary>
        byte noBlinkGear = (byte)0;

        /// <summary>
        /// Range plus Select creates a separate LedSettingsSRH for each of the 20 slots, so editing
        /// one slot never changes another; a bare new LedSettingsSRH[20] would hold only nulls.
        /// </summary>
        private LedSettingsSRH[] shiftLightSettings = Enumerable.Range(0, 20).Select(i => new LedSettingsSRH()).ToArray<LedSettingsSRH>();
        /// <summary>
        /// Same pattern for the 12 LEDs outside the shift-light bar.
        /// </summary>
        private LedSettingsSRH[] otherLedsSettings = Enumerable.Range(0, 12).Select(i => new LedSettingsSRH()).ToArray<LedSettingsSRH>();

        /// <summary>
        /// Six slots per display, all null until items are assigned, so readers must allow null
        /// entries.
        /// </summary>
        private ProRaceDisplayedDataItem[] rightDisplayItems = new ProRaceDisplayedDataItem[6];
        private ProRaceDisplayedDataItem[] leftDisplayItems = new ProRaceDisplayedDataItem[6];

        /// <summary>
        /// Each paging button gets its own instance, so the four buttons never share state.
        /// </summary>
        private ProRace4Buttons leftDisplayPrevButton = new ProRace4Buttons();
        private ProRace4Buttons leftDisplayNextButton = new ProRace4Buttons();

        private ProRace4Buttons rightDisplayPrevButton = new ProRace4Buttons();
        private ProRace4Buttons rightDisplayNextButton = new ProRace4Buttons();

        private bool speedLimiterPattern = true;

        private bool shiftLightsFromSim = true;
        private bool showDataChanges = true;

        /// <summary>
        /// Layout bytes start at 0 and are set only through SetButtonConfiguration or the property
        /// setters.
        /// </summary>
        private byte rotaryEncodersRow1 = 0;
        private byte rotaryEncodersRow2 = 0;

        private byte toggleSwitchesRow1 = 0;
        private byte toggleSwitchesRow2 = 0;

        private byte rotarySwitchesRow1 = 0;
        private byte rotarySwitchesRow2 = 0;

        /// <summary>
        /// Starts at 50; the unit is not stated in this class.
        /// </summary>
        private byte pollingInterval = 50;

        public ProRace4Settings()
        {
            evaluator = new ProRace4Evaluator(this);
        }

        internal override AbstractEvaluator GetEvaluator()
        {
            return evaluator;
        }

        public byte DontBlinkGear
        {
            get { return noBlinkGear; }
            set { noBlinkGear = value; }
        }

        public byte Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }

        /// <summary>
        /// Sealed, so subclasses cannot override it again; the setter stores the given array as is,
        /// with no length check, so the count may differ from 20.
        /// </summary>
        public sealed override LedSettingsSRH[] ShiftLightSettings { get => shiftLightSettings; set => shiftLightSettings = value; }

        public LedSettingsSRH[] OtherLedsSettings { get => otherLedsSettings; set => otherLedsSettings = value; }

        public ProRaceDisplayedDataItem[] LeftDisplayItems { get => leftDisplayItems; set => leftDisplayItems = value; }

        public ProRaceDisplayedDataItem[] RightDisplayItems { get => rightDisplayItems; set => rightDisplayItems = value; }

        public ProRace4Buttons LeftDisplayNextButton { get => leftDisplayNextButton; set => leftDisplayNextButton = value; }

        public ProRace4Buttons LeftDisplayPrevButton { get => leftDisplayPrevButton; set => leftDisplayPrevButton = value; }

        public ProRace4Buttons RightDisplayNextButton { get => rightDisplayNextButton; set => rightDisplayNextButton = value; }

        public ProRace4Buttons RightDisplayPrevButton { get => rightDisplayPrevButton; set => rightDisplayPrevButton = value; }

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
        /// XmlIgnore keeps these device-reported values and the polling interval out of
        /// XmlSerializer output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public byte RotaryEncodersRow1 { get => rotaryEncodersRow1; set => rotaryEncodersRow1 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte RotaryEncodersRow2 { get => rotaryEncodersRow2; set => rotaryEncodersRow2 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte ToggleSwitchesRow1 { get => toggleSwitchesRow1; set => toggleSwitchesRow1 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte ToggleSwitchesRow2 { get => toggleSwitchesRow2; set => toggleSwitchesRow2 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte RotarySwitchesRow1 { get => rotarySwitchesRow1; set => rotarySwitchesRow1 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte RotarySwitchesRow2 { get => rotarySwitchesRow2; set => rotarySwitchesRow2 = value; }
        [System.Xml.Serialization.XmlIgnore]
        public byte PollingInterval { get => pollingInterval; set => pollingInterval = value; }

        /// <summary>
        /// Takes brightness from SHIFT_LIGHTS_CAT_BYTE and the gear blink value from
        /// OTHER_LEDS_CAT_BYTE of the same buffer, with no range check on either value. If the
        /// buffer is too short for the second offset, Brightness has already changed when the
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        internal void SetBrightness(byte[] data)
        {
            Brightness = data[AbstractController.SHIFT_LIGHTS_CAT_BYTE];
            DontBlinkGear = data[AbstractController.OTHER_LEDS_CAT_BYTE];
        }

        /// <summary>
        /// Copies six bytes, two rows each for rotary encoders, toggle switches and rotary
        /// switches, through the property setters. A null or short buffer throws partway, and rows
        /// already assigned keep their new values.
        /// </summary>
        internal void SetButtonConfiguration(byte[] data)
        {
            RotaryEncodersRow1 = data[AbstractController.ROTARY_ENCODERS_ROW_1_BYTE];
            RotaryEncodersRow2 = data[AbstractController.ROTARY_ENCODERS_ROW_2_BYTE];

            ToggleSwitchesRow1 = data[AbstractController.TOGGLES_ROW_1_BYTE];
            ToggleSwitchesRow2 = data[AbstractController.TOGGLES_ROW_2_BYTE];

            RotarySwitchesRow1 = data[AbstractController.ROTARIES_ROW_1_BYTE];
            RotarySwitchesRow2 = data[AbstractController.ROTARIES_ROW_2_BYTE];
        }
    }
}
