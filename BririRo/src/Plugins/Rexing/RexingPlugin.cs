using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.Keys;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.Rexing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BririRo.Plugins.Rexing
{
    internal class RexingPlugin : DataOutputPluginBase
    {
        internal event EventHandler DeviceChanged;

        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        /// <summary>
        /// A button of a wheel was pressed or released (raised on the USB thread).
        /// </summary>
        internal event ButtonPressedEventHandler ButtonPressed;

        internal const string PLUGIN_CODE = "REXING";
        internal const byte REQUIRED_FIRMWARE = 1;
        internal const int PRODUCT_ID = 0xF43B;
        internal const int BRIGHTNESS_PATTERN_TIMEOUT = 2000;

        private bool enabled = true;
        /// <summary>
        /// Only System.Threading is imported, so this is System.Threading.Timer; its callback runs
        /// on a thread-pool thread, not the UI thread.
        /// </summary>
        Timer firmwareCheckTimer;
        private IDictionary<string, DateTime> brightnessPatternStarted;

        private readonly ManualResetEvent updating;
        private readonly object specifiedDevicesLock;

        private bool clearSpecifiedDevices = false;
        private IList<SpecifiedDevice> specifiedDevices;
        private bool suspendDataSend;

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
        /// The plugin's settings in the program's one settings holder.
        /// </summary>
        internal static RexingPluginSettings Settings
        {
            get { return Configuration.Instance.ConfigurationSettings.RexingPluginSettings; }
        }

        private readonly IDictionary<SpecifiedDevice, RexingAbstractCachedItem> dataCacheRgbLeds;
        private readonly IDictionary<SpecifiedDevice, RexingAbstractCachedItem> dataCacheSingleColorLeds;

        internal IDictionary<string, byte[]> tempLeds_1_to_8_Data;
        internal IDictionary<string, byte[]> tempLeds_9_to_16_Data;

        /// <summary>
        /// Asks again, every second, each wheel that has not told its firmware version yet.
        /// </summary>
        public override void Init()
        {
            firmwareCheckTimer?.Dispose();
            firmwareCheckTimer = new Timer(firmwareCheckTimer_callback, null, 1000, 1000);
        }

        public override string PluginCode
        {
            get
            {

                return PLUGIN_CODE;
            }
        }

        public override string PluginName
        {
            get
            {

                return "Rexing Driver";
            }
        }

        /// <summary>
        /// Disabling switches the wheels' LEDs off; nothing is sent until it is enabled again.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                bool wasEnabled = enabled;
                enabled = value;
                if (wasEnabled && !value)
                {
                    ClearDisplay();
                }
                else if (!wasEnabled && value)
                {
                    ClearCache();
                }
            }
        }

        public override BaseConfigForm PluginConfigForm
        {
            get
            {

                return new ConfigForm(this);
            }
        }

        /// <summary>
        /// Switches every LED of every wheel off.
        /// </summary>
        private void ClearDisplay()
        {
            foreach (var device in SpecifiedDevices)
            {
                RexingWheelSettings settings = FindSettings(device.ProductId, device.SerialNumber);
                SendUsbValue(device, Command.SetRgbLeds, new byte[RgbFrameLength(settings)], false);
                SendUsbValue(device, Command.SetSingleColorLeds, new byte[] { (byte)LedsGroups.Leds_1_to_8, 0, 0, 0, 0, 0, 0, 0, 0 }, false);
                SendUsbValue(device, Command.SetSingleColorLeds, new byte[] { (byte)LedsGroups.Leds_9_to_16, 0, 0, 0, 0, 0, 0, 0, 0 }, false);
            }
            ClearCache();
        }

        /// <summary>
        /// Called just before the devices are reset or unplugged: nothing is sent to them until
        /// UpdateDevices hands them over again.
        /// </summary>
        public override void UsbDeviceChanging()
        {
            lock (specifiedDevicesLock)
            {
                clearSpecifiedDevices = true;
                specifiedDevices = new List<SpecifiedDevice>();
            }
            ClearCache();
        }

        private bool dataReceivedBusy = false;

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (dataReceivedBusy)
            {
                return;
            }
            dataReceivedBusy = true;
            try
            {
                ProcessDataReceived(specifiedDevice, data);
            }
            finally
            {
                dataReceivedBusy = false;
            }
        }

        /// <summary>
        /// True while the wheel shows its brightness pattern; once BRIGHTNESS_PATTERN_TIMEOUT has
        /// passed the pattern is cleared and the live LEDs come back.
        /// </summary>
        private bool CheckBrightnessPattern(SpecifiedDevice device)
        {
            lock (brightnessPatternStarted)
            {
                DateTime started;
                if (!brightnessPatternStarted.TryGetValue(device.SerialNumber, out started))
                {
                    return false;
                }
                if ((DateTime.Now - started).TotalMilliseconds < BRIGHTNESS_PATTERN_TIMEOUT)
                {
                    return true;
                }
            }
            ClearBrightnessPattern(device);
            return false;
        }

        private void ClearBrightnessPattern(SpecifiedDevice device)
        {
            lock (brightnessPatternStarted)
            {
                brightnessPatternStarted.Remove(device.SerialNumber);
            }
            lock (dataCacheRgbLeds)
            {
                dataCacheRgbLeds.Remove(device);
            }
        }

        /// <summary>
        /// Shows the brightness on the shift lights: one white light per step of the level (100
        /// lights them all), at that brightness; the function LEDs are off.
        /// </summary>
        private void ShowBrightnessPatter(SpecifiedDevice device, byte brightness)
        {
            RexingWheelSettings settings = FindSettings(device.ProductId, device.SerialNumber);
            byte[] ledsData = new byte[RgbFrameLength(settings)];
            int shiftLights = ledsData.Length / 3 - 3;
            int lit = (shiftLights * Math.Min((int)brightness, 100) + 50) / 100;
            for (int index = 9; index < 9 + lit * 3; index++)
            {
                ledsData[index] = RexingWheelEvaluator.AdjustBrightness(255, brightness);
            }
            ConfigSendLedCommand(device, Command.SetRgbLeds, ledsData);
        }

        internal void StartBrightnessPattern(SpecifiedDevice device, byte brightness)
        {
            lock (brightnessPatternStarted)
            {
                brightnessPatternStarted[device.SerialNumber] = DateTime.Now;
            }
            ShowBrightnessPatter(device, brightness);
        }

        /// <summary>
        /// Byte 0 of a report from the wheel is its command: the firmware version, a button, or the
        /// brightness its brightness buttons set for the RGB LEDs.
        /// </summary>
        private void ProcessDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data == null || data.Length < 2)
            {
                return;
            }
            switch ((Command)data[0])
            {
                case Command.ReadVersion:
                    FirmwareVersionReceived?.Invoke(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, data[1]));
                    break;
                case Command.ButtonPressed:
                    ButtonPressed?.Invoke(this, new ButtonData(specifiedDevice.SerialNumber, specifiedDevice.ProductId, data[1])
                    {
                        SpecifiedDevice = specifiedDevice,
                        Status = data.Length > 2 && data[2] != 0
                    });
                    break;
                case Command.BrightnessChanged:
                    RexingWheelSettings settings = FindSettings(specifiedDevice.ProductId, specifiedDevice.SerialNumber);
                    if (settings != null)
                    {
                        settings.RgbLedsBrightness = data[1];
                        StartBrightnessPattern(specifiedDevice, data[1]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Evaluates each wheel's settings against the data and sends the LEDs that changed;
        /// nothing is sent while disabled, suspended, or between a device change and its new
        /// devices.
        /// </summary>
        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            if (data == null || !Enabled || SuspendDataSend || clearSpecifiedDevices)
            {
                return;
            }
            updating.Reset();
            try
            {
                foreach (var device in SpecifiedDevices)
                {
                    EvaluateWheel(device, data);
                }
            }
            finally
            {
                updating.Set();
            }
        }

        /// <summary>
        /// The RGB LEDs at the brightness of the wheel's buttons (not while it shows that
        /// brightness), the single-colour LEDs at theirs, in their two groups.
        /// </summary>
        private void EvaluateWheel(SpecifiedDevice device, IBririRoData data)
        {
            RexingWheelSettings settings = FindSettings(device.ProductId, device.SerialNumber);
            if (settings == null)
            {
                return;
            }
            AbstractEvaluator evaluator = settings.GetEvaluator();

            byte[] rgbLeds;
            evaluator.EvaluateRgbLeds(settings, data, out rgbLeds);
            rgbLeds = rgbLeds.Select(color => RexingWheelEvaluator.AdjustBrightness(color, settings.RgbLedsBrightness)).ToArray();
            if (!CheckBrightnessPattern(device) && !CacheHitRexingWheelRgb(device, rgbLeds))
            {
                SendUsbValue(device, Command.SetRgbLeds, rgbLeds, true);
            }

            byte[] singleColorLeds;
            evaluator.EvaluateSingleColorLeds(settings, data, out singleColorLeds);
            singleColorLeds = singleColorLeds.Select(color => RexingWheelEvaluator.AdjustBrightness(color, settings.SingleColorLedsBrightness)).ToArray();
            if (!CacheHitRexingWheelSingleColor(device, singleColorLeds))
            {
                SendUsbValue(device, Command.SetSingleColorLeds, new[] { (byte)LedsGroups.Leds_1_to_8 }.Concat(singleColorLeds.Take(8)).ToArray(), true);
                SendUsbValue(device, Command.SetSingleColorLeds, new[] { (byte)LedsGroups.Leds_9_to_16 }.Concat(singleColorLeds.Skip(8).Take(8)).ToArray(), true);
            }
        }

        private bool CacheHitRexingWheelSingleColor(SpecifiedDevice device, byte[] buff)
        {
            return CacheHit(dataCacheSingleColorLeds, device, buff, () => new RexingSingleColorLedCachedItem());
        }

        private bool CacheHitRexingWheelRgb(SpecifiedDevice device, byte[] buff1)
        {
            return CacheHit(dataCacheRgbLeds, device, buff1, () => new RexingRgbLedCachedItem());
        }

        /// <summary>
        /// A frame equal to the last one sent to the device is a hit; a miss becomes the last one.
        /// </summary>
        private static bool CacheHit(IDictionary<SpecifiedDevice, RexingAbstractCachedItem> cache, SpecifiedDevice device, byte[] data, Func<RexingAbstractCachedItem> create)
        {
            lock (cache)
            {
                RexingAbstractCachedItem cacheItem;
                if (cache.TryGetValue(device, out cacheItem) && cacheItem.CacheHit(data))
                {
                    return true;
                }
                if (cacheItem == null)
                {
                    cacheItem = create();
                    cache[device] = cacheItem;
                }
                cacheItem.UpdateCache(data);
                return false;
            }
        }

        /// <summary>
        /// Takes the wheels the USB stack found, gives each new one its settings and asks each for
        /// its firmware version.
        /// </summary>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            lock (specifiedDevicesLock)
            {
                specifiedDevices = devices ?? new List<SpecifiedDevice>();
                clearSpecifiedDevices = false;
            }
            ClearCache();
            UpdateConfigurationSettings();
            foreach (var device in SpecifiedDevices)
            {
                ThreadPool.QueueUserWorkItem(InitDevice, device);
            }
            DeviceChanged?.Invoke(this, EventArgs.Empty);
        }

        public override bool SupportsConfigurationScreen
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Set while the configuration page sends its own LEDs; the live LEDs go out again when it
        /// is cleared.
        /// </summary>
        internal bool SuspendDataSend
        {
            get
            {
                return suspendDataSend;
            }
            set
            {
                suspendDataSend = value;
                ClearCache();
            }
        }

        public override void ReloadSettings()
        {
            UpdateConfigurationSettings();
            ClearCache();
        }

        public override void InputPluginStopped()
        {
            ClearDisplay();
        }

        internal void ClearCache()
        {
            lock (dataCacheRgbLeds)
            {
                dataCacheRgbLeds.Clear();
            }
            lock (dataCacheSingleColorLeds)
            {
                dataCacheSingleColorLeds.Clear();
            }
        }

        /// <summary>
        /// One overload addresses a wheel by product ID and serial number, the other by an already
        /// resolved device.
        /// </summary>
        internal void ConfigSendCommand(int productId, string serialNumber, Command command, byte[] data)
        {
            foreach (var device in SpecifiedDevices.Where(d => d.ProductId == productId && d.SerialNumber == serialNumber).ToArray())
            {
                ConfigSendCommand(device, command, data);
            }
        }

        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte[] data)
        {
            SendUsbValue(device, command, data, false);
        }

        internal void ConfigSendLedCommand(SpecifiedDevice device, Command command, byte[] data)
        {
            SendUsbValue(device, command, data, false);
        }

        /// <summary>
        /// The group byte goes in front of the LEDs' bytes: {10, 20} is sent as
        /// {SetSingleColorLeds, group, 10, 20}.
        /// </summary>
        internal void ConfigSendLedCommand(SpecifiedDevice device, LedsGroups ledsGroup, byte[] data)
        {
            SendUsbValue(device, Command.SetSingleColorLeds, new[] { (byte)ledsGroup }.Concat(data).ToArray(), false);
        }

        public override void OnUnload()
        {
            firmwareCheckTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            updating.WaitOne();
            ClearDisplay();
        }

        /// <summary>
        /// The settings of a wheel, or null for one the plugin has not seen.
        /// </summary>
        internal static RexingWheelSettings FindSettings(int productId, string serialNumber)
        {
            return Settings.Controllers?.FirstOrDefault(c => c.ProductId == productId && c.SerialNumber == serialNumber) as RexingWheelSettings;
        }

        /// <summary>
        /// The RGB frame is three bytes per function LED and shift light.
        /// </summary>
        private static int RgbFrameLength(RexingWheelSettings settings)
        {
            return ((settings?.ShiftArrayLedSettings?.Count(ls => ls.ShiftLightIndex != 0) ?? RexingWheels.RexingWheel.ShiftLightCount) + 3) * 3;
        }

        /// <summary>
        /// Every wheel gets its settings the first time it is seen.
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            if (Settings.Controllers == null)
            {
                Settings.Controllers = new List<AbstractRexingControllerSettings>();
            }
            foreach (var device in SpecifiedDevices.Where(d => FindSettings(d.ProductId, d.SerialNumber) == null))
            {
                Settings.Controllers.Add(RexingPluginSettings.CreateController(device.SerialNumber, device.ProductId));
            }
        }

        /// <summary>
        /// Shows the last data on the wheels again, all of it sent anew.
        /// </summary>
        private void UpdateHardwareStatus()
        {
            ClearCache();
            if (Data != null)
            {
                OnUpdateData(Data);
            }
        }

        /// <summary>
        /// A wheel with the required firmware (or newer) gets its LEDs from then on; an older one
        /// gets none.
        /// </summary>
        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            e.Device.FirmwareVersion = e.Value;
            e.Device.FirmwareIsCorrect = e.Value >= REQUIRED_FIRMWARE;
            if (e.Device.FirmwareIsCorrect == true)
            {
                UpdateHardwareStatus();
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("Rexing " + e.Device.SerialNumber + ": firmware " + e.Value + " is older than the required " + REQUIRED_FIRMWARE);
            }
        }

        private void InitDevice(object state)
        {
            CheckFirmwareVersion((SpecifiedDevice)state);
        }

        /// <summary>
        /// Static, so it works only from its arguments and cannot read plugin state such as the
        /// caches or the device list. The report is the command byte followed by the data;
        /// checkFirmwareVersion sends only to a wheel whose firmware has been found correct.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
        {
            if (checkFirmwareVersion && device.FirmwareIsCorrect != true)
            {
                return;
            }
            device.SendData(new[] { (byte)command }.Concat(data ?? new byte[0]).ToArray());
        }

        private void firmwareCheckTimer_callback(object state)
        {
            foreach (var device in SpecifiedDevices.Where(d => d.FirmwareIsCorrect == null))
            {
                CheckFirmwareVersion(device);
            }
        }

        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            SendUsbValue(device, Command.ReadVersion, null, false);
        }

        public RexingPlugin()
        {
            // Both LED caches are keyed by SpecifiedDevice, so a lookup finds an entry only when
            // SpecifiedDevice equality matches the instance it was stored under. RGB and
            // single-colour frames live in separate dictionaries, so one kind is never compared
            // against the other's last frame.
            dataCacheRgbLeds = new Dictionary<SpecifiedDevice, RexingAbstractCachedItem>();
            dataCacheSingleColorLeds = new Dictionary<SpecifiedDevice, RexingAbstractCachedItem>();
            // Keyed by string rather than by device, unlike the LED caches.
            brightnessPatternStarted = new Dictionary<string, DateTime>();
            // Reset while an update runs, so OnUnload waits for a running update only.
            updating = new ManualResetEvent(true);

            // Readonly, so every thread locks the same object for the plugin's lifetime.
            specifiedDevicesLock = new object();

            // LED data is split into two halves, LEDs 1 to 8 and 9 to 16, each keyed by string.
            tempLeds_1_to_8_Data = new Dictionary<string, byte[]>();
            tempLeds_9_to_16_Data = new Dictionary<string, byte[]>();

            specifiedDevices = new List<SpecifiedDevice>();
            FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
        }
    }
}
