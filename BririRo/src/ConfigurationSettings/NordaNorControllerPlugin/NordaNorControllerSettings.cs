/*
 * Settings for a NordaNor controller with buttons. Each instance creates its own
 * NordaNorControllerEvaluator and hands it out through GetEvaluator, and it carries a list of
 * per-board brightness entries for export. Brightness and button configuration arrive as raw byte
 * arrays through SetBrightness and SetButtonConfiguration, which unpack them by fixed offset into
 * private fields. The button and polling values can then be read and written through properties
 * marked XmlIgnore, so they live only in memory and never go into XML. ledBrightness is the entry
 * type for the exported brightness list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BririRo.Plugins.NordaNorControllerPlugin;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable]
    public class NordaNorControllerSettings : AbstractNordaNorControllerSettings
    {
        //Non-serializable so they get recreated and not inherited from the original config settings (for example when changing NordaNorControlleStrip nubmer of leds)
        [NonSerialized]
        private readonly AbstractNordaNorControllerEvaluator evaluator;

        /// <summary>
        /// Filled only by SetBrightness, from bytes 0, 1 and 2 in that order.
        /// </summary>
        private byte brightnessRed;
        private byte brightnessYellow;
        private byte brightnessGreen;

        /// <summary>
        /// These twelve maxima and pollingInterval are filled by SetButtonConfiguration or by the
        /// row properties below.
        /// </summary>
        private byte buttonConfigurationRotaryEncodersRowMax1;
        private byte buttonConfigurationRotaryEncodersRowMax2;
        private byte buttonConfigurationRotaryEncodersRowMax3;
        private byte buttonConfigurationRotaryEncodersRowMax4;

        private byte buttonConfigurationToggleSwitchesRowMax1;
        private byte buttonConfigurationToggleSwitchesRowMax2;
        private byte buttonConfigurationToggleSwitchesRowMax3;
        private byte buttonConfigurationToggleSwitchesRowMax4;

        private byte buttonConfigurationRotarySwitchesRowMax1;
        private byte buttonConfigurationRotarySwitchesRowMax2;
        private byte buttonConfigurationRotarySwitchesRowMax3;
        private byte buttonConfigurationRotarySwitchesRowMax4;

        private byte pollingInterval;
        /// <summary>
        /// Returns the instance made in the constructor, so each settings object has its own
        /// evaluator for as long as it lives.
        /// </summary>
        internal override AbstractNordaNorControllerEvaluator GetEvaluator()
        {
            return evaluator;
        }

        /// <summary>
        /// The brightness entries an exported file carries, one per board.
        /// </summary>
        public List<ledBrightness> BrightnessSettings { get; set; } = new List<ledBrightness>();

        #region Non-Serialized values so that they can be easily accessed from anywhere
        /// <summary>
        /// Reads the first three bytes: for data {5, 3, 8}, red gets 5, yellow 3 and green 8. Bytes
        /// after the third are ignored, and fewer than three bytes throws IndexOutOfRangeException.
        /// </summary>
        internal void SetBrightness(byte[] data)
        {
            brightnessRed = data[0];
            brightnessYellow = data[1];
            brightnessGreen = data[2];
        }

        /// <summary>
        /// Expects at least 13 bytes: 0 to 3 are rotary encoder rows 1 to 4, 4 to 7 toggle switch
        /// rows 1 to 4, 8 to 11 rotary switch rows 1 to 4, and byte 12 is the polling interval. A
        /// shorter array throws IndexOutOfRangeException after the earlier fields are already
        /// written, and bytes past 12 are ignored.
        /// </summary>
        internal void SetButtonConfiguration(byte[] data)
        {
            buttonConfigurationRotaryEncodersRowMax1 = data[0];
            buttonConfigurationRotaryEncodersRowMax2 = data[1];
            buttonConfigurationRotaryEncodersRowMax3 = data[2];
            buttonConfigurationRotaryEncodersRowMax4 = data[3];

            buttonConfigurationToggleSwitchesRowMax1 = data[4];
            buttonConfigurationToggleSwitchesRowMax2 = data[5];
            buttonConfigurationToggleSwitchesRowMax3 = data[6];
            buttonConfigurationToggleSwitchesRowMax4 = data[7];

            buttonConfigurationRotarySwitchesRowMax1 = data[8];
            buttonConfigurationRotarySwitchesRowMax2 = data[9];
            buttonConfigurationRotarySwitchesRowMax3 = data[10];
            buttonConfigurationRotarySwitchesRowMax4 = data[11];

            pollingInterval = data[12];
        }

        /// <summary>
        /// XmlIgnore keeps these values out of the XML, so a freshly loaded instance reads 0 here
        /// until SetButtonConfiguration or a setter runs.
        /// </summary>
        [XmlIgnore]
        public byte RotaryEncodersRow1
        {
            get => buttonConfigurationRotaryEncodersRowMax1;
            set => buttonConfigurationRotaryEncodersRowMax1 = value;
        }
        [XmlIgnore]
        public byte RotaryEncodersRow2
        {
            get => buttonConfigurationRotaryEncodersRowMax2;
            set => buttonConfigurationRotaryEncodersRowMax2 = value;
        }
        [XmlIgnore]
        public byte RotaryEncodersRow3
        {
            get => buttonConfigurationRotaryEncodersRowMax3;
            set => buttonConfigurationRotaryEncodersRowMax3 = value;
        }
        [XmlIgnore]
        public byte RotaryEncodersRow4
        {
            get => buttonConfigurationRotaryEncodersRowMax4;
            set => buttonConfigurationRotaryEncodersRowMax4 = value;
        }
        [XmlIgnore]
        public byte ToggleSwitchesRow1
        {
            get => buttonConfigurationToggleSwitchesRowMax1;
            set => buttonConfigurationToggleSwitchesRowMax1 = value;
        }
        [XmlIgnore]
        public byte ToggleSwitchesRow2
        {
            get => buttonConfigurationToggleSwitchesRowMax2;
            set => buttonConfigurationToggleSwitchesRowMax2 = value;
        }
        [XmlIgnore]
        public byte ToggleSwitchesRow3
        {
            get => buttonConfigurationToggleSwitchesRowMax3;
            set => buttonConfigurationToggleSwitchesRowMax3 = value;
        }
        [XmlIgnore]
        public byte ToggleSwitchesRow4
        {
            get => buttonConfigurationToggleSwitchesRowMax4;
            set => buttonConfigurationToggleSwitchesRowMax4 = value;
        }

        [XmlIgnore]
        public byte RotarySwitchesRow1
        {
            get => buttonConfigurationRotarySwitchesRowMax1;
            set => buttonConfigurationRotarySwitchesRowMax1 = value;
        }
        [XmlIgnore]
        public byte RotarySwitchesRow2
        {
            get => buttonConfigurationRotarySwitchesRowMax2;
            set => buttonConfigurationRotarySwitchesRowMax2 = value;
        }
        [XmlIgnore]
        public byte RotarySwitchesRow3
        {
            get => buttonConfigurationRotarySwitchesRowMax3;
            set => buttonConfigurationRotarySwitchesRowMax3 = value;
        }
        [XmlIgnore]
        public byte RotarySwitchesRow4
        {
            get => buttonConfigurationRotarySwitchesRowMax4;
            set => buttonConfigurationRotarySwitchesRowMax4 = value;
        }
        /// <summary>
        /// Holds byte 12 of the button configuration array.
        /// </summary>
        [XmlIgnore]
        public byte PollingInterval
        {
            get => pollingInterval;
            set => pollingInterval = value;
        }
        #endregion Non-Serialized values so that they can be easily accessed from anywhere

        /// <summary>
        /// The readonly evaluator can only be assigned here; the parameterless constructor also
        /// runs when an instance is rebuilt from XML, so every loaded copy gets a new evaluator.
        /// </summary>
        public NordaNorControllerSettings() : base()
        {
            evaluator = new NordaNorControllerEvaluator();
        }
    }

    /// <summary>
    /// A board's brightness (1..8) in an exported file.
    /// </summary>
    [Serializable]
    public class ledBrightness
    {
        public string SerialNumber { get; set; }
        public int ProductID { get; set; }
        public byte Brightness { get; set; }
    }
}
