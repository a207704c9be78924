using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System.Collections.Generic;
using System.Linq;

namespace BririRo.Plugins.GIMax
{
    /// <summary>
    /// Drives the CircuitsGear GI-Max: its gear digit, which blinks as the shift light (by RPM,
    /// RPM percentage or the game's shift light, or below an RPM), at the brightness of its
    /// settings. Each report is [command, value]; an unchanged frame is not sent again. Its
    /// configuration window, which the main window opens, is UserControls/GIMaxConfigWindow.xaml.
    /// </summary>
    internal partial class GIMaxPlugin : DataOutputPluginBase
    {
        internal const string PLUGIN_CODE = "GIMAX";

        /// <summary>
        /// The code names no product id for the GI-Max; this one is chosen here, beside the GI160's.
        /// </summary>
        internal const int GIMAX_PRODUCT_ID = 0xDECB;

        internal const byte REQUIRED_FIRMWARE_GIMAX = 1;

        private readonly object specifiedDevicesLock = new object();
        private IList<SpecifiedDevice> specifiedDevices = new List<SpecifiedDevice>();

        /// <summary>
        /// The last frame sent to each device.
        /// </summary>
        private readonly Dictionary<SpecifiedDevice, byte[]> dataCache = new Dictionary<SpecifiedDevice, byte[]>();

        private static GIMaxSettings Settings => Configuration.Instance.ConfigurationSettings.GIMaxSettings;

        public override string PluginCode => PLUGIN_CODE;

        public override string PluginName => "GI-Max";

        public override bool SupportsConfigurationScreen => true;

        public override bool Enabled
        {
            get => Settings.Enabled;
            set => Settings.Enabled = value;
        }

        internal IList<SpecifiedDevice> SpecifiedDevices
        {
            get
            {
                lock (specifiedDevicesLock)
                {
                    return specifiedDevices;
                }
            }
        }

        /// <summary>
        /// Takes the devices the USB stack found, asks each for its firmware version and sets its
        /// brightness.
        /// </summary>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            lock (specifiedDevicesLock)
            {
                specifiedDevices = devices ?? new List<SpecifiedDevice>();
            }
            foreach (var device in specifiedDevices)
            {
                SendUsbValue(device, Command.ReadVersion, 0);
            }
            ApplySettings();
        }

        public override void UsbDeviceChanging()
        {
            lock (specifiedDevicesLock)
            {
                specifiedDevices = new List<SpecifiedDevice>();
            }
            ClearCache();
        }

        /// <summary>
        /// The device answers ReadVersion with [ReadVersion, version].
        /// </summary>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data != null && data.Length > 1 && data[0] == (byte)Command.ReadVersion)
            {
                specifiedDevice.FirmwareVersion = data[1];
                specifiedDevice.FirmwareIsCorrect = data[1] >= REQUIRED_FIRMWARE_GIMAX;
            }
        }

        /// <summary>
        /// Sends each device the gear, blinking or not, when it differs from the last one sent;
        /// nothing while the plugin is disabled.
        /// </summary>
        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            if (data == null || !Enabled)
            {
                return;
            }
            var frame = Evaluate(Settings, data);
            foreach (var device in SpecifiedDevices)
            {
                lock (dataCache)
                {
                    if (dataCache.TryGetValue(device, out var last) && last.SequenceEqual(frame))
                    {
                        continue;
                    }
                    dataCache[device] = frame;
                }
                device.SendData(frame);
            }
        }

        /// <summary>
        /// Sends the brightness of the settings to every device; the next update sends the gear again.
        /// </summary>
        internal void ApplySettings()
        {
            foreach (var device in SpecifiedDevices)
            {
                SendUsbValue(device, Command.SetBrightness, Settings.Brightness);
            }
            ClearCache();
        }

        private void ClearCache()
        {
            lock (dataCache)
            {
                dataCache.Clear();
            }
        }

        /// <summary>
        /// The gear as the digit shows it ('r' reverse, 'n' neutral, '1' to '9', '-' above), with
        /// SetGearAndBlink while the shift light is on: the game's shift light, from the RPM
        /// percentage, from the RPM (Blink) or at or below RpmBelow (BlinkBelow). Above the gear
        /// DontBlinkGear (0: no such gear) it does not blink.
        /// </summary>
        internal static byte[] Evaluate(GIMaxSettings settings, IBririRoData data)
        {
            int gear = data.Gear;
            char digit = gear < 0 ? 'r' : gear == 0 ? 'n' : gear > 9 ? '-' : (char)('0' + gear);
            bool blink = (settings.ShiftLightInGame && data.ShiftLight)
                || (settings.ShiftLightRpmPerc && data.RpmPerc >= settings.RpmPerc)
                || (settings.Blink && data.RPM >= settings.Rpm)
                || (settings.BlinkBelow && data.RPM <= settings.RpmBelow);
            if (settings.DontBlinkGear != 0 && gear > settings.DontBlinkGear)
            {
                blink = false;
            }
            return new[] { (byte)(blink ? Command.SetGearAndBlink : Command.SetGearDontBlink), (byte)digit };
        }

        private static void SendUsbValue(SpecifiedDevice device, Command command, byte value)
        {
            device.SendData(new[] { (byte)command, value });
        }
    }
}
