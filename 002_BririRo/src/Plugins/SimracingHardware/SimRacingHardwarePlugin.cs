namespace BririRo.Plugins.SimracingHardware
{
    using BririRo.SimracingHardware.ConfigForm.ConfigForm;
    using BririRo.SimracingHardware.ConfigForm.WheelDisplayConfigForm;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;

    using BririRo.Common;
    using BririRo.Common.Data;
    using BririRo.Common.Framework.Drawing;
    using BririRo.Common.Framework.Keys;
    using BririRo.Common.Framework.USB;
    using BririRo.Common.R3EDataPlugin;
    using BririRo.Common.UsbLibrary;

    using BririRo.ConfigurationSettings;
    using BririRo.ConfigurationSettings.SimracingHardware;
    using System.Security.Cryptography;

    /// <summary>
    /// Output plugin for the simracing hardware devices
    /// </summary>
    internal class SimRacingHardwarePlugin : DataOutputPluginBase
    {
        #region Events

        /// <summary>
        /// Raised when a device changed
        /// </summary>
        internal event EventHandler DeviceChanged;

        /// <summary>
        /// Raised when a firmware version was received
        /// </summary>
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        #endregion

        /// <summary>
        /// The code of this plugin
        /// </summary>
        internal const string PLUGIN_CODE = "PRORACE";

        /// <summary>
        /// The i am enabled.
        /// </summary>
        private bool enabled;


        /// <summary>
        /// The timer
        /// </summary>
        private System.Threading.Timer timer;

        /// <summary>
        /// Defines the updating
        /// </summary>
        private readonly ManualResetEvent updating;

        /// <summary>
        /// Defines the myLock
        /// </summary>
        private readonly object myLock;

        /// <summary>
        /// The required firmware version for a Wheel Display
        /// </summary>
        private const byte REQUIRED_FIRMWARE_WHEEL_DISPLAY = 1;

        /// <summary>
        /// Defines the WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID
        /// </summary>
        internal const int WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID = 57333;

        /// <summary>
        /// Defines the WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID
        /// </summary>
        internal const int WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID = 36413;

        /// <summary>
        /// The required firmware version for a ProRace2
        /// </summary>
        internal const byte REQUIRED_FIRMWARE_PRORACE2 = 1;

        /// <summary>
        /// Defines the PRORACE2_PRODUCT_ID
        /// </summary>
        internal const int PRORACE2_PRODUCT_ID = 51806;

        /// <summary>
        /// The required firmware version for a ProRace3
        /// </summary>
        internal const byte REQUIRED_FIRMWARE_PRORACE3 = 1;

        /// <summary>
        /// Defines the PRORACE3_PRODUCT_ID
        /// </summary>
        internal const int PRORACE3_PRODUCT_ID = 62043;

        /// <summary>
        /// The required firmware version for a ProRace4
        /// </summary>
        internal const byte REQUIRED_FIRMWARE_PRORACE4 = 1;

        /// <summary>
        /// Defines the PRORACE4_PRODUCT_ID
        /// </summary>
        internal const int PRORACE4_PRODUCT_ID = 32970;

        /// <summary>
        /// The required firmware version for a ProRace5
        /// </summary>
        internal const byte REQUIRED_FIRMWARE_PRORACE5 = 1;

        /// <summary>
        /// Defines the PRORACE5_WITH_ANALOGS_PRODUCT_ID
        /// </summary>
        internal const int PRORACE5_WITH_ANALOGS_PRODUCT_ID = 52000;

        /// <summary>
        /// The required firmware version for a ProRaceMicro
        /// </summary>
        internal const byte REQUIRED_FIRMWARE_PRORACEMICRO = 1;

        /// <summary>
        /// Defines the PRORACE5_MICRO_PRODUCT_ID
        /// </summary>
        internal const int PRORACE5_MICRO_PRODUCT_ID = 61917;


        /// <summary>
        /// Defines the SpecifiedDevices
        /// </summary>
        internal IList<SpecifiedDevice> SpecifiedDevices;

        /// <summary>
        /// Defines the dataCacheProRace
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, ProRaceCachedItem> dataCacheProRace;
        
        /// <summary>
        /// Defines the stopAll
        /// </summary>
        private bool stopAll;

        /// <summary>
        /// Gets or sets a value indicating whether SuspendDataSend
        /// </summary>
        internal bool SuspendDataSend { get; set; } = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimRacingHardwarePlugin"/> class.
        /// </summary>
        public SimRacingHardwarePlugin()
        {
        }


        /// <summary>
        /// The Init.
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether Enabled
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return true;
            }

            set
            {
                // Repeated sets with the same value return here, so enabling twice does not
                // dispose and restart a running timer.
                if (enabled == value)
                {
                    return;
                }

                // The flag is stored before the timer work, so it keeps the new value even if that
                // work throws. Setting the same value again then returns early and does not retry.
                enabled = value;
                try
                {
                    Trace.WriteLine("SIMRACING ENABLED.");
                    // The old timer is disposed before either branch, so at most one timer drives
                    // InitDevice at a time. Dispose() does not wait for a callback that is already
                    // running, so one last InitDevice call may still finish after this line.
                    timer?.Dispose();
                    if (!enabled)
                    {
                        // Clearing the reference lets OnUnload's null-conditional Change skip the
                        // timer instead of calling into a disposed instance.
                        timer = null;
                    }
                    else
                    {
                        // Settings are loaded before the timer exists, because a due time of 0
                        // lets the first InitDevice call start at once on a thread-pool thread. If
                        // this call throws, no new timer is created and the field still refers to
                        // the timer disposed above.
                        this.UpdateConfigurationSettings();
                        // The callback is InitDevice, not timer_callback, so each tick runs device
                        // initialisation.
                        var timerCallback = new TimerCallback(this.InitDevice);
                        this.timer = null;
                        // Due time 0 and period 33 ms give about 30 ticks per second (1000 / 33 ≈
                        // 30.3). Ticks run on thread-pool threads and can overlap if one
                        // InitDevice call takes longer than 33 ms.
                        this.timer = new System.Threading.Timer(timerCallback, null, 0, 33);
                    }
                }
                catch (Exception e)
                {
                    // Failures from disposing, loading settings or creating the timer are only
                    // traced, never rethrown to the caller.
                    Trace.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Gets the PluginConfigForm
        /// </summary>
        public override BaseConfigForm PluginConfigForm { get; } = null;

        /// <summary>
        /// Gets a value indicating whether SupportsConfigurationScreen
        /// </summary>
        public override bool SupportsConfigurationScreen
        {
            get
            {
                return true;
            }
        }

       

        /// <summary>
        /// Gets the PluginName
        /// </summary>
        public override string PluginName
        {
            get;
        }

        /// <summary>
        /// The DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {

        }

        /// <summary>
        /// The MqttServerOnButtonPressed
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="buttonData">The buttonData<see cref="ButtonData"/></param>
        private void MqttServerOnButtonPressed(object sender, ButtonData buttonData)
        {

        }

        /// <summary>
        /// The ProcessProRace4DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRace4DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {

        }

        /// <summary>
        /// The ProcessProRace2DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRace2DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {

        }

        /// <summary>
        /// The ProcessProRace3DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRace3DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {

        }

        /// <summary>
        /// The ProcessProRaceMicroDataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRaceMicroDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {

        }

        /// <summary>
        /// The ProcessProRace5DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRace5DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {

        }

        /// <summary>
        /// The ProcessProRaceDataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRaceDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {

        }

        /// <summary>
        /// The UsbDeviceChanging
        /// </summary>
        public override void UsbDeviceChanging()
        {
        }

        /// <summary>
        /// Gets the PluginCode
        /// </summary>
        public override string PluginCode => "PRORACE";


        /// <summary>
        /// The UpdateDevices
        /// </summary>
        /// <param name="devices">The devices<see cref="IList{SpecifiedDevice}"/></param>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
        }

        /// <summary>
        /// The ReloadSettings
        /// </summary>
        public override void ReloadSettings()
        {
        }

        /// <summary>
        /// The UpdateConfigurationSettings
        /// </summary>
        private void UpdateConfigurationSettings()
        {
        }


        /// <summary>
        /// The OnUpdateData
        /// </summary>
        /// <param name="data">The data<see cref="IBririRoData"/></param>
        public override void OnUpdateData(IBririRoData data)
        {
        }

        /// <summary>
        /// The EvaluateProRaceMicro
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="IBririRoData"/></param>
        private void EvaluateProRaceMicro(SpecifiedDevice device, IBririRoData data)
        {

        }

        /// <summary>
        /// The EvaluateProRace
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="IBririRoData"/></param>
        private void EvaluateProRace(SpecifiedDevice device, IBririRoData data)
        {
        }

        /// <summary>
        /// The OnUnload
        /// </summary>
        public override void OnUnload()
        {
            // Change throws ObjectDisposedException when the field still refers to a disposed
            // timer, which happens when settings loading failed during enable. The catch lets
            // unload carry on in that case.
            try
            {
                // The timer is paused, not disposed, and the enabled flag keeps its value. A later
                // set of Enabled to false still disposes it, while a set to true returns early and
                // leaves it paused.
                timer?.Change(Timeout.Infinite, Timeout.Infinite);
            }
            catch (Exception e)
            {
                //do nothing here
            }
        }

        /// <summary>
        /// The InputPluginStopped
        /// </summary>
        public override void InputPluginStopped()
        {

        }

        /// <summary>
        /// The ClearCache
        /// </summary>
        internal void ClearCache()
        {
        }

        /// <summary>
        /// The CacheHitProRace
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        /// <param name="buff1">The buff1<see cref="byte[]"/></param>
        /// <param name="buff2">The buff2<see cref="byte[]"/></param>
        /// <param name="buff3">The buff3<see cref="byte[]"/></param>
        /// <param name="buff4">The buff4<see cref="byte[]"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private bool CacheHitProRace(SpecifiedDevice device, byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            return true;
        }

        /// <summary>
        /// The Cleardisplay
        /// </summary>
        private void Cleardisplay()
        {

        }

        /// <summary>
        /// The timer_callback
        /// </summary>
        /// <param name="state">The state<see cref="object"/></param>
        private void timer_callback(object state)
        {

        }

        /// <summary>
        /// The Plugin_FirmwareVersionReceived
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="FirmwareVersionReceivedEventArgs"/></param>
        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {

        }

        /// <summary>
        /// The UpdateHardwareStatus
        /// </summary>
        private void UpdateHardwareStatus()
        {

        }

        /// <summary>
        /// The InitDevice
        /// </summary>
        /// <param name="state">The state<see cref="object"/></param>
        private void InitDevice(object state)
        {

        }

        /// <summary>
        /// The CheckFirmwareVersion
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {

        }

        /// <summary>
        /// The ConfigSendCommand
        /// </summary>
        /// <param name="productId">The productId<see cref="int"/></param>
        /// <param name="serialNumber">The serialNumber<see cref="string"/></param>
        /// <param name="command">The command<see cref="Command"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        internal void ConfigSendCommand(int productId, string serialNumber, Command command, byte[] data)
        {
        }

        /// <summary>
        /// The ConfigSendCommand
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        /// <param name="command">The command<see cref="Command"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte[] data)
        {
        }

        /// <summary>
        /// The SendUsbValue
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        /// <param name="command">The command<see cref="Command"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        /// <param name="checkFirmwareVersion">The checkFirmwareVersion<see cref="bool"/></param>

        private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
        {
        }
    }
}
