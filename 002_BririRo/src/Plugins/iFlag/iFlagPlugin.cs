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

        #region Events and Event Declarations

        #region Device Changed

        private bool _DeviceChanged;
        private EventHandler _DeviceChangedEvent;
        internal event EventHandler DeviceChanged
        {
            add { }
            remove { }
        }

        #endregion

        #region Firmware Version Received

        private EventHandler<FirmwareVersionReceivedEventArgs> _FirmwareVersionReceived;
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived
        {
            add { }
            remove { }
        }

        #endregion

        #region Brightness Changed

        private EventHandler<BrightnessChangedEventArgs> _BrightnessChanged;
        internal event EventHandler<BrightnessChangedEventArgs> BrightnessChanged
        {
            add { }
            remove { }
        }

        #endregion

        #endregion

        #region Overloaded methods

        #region Method Init

        public override void Init()
        {
        }

        #endregion

        #region Method OnUnload

        public override void OnUnload()
        {
        }

        #endregion

        #region Method UpdateDevices

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
        }

        #endregion

        #region Method DataReceived

        /// <summary>
        /// Set while the brightness pattern is shown on the wheel, and readable from elsewhere in
        /// the assembly.
        /// </summary>
        internal bool displayingBrightnessPattern = false;

        private void DisplayBrightnessChangedPattern(int brightness, bool visible)
        {
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }

        #endregion

        #region Method Enabled

        public override bool Enabled
        {
            get { return true; }
            set { }
        }

        #endregion

        #region Method OnUpdateData

        public override void OnUpdateData(IBririRoData data)
        {
        }

        #endregion

        #region Method CacheHit

        /// <summary>
        /// Compares buff with the last data cached for device. A hit means the send can be skipped,
        /// because resending identical data makes the wheel flicker.
        /// </summary>
        private bool CacheHit(SpecifiedDevice device, byte[] buff)
        {
            return true;
        }

        #endregion

        #region Method ReloadSettings

        public override void ReloadSettings()
        {
        }

        #endregion

        #region Clear the data cache

        /// <summary>
        /// This method is called only from configuration window.
        /// </summary>
        internal void ClearCache()
        {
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
        }

        private void firmwareVersionTimer_callback(object state)
        {
        }

        private void SendLedsDataToUseDevice(byte[] currentPage)
        {
        }

        /// <summary>
        /// Chooses page1 or page2 according to speed and sends the chosen page. Alternating between
        /// the two pages is what makes the display blink.
        /// </summary>
        private void CalculateWhichPageToSendAndSend(byte[] page1, byte[] page2, BlinkSpeedIFlag speed)
        {
        }

        /// <summary>
        /// Initialize USB device THREAD-SAFE
        /// </summary>
        /// <param name="state"></param>
        private void InitDevice(object state)
        {
        }

        /// <summary>
        /// Store the firmware version from the wheel and
        /// activate the plugin if it's the correct firmware version.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
        }

        #endregion

        #region Private helper methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SendUsbValue(SpecifiedDevice device, byte[] data, Boolean checkFirmwareVersion)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConfigSendPage(byte[] page)
        {
        }

        private void UpdateHardwareStatus()
        {
        }

        #endregion

        public override void UsbDeviceChanging()
        {
        }

        #endregion

        #region Plugin properties

        /// <summary>
        /// Always true, so the host offers a configuration screen for this plugin.
        /// </summary>
        public override bool SupportsConfigurationScreen => true;

        public override string PluginName
        {
            get { return null; }
        }

        public override BaseConfigForm PluginConfigForm
        {
            get { return null; }
        }

        public override string PluginCode
        {
            get { return null; }
        }

        #endregion
    }
}
