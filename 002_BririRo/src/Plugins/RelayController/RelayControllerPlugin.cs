using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Threading;

using BririRo;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.DataProvider;
using BririRo.ConfigurationSettings;
using BririRo.Common.USB;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.Common.Framework;

namespace BririRo.Plugins.RelayController
{
    /// <summary>
    /// Output plugin for the relay controller board. It keeps the current device list and the last
    /// report received from each device. Nothing is sent while SuspendDataSend is true, which is
    /// its starting value.
    /// </summary>
    internal class RelayControllerPlugin : DataOutputPluginBase
    {
        internal const string PLUGIN_CODE = "RELAYCONTROLLER";
        internal const byte REQUIRED_FIRMWARE_VERSION = 1;

        internal const int PRODUCT_ID = 0x77CC;   // Specify Device's Product ID (PID)
        private bool enabled;
        private Timer timer;
        /// <summary>
        /// timer_callback returns at once while this event is set. While it is unset, each tick
        /// first waits the full 100 ms.
        /// </summary>
        private readonly System.Threading.ManualResetEvent updating = new System.Threading.ManualResetEvent(false);
        internal IList<SpecifiedDevice> SpecifiedDevices;
        /// <summary>
        /// Holds the last report received from each device, so CacheHit can ignore an unchanged
        /// repeat. Entries for devices missing from a new list are dropped in UpdateDevices.
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, byte[]> dataCache = new Dictionary<SpecifiedDevice, byte[]>();

        internal event EventHandler DeviceChanged;
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Starts true, so OnUpdateData builds and sends nothing until something clears it.
        /// </summary>
        internal bool SuspendDataSend { get; set; } = true;

        /// <summary>
        /// Stops sending and unregisters notifications before the device list is replaced. The list
        /// is set empty rather than null, so readers see no devices.
        /// </summary>
        public override void UsbDeviceChanging()
        {
            //handle reconfig if the data output form has not gone through Exit events
            this.SuspendDataSend = true;
            this.UnRegisterNotificationMessage();

            this.SpecifiedDevices = new List<SpecifiedDevice>();
        }

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            //remove disconnected devices from hard cache
            foreach (SpecifiedDevice device in this.dataCache.Keys.ToList())
            {
                // Devices are matched by Id, not by reference, so a device that is still connected
                // stays cached even if the new list holds a different object for it.
                if (!devices.Any(d => d.Id == device.Id))
                {
                    // Removing inside the loop works only because the loop walks a ToList copy of
                    // the keys. Enumerating Keys directly would throw here.
                    this.dataCache.Remove(device);
                }
            }

            //catpure devices for local cache
            this.SpecifiedDevices = devices;
        }

        /// <summary>
        /// Periodic setup step. It registers for notifications, then requests device info until the
        /// info set is complete. Only after that does it ask for the relay configuration, and only
        /// while it has not yet been requested.
        /// </summary>
        private void timer_callback(object state)
        {
            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.timer_callback() called");

            if (this.updating.WaitOne(100))
                return;

            //register for new device notifications
            if (!this.IsRegisterForNotifications)
            {
                this.RegisterNotificationMessage();
            }

            if (!DeviceHelper.IsInfoSetComplete(this.dongleDevice))
            {
                // dongleDevice may be null here, and then null is passed on.
                RequestDeviceInfo(dongleDevice?.Device);
            }
            else if (!this.IsRequestedConfigData)
            {
                this.RequestRelayConfiguration();
            }

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.timer_callback() complete");
        }

        /// <summary>
        /// The handler is attached before the serial-number check, so it stays attached on the
        /// early return too. It removes itself when the first reply arrives.
        /// </summary>
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            this.FirmwareVersionReceived += this.Plugin_FirmwareVersionReceived;

            string serialNumber = device?.SerialNumber;
            if (string.IsNullOrWhiteSpace(serialNumber))
                return;

