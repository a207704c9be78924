using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.DDU;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace BririRo.Plugins.DDU
{
    // ReSharper disable once InconsistentNaming
    internal class DduPlugin : DataOutputPluginBase
    {
        // ReSharper disable once InconsistentNaming
        internal const string PLUGIN_CODE = "DDU";
        // Minimum required firmware version
        internal const byte REQUIRED_FIRMWARE_DDU = (byte)1;
        internal const int DDU_PRODUCT_ID = 56906;

        internal event EventHandler DeviceChanged;

        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        private bool enabled;

        /// <summary>
        /// System.Threading.Timer runs timer_callback on a thread-pool thread, not the UI thread,
        /// so anything it touches can be read by other threads at the same time.
        /// </summary>
        private Timer timer;
        private readonly ManualResetEvent updating;

        internal event EventHandler<BrightnessChangedEventArgs> BrightnessChanged;

        internal bool displayingBrightnessPattern;
        /// <summary>
        /// Also a System.Threading.Timer, so brightnessPatternTimer_callback runs on a thread-pool
        /// thread.
        /// </summary>
        private Timer brightnessPatternTimer;

        private readonly object specifiedDevicesLock;
        private bool clearSpecifiedDevices;
        private IList<SpecifiedDevice> specifiedDevices;
        private readonly IDictionary<SpecifiedDevice, AbstractDduCachedItem> dataCache;
        private bool suspendDataSend;

        /// <summary>
        /// Returns the field's current list itself, not a copy, so callers see a list swapped in
        /// later only by reading the property again.
        /// </summary>
        internal IList<SpecifiedDevice> SpecifiedDevices => specifiedDevices;

        /// <summary>
        /// How long the brightness pattern stays on the LEDs after a button press.
        /// </summary>
        private const int BrightnessPatternMs = 2000;

        public DduPlugin()
        {
            updating = new ManualResetEvent(true);
            specifiedDevicesLock = new object();
            specifiedDevices = new List<SpecifiedDevice>();
            dataCache = new Dictionary<SpecifiedDevice, AbstractDduCachedItem>();
            FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Init() { 
            // Asks again, every second, each device that has not told its firmware version yet.
            timer?.Dispose();
            timer = new Timer(timer_callback, null, 1000, 1000);
        }

        public override string PluginCode => PLUGIN_CODE;

        public override string PluginName => "DDU Driver";

        public override bool Enabled
        {
            // Read from the shared DDU settings on every access, so a change there takes effect
            // without reloading the plugin.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => SimHubInformation.Instance.Settings.DduSettings.PluginIsEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SimHubInformation.Instance.Settings.DduSettings.PluginIsEnabled = value;
            }
        }

        public override BaseConfigForm PluginConfigForm => new ConfigForm(this);

        /// <summary>
        /// The brightness pattern has been shown long enough: the next update sends the live frame
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void brightnessPatternTimer_callback(object state)
        {
            displayingBrightnessPattern = false;
            ClearCache();
        }

        /// <summary>
        /// Switches every LED off; setPinInArduinoMode also disables the outputs, which hands the
        /// LEDs back to the device.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearDisplay(bool setPinInArduinoMode = false)
        {
            IList<SpecifiedDevice> devices;
            lock (specifiedDevicesLock)
            {
                devices = specifiedDevices;
            }
            foreach (var device in devices)
            {
                SendUsbValue(device, Command.SetLeds, new byte[20], false);
                if (setPinInArduinoMode)
                {
                    SendUsbValue(device, Command.SetOutputEnable, new byte[] { 0, 0 }, false);
                }
            }
            ClearCache();
        }

        /// <summary>
        /// Called just before the devices are reset or unplugged: nothing is sent to them until
        /// UpdateDevices hands them over again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UsbDeviceChanging()
        {
            lock (specifiedDevicesLock)
            {
                clearSpecifiedDevices = true;
                specifiedDevices = new List<SpecifiedDevice>();
            }
            ClearCache();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            ProcessDduDataReceived(specifiedDevice, data);
        }

        /// <summary>
        /// Byte 0 of a report from the device is its command: the firmware version (byte 1) or a
        /// button (ButtonPressed makes the LEDs brighter, ButtonReleased darker).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDduDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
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
                    AdjustBrightnessWithButton(true, specifiedDevice.SerialNumber, specifiedDevice.ProductId);
                    break;
                case Command.ButtonReleased:
                    AdjustBrightnessWithButton(false, specifiedDevice.SerialNumber, specifiedDevice.ProductId);
                    break;
            }
        }

        /// <summary>
        /// Steps the device's brightness by 25 within 25..100 (0, never set, counts as 100), keeps
        /// it in the settings, shows it on the LEDs for a while and raises BrightnessChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustBrightnessWithButton(bool increase, string serialNumber, int productId)
        {
            var settings = FindSettings(productId, serialNumber);
            if (settings == null)
            {
                return;
            }
            int brightness = settings.Brightness == 0 ? 100 : settings.Brightness;
            brightness = increase ? Math.Min(100, brightness + 25) : Math.Max(25, brightness - 25);
            settings.Brightness = (byte)brightness;
            PluginSettings.Save();

            DisplayBrightnessChangedPattern(settings.Brightness, serialNumber, productId, true);
            StartBrightnessPatternTimer();
            BrightnessChanged?.Invoke(this, new BrightnessChangedEventArgs { Brightness = settings.Brightness, SerialNumber = serialNumber, ProductId = productId });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void StartBrightnessPatternTimer()
        {
            brightnessPatternTimer?.Dispose();
            brightnessPatternTimer = new Timer(brightnessPatternTimer_callback, null, BrightnessPatternMs, Timeout.Infinite);
        }

        /// <summary>
        /// Shows the brightness as a bar of white LEDs, one per 25 (100 lights all four), at that
        /// brightness. Hiding it lets the next update send the live frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DisplayBrightnessChangedPattern(byte brightness, string serialNumber, int productId, bool visible)
        {
            displayingBrightnessPattern = visible;
            if (!visible)
            {
                ClearCache();
                return;
            }
            var data = new byte[20];
            for (int index = 0; index < 4; index++)
            {
                SetColor(data, index < brightness / 25 ? Color.White : Color.Black, brightness, index);
            }
            ConfigSendCommand(productId, serialNumber, data);
        }

        /// <summary>
        /// Puts an LED's colour in the frame as DduEvaluator does: each channel brought down to 0..3
        /// and to the brightness, red and green in byte 7, blue in byte 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetColor(byte[] data, Color color, byte brightness, int index)
        {
            data[0x07] |= (byte)(DduEvaluator.AdjustBrightness((byte)(color.R / 85), brightness) << (index + 4));
            data[0x07] |= (byte)(DduEvaluator.AdjustBrightness((byte)(color.G / 85), brightness) << index);
            data[0x08] |= (byte)(DduEvaluator.AdjustBrightness((byte)(color.B / 85), brightness) << (index + 4));
        }

        /// <summary>
        /// Evaluates each device's settings against the data and sends the frames that changed;
        /// nothing is sent while disabled, suspended, showing the brightness or between a device
        /// change and its new devices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            if (data == null || !Enabled || suspendDataSend || displayingBrightnessPattern || clearSpecifiedDevices)
            {
                return;
            }
            updating.Reset();
            try
            {
                IList<SpecifiedDevice> devices;
                lock (specifiedDevicesLock)
                {
                    devices = specifiedDevices;
                }
                foreach (var device in devices)
                {
                    EvaluateDDU(device, data);
                }
            }
            finally
            {
                updating.Set();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EvaluateDDU(SpecifiedDevice device, IBririRoData data)
        {
            var settings = FindSettings(device.ProductId, device.SerialNumber);
            if (settings == null)
            {
                return;
            }
            settings.GetEvaluator().Evaluate(settings, data, out byte[] ledsData);
            if (!CacheHitDDU(device, ledsData))
            {
                SendUsbValue(device, Command.SetLeds, ledsData, true);
            }
        }

        /// <summary>
        /// A frame equal to the last one sent to the device is a hit; a miss becomes the last one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CacheHitDDU(SpecifiedDevice device, byte[] buff1)
        {
            lock (dataCache)
            {
                AbstractDduCachedItem cacheItem;
                if (dataCache.TryGetValue(device, out cacheItem) && cacheItem.CacheHit(buff1))
                {
                    return true;
                }
                if (cacheItem == null)
                {
                    cacheItem = new DduCachedItem();
                    dataCache[device] = cacheItem;
                }
                cacheItem.UpdateCache(buff1);
                return false;
            }
        }

        /// <summary>
        /// Takes the devices the USB stack found, gives each new one its settings and asks each
        /// for its firmware version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            lock (specifiedDevicesLock)
            {
                specifiedDevices = devices ?? new List<SpecifiedDevice>();
                clearSpecifiedDevices = false;
            }
            ClearCache();
            UpdateConfigurationSettings();
            foreach (var device in specifiedDevices)
            {
                ThreadPool.QueueUserWorkItem(InitDevice, device);
            }
            DeviceChanged?.Invoke(this, EventArgs.Empty);
        }

        // ReSharper disable once InconsistentNaming
        public override bool SupportsConfigurationScreen => true;

        /// <summary>
        /// Set while the configuration page sends its own frames; the live frames go out again
        /// when it is cleared.
        /// </summary>
        internal bool SuspendDataSend { 
            get => suspendDataSend;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                suspendDataSend = value;
                ClearCache();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReloadSettings()
        {
            UpdateConfigurationSettings();
            ClearCache();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InputPluginStopped()
        {
            ClearDisplay();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearCache()
        {
            lock (dataCache)
            {
                dataCache.Clear();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConfigSendCommand(int productId, string serialNumber, byte[] data)
        {
            SpecifiedDevice[] devices;
            lock (specifiedDevicesLock)
            {
                devices = specifiedDevices.Where(d => d.ProductId == productId && d.SerialNumber == serialNumber).ToArray();
            }
            foreach (var device in devices)
            {
                ConfigSendCommand(device, data);
            }
        }

        /// <summary>
        /// Sends a 20-byte LED frame (byte 0 is left for the command) as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConfigSendCommand(SpecifiedDevice device, byte[] data)
        {
            SendUsbValue(device, Command.SetLeds, data, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnUnload()
        {
            timer?.Change(Timeout.Infinite, Timeout.Infinite);
            brightnessPatternTimer?.Dispose();
            updating.WaitOne();
            ClearDisplay(true);
        }

        #region Private Methods

        private static CalriDorDduSettings FindSettings(int productId, string serialNumber)
        {
            return SimHubInformation.Instance.Settings.DduSettings.Controllers
                .FirstOrDefault(c => c.ProductId == productId && c.SerialNumber == serialNumber) as CalriDorDduSettings;
        }

        /// <summary>
        /// Every device gets its settings the first time it is seen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateConfigurationSettings()
        {
            var controllers = SimHubInformation.Instance.Settings.DduSettings.Controllers;
            IList<SpecifiedDevice> devices;
            lock (specifiedDevicesLock)
            {
                devices = specifiedDevices;
            }
            foreach (var device in devices.Where(d => FindSettings(d.ProductId, d.SerialNumber) == null))
            {
                controllers.Add(DDUPluginSettings.CreateController(device.SerialNumber, device.ProductId));
            }
        }

        /// <summary>
        /// Asks each device whose firmware is not known yet for its version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHardwareStatus()
        {
            IList<SpecifiedDevice> devices;
            lock (specifiedDevicesLock)
            {
                devices = specifiedDevices;
            }
            foreach (var device in devices.Where(d => d.FirmwareIsCorrect == null))
            {
                CheckFirmwareVersion(device);
            }
        }

        /// <summary>
        /// A device with the required firmware (or newer) gets its outputs enabled and from then on
        /// its frames; an older one gets none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            e.Device.FirmwareVersion = e.Value;
            e.Device.FirmwareIsCorrect = e.Value >= REQUIRED_FIRMWARE_DDU;
            if (e.Device.FirmwareIsCorrect == true)
            {
                SendUsbValue(e.Device, Command.SetOutputEnable, new byte[] { 0, 1 }, false);
                ClearCache();
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("DDU " + e.Device.SerialNumber + ": firmware " + e.Value + " is older than the required " + REQUIRED_FIRMWARE_DDU);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitDevice(object state)
        {
            CheckFirmwareVersion((SpecifiedDevice)state);
        }

        /// <summary>
        /// Static, so it cannot reach the caches or flags of an instance and works only from its
        /// parameters. Byte 0 of the data is overwritten with the command; checkFirmwareVersion sends
        /// only to a device whose firmware has been found correct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
        {
            if (checkFirmwareVersion && device.FirmwareIsCorrect != true)
            {
                return;
            }
            byte[] report = data ?? new byte[1];
            report[0] = (byte)command;
            device.SendData(report);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer_callback(object state)
        {
            UpdateHardwareStatus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            SendUsbValue(device, Command.ReadVersion, null, false);
        }

        #endregion
    }

    /// <summary>
    /// Carries the serial number and product id along with the brightness so handlers can tell
    /// which unit changed.
    /// </summary>
    internal class BrightnessChangedEventArgs : EventArgs
    {
        public byte Brightness { get; set; }

        public string SerialNumber { get; set; }

        public int ProductId { get; set; }
    }
}
