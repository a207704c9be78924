using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.iFlag
{
    /// <summary>
    /// Drives the iFlag flag panel: each update the flag and overlay the input plugin reports and
    /// the gear (IFlagEvaluator) become two pages, of which the one due at the flag's blink speed
    /// is sent when it differs from the last one. The panel is driven only once it has reported
    /// the expected firmware version; its buttons step the brightness.
    /// </summary>
    class iFlagPlugin : DataOutputPluginBase
    {
        #region Constants and class-level declarations

        internal const string PLUGIN_CODE = "iFlag";
        /// <summary>
        /// The doc on Plugin_FirmwareVersionReceived says the plugin activates only when the wheel
        /// reports this firmware version.
        /// </summary>
        internal const byte EXPECTED_FIRMWARE_VERSION = 1;
        internal const int CONTROLLER_PRODUCT_ID = 12782;
        internal const int MAX_BRIGHTNESS = 48;
        /// <summary>
        /// Blink intervals. The fast interval is half the slow one, 250 against 500, so a fast
        /// blink switches twice as often.
        /// </summary>
        internal const int SLOW_SPEED_INTERVAL = 500;
        internal const int FAST_SPEED_INTERVAL = 250;
        /// <summary>
        /// How long the brightness pattern stays on the panel after a button press.
        /// </summary>
        internal const int BRIGHTNESS_PATTERN_INTERVAL = 2000;
        /// <summary>
        /// How long a panel has, once asked, to report its firmware version.
        /// </summary>
        internal const int FIRMWARE_VERSION_TIMEOUT = 3000;
        internal const int BRIGHTNESS_STEP = 8;

        #endregion

        private bool enabled;

        /// <summary>
        /// Due to delay between turning off - receiving last bytes and turning on the pattern on the wheel, we need to make
        /// sure the plugin doesn't actually turn onto software mode if the wheel is not in that mode (likely after USB unplug and plug operations).
        /// This timer is reset and counted down periodically after re-activating a wheel - checking whether or not firmware version is received.
        /// If, after some time, the firmware version has not been received, the plugin will assume the wheel has no been connected and disable itself.
        /// </summary>
        private System.Threading.Timer firmwareVersionTimer;

        /// <summary>
        /// A flag used during device initialization to
        /// prevent multiple threads from executing actions simultaneously
        /// </summary>
        private readonly ManualResetEvent updating;
        /// <summary>
        /// Lock object kept alongside the updating event, so that only one thread at a time runs
        /// device actions.
        /// </summary>
        private readonly Object myLock = new object();

        /// <summary>
        /// A list of selected devices for which data should be sent.
        /// </summary>
        internal IList<SpecifiedDevice> SpecifiedDevices;

        /// <summary>
        /// Cache last sent device data
        /// Prevents unnecessarily sending/refreshing device data, which creates flickering on the wheel
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, CachedItem> dataCache;

        #region Implementation

        /// <summary>
        /// Starts as true, so sending stays suspended until something sets this to false.
        /// </summary>
        internal bool SuspendDataSend { get; set; } = true;

        public iFlagPlugin()
        {
            updating = new ManualResetEvent(true);
            SpecifiedDevices = new List<SpecifiedDevice>();
            dataCache = new Dictionary<SpecifiedDevice, CachedItem>();
            FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
        }

        private static iFlagPluginSettings Settings => Configuration.Instance.ConfigurationSettings.iFlagPluginSettings;

        #region Events and Event Declarations

        #region Device Changed

        private bool _DeviceChanged;
        private EventHandler _DeviceChangedEvent;
        internal event EventHandler DeviceChanged
        {
            add { lock (myLock) { _DeviceChangedEvent += value; } }
            remove { lock (myLock) { _DeviceChangedEvent -= value; } }
        }

        #endregion

        #region Firmware Version Received

        private EventHandler<FirmwareVersionReceivedEventArgs> _FirmwareVersionReceived;
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived
        {
            add { lock (myLock) { _FirmwareVersionReceived += value; } }
            remove { lock (myLock) { _FirmwareVersionReceived -= value; } }
        }

        #endregion

        #region Brightness Changed

        private EventHandler<BrightnessChangedEventArgs> _BrightnessChanged;
        internal event EventHandler<BrightnessChangedEventArgs> BrightnessChanged
        {
            add { lock (myLock) { _BrightnessChanged += value; } }
            remove { lock (myLock) { _BrightnessChanged -= value; } }
        }

        #endregion

        #endregion

        #region Overloaded methods

        #region Method Init

        public override void Init()
        {
            ReloadSettings();
        }

        #endregion

        #region Method OnUnload

        public override void OnUnload()
        {
            firmwareVersionTimer?.Dispose();
            brightnessPatternTimer?.Dispose();
            updating.WaitOne();
        }

        #endregion

        #region Method UpdateDevices

        /// <summary>
        /// Takes the panels the USB stack found and asks each for its firmware version.
        /// </summary>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            IList<SpecifiedDevice> panels = devices.Where(device => device.ProductId == CONTROLLER_PRODUCT_ID).ToList();
            lock (myLock)
            {
                SpecifiedDevices = panels;
                _DeviceChanged = true;
            }
            ClearCache();
            foreach (SpecifiedDevice device in panels)
            {
                ThreadPool.QueueUserWorkItem(InitDevice, device);
            }
            UpdateHardwareStatus();
        }

        #endregion

        #region Method DataReceived

        /// <summary>
        /// Set while the brightness pattern is shown on the wheel, and readable from elsewhere in
        /// the assembly.
        /// </summary>
        internal bool displayingBrightnessPattern = false;

        /// <summary>
        /// Shows the brightness as every LED white at it; hiding it lets the next update send the
        /// flag again.
        /// </summary>
        private void DisplayBrightnessChangedPattern(int brightness, bool visible)
        {
            displayingBrightnessPattern = visible;
            if (!visible)
            {
                ClearCache();
                return;
            }
            byte[] page = Enumerable.Repeat((byte)brightness, 1 + IFlagEvaluator.ROWS * IFlagEvaluator.COLUMNS * 3).ToArray();
            page[0] = (byte)Command.SetLeds;
            ConfigSendPage(page);
        }

        /// <summary>
        /// Byte 0 of a report from the panel is its command: the firmware version (byte 1), or a
        /// brightness button, which steps the brightness (0 to MAX_BRIGHTNESS), keeps it in the
        /// settings and shows it for a while.
        /// </summary>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data == null || data.Length < 2)
            {
                return;
            }
            switch ((Command)data[0])
            {
                case Command.ReadVersion:
                    _FirmwareVersionReceived?.Invoke(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, data[1]));
                    break;
                case Command.BrightnessUp:
                case Command.BrightnessDown:
                    var settings = Settings;
                    int step = (Command)data[0] == Command.BrightnessUp ? BRIGHTNESS_STEP : -BRIGHTNESS_STEP;
                    settings.Brightness = Math.Max(0, Math.Min(MAX_BRIGHTNESS, settings.Brightness + step));
                    PluginSettings.Save();
                    DisplayBrightnessChangedPattern(settings.Brightness, true);
                    brightnessPatternTimer?.Dispose();
                    brightnessPatternTimer = new System.Threading.Timer(brightnessPatternTimer_callback, null, BRIGHTNESS_PATTERN_INTERVAL, Timeout.Infinite);
                    _BrightnessChanged?.Invoke(this, new BrightnessChangedEventArgs { Brightness = settings.Brightness });
                    break;
            }
        }

        #endregion

        #region Method Enabled

        /// <summary>
        /// Kept in the settings; switching sends the current page again.
        /// </summary>
        public override bool Enabled
        {
            get { return Settings.Enabled; }
            set
            {
                Settings.Enabled = value;
                ClearCache();
            }
        }

        #endregion

        #region Method OnUpdateData

        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            if (data == null || !Enabled || SuspendDataSend || displayingBrightnessPattern)
            {
                return;
            }
            updating.Reset();
            try
            {
                IFlagEvaluator.Evaluate(Settings, data, out byte[] page1, out byte[] page2, out BlinkSpeedIFlag speed);
                CalculateWhichPageToSendAndSend(page1, page2, speed);
            }
            finally
            {
                updating.Set();
            }
        }

        #endregion

        #region Method CacheHit

        /// <summary>
        /// Compares buff with the last data cached for device. A hit means the send can be skipped,
        /// because resending identical data makes the wheel flicker.
        /// </summary>
        private bool CacheHit(SpecifiedDevice device, byte[] buff)
        {
            lock (dataCache)
            {
                CachedItem cacheItem;
                if (dataCache.TryGetValue(device, out cacheItem) && cacheItem.CacheHit(buff))
                {
                    return true;
                }
                if (cacheItem == null)
                {
                    cacheItem = new iFlagCachedItems();
                    dataCache[device] = cacheItem;
                }
                cacheItem.UpdateCache(buff);
                return false;
            }
        }

        #endregion

        #region Method ReloadSettings

        public override void ReloadSettings()
        {
            ClearCache();
        }

        #endregion

        #region Clear the data cache

        /// <summary>
        /// This method is called only from configuration window.
        /// </summary>
        internal void ClearCache()
        {
            lock (dataCache)
            {
                dataCache.Clear();
            }
        }

        #endregion

        #endregion

        #region Implementation

        /// <summary>
        /// Timer kept next to DisplayBrightnessChangedPattern, which takes a visible flag for
        /// showing or hiding that pattern.
        /// </summary>
        private System.Threading.Timer brightnessPatternTimer;
        private void brightnessPatternTimer_callback(object state)
        {
            DisplayBrightnessChangedPattern(Settings.Brightness, false);
        }

        /// <summary>
        /// No panel has reported the expected firmware in time: sending stops.
        /// </summary>
        private void firmwareVersionTimer_callback(object state)
        {
            IList<SpecifiedDevice> devices;
            lock (myLock)
            {
                devices = SpecifiedDevices;
            }
            if (!devices.Any(device => device.FirmwareIsCorrect == true))
            {
                SuspendDataSend = true;
            }
        }

        private void SendLedsDataToUseDevice(byte[] currentPage)
        {
            IList<SpecifiedDevice> devices;
            lock (myLock)
            {
                devices = SpecifiedDevices;
            }
            foreach (SpecifiedDevice device in devices)
            {
                if (!CacheHit(device, currentPage))
                {
                    SendUsbValue(device, currentPage, true);
                }
            }
        }

        /// <summary>
        /// Chooses page1 or page2 according to speed and sends the chosen page. Alternating between
        /// the two pages is what makes the display blink.
        /// </summary>
        private void CalculateWhichPageToSendAndSend(byte[] page1, byte[] page2, BlinkSpeedIFlag speed)
        {
            int interval = speed == BlinkSpeedIFlag.FAST ? FAST_SPEED_INTERVAL : SLOW_SPEED_INTERVAL;
            SendLedsDataToUseDevice((Environment.TickCount & int.MaxValue) / interval % 2 == 0 ? page1 : page2);
        }

        /// <summary>
        /// Initialize USB device THREAD-SAFE
        /// </summary>
        /// <param name="state"></param>
        private void InitDevice(object state)
        {
            lock (myLock)
            {
                CheckFirmwareVersion((SpecifiedDevice)state);
                firmwareVersionTimer?.Dispose();
                firmwareVersionTimer = new System.Threading.Timer(firmwareVersionTimer_callback, null, FIRMWARE_VERSION_TIMEOUT, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Store the firmware version from the wheel and
        /// activate the plugin if it's the correct firmware version.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            e.Device.FirmwareVersion = e.Value;
            e.Device.FirmwareIsCorrect = e.Value == EXPECTED_FIRMWARE_VERSION;
            if (e.Device.FirmwareIsCorrect == true)
            {
                SuspendDataSend = false;
                ClearCache();
            }
            lock (myLock)
            {
                _DeviceChanged = true;
            }
            UpdateHardwareStatus();
        }

        #endregion

        #region Private helper methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SendUsbValue(SpecifiedDevice device, byte[] data, Boolean checkFirmwareVersion)
        {
            if (checkFirmwareVersion && device.FirmwareIsCorrect != true)
            {
                return;
            }
            device.SendData(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            SendUsbValue(device, new byte[] { (byte)Command.ReadVersion }, false);
        }

        /// <summary>
        /// Sends a page to every panel as it is, whatever the live data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConfigSendPage(byte[] page)
        {
            IList<SpecifiedDevice> devices;
            lock (myLock)
            {
                devices = SpecifiedDevices;
            }
            foreach (SpecifiedDevice device in devices)
            {
                SendUsbValue(device, page, false);
            }
        }

        /// <summary>
        /// Tells the subscribers once that the panels or their firmware changed.
        /// </summary>
        private void UpdateHardwareStatus()
        {
            EventHandler handler;
            lock (myLock)
            {
                if (!_DeviceChanged)
                {
                    return;
                }
                _DeviceChanged = false;
                handler = _DeviceChangedEvent;
            }
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Nothing is sent until UpdateDevices hands the panels over again.
        /// </summary>
        public override void UsbDeviceChanging()
        {
            lock (myLock)
            {
                SpecifiedDevices = new List<SpecifiedDevice>();
                _DeviceChanged = true;
            }
            ClearCache();
        }

        #endregion

        #region Plugin properties

        /// <summary>
        /// Always true, so the host offers a configuration screen for this plugin.
        /// </summary>
        public override bool SupportsConfigurationScreen => true;

        public override string PluginName
        {
            get { return "iFlag"; }
        }

        public override BaseConfigForm PluginConfigForm
        {
            get { return new ConfigForm(this, Settings); }
        }

        public override string PluginCode
        {
            get { return PLUGIN_CODE; }
        }

        #endregion
    }
}
