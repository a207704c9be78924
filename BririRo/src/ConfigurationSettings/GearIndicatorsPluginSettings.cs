/*
 * Settings for gear indicator controllers: an on switch and a list of per-device settings, with
 * the kind of each chosen from its USB product id. AvailableCompatibleDevices walks the devices,
 * adds settings for every new serial number whose product id the factory knows, and yields only
 * devices that have settings. GIMaxSettings is a plain serializable record of shift light, blink,
 * brightness and rpm options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.ConfigurationSettings
{
    #region GearIndicatorsPluginSettings

    [Serializable]
    public class GearIndicatorsPluginSettings
    {
        private Boolean enabled;
        private List<AbstractGearIndicatorsControllerSettings> controllers;

        public Boolean Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public List<AbstractGearIndicatorsControllerSettings> Controllers { get => controllers; set => controllers = value; }

        /// <summary>
        /// The list starts empty rather than null, because FindControllerSettings and
        /// AvailableCompatibleDevices read Controllers directly.
        /// </summary>
        internal static GearIndicatorsPluginSettings CreateDefault() => new GearIndicatorsPluginSettings { Enabled = false, Controllers = new List<AbstractGearIndicatorsControllerSettings>() };

        internal static AbstractGearIndicatorsControllerSettings CreateController(String serialNumber, Int32 productId)
        {
            // For a product id CreateInstance does not know it gives null, which goes back to the
            // caller with no serial number set.
            AbstractGearIndicatorsControllerSettings controller = AbstractGearIndicatorsControllerSettings.CreateInstance(productId);
            if (controller != null)
                controller.SerialNumber = serialNumber;
            return controller;
        }

        internal IEnumerable<AbstractGearIndicatorsControllerSettings> AvailableControllerSettings => Controllers;

        /// <summary>
        /// The first setting whose serial number equals this one by ==, or null if none does.
        /// </summary>
        internal AbstractGearIndicatorsControllerSettings FindControllerSettings(String serialNumber) => Controllers.FirstOrDefault(c => c.SerialNumber == serialNumber);

        /// <summary>
        /// The devices of a known gear indicator kind; each one seen for the first time gets its settings.
        /// </summary>
        internal IEnumerable<SpecifiedDevice> AvailableCompatibleDevices(IEnumerable<SpecifiedDevice> devices)
        {
            // The loop is lazy, so settings are only added while the caller enumerates, and a
            // caller that stops early leaves later new devices without settings.
            foreach (var device in devices)
            {
                // Only the serial number is checked, so a known device is yielded even if its
                // product id now differs.
                if (FindControllerSettings(device.SerialNumber) == null)
                {
                    var controller = CreateController(device.SerialNumber, device.ProductId);
                    // Unknown product ids are skipped and not stored, so they are tried again on
                    // the next pass.
                    if (controller == null)
                        continue;
                    Controllers.Add(controller);
                }
                yield return device;
            }
        }
    }

    #endregion

    #region GIMaxSettings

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
        private bool shiftLightRpmPerc;
        private byte rpmPerc;
        private byte dontBlinkGear;

        public Boolean Blink
        {
            get => blink;
            set => blink = value;
        }

        public Int32 Rpm
        {
            get => rpm;
            set => rpm = value;
        }

        public Byte Brightness
        {
            get => brightness;
            set => brightness = value;
        }

        public Int32 RpmBelow
        {
            get => rpmBelow;
            set => rpmBelow = value;
        }

        public Boolean BlinkBelow
        {
            get => blinkBelow;
            set => blinkBelow = value;
        }

        public Boolean ShiftLightInGame
        {
            get => shiftLightInGame;
            set => shiftLightInGame = value;
        }

        public Boolean Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public Boolean ShiftLightRpmPerc
        {
            get => shiftLightRpmPerc;
            set => shiftLightRpmPerc = value;
        }

        public Byte RpmPerc
        {
            get => rpmPerc;
            set => rpmPerc = value;
        }

        public Byte DontBlinkGear
        {
            get => dontBlinkGear;
            set => dontBlinkGear = value;
        }
    }

    #endregion
}