            try
            {
                // One lock covers the write, the wait of up to 500 ms for a reply and the stop of
                // the reading threads, so other locked device I/O cannot interleave with the
                // version request.
                lock (this.mutex)
                {
                    var reportSpec = new SixBitHidReportSpecification(REPORT_ID.GENERIC, false, FIRMWARE_VERSION, 63);

                    this.USBManager
                        .SetDevice(device.Device)
                        .InititializeWriter(reportSpec, REPORT_IO.BRIRIRO_WRITER + 4)
                        .WriteReport(REPORT_ID.GENERIC, false, FIRMWARE_VERSION);

                    // The result of the wait is not checked, so a missing reply just costs 500 ms.
                    this.GetFirmwareVersionEvent.WaitOne(millisecondsTimeout: 500);//wait 500ms for a response

                    this.StopReadingThreads();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown. Nothing is logged when ExceptionHelper is
                // null.
                ExceptionHelper?.LogError("Error initializing device.", ex);
            }
        }

        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            // Unsubscribes first, so the handler runs once per subscription.
            this.FirmwareVersionReceived -= this.Plugin_FirmwareVersionReceived;

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.Plugin_FirmwareVersionReceived() called");

            // This serial comparison is exact and case-sensitive, unlike the one in
            // UpdateConfigurationSettings.
            SpecifiedDevice device1 = this.Devices.FirstOrDefault(d => d.SerialNumber.Equals(e.SerialNumber));
            System.Diagnostics.Debug.Assert(device1 != null);

