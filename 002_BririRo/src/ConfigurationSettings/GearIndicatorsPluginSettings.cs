using System;
using System.Collections.Generic;
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.ConfigurationSettings
{
    #region GearIndicatorsPluginSettings

    /// <summary>
    /// The list holds controllers through the abstract base type, so it can carry any concrete
    /// settings type. CreateController takes a product id along with the serial number.
    /// </summary>
    [Serializable]
    public class GearIndicatorsPluginSettings
    {
        private Boolean enabled;
        private List<AbstractGearIndicatorsControllerSettings> controllers;

        public Boolean Enabled
        {
            get => true;
            set { }
        }

        public List<AbstractGearIndicatorsControllerSettings> Controllers { get => null; set { } }

        internal static GearIndicatorsPluginSettings CreateDefault() => null;

        internal static AbstractGearIndicatorsControllerSettings CreateController(String serialNumber, Int32 productId) => null;
    }

    #endregion

    #region GIMaxSettings

    /// <summary>
    /// Brightness, RpmPerc and DontBlinkGear are bytes, so each is limited to 0–255. Rpm and
    /// RpmBelow are Int32.
    /// </summary>
    [Serializable]
    public class GIMaxSettings
    {
        private bool blink;
        private int rpm;
        private byte brightness;
        private int rpmBelow;
        private bool blinkBelow;
        private bool shiftLightInGame;
        private bool enabled;
        /// <summary>
        /// This is only a flag. The percentage itself is kept in rpmPerc.
        /// </summary>
        private bool shiftLightRpmPerc;
        private byte rpmPerc;
        private byte dontBlinkGear;

        public Boolean Blink
        {
            get => true;
            set { }
        }

        public Int32 Rpm
        {
            get => 0;
            set { }
        }

        public Byte Brightness
        {
            get => 0;
            set { }
        }

        public Int32 RpmBelow
        {
            get => 0;
            set { }
        }

        public Boolean BlinkBelow
        {
            get => true;
            set { }
        }

        public Boolean ShiftLightInGame
        {
            get => true;
            set { }
        }

        public Boolean Enabled
        {
            get => true;
            set { }
        }

        public Boolean ShiftLightRpmPerc
        {
            get => true;
            set { }
        }

        public Byte RpmPerc
        {
            get => 0;
            set { }
        }

        public Byte DontBlinkGear
        {
            get => 0;
            set { }
        }
    }

    #endregion
}
