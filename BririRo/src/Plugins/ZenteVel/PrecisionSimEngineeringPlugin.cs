/*
 * Sends LED frames and reset commands to connected units over USB and tracks each unit's firmware.
 * UpdateDevices hands over the units found and starts a timer that asks each unit for its version
 * until all have answered. Replies come back through DataReceived and raise
 * FirmwareVersionReceived, whose first handler marks each unit's firmware as correct or not. On
 * each OnUpdateData, every unit that has settings gets a frame from its settings' evaluator, sent
 * only when it differs from the cached last frame. The device list, cache and timer are swapped
 * under specifiedDevicesLock, and OnUnload waits for a running update before resetting and closing
 * all units.
 */
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.USB;
using BririRo.ConfigurationSettings;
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

        internal const byte REQUIRED_FIRMWARE_DDU = 1;

        internal const int DDU_PRODUCT_ID_NO_BUTTONS = 19380;
        internal const int DDU_PRODUCT_ID_NO_BUTTONS_LICENSED = 19381;

        internal const int DDU_MAX_PRODUCT_ID_NO_BUTTONS = 44234;
        internal const int DDU_R_PRODUCT_ID_NO_BUTTONS = 40431;

        internal const int DDU_LMX_PRODUCT_ID = 61899;
        internal const int DDU_LMX_PRODUCT_ID_LICENSED = 12975;

        internal const int DDU_GPX_PRODUCT_ID = 61898;

        private bool enabled;

        /// <summary>
        /// Polls units for their firmware. It is replaced on each UpdateDevices and stopped once
        /// all units have answered, or on unload.
        /// </summary>
        private System.Threading.Timer timer;

        /// <summary>
        /// Unsignalled only while OnUpdateData is sending frames. It starts signalled, so
        /// OnUnload's wait returns at once when no update is running.
        /// </summary>
        private readonly ManualResetEvent updating;

        /// <summary>
        /// Guards swaps of specifiedDevices and, in UpdateDevices and ReloadSettings, the cache and
        /// settings work done alongside them.
        /// </summary>
        private readonly Object specifiedDevicesLock;
        private bool clearSpecifiedDevices;
        /// <summary>
        /// Replaced as a whole and never changed in place, so a reference taken under the lock can
        /// be walked after the lock is released.
        /// </summary>
        private IList<SpecifiedDevice> specifiedDevices;

        internal static bool BLOCK;

        /// <summary>
        /// Holds the last frame sent to each unit. It is emptied whenever the device list or
        /// settings change, so the next frame always goes out.
        /// </summary>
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
            // The plugin subscribes to its own event here, so it sets a unit's firmware flags
            // before any handler added later runs.
            FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
        }

        /// <summary>
        /// The plugin's section of the program's settings: one controller settings per unit.
        /// </summary>
        internal PrecisionSimEngineeringPluginSettings Settings => Configuration.Instance.ConfigurationSettings.PrecisionSimEngineeringPluginSettings;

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
            get => new ConfigForm(this);
         }

        /// <summary>
        /// Every unit is reset. Each one is closed after its commands, so it needs reopening before
        /// it can take data again.
        /// </summary>
        private void ClearDisplay()
        {
            // A copy of the current list is walked, so a list swap during the reset does not
            // change which units are reset.
            List<SpecifiedDevice> devices = specifiedDevices.ToList();
            devices.ForEach(device =>
            {
                SendUsbValue(device, Command.Command_Display_Recovery, new byte[] { 0 }, false);
                // The brightness command goes out four times, ending with 0.
                SendUsbValue(device, Command.Command_Display_SetBrightness, new byte[] { 1 }, false);
                SendUsbValue(device, Command.Command_Display_SetBrightness, new byte[] { 2 }, false);
                SendUsbValue(device, Command.Command_Display_SetBrightness, new byte[] { 3 }, false);
                SendUsbValue(device, Command.Command_Display_SetBrightness, new byte[] { 0 }, false);

                SendUsbValue(device, Command.Command_SetAllLeds, new byte[] { 0x00 }, false);

                SendUsbValue(device, Command.Command_DDU_SpeedPSE, SpeedPSEDataTypeHelper.EmptyData(), false);
                SendUsbValue(device, Command.Command_DDU_SpeedPSE_LongWord, new byte[] { 0, 0, 0, 0 }, false);

                // All four reset commands are sent to every unit, whatever its product id.
                SendUsbValue(device, Command.Command_ResetFamilyCode, new byte[] { 0x00 }, false);
                SendUsbValue(device, Command.Command_ResetFamilyCodeMax, new byte[] { 0x00 }, false);
                SendUsbValue(device, Command.Command_ResetFamilyCodeR, new byte[] { 0x00 }, false);
                SendUsbValue(device, Command.Command_ResetFamilyCodeGpx, new byte[] { 0x00 }, false);

                device.Dispose();
            });
        }

        /// <summary>
        /// Called before the devices are looked for again: no frame goes out until UpdateDevices
        /// hands over the devices plugged in now.
        /// </summary>
        public override void UsbDeviceChanging()
        {
            // Replacing the list rather than clearing it leaves intact any list OnUpdateData is
            // walking. The cache goes too, so frames for the new devices are not matched against
            // old ones.
            lock (specifiedDevicesLock)
            {
                specifiedDevices = new List<SpecifiedDevice>();
                dataCache.Clear();
            }
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            ProcessDduDataReceived(specifiedDevice, data);
        }

        /// <summary>
        /// A unit answers VersionNumber with the command byte, then major, minor and patch.
        /// </summary>
        private void ProcessDduDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            // Shorter replies and other first bytes are ignored. Example: {VersionNumber, 1, 4, 0}
            // gives major 1, minor 4, patch 0.
            if (data.Length >= 4 && data[0] == (byte)Command.VersionNumber)
            {
                FirmwareVersionReceived?.Invoke(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, FirmwareVersion.FromBytes(data[1], data[2], data[3])));
            }
        }

        public override void OnUpdateData(IBririRoData data)
        {
            // The base class runs even while sending is suspended; only the frames are held back.
            base.OnUpdateData(data);
            if (suspend_data_send)
            {
                return;
            }

            // Reset before the sends and set in finally, so OnUnload's WaitOne cannot pass while
            // frames are going out, even if one of them throws.
            updating.Reset();
            try
            {
                IList<SpecifiedDevice> devices;
                lock (specifiedDevicesLock)
                {
                    // Only the reference is taken under the lock. UpdateDevices and
                    // UsbDeviceChanging replace the list, so this snapshot stays whole.
                    devices = specifiedDevices;
                }
                foreach (SpecifiedDevice device in devices)
                {
                    EvaluateDDU(device, data);
                }
            }
            finally
            {
                updating.Set();
            }
        }

        /// <summary>
        /// The unit's settings give the frame; it goes out only when it differs from the last one
        /// sent to the unit. A unit without settings gets nothing.
        /// </summary>
        private void EvaluateDDU(SpecifiedDevice device, IBririRoData data)
        {
            AbstractPseControllerSettings settings = FindControllerSettings(device);
            if (settings == null)
            {
                return;
            }

            byte[] ledsData;
            settings.GetEvaluator().Evaluate(settings, data, out ledsData);
            // Sending nothing on a hit keeps identical frames off the bus.
            if (CacheHitDDU(device, ledsData))
            {
                return;
            }

            PrecisionSimEngineeringCachedItem cacheItem;
            if (!dataCache.TryGetValue(device, out cacheItem) || cacheItem == null)
            {
                // A missing or null entry gets a cache object picked by the settings' type. The
                // four cache classes compare and copy alike.
                cacheItem = settings is DduMaxSettings ? new DduMaxCachedItem()
                    : settings is DduRSettings ? new DduRCachedItem()
                    : settings is GpxSettings ? (PrecisionSimEngineeringCachedItem)new DduGpxCachedItem()
                    : new DduCachedItem();
                dataCache[device] = cacheItem;
            }
            cacheItem.UpdateCache(ledsData);
            // The frame follows the SetAllLeds command byte, as every payload sent through
            // SendUsbValue follows its command.
            SendUsbValue(device, Command.Command_SetAllLeds, ledsData, false);
        }

        /// <summary>
        /// The settings of the unit with the device's product id and serial number, or null.
        /// </summary>
        internal AbstractPseControllerSettings FindControllerSettings(SpecifiedDevice device)
        {
            // A null Controllers list also gives null.
            return Settings.Controllers?.FirstOrDefault(c => c.ProductId == device.ProductId && c.SerialNumber == device.SerialNumber);
        }

        private bool CacheHitDDU(SpecifiedDevice device, byte[] buff1)
        {
            PrecisionSimEngineeringCachedItem cacheItem;
            // No entry, a null entry or different bytes all count as a miss.
            return dataCache.TryGetValue(device, out cacheItem) && (cacheItem != null) && cacheItem.CacheHit(buff1);
        }

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            lock (specifiedDevicesLock)
            {
                // The caller's list itself becomes the shared list.
                specifiedDevices = devices;
                clearSpecifiedDevices = true;
                dataCache.Clear();
                // Runs under the lock so the units just handed over get settings before the next
                // update looks them up.
                UpdateConfigurationSettings();
                if (devices != null)
                {
                    // Reads each unit's firmware, every 500 ms until all have answered.
                    timer?.Dispose();
                    // A due time of 0 fires the first poll at once. The list is passed as the
                    // timer state, so later swaps do not change which units this timer polls.
                    timer = new System.Threading.Timer(new TimerCallback(timer_callback), devices, 0, 500);
                }
            }
            // Raised after the lock is released.
            DeviceChanged?.Invoke(this, EventArgs.Empty);
        }

        public override bool SupportsConfigurationScreen => true;

        internal bool SuspendDataSend {
            get
            {
                return suspend_data_send;
            }

            set
            {
                // A change in either direction resets and closes all units through ClearDisplay;
                // setting the same value does nothing.
                if (suspend_data_send != value)
                {
                    suspend_data_send = value;
                    ClearDisplay();
                }
            }
        }

        public override void ReloadSettings()
        {
            // The cache is cleared so the first frame after a reload goes out even if it matches
            // the last one.
            enabled = Settings.Enabled;
            lock (specifiedDevicesLock)
            {
                UpdateConfigurationSettings();
                dataCache.Clear();
            }
        }

        /// <summary>
        /// The next game's first frame goes out whatever was sent last.
        /// </summary>
        public override void InputPluginStopped()
        {
            ClearCache();
        }

        internal void ClearCache()
        {
            dataCache.Clear();
        }

        internal void ConfigSendCommand(int productId, string serialNumber, LedsGroups ledsGroup, byte[] data)
        {
            SpecifiedDevice[] devices;
            lock (specifiedDevicesLock)
            {
                // Matches on DeviceProductId and DeviceSerial. Every matching unit gets the
                // command, and none does if no unit matches.
                devices = specifiedDevices.Where(d => d.DeviceProductId == productId && d.DeviceSerial == serialNumber).ToArray();
            }

            foreach (var device in devices)
            {
                ConfigSendCommand(device, ledsGroup, data);
            }
        }

        internal void ConfigSendCommand(SpecifiedDevice device, LedsGroups ledsGroup, byte[] data)
        {
            // Add the led groups to the front af the data
            byte[] commandData = new byte[data.Length + 1];
            // Example: group byte g with data {5, 6} gives {g, 5, 6}.
            commandData[0] = (byte)ledsGroup;
            for (int i = 0; i < data.Length; i++)
            {
                commandData[i + 1] = data[i];
            }

            // Send data
            SendUsbValue(device, Command.Command_ConfigureDdu, commandData, false);
        }

        public override void OnUnload()
        {
           // Stops the firmware polling first, then waits for any running update so the reset
           // below does not interleave with frames.
           timer?.Change(Timeout.Infinite, Timeout.Infinite);
           updating?.WaitOne();
           ClearDisplay();
        }

        /// <summary>
        /// Gives every connected unit its settings, new ones with the defaults of its family.
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            // Created on first use so new settings can be added to it.
            if (Settings.Controllers == null)
            {
                Settings.Controllers = new List<AbstractPseControllerSettings>();
            }
            // A null device list is treated as empty.
            foreach (SpecifiedDevice device in specifiedDevices ?? new List<SpecifiedDevice>())
            {
                if (FindControllerSettings(device) == null)
                {
                    AbstractPseControllerSettings settings = PrecisionSimEngineeringPluginSettings.CreateController(device.SerialNumber, device.ProductId);
                    // CreateController may return null. Such a unit stays without settings, and
                    // EvaluateDDU sends it nothing.
                    if (settings != null)
                    {
                        Settings.Controllers.Add(settings);
                    }
                }
            }
        }

        private void UpdateHardwareStatus()
        {
        }

        #pragma warning disable S2325
        #pragma warning disable S3887
        #pragma warning disable S1172

        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            // Looked up in the current list, so a reply from a unit that is no longer listed
            // changes nothing.
            SpecifiedDevice device = specifiedDevices.FirstOrDefault(d => d.DeviceSerial == e.Device.DeviceSerial && d.DeviceProductId == e.Device.DeviceProductId);
            if (device is null)
            {
                // Couldn't find the device, so I can't check the firmware
                return;
            }
            int major;
            int minor;
            int patch;

            // The version goes to a string and back to give three integers.
            string firmwareString = FirmwareVersion.ToFirmwareString(e.Firmwarerev);
            FirmwareVersion.ParseFirmwareString(firmwareString, out major, out minor, out patch);

            string productType = "";
            byte deviceVersion = 0;

            // Product ids not matched below, such as DDU_GPX_PRODUCT_ID, leave deviceVersion at 0,
            // so only a 0.x version with a minor below 4 warns.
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

            byte major_version = (byte)major;
            byte minor_version = (byte)minor;
            byte patch_version = (byte)patch;

            // Example: 1.3.2 on a DDU warns because minor 3 is below 4; 1.4.0 and 2.0.0 do not
            // warn.
            bool warn = major_version < deviceVersion ||
                (major_version == deviceVersion && minor_version < 4);
            device.FirmwareVersion = e.Firmwarerev;
            // Setting this to a non-null value also takes the unit out of timer_callback's
            // polling.
            device.FirmwareIsCorrect = !warn;
            if (warn)
            {
                String version = "v" + major_version + "." + minor_version + "." + patch_version;
                String msg = "Firmware update for the " + productType + " to v1.4.0 or higher is recommended as you are currently using " + version + ".";

                // Blocks the thread that raised the event until the box is closed.
                System.Windows.Forms.MessageBox.Show(msg, "WARNING");
            }
        }

        private void InitDevice(object state)
        {
            SpecifiedDevice device = state as SpecifiedDevice;
            if (device != null)
            {
                CheckFirmwareVersion(device);
            }
        }

        private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
        {
            // The command byte goes out outside the try, so a failure there reaches the caller;
            // only a failing data send is traced and swallowed.
            device.SendData(new byte[] { (byte)command });

            try
            {
                // Null data sends the command byte alone, as CheckFirmwareVersion does.
                if (data != null)
                {
                    device.SendData(data);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("USB message error for " + device.DeviceSerial + ": " + e.Message);
            }

            if (!checkFirmwareVersion)
                return;

            // With checkFirmwareVersion set, a version request follows. Every call shown passes
            // false.
            device.SendData(new byte[] { (byte)Command.VersionNumber });
        }

        /// <summary>
        /// Asks every unit that has not answered yet for its firmware; stops once all have.
        /// </summary>
        private void timer_callback(object state)
        {
            // FirmwareIsCorrect stays null until the unit's version reply has been handled.
            List<SpecifiedDevice> waiting = ((IList<SpecifiedDevice>)state).Where(d => d.FirmwareIsCorrect == null).ToList();
            if (waiting.Count == 0)
            {
                // The timer stops once no unit is waiting, and the empty list means nothing is
                // sent on this tick.
                timer?.Change(Timeout.Infinite, Timeout.Infinite);
            }
            waiting.ForEach(InitDevice);
        }
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            // Sends the VersionNumber byte alone; the reply arrives through DataReceived.
            SendUsbValue(device, Command.VersionNumber, null, false);
        }
    }
}
