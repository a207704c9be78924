using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.GearIndicators;
using BririRo.Forms;
using BririRo.Plugins.GearIndicators.GI160;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BririRo.Plugins.GearIndicators
{
    /// <summary>
    /// Pushes evaluated GI160 results to the connected gear-indicator devices. The updating gate
    /// keeps evaluation apart from device-list changes.
    /// </summary>
    internal class GearIndicatorsPlugin : DataOutputPluginBase
    {
        internal event EventHandler DeviceChanged;
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        internal const string PLUGIN_CODE = "GEARINDICATORS";

        internal const byte REQUIRED_FIRMWARE_GI160 = 0x01;

        internal const int GEARUP_PRODUCT_ID = 0xDECA;

        /// <summary>
        /// Starts signalled. OnUpdateData and UpdateDevices reset it while they work and set it
        /// again in finally. Most other paths wait on it for at most DataUpdateIntervalMs and then
        /// carry on anyway.
        /// </summary>
        private readonly ManualResetEvent updating = new ManualResetEvent(true);
        private bool suspendDataSend;
        private bool clearSpecifiedDevices;
        private Timer timer;
        private bool enabled;
        /// <summary>
        /// The timer's first run (start) and the runs that have queried the hardware (count).
        /// </summary>
        private bool start = true;
        private int count;
        /// <summary>
        /// Milliseconds between the hardware queries, and the longest wait for an update to finish.
        /// </summary>
        private const int DataUpdateIntervalMs = 10;
        private readonly object specifiedDevicesLock;
        /// <summary>
        /// This list is replaced whole and never changed in place here, so a reference copied under
        /// the lock is a stable snapshot.
        /// </summary>
        private IList<SpecifiedDevice> specifiedDevices;
        /// <summary>
        /// Keyed by device. It holds the last result sent, so an unchanged result is not sent
        /// again.
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, GearIndicatorsCachedItem> dataCache;

        public GearIndicatorsPlugin()
        {
            specifiedDevicesLock = new object();
            specifiedDevices = new List<SpecifiedDevice>();
            dataCache = new Dictionary<SpecifiedDevice, GearIndicatorsCachedItem>();
            // Subscribed here so FirmwareVersionReceived always has a handler when DataReceived
            // raises it.
            FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
        }

        internal IList<SpecifiedDevice> SpecifiedDevices
        {
            get
            {
                IList<SpecifiedDevice> result;
                lock (specifiedDevicesLock)
                {
                    // The lock covers only reading the reference. Callers iterate the returned
                    // list outside it.
                    result = specifiedDevices;
                }
                return result;
            }
        }

        public override void Init()
        {
            // The first callback fires at once, once the new timer is stored, and timer_callback then
            // sets the real schedule.
            timer?.Dispose();
            timer = new Timer(timer_callback, null, Timeout.Infinite, DataUpdateIntervalMs);
            start = true;
            timer.Change(0, DataUpdateIntervalMs);
        }

        public override string PluginCode
        {
            get { return PLUGIN_CODE; }
        }

        public override string PluginName
        {
            get
            {
                return "Gear Indicators";
            }
        }

        public override bool Enabled
        {
            get { return Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.Enabled; }
            // Enabled follows the configuration: it is stored there and applied through ReloadSettings.
            set
            {
                Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.Enabled = value;
                ReloadSettings();
            }
        }

        public override BaseConfigForm PluginConfigForm
        {
            get { return new ConfigForm(this); }
        }

        private void ClearDisplay()
        {
            updating.WaitOne(DataUpdateIntervalMs);
            lock (specifiedDevicesLock)
            {
                if (clearSpecifiedDevices)
                {
                    // On stop or unload the devices are enumerated again before the clear commands
                    // go out.
                    EnumerateUsbDevices();
                }
                foreach (var specifiedDevice in specifiedDevices.Where(d => d.Online))
                {
                    // Clear commands go through ConfigSendCommand, so they bypass the result
                    // cache.
                    ConfigSendCommand(specifiedDevice, Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.FindControllerSettings(specifiedDevice.SerialNumber).Evaluator.ClearDisplayEvaluationResult);
                }
            }
        }

        //  Called just before BririRo resets and reconnects the device.
        public override void UsbDeviceChanging()
        {
            Common.Logging.TextFileLogger.LogMessage("GearIndicatorsPlugin.UsbDeviceChanging:");

            updating.WaitOne(DataUpdateIntervalMs);

            //  After we reset the device, let's clear the device list so BririRo ignores
            //  this device, at least until it is replugged.  This little bit of code fixed the
            //  "Reset on Dashboard change" crash.
            lock (specifiedDevicesLock)
            {
                //  Send the "clear device" command and nullify this device so that we do not
                //  accidently try and update it anymore.
                foreach (var specifiedDevice in specifiedDevices.Where(d => d.Online))
                {
                    ConfigSendCommand(specifiedDevice, Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.FindControllerSettings(specifiedDevice.SerialNumber).Evaluator.ClearDisplayEvaluationResult);
                }
                // A new list replaces the old one instead of Clear(), so a snapshot held by
                // OnUpdateData keeps iterating the old list. No device is updated again until
                // UpdateDevices runs.
                specifiedDevices = new List<SpecifiedDevice>();
            }
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            Common.Logging.TextFileLogger.LogMessage(string.Format("GearIndicatorsPlugin.UsbReceiveThreadContolDataReceived: {0}", specifiedDevice.SerialNumber));

            // Multi-byte reports are passed back to the device with firmware capture on.
            // Single-byte reports are status replies.
            if (data.Length > 1)
            {
                // This is the only unbounded wait on this path.
                updating.WaitOne(); // wait for changes to finish as this is the only place that will clear the config form cache

                SendUsbValue(specifiedDevice, data, true);
            }
            else
            {
                // Only a single byte equal to 1 raises the event, and that byte is passed as the
                // value.
                if (data[0] == 1) FirmwareVersionReceived(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, data[0])); // Firmware version
            }
        }

        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            updating.WaitOne(DataUpdateIntervalMs);

            try
            {
                // Marks evaluation in progress. The finally always sets it again, so an exception
                // during Evaluate cannot leave waiters blocked.
                updating.Reset();

                IList<SpecifiedDevice> devices;
                lock (specifiedDevicesLock)
                {
                    // Snapshot. If UpdateDevices or UsbDeviceChanging swaps the list during the
                    // loop, this iteration does not see it.
                    devices = specifiedDevices;
                }
                foreach (var specifiedDevice in devices)
                {
                    Evaluate(specifiedDevice, data);
                }
            }
            finally
            {
                updating.Set();
            }
        }

        private AbstractGearIndicatorsControllerSettings FindSettings(SpecifiedDevice device)
        {
            var controllerSettings = Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings;
            return controllerSettings.FindControllerSettings(device.SerialNumber);
        }

        private void Evaluate(SpecifiedDevice device, IBririRoData data)
        {
            var controllerSettings = FindSettings(device);

            // The evaluator type comes from the controller settings, found by the device's
            // serial number.
            var result = controllerSettings.Evaluator.Evaluate(controllerSettings, data);

            //  Cache Test:
            //  We want to send the device data any time the result has changed from the last time
            //  we sent data to the device.  If the data has not changed, then we do not need to waste
            //  time transmitting data.
            if (!CacheHit(device, result))
            {
                var item = new GearIndicatorsCachedItem
                {
                    Settings = controllerSettings,
                    LastEvaluatorResult = result
                };
                // The cache entry is stored before the packets are sent.
                dataCache[device] = item;

                //  Cache missed and we want to send data to the controller.
                foreach (var data2 in controllerSettings.Evaluator.Serializer.SerializeForUsbTransmission(result))
                {
                    SendUsbValue(device, data2, false);
                }
            }
        }

        private bool CacheHit(SpecifiedDevice device, AbstractEvaluatorResult result)
        {
            // The result type's Equals decides a hit. A device's first evaluation always misses.
            return dataCache.ContainsKey(device) && dataCache[device].LastEvaluatorResult.Equals(result);
        }

        /// <summary>
        /// Handle the USB device changed event
        /// </summary>
        /// <param name="devices"></param>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            Common.Logging.TextFileLogger.LogMessage(string.Format("GearIndicatorsPlugin.UpdateDevices: {0}", devices));

            updating.WaitOne();
            try
            {
                updating.Reset();

                Common.Logging.TextFileLogger.LogMessage(string.Format("GearIndicatorsPlugin.UpdateDevices: {0}", devices));

                // Only devices of a known controller kind are kept, each with its controller settings.
                var effectiveDevices = Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.AvailableCompatibleDevices(devices);

                lock (specifiedDevicesLock)
                {
                    specifiedDevices = effectiveDevices.ToList();
                }

                //  Notify interested parties that the device list has changed.
                DeviceChanged?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                updating.Set();
            }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        internal bool SuspendDataSend
        {
            get { return suspendDataSend; }
            set
            {
                // Both are set together, so false here also sets SendTester.KeepRunning to false.
                SendTester.KeepRunning = value;
                suspendDataSend = value;
            }
        }

        public override void ReloadSettings()
        {
            enabled = Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.Enabled;
            if (enabled)
            {
                // Init creates the timer, and it runs only when the plugin is enabled.
                Init();
            }
        }

        public override void InputPluginStopped()
        {
            // The cache is emptied so the first evaluation after a restart sends everything again.
            // The display is then cleared.
            clearSpecifiedDevices = true;
            dataCache.Clear();
            ClearDisplay();
        }

        internal void ClearCache()
        {
            // The next evaluation for every device misses and is sent again.
            dataCache.Clear();
        }

        internal void ConfigSendCommand(SpecifiedDevice device, AbstractEvaluatorResult data)
        {
            updating.WaitOne(DataUpdateIntervalMs);

            foreach (var data2 in FindSettings(device).Evaluator.Serializer.SerializeForUsbTransmission(data))
            {
                // temporarily increase data send speed for better pc -> device sync
                int previousDataSendDelayMs = Configuration.Instance.DataSendDelayMs;

                // The global send delay is forced to zero for each packet and restored after it.
                Configuration.Instance.DataSendDelayMs = 0;

                SendUsbValue(device, data2, false);

                Configuration.Instance.DataSendDelayMs = previousDataSendDelayMs;
            }
        }

        public override void OnUnload()
        {
            Common.Logging.TextFileLogger.LogMessage("GearIndicatorsPlugin: Unloading...");

            // clear devices
            clearSpecifiedDevices = true;
            // ClearDisplay waits on updating, so it must run before Dispose. A WaitOne on the
            // disposed handle would throw ObjectDisposedException.
            ClearDisplay();
            updating.Dispose();
        }

        // used to update changes from config form while driving
        private void UpdateConfigurationSettings()
        {
            // Config changes are pushed for every configured controller, connected or not.
            foreach (var controllerSettings in Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.AvailableControllerSettings)
            {
                //  Update each devices config data.
                controllerSettings.Evaluator.Serializer.UpdateDeviceConfigData();
            }
        }

        private void UpdateHardwareStatus()
        {
            try
            {
                SuspendDataSend = false;
                lock (specifiedDevicesLock)
                {
                    if (specifiedDevices != null)
                    {
                        // Firmware query per connected device. A reply comes back through
                        // DataReceived.
                        foreach (var specifiedDevice in specifiedDevices.Where(d => d.Online))
                        {
                            CheckFirmwareVersion(specifiedDevice);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed so a failed query does not escape the timer
                // callback.
                Common.Logging.TextFileLogger.LogMessage(ex.ToString());
            }
        }

        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            Common.Logging.TextFileLogger.LogMessage(string.Format("GearIndicatorsPlugin.Plugin_FirmwareVersionReceived: {0}", e.Value));

            lock (specifiedDevicesLock)
            {
                foreach (
                    var device in
                        specifiedDevices.Where(d => d.Online)) // can't use device.Acquire in this thread :(
                {
                    // The status is reported only for the connected device that sent the reply.
                    if (device.Equals(e.Device))
                    {
                        HardwareStatusForm.HardwareStatusChanged(new GearIndicatorsHardwareStatus(device, e.Value));
                    }
                }
            }
        }

        private void InitDevice(object state)
        {
            var device = state as SpecifiedDevice;

            if (device != null)
            {
                // Up to three attempts. Each sleeps DataUpdateIntervalMs * 100 before and after
                // sending 0x50. With a 10 ms interval that is 1 s each side, so up to 6 s in all.
                const int firmwareRetries = 3;
                int firmwareTries = 0;
                bool firmwareSet = false;
                while (!firmwareSet && firmwareTries < firmwareRetries)
                {
                    Thread.Sleep(DataUpdateIntervalMs * 100);
                    SendUsbValue(device, new byte[] {0x50}, false);
                    Thread.Sleep(DataUpdateIntervalMs * 100);
                    // Stops as soon as the device reports a non-zero firmware version.
                    if (device.FirmwareVersion > 0x00)
                        firmwareSet = true;
                    else firmwareTries += 1;
                }
            }
        }

        private static void SendUsbValue(SpecifiedDevice device, byte[] data, bool checkFirmwareVersion)
        {
            // Captured only from the first 0x50 reply while FirmwareVersion is still 0,
            // and later replies do not overwrite it.
            if (checkFirmwareVersion)
                if (data[0] == 0x50 && device.FirmwareVersion == 0x00)
                {
                    device.FirmwareVersion = data[1];
                }
            // The output report fills the rest of the device's report length with zeros.
            device.SendData(data);
        }

        private void timer_callback(object state)
        {
            if (start)
            {
                // The first run moves the next call to 600000 ms later, then every
                // DataUpdateIntervalMs.
                timer.Change(600000, DataUpdateIntervalMs); // 10mins
                start = false; // will only ever excute once
            }

            // count advances only on runs with the firmware check enabled, so the cap of 60 counts
            // only runs that queried.
            if (count == 60)
                return; // stop querying hardware for info after 10 mins

            if (Configuration.Instance.EnableFirmwareVersionCheck)
            {
                Common.Logging.TextFileLogger.LogMessage(string.Format("GearIndicatorsPlugin.TimerCallback: Run {0}", count));
                UpdateHardwareStatus();
                count += 1;
            }
        }

        /// <summary>
        /// Takes the current devices through the settings again, so each has its controller settings.
        /// </summary>
        private void EnumerateUsbDevices()
        {
            specifiedDevices = Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings.AvailableCompatibleDevices(specifiedDevices).ToList();
        }

        private void CheckFirmwareVersion(BririRo.Common.UsbLibrary.SpecifiedDevice device)
        {
            // Query 0x01. A single-byte reply of 1 is handled in DataReceived.
            SendUsbValue(device, new byte[] {0x01}, false);
        }
    }
}
