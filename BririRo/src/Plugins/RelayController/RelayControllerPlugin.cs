using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Threading;

using BririRo;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.Common.Framework;
using BririRo.Common.Logging;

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

        /// <summary>
        /// The relay bytes a SetRelays report carries.
        /// </summary>
        internal const int PACKET_LENGTH = 3;

        /// <summary>
        /// Milliseconds between two ticks of timer_callback.
        /// </summary>
        private const int TIMER_PERIOD_MS = 250;

        private bool enabled;
        private Timer timer;
        /// <summary>
        /// Guards the device I/O, the packets and the caches.
        /// </summary>
        private readonly object mutex = new object();
        private DongleDevice dongleDevice;
        /// <summary>
        /// Set when the board's identification report arrives.
        /// </summary>
        private readonly AutoResetEvent GetFirmwareVersionEvent = new AutoResetEvent(false);
        /// <summary>
        /// The relay bytes last worked out for each controller, by serial number.
        /// </summary>
        private readonly IDictionary<string, byte[]> packets = new Dictionary<string, byte[]>();
        /// <summary>
        /// For each relay that has been on, the Environment.TickCount until which it is held on.
        /// </summary>
        private readonly IDictionary<RelaySetting, int> holdUntil = new Dictionary<RelaySetting, int>();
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
            this.timer = new Timer(this.timer_callback, null, 0, TIMER_PERIOD_MS);
        }

        /// <summary>
        /// The settings of every relay board known, one per serial number.
        /// </summary>
        internal List<RelayControllerSetting> ControllerSetting
        {
            get { return Config.Settings.RelayControllerSettings; }
        }

        /// <summary>
        /// The boards the plugin has now.
        /// </summary>
        internal SpecifiedDevice[] Devices
        {
            get { return this.SpecifiedDevices?.ToArray() ?? new SpecifiedDevice[0]; }
        }

        private bool IsRegisterForNotifications { get; set; }

        /// <summary>
        /// Set once the relay configuration has been applied to the boards now connected.
        /// </summary>
        private bool IsRequestedConfigData { get; set; }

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
                if (!devices.Any(d => d.ID == device.ID))
                {
                    // Removing inside the loop works only because the loop walks a ToList copy of
                    // the keys. Enumerating Keys directly would throw here.
                    this.dataCache.Remove(device);
                }
            }

            //catpure devices for local cache
            this.SpecifiedDevices = devices;

            // A board seen for the first time gets the default settings, which the configuration
            // form shows.
            foreach (SpecifiedDevice device in devices)
            {
                if (!this.ControllerSetting.Any(cs => cs.SerialNumber == device.SerialNumber))
                {
                    this.ControllerSetting.Add(RelayControllerPluginSettings.CreateDefaultController(device.SerialNumber));
                }
            }

            // The first board is asked who it is again, and the configuration is applied again.
            this.dongleDevice = devices.Count == 0 ? null : new DongleDevice(devices[0]);
            this.IsRequestedConfigData = false;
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
                // One lock covers the write and the wait of up to 500 ms for a reply, so other
                // locked device I/O cannot interleave with the version request.
                lock (this.mutex)
                {
                    SendUsbValue(device, Command.ReadVersion, 0, 0, 0, false);

                    // The result of the wait is not checked, so a missing reply just costs 500 ms.
                    this.GetFirmwareVersionEvent.WaitOne(millisecondsTimeout: 500);//wait 500ms for a response
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown.
                TextFileLogger.LogMessage("Error initializing device. " + ex);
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
            this.RestoreOutputStates();
        }

        /// <summary>
        /// Asks the board for its identification report (nothing without a board).
        /// </summary>
        private static void RequestDeviceInfo(SpecifiedDevice device)
        {
            if (device != null)
                SendUsbValue(device, Command.ReadVersion, 0, 0, 0, false);
        }

        /// <summary>
        /// Takes the board's name from its identification report; the name is the product name
        /// the configuration form shows.
        /// </summary>
        private void SetDataOutputName(byte[] data, SpecifiedDevice device)
        {
            this.dongleDevice.Info.Read(data);
            UsbDevice.SetProductName(device.SerialNumber, this.dongleDevice.Info.Name);
            this.GetFirmwareVersionEvent.Set();
        }

        /// <summary>
        /// Has a saved configuration (any configuration form's OK) applied to the boards.
        /// </summary>
        private void RegisterNotificationMessage()
        {
            BaseConfigForm.ConfigurationSaved += this.Configuration_Saved;
            this.IsRegisterForNotifications = true;
        }

        private void UnRegisterNotificationMessage()
        {
            BaseConfigForm.ConfigurationSaved -= this.Configuration_Saved;
            this.IsRegisterForNotifications = false;
        }

        private void Configuration_Saved(object sender, EventArgs e)
        {
            this.ReloadSettings();
        }

        /// <summary>
        /// Once the first board has identified itself: the boards get their relay states and the
        /// data updates are sent from then on.
        /// </summary>
        private void RequestRelayConfiguration()
        {
            this.IsRequestedConfigData = true;
            this.RestoreOutputStates();
            this.SuspendDataSend = false;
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
                if (specifiedDevice == null)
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
                // The packet is built and sent under one lock, so DataReceived cannot run between
                // the two steps.
                this.WriteDataToPacket(cs);
                this.SendData();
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
                    if (this.dataCache.All(d => !d.Value.SequenceEqual(this.dataCache.First().Value)))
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

        public override string PluginName => "Relay Controller";

        public override BaseConfigForm PluginConfigForm => new ConfigForm(this);

        /// <summary>
        /// Only devices of the relay board's product ID get a report; any other device trips a
        /// debug assertion and is skipped. The report is the command followed by the three values.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3, bool checkFirmwareVersion)
        {
            //should not send to non-bririro or non-relay devices.
            if (device.ProductId != PRODUCT_ID)
            {
                System.Diagnostics.Debug.Assert(device.ProductId == PRODUCT_ID);
                return;
            }

            device.SendData(new byte[] { (byte)command, value1, value2, value3 });
        }

        internal void ConfigSendCommand(string serialNumber, Command command, byte value1, byte value2, byte value3)
        {
            SpecifiedDevice device = this.Devices.FirstOrDefault(d => d.SerialNumber == serialNumber);
            if (device != null)
                this.ConfigSendCommand(device, command, value1, value2, value3);
        }

        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3)
        {
            lock (this.mutex)
            {
                SendUsbValue(device, command, value1, value2, value3, false);
            }
        }

        /// <summary>
        /// Works out the relay bytes of every board's settings from the last data.
        /// </summary>
        private void CreateDataPacket()
        {
            lock (this.mutex)
            {
                foreach (RelayControllerSetting cs in this.ControllerSetting)
                    this.WriteDataToPacket(cs);
            }
        }

        /// <summary>
        /// Evaluates each relay of the board into its bit (all off before the first data). A relay
        /// that has been on stays on until RelayHoldHighMs have passed since it was last on.
        /// </summary>
        private void WriteDataToPacket(RelayControllerSetting cs)
        {
            byte[] packet = new byte[PACKET_LENGTH];
            int now = Environment.TickCount;
            foreach (RelaySetting relay in cs.RelaySettings)
            {
                if (this.Data != null)
                    relay.Evaluate(this.Data, packet);

                if ((packet[relay.ByteIndex] & (1 << relay.BitIndex)) != 0)
                    this.holdUntil[relay] = now + relay.RelayHoldHighMs;
                else if (this.holdUntil.TryGetValue(relay, out int until) && until - now > 0)
                    packet[relay.ByteIndex] = packet[relay.ByteIndex].SetBit(relay.BitIndex);
            }
            this.packets[cs.SerialNumber] = packet;
        }

        /// <summary>
        /// Sends each board the relay bytes last worked out for it.
        /// </summary>
        private void SendData()
        {
            lock (this.mutex)
            {
                foreach (SpecifiedDevice device in this.Devices)
                {
                    if (this.packets.TryGetValue(device.SerialNumber, out byte[] packet))
                        SendUsbValue(device, Command.SetRelays, packet[0], packet[1], packet[2], false);
                }
            }
        }

        /// <summary>
        /// Puts the boards' relays back to the states the settings give them now (after a test
        /// or an import).
        /// </summary>
        internal void RestoreOutputStates()
        {
            this.CreateDataPacket();
            this.SendData();
        }

        /// <summary>
        /// Shows which board is which: every relay of the board switches on until the message
        /// that names it is closed.
        /// </summary>
        internal void StartId(string serialNumber, string label)
        {
            this.ConfigSendCommand(serialNumber, Command.SetRelays, 0xFF, 0xFF, 0xFF);
            System.Windows.Forms.MessageBox.Show("All relays of " + label + " are on.", this.PluginName);
            this.RestoreOutputStates();
        }

        /// <summary>
        /// Tests a relay: the board gets the relay's adjust option with the test value.
        /// </summary>
        internal void SetAdjust(string serialNumber, RelaySetting setting, byte testValue)
        {
            this.ConfigSendCommand(serialNumber, Command.SetAdjust, setting.Order, (byte)setting.AdjustOptions, testValue);
        }

        internal void SetTuneAndAdjust2(string serialNumber, RelaySetting setting)
        {
            this.ConfigSendCommand(serialNumber, Command.SetTuneAndAdjust2, setting.Order, (byte)setting.TuneOptions, (byte)setting.Adjust2Options);
        }

        public override void OnUpdateData(IBririRoData data)
        {
            System.Diagnostics.Debug.WriteLine("RelayControllerPlugin.OnUpdateData() called");
            base.OnUpdateData(data);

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
