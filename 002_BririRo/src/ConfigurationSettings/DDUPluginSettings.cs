using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml.Serialization;

using BririRo.ConfigurationSettings.DDU;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// Serializable settings for the DDU plugin: an on/off flag and the list of attached
    /// controllers.
    /// </summary>
    [Serializable()]
    public class DDUPluginSettings
    {
        private bool enabled;
        private List<AbstractDduControllerSettings> controllers;

        public DDUPluginSettings()
        {

        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public List<AbstractDduControllerSettings> Controllers
        {
            get
            {
                return controllers;
            }
            set
            {
                controllers = value;
            }
        }

        /// <summary>
        /// Starts disabled with an empty, non-null controller list, so callers can add controllers
        /// without a null check.
        /// </summary>
        internal static DDUPluginSettings CreateDefault()
        {
            DDUPluginSettings settings = new DDUPluginSettings
            {
                Enabled = false,
                Controllers = new List<AbstractDduControllerSettings>()
            };

            return settings;
        }

        /// <summary>
        /// Builds controller settings for a detected device. Only product id 0x6750 is recognised.
        /// Any other id returns null, so callers must check the result before adding it.
        /// </summary>
        internal static AbstractDduControllerSettings CreateController(string serialNumber, int productId)
        {
            switch (productId)
            {
                // Each byte array holds the default LED values for one board type. The sums
                // compile into a byte only because every operand is a constant and each total fits
                // in 0..255. A change that pushes a total past 255 stops the build.
                case 0x6750:
                    // Boards databases
                    return new WWDduControllerSettings
                    {
                        SerialNumber = serialNumber,
                        LedsDb9 = new byte[] 
                    {   WWDduBoardSettings.LED_DIN + WWDduBoardSettings.LED_MIN + WWDduBoardSettings.LED_MAX + WWDduBoardSettings.LED_FULL_LEFT + WWDduBoardSettings.LED_LEFT_2 + WWDduBoardSettings.LED_LEFT_3
                    ,   WWDduBoardSettings.LED_MIN
                    ,   WWDduBoardSettings.LED_MAX
                    ,   WWDduBoardSettings.LED_FULL_LEFT
                    ,   WWDduBoardSettings.LED_LEFT_2
                    ,   WWDduBoardSettings.LED_LEFT_3 },
                        LedsMulti8 = new byte[]
                    {   WWDduBoardSettings.LED_DIN + WWDduBoardSettings.LED_MIN + WWDduBoardSettings.LED_MAX + WWDduBoardSettings.LED_FULL_LEFT + WWDduBoardSettings.LED_LEFT_2 + WWDduBoardSettings.LED_LEFT_3
                    ,   WWDduBoardSettings.LED_MIN
                    ,   WWDduBoardSettings.LED_MAX
                    ,   WWDduBoardSettings.LED_FULL_LEFT
                    ,   WWDduBoardSettings.LED_LEFT_2
                    ,   WWDduBoardSettings.LED_LEFT_3
                    ,   WWDduBoardSettings.LED_FULL_RIGHT
                    ,   WWDduBoardSettings.LED_RIGHT_3},
                        LedsRev12 = new byte[]
                    {   WWDduBoardSettings.LED_MIN
                    ,   WWDduBoardSettings.LED_MAX
                    ,   WWDduBoardSettings.LED_FULL_LEFT
                    ,   WWDduBoardSettings.LED_LEFT_2
                    ,   WWDduBoardSettings.LED_LEFT_3
                    ,   WWDduBoardSettings.LED_FULL_RIGHT },
                        LedsStdRev8 = new byte[]
                    {   WWDduBoardSettings.LED_MIN
                    ,   WWDduBoardSettings.LED_MAX
                    ,   WWDduBoardSettings.LED_FULL_LEFT
                    ,   WWDduBoardSettings.LED_FULL_RIGHT
                    ,   WWDduBoardSettings.LED_2_SHIFT },
                        LedsStdRev10 = new byte[]
                    {   WWDduBoardSettings.LED_MIN
                    ,   WWDduBoardSettings.LED_MAX
                    ,   WWDduBoardSettings.LED_FULL_LEFT
                    ,   WWDduBoardSettings.LED_LEFT_2
                    ,   WWDduBoardSettings.LED_FULL_RIGHT
                    ,   WWDduBoardSettings.LED_RIGHT_2
                    ,   WWDduBoardSettings.LED_2_SHIFT
                    ,   WWDduBoardSettings.LED_3_SHIFT },

                        ShiftSegmentSmall = new byte[] { WWDduBoardSettings.SHIFT_DIN_SMALL_BASE + WWDduBoardSettings.SHIFT_DIN_SMALL_1, WWDduBoardSettings.SHIFT_DIN_SMALL_BASE + WWDduBoardSettings.SHIFT_DIN_SMALL_2, WWDduBoardSettings.SHIFT_DIN_SMALL_BASE + WWDduBoardSettings.SHIFT_DIN_SMALL_3, WWDduBoardSettings.SHIFT_DIN_SMALL_BASE + WWDduBoardSettings.SHIFT_DIN_SMALL_4 },
                        ShiftSegmentLarge = new byte[] { WWDduBoardSettings.SHIFT_DIN_LARGE_BASE + WWDduBoardSettings.SHIFT_DIN_LARGE_1, WWDduBoardSettings.SHIFT_DIN_LARGE_BASE + WWDduBoardSettings.SHIFT_DIN_LARGE_2, WWDduBoardSettings.SHIFT_DIN_LARGE_BASE + WWDduBoardSettings.SHIFT_DIN_LARGE_3, WWDduBoardSettings.SHIFT_DIN_LARGE_BASE + WWDduBoardSettings.SHIFT_DIN_LARGE_4 }
                    };
            }
            // Every unrecognised product id ends up here.
            return null;
        }
    }
}
