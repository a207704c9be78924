using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.Rexing;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BririRo.Plugins.Rexing
{
    internal class RexingPlugin : DataOutputPluginBase
    {
        internal event EventHandler DeviceChanged;

        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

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

        internal IList<SpecifiedDevice> SpecifiedDevices
        {
            get
            {
                return null;
            }
        }

        private readonly IDictionary<SpecifiedDevice, RexingAbstractCachedItem> dataCacheRgbLeds;
        private readonly IDictionary<SpecifiedDevice, RexingAbstractCachedItem> dataCacheSingleColorLeds;

        internal IDictionary<string, byte[]> tempLeds_1_to_8_Data;
        internal IDictionary<string, byte[]> tempLeds_9_to_16_Data;

        public override void Init()
        {

        }

        public override string PluginCode
        {
            get
            {

                return null;
            }
        }

        public override string PluginName
        {
            get
            {

                return null;
            }
        }

        public override bool Enabled
        {
            get
            {
                return true;
            }
            set
            {

            }
        }

        public override BaseConfigForm PluginConfigForm
        {
            get
            {

                return null;
            }
        }

        private void ClearDisplay()
        {
        }

        public override void UsbDeviceChanging()
        {
        }

        private bool dataReceivedBusy = false;

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }

        private bool CheckBrightnessPattern(SpecifiedDevice device)
        {
            return true;
        }

        private void ClearBrightnessPattern(SpecifiedDevice device)
        {
        }

        private void ShowBrightnessPatter(SpecifiedDevice device, byte brightness)
        {
        }

        private void StartBrightnessPattern(SpecifiedDevice device, byte brightness)
        {
        }

        private void ProcessDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }

        public override void OnUpdateData(IBririRoData data)
        {
        }

        private void EvaluateWheel(SpecifiedDevice device, IBririRoData data)
        {
        }

        private bool CacheHitRexingWheelSingleColor(SpecifiedDevice device, byte[] buff)
        {
            return true;
        }

        private bool CacheHitRexingWheelRgb(SpecifiedDevice device, byte[] buff1)
        {
            return true;
        }

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
        }

        public override bool SupportsConfigurationScreen
        {
            get
            {
                return true;
            }
        }

        internal bool SuspendDataSend
        {
            get
            {
                return true;
            }
            set
            {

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
        }

        /// <summary>
        /// One overload addresses a wheel by product ID and serial number, the other by an already
        /// resolved device.
        /// </summary>
        internal void ConfigSendCommand(int productId, string serialNumber, Command command, byte[] data)
        {
        }

        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte[] data)
        {
        }

        internal void ConfigSendLedCommand(SpecifiedDevice device, Command command, byte[] data)
        {
        }

        internal void ConfigSendLedCommand(SpecifiedDevice device, LedsGroups ledsGroup, byte[] data)
        {
        }

        public override void OnUnload()
        {
        }

        private void UpdateConfigurationSettings()
        {
        }

        private void UpdateHardwareStatus()
        {
        }

        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
        }

        private void InitDevice(object state)
        {
        }

        /// <summary>
        /// Static, so it works only from its arguments and cannot read plugin state such as the
        /// caches or the device list.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
        {
        }

        private void firmwareCheckTimer_callback(object state)
        {
        }

        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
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
            // Created unsignalled, so anything waiting on it blocks until it is set.
            updating = new ManualResetEvent(false);

            // Readonly, so every thread locks the same object for the plugin's lifetime.
            specifiedDevicesLock = new object();

            // LED data is split into two halves, LEDs 1 to 8 and 9 to 16, each keyed by string.
            tempLeds_1_to_8_Data = new Dictionary<string, byte[]>();
            tempLeds_9_to_16_Data = new Dictionary<string, byte[]>();
        }
    }
}
