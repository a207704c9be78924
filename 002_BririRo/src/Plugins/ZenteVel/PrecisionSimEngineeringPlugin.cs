using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.USB;
using BririRo.Common.InputPlugin;
using BririRo.Common.Util;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;

using BririRo.Common.UsbLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;


using static BririRo.ConfigurationSettings.PrecisionSimEngineering.AbstractPseControllerSettings;

namespace BririRo.Plugins.ZenteVel
{
    internal class PrecisionSimEngineeringPlugin : DataOutputPluginBase
    {
        internal event EventHandler DeviceChanged;
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        internal const string PLUGIN_CODE = "PSE";

        /// <summary>
        /// Major firmware version every DDU family is checked against. The warning in
        /// Plugin_FirmwareVersionReceived also requires minor 4 or above.
        /// </summary>
        internal const byte REQUIRED_FIRMWARE_DDU = 1;

        internal const int DDU_PRODUCT_ID_NO_BUTTONS = 19380;
        internal const int DDU_PRODUCT_ID_NO_BUTTONS_LICENSED = 19381;

        internal const int DDU_MAX_PRODUCT_ID_NO_BUTTONS = 44234;
        internal const int DDU_R_PRODUCT_ID_NO_BUTTONS = 40431;

        internal const int DDU_LMX_PRODUCT_ID = 61899;
        internal const int DDU_LMX_PRODUCT_ID_LICENSED = 12975;

        internal const int DDU_GPX_PRODUCT_ID = 61898;

        private bool enabled;

        private System.Threading.Timer timer;

        /// <summary>
        /// Starts signalled, so OnUnload's WaitOne returns at once while it stays set.
        /// </summary>
        private readonly ManualResetEvent updating;

        /// <summary>
        /// Guards replacement of specifiedDevices in UpdateDevices and the snapshot taken in
        /// ConfigSendCommand.
        /// </summary>
        private readonly Object specifiedDevicesLock;
        private bool clearSpecifiedDevices;
        private IList<SpecifiedDevice> specifiedDevices;

        internal static bool BLOCK;

        private readonly IDictionary<SpecifiedDevice, PrecisionSimEngineeringCachedItem> dataCache;

        internal IList<SpecifiedDevice> SpecifiedDevices {
            get
            {
                return specifiedDevices;
            }
        }
        internal IDictionary<string, byte[]> dduWithButtonsLeds_1_to_8_Data;

        private bool suspend_data_send;

        public PrecisionSimEngineeringPlugin()
        {
            updating = new ManualResetEvent(true);
            specifiedDevicesLock = new Object();
            specifiedDevices = new List<SpecifiedDevice>();
            dataCache = new Dictionary<SpecifiedDevice, PrecisionSimEngineeringCachedItem>();
            dduWithButtonsLeds_1_to_8_Data = new Dictionary<string, byte[]>();
        }

        public override void Init()
        {
        }

        public override string PluginCode { get { return PLUGIN_CODE; } }
        public override string PluginName { get { return PLUGIN_CODE; } }

        public override bool Enabled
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
        public override BaseConfigForm PluginConfigForm
        {
            get => null;
         }