            if (device1 == null)
                return;

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.Plugin_FirmwareVersionReceived() complete");
        }

        private void InitDevice(object state)
        {
            this.dongleDevice?.InitWriter(new SixBitHidReportSpecification(REPORT_ID.ALL_RPM, false), REPORT_IO.BRIRIRO_WRITER);
        }

        public override void ReloadSettings()
        {
            this.UpdateConfigurationSettings();  // Update which bits are illuminated on LED display
        }

        /// <summary>
        /// Handled under the shared mutex. A report is ignored when the device is missing, when it
        /// repeats that device's cached report, or when its first four bytes do not read as
        /// SH_ID_BT.ID_BT. The report must be at least four bytes long for that read.
        /// </summary>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            lock (this.mutex)
            {
                if (specifiedDevice == null || specifiedDevice.Device == null)
                    return;

                // The cache check comes before the ID check, so every changed report is cached,
                // even one whose ID does not match.
                if (CacheHit(specifiedDevice, data))
                    return;

                if (SH_ID_BT.ID_BT != BitConverter.ToInt32(data, 0))
                    return;

                //one time only for this device
                if (!this.dongleDevice.Info.IsInitialized)
                {
                    // Name setup and the DeviceChanged notice happen only while dongleDevice is
                    // not yet initialized.
                    SetDataOutputName(data, specifiedDevice);

                    this.DeviceChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Applies the default relay setting. The configuration is saved first. After that, the
        /// packet is written only when a listed device's serial number matches the setting,
        /// ignoring case. With no default setting, nothing is saved or written.
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.UpdateConfigurationSettings() called");

            RelayControllerSetting cs = Config.Settings.RelayControllerSettings.FirstOrDefault(c => c.IsDefault);

            if (cs == null)
                return;

            //persist new settings
            Config.Instance.SaveConfiguration();

            SpecifiedDevice device = this.Devices.FirstOrDefault(
                c => c.SerialNumber.Equals(
                        cs.SerialNumber,
                        StringComparison.InvariantCultureIgnoreCase));
            if (device == null)
                return;

            lock (this.mutex)
            {
                // The packet is built and the writer reinitialized under one lock, so DataReceived
                // cannot run between the two steps.
                this.WriteDataToPacket(cs);
                this.dongleDevice.InitWriter(new SixBitHidReportSpecification(REPORT_ID.ALL_RPM, false), REPORT_IO.BRIRIRO_WRITER);
            }

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.UpdateConfigurationSettings() complete");
        }

        private void UpdateHardwareStatus()
        {
            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.UpdateHardwareStatus() called");

            // Does nothing unless the dongle is initialized and at least one device is listed.
            if (this.dongleDevice.Info.IsInitialized)
            {
                if (this.SpecifiedDevices.Any())
                {
                    if (this.dataCache.All(d => !BinaryExtensions.SequenceEqual(d.Value, this.dataCache.First().Value)))
                        throw new Exception("At least one of the devices isn't sending the same data.  Please verify all devices of this type have a bririro firmware version of 2.2 or higher.");

                    System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.UpdateHardwareStatus() complete");
                }
            }

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.UpdateHardwareStatus() complete");
        }

        /// <summary>
        /// Zeroes each cached buffer before dropping the entries. The cache holds the arrays passed
        /// to DataReceived, not copies, so anyone still holding one also sees zeros.
        /// </summary>
        internal void ClearCache()
        {
            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.ClearCache() called");

            foreach (byte[] value in this.dataCache.Values)
                Array.Clear(value, 0, value.Length);

            this.dataCache.Clear();

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.ClearCache() complete");
        }

        private void ClearRelays()
        {
            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.ClearRelays() called");

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.ClearRelays() called");
        }

        public override bool Enabled
        {
            get => this.enabled;
            set
            {
                this.enabled = value;
            }
        }


        public override void OnUnload()
        {
            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.OnUnload() called");

            this.Enabled = false;
            this.SuspendDataSend = true;
            this.enabled = false;

            this.UnRegisterNotificationMessage();

            // Change to Infinite stops further ticks before Dispose. Setting the field to null
            // makes a repeat unload skip this block.
            if (timer != null)
            {
                this.timer.Change(Timeout.Infinite, Timeout.Infinite);
                this.timer.Dispose();
                this.timer = null;
            }

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.OnUnload() complete");
        }

        public override bool SupportsConfigurationScreen => true;

        public override string PluginName => null;

        public override BaseConfigForm PluginConfigForm => null;

        /// <summary>
        /// Only devices whose PluginCode equals PLUGIN_CODE get a report; any other device trips a
        /// debug assertion and is skipped. An existing writer for the serial number is reused, and
        /// a new one is created only when none is found.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3, bool checkFirmwareVersion)
        {
            //should not send to non-bririro or non-relay devices.
            if (!device.PluginCode.Equals(PLUGIN_CODE))
            {
                System.Diagnostics.Debug.Assert(device.PluginCode.Equals(PLUGIN_CODE));
                return;
            }

            var reportSpec = new SixBitHidReportSpecification((int)command, false, value1, value2, value3);

            DeviceIoStream writer = DeviceIoStreamFactory.GetWriter(device.SerialNumber);
            if (writer == null)
            {
                writer = DeviceIoStreamFactory.CreateWriter(device.Device, reportSpec, REPORT_IO.BRIRIRO_WRITER);
            }

            var usbCmd = new BririRoUsbCommand(reportSpec, writer);

            usbCmd.Execute();
        }

        internal void ConfigSendCommand(string serialNumber, Command command, byte value1, byte value2, byte value3)
        {
        }

        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3)
        {
        }

        public override void OnUpdateData(IBririRoData data)
        {
            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.OnUpdateData() called");

            // While suspended, neither the packet is built nor anything sent.
            if (this.SuspendDataSend)
            {
                return;
            }

            // The packet is built even with no dongle device, but it is sent only when one exists.
            this.CreateDataPacket();

            if (this.dongleDevice != null)
            {
                this.SendData();

                if (OSVersion.IsWindows10_or_Greater)
                    OSVersion.DoEvents();
            }

            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.OnUpdateData() complete");
        }

        public override string PluginCode => PLUGIN_CODE;

        /// <summary>
        /// Returns true only when the device already has a cached report with the same bytes.
        /// Otherwise the buffer itself, not a copy, becomes the device's entry and false is
        /// returned, so a device's first report is never a hit.
        /// </summary>
        private bool CacheHit(SpecifiedDevice device, byte[] buffer)
        {
            if (!this.dataCache.TryGetValue(device, out var data) || !data.SequenceEqual(buffer))
            {
                //update cache entry
                this.dataCache[device] = buffer as byte[];
                return false;
            }

            return true;
        }
    }
}
