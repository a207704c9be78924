/*
 * Holds the settings of a ProRace unit, the class that AbstractControllerSettings.CreateInstance
 * returns for product ids 57333 and 36413. Its constructor builds a ProRaceEvaluator around this
 * instance, and GetEvaluator hands out that same object for the instance's whole life. The rest is
 * storage for brightness levels, shift-light and other LED lists, the items on the left and right
 * displays with the buttons assigned to step forward and back through them, and hardware row and
 * polling values. Properties marked XmlIgnore are left out when the settings are written as XML,
 * so they read 0 after loading until code sets them again.
 */
using System;
using System.Xml.Serialization;


namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// The XmlInclude entry on the base class lets XmlSerializer read and write this type through
    /// an AbstractControllerSettings reference; the Serializable attribute only concerns runtime
    /// serialization, which skips the field marked NonSerialized below.
    /// </summary>
    [Serializable]
    public class ProRaceSettings : AbstractControllerSettings
    {
        /// <summary>
        /// Readonly and excluded from runtime serialization, so it is assigned only in the
        /// constructor and is never part of the saved state.
        /// </summary>
        [NonSerialized]
        private readonly BririRo.Plugins.SimracingHardware.ProRaceEvaluator evaluator;
        private byte _DontBlinkGear;
        /// <summary>
        /// Brightness fields are bytes, so each holds 0 to 255; the setters pass any value through
        /// unchecked.
        /// </summary>
        private byte _GearIndicatorBrightness;
        private byte _OtherDisplaysBrightness;
        private byte _RedLEDsBrightness;
        private byte _GreenLEDsBrightness;
        private byte _YellowLEDsBrightness;
        private byte _BlueLEDsBrightness;
        /// <summary>
        /// Array fields are null until assigned; a list that was null when saved is left out of the
        /// XML and is null again after loading.
        /// </summary>
        private LedSettingsSRH[] _ShiftLightSettings;
        private LedSettingsSRH[] _OtherLedsSettings;
        private ProRaceDisplayedDataItem[] _LeftDisplayItems;
        private ProRaceDisplayedDataItem[] _RightDisplayItems;
        private ProRaceButtons _LeftDisplayNextButton;
        private ProRaceButtons _LeftDisplayPrevButton;
        private ProRaceButtons _RightDisplayNextButton;
        private ProRaceButtons _RightDisplayPrevButton;
        private bool _ShowSpeedLimiterPattern;
        private bool _ShowDescriptionOnDataChanges;
        /// <summary>
        /// Twelve row bytes, four each for rotary encoders, toggle switches and rotary switches,
        /// followed by the polling interval.
        /// </summary>
        private byte _RotaryEncodersRow1;
        private byte _RotaryEncodersRow2;
        private byte _RotaryEncodersRow3;
        private byte _RotaryEncodersRow4;
        private byte _ToggleSwitchesRow1;
        private byte _ToggleSwitchesRow2;
        private byte _ToggleSwitchesRow3;
        private byte _ToggleSwitchesRow4;
        private byte _RotarySwitchesRow1;
        private byte _RotarySwitchesRow2;
        private byte _RotarySwitchesRow3;
        private byte _RotarySwitchesRow4;
        private byte _PollingInterval;

        /// <summary>
        /// XmlSerializer calls this public parameterless constructor when loading, so an instance
        /// read from XML gets a fresh evaluator just as one made by CreateInstance does.
        /// </summary>
        public ProRaceSettings()
        {
            // Passes a reference to this instance, so the evaluator is tied to the object that
            // owns it rather than to a snapshot of its values.
            this.evaluator = new BririRo.Plugins.SimracingHardware.ProRaceEvaluator(this);
        }

        /// <summary>
        /// Returns the evaluator built in the constructor; repeated calls give the same object.
        /// </summary>
        internal override BririRo.Plugins.SimracingHardware.AbstractEvaluator GetEvaluator()
        {
            return this.evaluator;
        }

        public byte DontBlinkGear
        {
            get => this._DontBlinkGear;
            set => this._DontBlinkGear = value;
        }

        public byte GearIndicatorBrightness
        {
            get => this._GearIndicatorBrightness;
            set => this._GearIndicatorBrightness = value;
        }

        public byte OtherDisplaysBrightness
        {
            get => this._OtherDisplaysBrightness;
            set => this._OtherDisplaysBrightness = value;
        }

        public byte RedLEDsBrightness
        {
            get => this._RedLEDsBrightness;
            set => this._RedLEDsBrightness = value;
        }

        public byte GreenLEDsBrightness
        {
            get => this._GreenLEDsBrightness;
            set => this._GreenLEDsBrightness = value;
        }

        public byte YellowLEDsBrightness
        {
            get => this._YellowLEDsBrightness;
            set => this._YellowLEDsBrightness = value;
        }

        public byte BlueLEDsBrightness
        {
            get => this._BlueLEDsBrightness;
            set => this._BlueLEDsBrightness = value;
        }

        /// <summary>
        /// Sealed, so a class deriving from ProRaceSettings cannot replace how the shift-light list
        /// is stored.
        /// </summary>
        public sealed override LedSettingsSRH[] ShiftLightSettings
        {
            get => this._ShiftLightSettings;
            set => this._ShiftLightSettings = value;
        }

        public LedSettingsSRH[] OtherLedsSettings
        {
            get => this._OtherLedsSettings;
            set => this._OtherLedsSettings = value;
        }

        /// <summary>
        /// Each display keeps its own item array; the getters return the stored array itself, so
        /// changes to its elements show up in these settings.
        /// </summary>
        public ProRaceDisplayedDataItem[] LeftDisplayItems
        {
            get => this._LeftDisplayItems;
            set => this._LeftDisplayItems = value;
        }

        public ProRaceDisplayedDataItem[] RightDisplayItems
        {
            get => this._RightDisplayItems;
            set => this._RightDisplayItems = value;
        }

        public ProRaceButtons LeftDisplayNextButton
        {
            get => this._LeftDisplayNextButton;
            set => this._LeftDisplayNextButton = value;
        }

        public ProRaceButtons LeftDisplayPrevButton
        {
            get => this._LeftDisplayPrevButton;
            set => this._LeftDisplayPrevButton = value;
        }

        public ProRaceButtons RightDisplayNextButton
        {
            get => this._RightDisplayNextButton;
            set => this._RightDisplayNextButton = value;
        }

        public ProRaceButtons RightDisplayPrevButton
        {
            get => this._RightDisplayPrevButton;
            set => this._RightDisplayPrevButton = value;
        }

        public bool ShowSpeedLimiterPattern
        {
            get => this._ShowSpeedLimiterPattern;
            set => this._ShowSpeedLimiterPattern = value;
        }

        public bool ShowDescriptionOnDataChanges
        {
            get => this._ShowDescriptionOnDataChanges;
            set => this._ShowDescriptionOnDataChanges = value;
        }

        [XmlIgnore]
        public byte RotaryEncodersRow1
        {
            get => this._RotaryEncodersRow1;
            set => this._RotaryEncodersRow1 = value;
        }

        [XmlIgnore]
        public byte RotaryEncodersRow2
        {
            get => this._RotaryEncodersRow2;
            set => this._RotaryEncodersRow2 = value;
        }

        [XmlIgnore]
        public byte RotaryEncodersRow3
        {
            get => this._RotaryEncodersRow3;
            set => this._RotaryEncodersRow3 = value;
        }

        [XmlIgnore]
        public byte RotaryEncodersRow4
        {
            get => this._RotaryEncodersRow4;
            set => this._RotaryEncodersRow4 = value;
        }

        [XmlIgnore]
        public byte ToggleSwitchesRow1
        {
            get => this._ToggleSwitchesRow1;
            set => this._ToggleSwitchesRow1 = value;
        }

        [XmlIgnore]
        public byte ToggleSwitchesRow2
        {
            get => this._ToggleSwitchesRow2;
            set => this._ToggleSwitchesRow2 = value;
        }

        [XmlIgnore]
        public byte ToggleSwitchesRow3
        {
            get => this._ToggleSwitchesRow3;
            set => this._ToggleSwitchesRow3 = value;
        }

        [XmlIgnore]
        public byte ToggleSwitchesRow4
        {
            get => this._ToggleSwitchesRow4;
            set => this._ToggleSwitchesRow4 = value;
        }

        [XmlIgnore]
        public byte RotarySwitchesRow1
        {
            get => this._RotarySwitchesRow1;
            set => this._RotarySwitchesRow1 = value;
        }

        [XmlIgnore]
        public byte RotarySwitchesRow2
        {
            get => this._RotarySwitchesRow2;
            set => this._RotarySwitchesRow2 = value;
        }

        [XmlIgnore]
        public byte RotarySwitchesRow3
        {
            get => this._RotarySwitchesRow3;
            set => this._RotarySwitchesRow3 = value;
        }

        [XmlIgnore]
        public byte RotarySwitchesRow4
        {
            get => this._RotarySwitchesRow4;
            set => this._RotarySwitchesRow4 = value;
        }

        /// <summary>
        /// Like the row values, the polling interval is a byte, limited to 0 to 255.
        /// </summary>
        [XmlIgnore]
        public byte PollingInterval
        {
            get => this._PollingInterval;
            set => this._PollingInterval = value;
        }

        internal void SetBrightness(byte[] data)
        {
        }

        internal void SetButtonConfiguration(byte[] data)
        {
        }
    }
}