        /// <summary>
        /// Only devices that are currently open are reset. Each one is closed after its commands,
        /// so it needs reopening before it can take data again.
        /// </summary>
        private void ClearDisplay()
        {
            List<SpecifiedDevice> devices = specifiedDevices.Where(d => d.CurrentDevice != null && d.CurrentDevice.IsOpen).ToList();
            devices.ForEach(device =>
            {
                if (device.CurrentDevice != null)
                {
                    // All commands for a device go out before Close, because sending needs the
                    // device open. The last brightness value sent is 0.
                    SendUsbValue(device, Command.Command_Display_Recovery, new byte[] { 0 }, false);
                    SendUsbValue(device, Command.Command_Display_SetBrightness, new byte[] { 1 }, false);
                    SendUsbValue(device, Command.Command_Display_SetBrightness, new byte[] { 2 }, false);
                    SendUsbValue(device, Command.Command_Display_SetBrightness, new byte[] { 3 }, false);
                    SendUsbValue(device, Command.Command_Display_SetBrightness, new byte[] { 0 }, false);

                    SendUsbValue(device, Command.Command_SetAllLeds, new byte[] { 0x00 }, false);

                    SendUsbValue(device, Command.Command_DDU_SpeedPSE, SpeedPSEDataTypeHelper.EmptyData(), false);
                    SendUsbValue(device, Command.Command_DDU_SpeedPSE_LongWord, new byte[] { 0, 0, 0, 0 }, false);

                    SendUsbValue(device, Command.Command_ResetFamilyCode, new byte[] { 0x00 }, false);
                    SendUsbValue(device, Command.Command_ResetFamilyCodeMax, new byte[] { 0x00 }, false);
                    SendUsbValue(device, Command.Command_ResetFamilyCodeR, new byte[] { 0x00 }, false);
                    SendUsbValue(device, Command.Command_ResetFamilyCodeGpx, new byte[] { 0x00 }, false);

                    device.CurrentDevice.Close();
                }
            });
        }

        public override void UsbDeviceChanging()
        {
            return;
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            ProcessDduDataReceived(specifiedDevice, data);
        }

        private void ProcessDduDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }

        public override void OnUpdateData(IBririRoData data)
        {
        }

        private void EvaluateDDU(SpecifiedDevice device, IBririRoData data)
        {
        }

        /// <summary>
        /// A device with no cache entry, or a null one, is always a miss, so its data goes out.
        /// </summary>
        private bool CacheHitDDU(SpecifiedDevice device, byte[] buff1)
        {
            PrecisionSimEngineeringCachedItem cacheItem;
            return dataCache.TryGetValue(device, out cacheItem) && (cacheItem != null) && cacheItem.CacheHit(buff1);
        }

        /// <summary>
        /// Swapping the list also clears the cache. Otherwise entries keyed on the old devices
        /// would stay in the dictionary.
        /// </summary>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            lock (specifiedDevicesLock)
            {
                specifiedDevices = devices;
                clearSpecifiedDevices = true;
                dataCache.Clear();
                if (devices == null)
                {
                    timer = new System.Threading.Timer(new TimerCallback(timer_callback), devices, 0, 500);
                }
            }
        }

        public override bool SupportsConfigurationScreen => true;

        internal bool SuspendDataSend {
            get
            {
                return suspend_data_send;
            }

            set
            {
                // Only a real change clears the displays, so setting the same value twice does not
                // close the devices again.
                if (suspend_data_send != value)
                {
                    suspend_data_send = value;
                    ClearDisplay();
                }
            }
        }

        public override void ReloadSettings()
        {
        }

        public override void InputPluginStopped()
        {
        }

        internal void ClearCache()
        {
            dataCache.Clear();
        }

        /// <summary>
        /// A device must match both product id and serial. The list is copied under the lock and
        /// the USB writes happen outside it, so a slow device does not block UpdateDevices.
        /// </summary>
        internal void ConfigSendCommand(int productId, string serialNumber, LedsGroups ledsGroup, byte[] data)
        {
            SpecifiedDevice[] devices;
            lock (specifiedDevicesLock)
            {
                devices = specifiedDevices.Where(d => d.DeviceProductId == productId && d.DeviceSerial == serialNumber).ToArray();
            }

            foreach (var device in devices)
            {
                ConfigSendCommand(device, ledsGroup, data);
            }
        }

        /// <summary>
        /// The LED group byte is put in front of the payload. For example, data {10, 20} is sent as
        /// {group, 10, 20}. Null data throws on data.Length.
        /// </summary>
        internal void ConfigSendCommand(SpecifiedDevice device, LedsGroups ledsGroup, byte[] data)
        {
            // Add the led groups to the front af the data
            byte[] commandData = new byte[data.Length + 1];
            commandData[0] = (byte)ledsGroup;
            for (int i = 0; i < data.Length; i++)
            {
                commandData[i + 1] = data[i];
            }

            // Send data
            SendUsbValue(device, Command.Command_ConfigureDdu, commandData, false);
        }

        /// <summary>
        /// The timer is stopped first so no new callback starts. The code then waits on updating,
        /// and only after that are the displays cleared and closed.
        /// </summary>
        public override void OnUnload()
        {
           timer?.Change(Timeout.Infinite, Timeout.Infinite);
           updating?.WaitOne();
           ClearDisplay();
        }

        private void UpdateConfigurationSettings()
        {
        }

        private void UpdateHardwareStatus()
        {
        }

        #pragma warning disable S2325
        #pragma warning disable S3887
        #pragma warning disable S1172

        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            // The device is found by serial and product id in the current list.
            SpecifiedDevice device = specifiedDevices.FirstOrDefault(d => d.DeviceSerial == e.Device.DeviceSerial && d.DeviceProductId == e.Device.DeviceProductId);
            if (device is null)
            {
                // Couldn't find the device, so I can't check the firmware
                return;
            }
            int major;
            int minor;
            int patch;

            // The raw revision is turned into a string and then split into major, minor and patch.
            string firmwareString = FirmwareVersion.ToFirmwareString(e.Firmwarerev);
            FirmwareVersion.ParseFirmwareString(firmwareString, out major, out minor, out patch);

            string productType = "";
            byte deviceVersion = 0;

            // Product ids not listed here, GPX among them, leave productType empty and
            // deviceVersion 0. The check below then warns only for major 0 with minor below 4.
            if (device.DeviceProductId == DDU_PRODUCT_ID_NO_BUTTONS ||
                device.DeviceProductId == DDU_PRODUCT_ID_NO_BUTTONS_LICENSED)
            {
                // new DDU
                productType = "DDU";
                deviceVersion = REQUIRED_FIRMWARE_DDU;
            }
            else if (device.DeviceProductId == DDU_MAX_PRODUCT_ID_NO_BUTTONS)
            {
                // new DDU MAX
                productType = "DDU MAX";
                deviceVersion = REQUIRED_FIRMWARE_DDU;
            }
            else if (device.DeviceProductId == DDU_R_PRODUCT_ID_NO_BUTTONS)
            {
                // new DDU R
                productType = "DDU R";
                deviceVersion = REQUIRED_FIRMWARE_DDU;
            }
            else if (device.DeviceProductId == DDU_LMX_PRODUCT_ID ||
                    device.DeviceProductId == DDU_LMX_PRODUCT_ID_LICENSED)
            {
                // new DDU LMX
                productType = "DDU LMX";
                deviceVersion = REQUIRED_FIRMWARE_DDU;
            }

            // The casts to byte keep the low 8 bits, so a major of 256 becomes 0.
            byte major_version = (byte)major;
            byte minor_version = (byte)minor;
            byte patch_version = (byte)patch;

            // With deviceVersion 1, firmware 1.3.2 warns because minor 3 is below 4. Versions
            // 1.4.0 and 2.0.0 do not warn. The "v1.4.0" in the message matches this threshold.
            if (major_version < deviceVersion ||
                (major_version == deviceVersion && minor_version < 4))
            {
                String version = "v" + major_version + "." + minor_version + "." + patch_version;
                String msg = "Firmware update for the " + productType + " to v1.4.0 or higher is recommended as you are currently using " + version + ".";

                System.Windows.Forms.MessageBox.Show(msg, "WARNING");
            }
        }

        private void InitDevice(object state)
        {
        }

        /// <summary>
        /// The command byte is sent first and outside the try, so a failure there reaches the
        /// caller. Only payload failures are traced and swallowed.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
        {
            device.CurrentDevice.SendData(new byte[] { (byte)command });

            try
            {
                // Null data sends the command byte alone.
                if (data != null)
                {
                    device.CurrentDevice.SendData(data);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("USB message error for " + device.DeviceSerial + ": " + e.Message);
            }

            // The firmware is read only on request, and only after the command and payload have
            // gone out.
            if (!checkFirmwareVersion)
                return;

            device.CurrentDevice.ReadFirmware();
        }

        private void timer_callback(object state)
        {
        }
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            device.CurrentDevice.ReadFirmware();
        }
    }
}
