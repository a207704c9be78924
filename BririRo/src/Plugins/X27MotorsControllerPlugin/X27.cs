/*
 * Drives stepper-motor gauges on USB controllers with product id 7907, keeping only those from the
 * device list it is given. Enabling the plugin starts a timer whose first tick asks each
 * controller for its id and firmware version and then disposes the timer. The firmware reply comes
 * back through DataReceived, which marks the device verified and raises FirmwareVersionReceived;
 * the plugin's own handler then sends the acceleration tables and the home command. After that,
 * each OnUpdateData call turns the current data into reports per controller and sends only those
 * that differ from the last one sent on their channel, all under one lock, myLock. TRACE is
 * defined so the TraceSource logging stays compiled in.
 */
#define TRACE

using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.X27MotorsPluginSettings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace BririRo.Plugins.X27MotorsControllerPlugin
{
    /// <summary>
    /// One entry of an acceleration table; ConvertAccelerationDataToBytes packs it as three bytes:
    /// the two bytes of Steps, then Delay.
    /// </summary>
    struct AccelerationData
    {
        public UInt16 Steps;
        public byte Delay;
    }

    /// <summary>
    /// Init must run before any other member, since it creates SpecifiedDevices, which DataReceived
    /// and the send loops read.
    /// </summary>
    internal class X27MotorsPlugin : DataOutputPluginBase
    {
        internal const UInt16 MOTOR_STEPS = 3780;    // usually value for maximum stepper motor movement

        internal const string PLUGIN_CODE = "X27";

        /// <summary>
        /// Only firmware reporting this version is accepted; DataReceived throws on any other.
        /// </summary>
        internal const byte FIRMWARE_X27 = 1;
        /// <summary>
        /// UpdateDevices keeps only devices with this product id, so no other device enters
        /// SpecifiedDevices.
        /// </summary>
        internal const int X27_CONTROLLER_PRODUCT_ID = 7907;

        private bool enabled;
        /// <summary>
        /// Created by the Enabled setter and set back to null by InitDevice after its pass, so the
        /// next enable builds a new one.
        /// </summary>
        System.Threading.Timer timer;
        private readonly System.Threading.ManualResetEvent updating;

        /// <summary>
        /// Serializes InitDevice, the per-update sends, cache clearing and the timer's creation and
        /// disposal, which run both on the timer's thread and on the callers' threads.
        /// </summary>
        private readonly object myLock = new object();



        /// <summary>
        /// Replaced as a whole by UpdateDevices rather than edited in place.
        /// </summary>
        internal IList<SpecifiedDevice> SpecifiedDevices;
        /// <summary>
        /// Last report sent per device and per channel byte (report[1]); filled only in
        /// timer_callback and emptied on USB changes, so after a change every report is sent again.
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, CachedItem> dataCache = new Dictionary<SpecifiedDevice, CachedItem>();

        private readonly TraceSource log = new TraceSource(PLUGIN_CODE);


        private bool suspendDataSend = false;

        internal bool SuspendDataSend
        {
            get

            {


                return
                    suspendDataSend;
            }
            set
            {
                suspendDataSend = value;
            }
        }

        /// <summary>
        /// Raised at the end of each UpdateDevices, after settings are attached to every listed
        /// device.
        /// </summary>
        internal event EventHandler DeviceChanged;
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        /// <summary>
        /// The plugin subscribes to its own FirmwareVersionReceived, so the table and home sends
        /// follow the firmware check.
        /// </summary>
        public override void Init()
        {



            SpecifiedDevices = new List<SpecifiedDevice>();
            enabled = false;

            FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
        }

        public override void OnUnload()
        {
            // Clearing both events also removes the plugin's own handler set up in Init. The timer
            // is disposed under the lock so the Enabled setter cannot create one at the same
            // moment.
            FirmwareVersionReceived = null;
            DeviceChanged = null;

            lock (myLock)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override string PluginName
        {
            get { return Strings.X27MotorsController; }

        }


        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            // Example: from devices with product ids 7907, 1234 and 7907 the two 7907 devices are
            // kept. Settings are attached before InitDevice runs, and InitDevice runs on this
            // thread.
            SpecifiedDevices = devices.Where(device => device.ProductId == X27_CONTROLLER_PRODUCT_ID).ToList();

            UpdateConfigurationSettings();

            // A controller plugged in while the plugin runs is asked for its firmware now.
            if (enabled)
                InitDevice(null);
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {



            // Only the firmware reply is handled; other messages from listed devices are ignored.
            // data must hold at least Const.X27_HEADER_LENGTH + 1 bytes.
            if (specifiedDevice == null)
                throw new ArgumentNullException("specifiedDevice");

            if (!SpecifiedDevices.Contains(specifiedDevice))
                return;

            if ((byte)OutputPluginCommand.GetFirmwareVersion == data[0])
            {
                var firmaware = data[Const.X27_HEADER_LENGTH];

                if (firmaware != FIRMWARE_X27)
                {


                    // The throw leaves FirmwareVersionVerified false, so SendUsbValue keeps
                    // dropping data reports for this device.
                    throw new UsbbErrorFirmwareVersionException((int)FIRMWARE_X27, (int)firmaware);
                }

                // Set before the event is raised, so the handler's verification check passes and
                // the setup sends go out.
                specifiedDevice.FirmwareVersionVerified = true;

                if (FirmwareVersionReceived != null)
                    FirmwareVersionReceived(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, firmaware) { Messages = new[] { data } });
            }



        }

        public override string PluginCode
        {
            get { return PLUGIN_CODE; }
        }



        public override BaseConfigForm PluginConfigForm
        {
            // A new form is built each time this property is read.
            get { return new Hardware.X27MotorsPlugin.ConfigurationForm.ConfigForm(this); }
        }


        public override bool Enabled
        {
            get { return enabled; }

            set
            {
                // The timer's due time of 0 runs InitDevice at once on a thread-pool thread; the
                // 1000 ms period is cut short because InitDevice disposes the timer.
                if (value)
                {
                    lock (myLock)
                    {
                        // if device hasn't been initialized
                        if (timer == null)
                        {
                            timer = new Timer(new TimerCallback(InitDevice), null, 0, 1000);
                        }

                        if (timer != null && updating != null)
                            updating.Set();
                    }

                    SendServerMessage("Plugin started", log, this.PluginCode);

                }
                else
                {
                    lock (myLock)
                    {
                        if (updating != null)
                            updating.Reset();
                    }

                }
                // Assigned after the timer starts; InitDevice does not read it, but OnUpdateData
                // does, so data sends start only once this runs.
                enabled = value;
            }
        }


        /// <summary>
        /// True when the device was last sent this very report for the report's channel.
        /// </summary>
        private bool CacheHit(SpecifiedDevice device, byte[] buff)
        {
            // Example: if the array last cached for channel 3 is A, a new array equal to A byte by
            // byte is a hit; a different byte, or no entry yet for channel 3, is a miss.
            return dataCache.TryGetValue(device, out CachedItem cachedItem)
                && cachedItem.Reports.TryGetValue(buff[1], out byte[] cached)
                && cached.SequenceEqual(buff);
        }

        /// <summary>
        /// Stores the array itself, not a copy, so the caller must not change it afterwards; the
        /// device's entry is created on first use.
        /// </summary>
        private void UpdateCache(SpecifiedDevice device, byte[] buff)
        {
            if (!dataCache.TryGetValue(device, out CachedItem cachedItem))
                dataCache[device] = cachedItem = new CachedItem();

            cachedItem.Reports[buff[1]] = buff;
        }

        /// <summary>
        /// Takes no lock itself; UsbDeviceChanging wraps the call in myLock.
        /// </summary>
        internal void ClearCache()
        {
            if (dataCache != null)
            {
                dataCache.Clear();
            }

        }



        public override void ReloadSettings()
        {
            // Resends the tables to each controller when at least one is listed; with an empty
            // list nothing happens.
            var targetDevice = SpecifiedDevices.Where(d => d.ProductId == X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID).FirstOrDefault();

            if (targetDevice != null)
                UpdateHardwareStatus();

        }

        public override void UsbDeviceChanging()
        {
            lock (myLock)
            {
                ClearCache();
            }
        }

        /// <summary>
        /// Gives every controller its settings (new ones for a controller met the first time) and tells the
        /// listeners.
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            // This is the shared configuration list itself, so settings created below are added to
            // the program's configuration.
            List<X27MotorsControllerSettings> controllers = Configuration.Instance.ConfigurationSettings.X27PluginSettings.Controllers;

            foreach (SpecifiedDevice device in SpecifiedDevices)
            {
                // Matching on product id and serial number keeps separate settings for two units
                // of the same model.
                var controllerSettings = controllers.FirstOrDefault(c => c.ProductId == device.ProductId && c.SerialNumber == device.SerialNumber);
                if (controllerSettings == null)
                {
                    controllerSettings = X27MotorsControllerPluginSettings.CreateControllerSettings(device.SerialNumber, device.ProductId);
                    controllers.Add(controllerSettings);
                }
                device.Settings = controllerSettings;
            }

            DeviceChanged?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// Table sends pass false for the firmware check, so they reach controllers that have not
        /// answered yet.
        /// </summary>
        private void UpdateHardwareStatus()
        {





            foreach (SpecifiedDevice device in SpecifiedDevices
                .Where(d => d.ProductId == X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID))
            {
                if (!SpecifiedDevices.Contains(device))
                {
                    SpecifiedDevices.Add(device);
                }


                /* send acceleration values */
                var atMax = LoadAccelerationTable((byte)HardwarePosition.MaximumValue);
                var atMin = LoadAccelerationTable((byte)HardwarePosition.MinimumValue);
                SendUsbValue(device, ConvertAccelerationDataToBytes(atMax), false);
                SendUsbValue(device, ConvertAccelerationDataToBytes(atMin), false);

            }


        }

        /// <summary>
        /// Runs from the timer (state null) and directly from UpdateDevices; each call queries
        /// every listed controller again.
        /// </summary>
        private void InitDevice(object state)
        {

            lock (myLock)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    WriteToArduino(device, string.Format(Strings.FoundDevice, device.PID));

                    var arduinoInfoBuffer = new byte[8];
                    arduinoInfoBuffer[0] = (byte)OutputPluginCommand.GetArduinoId;

                    // The answers reach DataReceived through the USB manager.
                    device.SendData(arduinoInfoBuffer);
                    CheckFirmwareVersion(device);
                }


                // updating has been temporrilly replaced by firmware version checking.
                if (timer != null)
                {
                    // Disposing after the first pass makes that pass the only one, and the null
                    // lets a later enable create a new timer.
                    this.timer.Dispose();
                    this.timer = null;
                }

            }
        }



        /// <summary>
        /// Runs on the thread that called DataReceived. The table and home sends repeat once per
        /// message; DataReceived passes exactly one.
        /// </summary>
        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            if (!SpecifiedDevices.Contains(e.Device))
                return;

            foreach (byte[] message in e.Messages)
            {
                if (SpecifiedDevices.Contains(e.Device))
                {
                    // Same object as e.Device, since Contains has just matched it.
                    var connectedDevice = SpecifiedDevices.Where(d => d == e.Device).Select(device => device).First();
                    if (!connectedDevice.FirmwareVersionVerified && connectedDevice.ProductId == X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID)
                    {
                        connectedDevice.Dispose();
                        throw new UsbbErrorFirmwareVersionException((int)FIRMWARE_X27, (int)e.Version);
                    }
                }


                // Order per message: maximum table, minimum table, then SendHome on the
                // controller's settings.
                var controllerConfig = e.Device.Settings as X27MotorsControllerSettings;

                /* send acceleration values */
                var atMax = LoadAccelerationTable((byte)HardwarePosition.MaximumValue);
                var atMin = LoadAccelerationTable((byte)HardwarePosition.MinimumValue);





                SendUsbValue(e.Device, ConvertAccelerationDataToBytes(atMax), false);
                SendUsbValue(e.Device, ConvertAccelerationDataToBytes(atMin), false);



                controllerConfig.SendHome();

            }
        }

        /// <summary>
        /// DataReceived checks the reply to this request; until it arrives, SendUsbValue drops
        /// every data report for the device.
        /// </summary>
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            var arduinoInfoBuffer = new byte[8];
            arduinoInfoBuffer[0] = (byte)OutputPluginCommand.GetFirmwareVersion;

            device.SendData(arduinoInfoBuffer);
        }

        /// <summary>
        /// Layout: byte 0 the command, byte 1 the entry count, then three bytes per entry from byte
        /// 2. Example: the 24-entry table needs 2 + 24 × 3 = 74 bytes, and its first entry, 3780
        /// steps with delay 0, becomes C4 0E 00 on a little-endian machine, as 3780 is 0x0EC4.
        /// Const.DATA_LENGTH must be at least that, or BlockCopy throws; unused tail bytes stay
        /// zero.
        /// </summary>
        private byte[] ConvertAccelerationDataToBytes(AccelerationData[] data)
        {

            byte[] array = new byte[Const.DATA_LENGTH];


            array[0] = ((byte)OutputPluginCommand.AccelerationTable);
            array[1] = (byte)data.Length;

            for (int i = 0, j = 2; i < data.Length; i++)
            {
                AccelerationData ad = data[i];

                Buffer.BlockCopy(BitConverter.GetBytes(ad.Steps), 0, array, j, sizeof(UInt16)); j += sizeof(UInt16);
                // Only the first byte of the converted value is copied, which holds Delay on a
                // little-endian machine.
                Buffer.BlockCopy(BitConverter.GetBytes(ad.Delay), 0, array, j, sizeof(byte)); j += sizeof(byte);
            }

            return array;
        }

        public override void OnUpdateData(IBririRoData data)
        {


            // timer_callback is called directly on the caller's thread; nothing is sent while the
            // plugin is disabled.
            if (this.enabled)
            {
                timer_callback(data);
            }
        }




        private void timer_callback(object state)
        {

            // The lock is held for the whole pass, so slow sends delay InitDevice and cache
            // clearing.
            lock (myLock)
            {
                var data = (IBririRoData)state;

                // Each motor follows its own data item, through its controller's settings.
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    var controllerSettings = device.Settings as X27MotorsControllerSettings;

                    // Only a device still plugged in is sent to.
                    if (device.Online && controllerSettings != null)
                    {
                        foreach (byte[] report in controllerSettings.GetEvaluator().Evaluate(controllerSettings, data))
                        {
                            // The cache changes only after a successful send, so a report dropped
                            // before verification or refused by SendData is tried again on the
                            // next update.
                            if (!CacheHit(device, report) && SendUsbValue(device, report))
                                UpdateCache(device, report);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// position is not read, so the maximum and minimum tables are the same 24 entries of
        /// MOTOR_STEPS steps, with delays not decreasing from 0 to 255.
        /// </summary>
        private AccelerationData[] LoadAccelerationTable(byte position)
        {
            return new List<AccelerationData>()
                {

                  new AccelerationData(){  Steps = MOTOR_STEPS,Delay =0 },
                  new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 100 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 100 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 100 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 164 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 169 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 174 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 179 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 184 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 189 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 194 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 199 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 204 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 209 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 214 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 219 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 226 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 233 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 233 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 233 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 233 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 240 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 247 },
                    new AccelerationData(){  Steps = MOTOR_STEPS, Delay = 255 },


                }.ToArray();
        }

        internal void ResetAccelerationTables()
        {
            // Only the first listed controller gets the tables, unlike UpdateHardwareStatus, which
            // sends to each one.
            var targetDevice = SpecifiedDevices.Where(d => d.ProductId == X27MotorsPlugin.X27_CONTROLLER_PRODUCT_ID).FirstOrDefault();

            if (targetDevice != null)
            {
                /* send acceleration values */
                var atMax = LoadAccelerationTable((byte)HardwarePosition.MaximumValue);
                var atMin = LoadAccelerationTable((byte)HardwarePosition.MinimumValue);
                SendUsbValue(targetDevice, ConvertAccelerationDataToBytes(atMax), false);
                SendUsbValue(targetDevice, ConvertAccelerationDataToBytes(atMin), false);
            }
        }

        internal void SendTestMaxAccelerationValues(int productId, string serialNumber, byte position)
        {
            // The table goes out without the firmware check, and it is the same for every
            // position.
            var device = SpecifiedDevices.Where(d => d.ProductId == productId && d.SerialNumber == serialNumber).FirstOrDefault();

            if (device != null)
            {
                var atMax = LoadAccelerationTable(position);
                SendUsbValue(device, ConvertAccelerationDataToBytes(atMax), false);
            }
        }

        internal void SendGaugeTestValue(int productId, string serialNumber, byte channel, UInt16 testValue)
        {
            var device = SpecifiedDevices.Where(d => d.ProductId == productId && d.SerialNumber == serialNumber).FirstOrDefault();

            if (device != null)
            {
                // testValue is packed big-endian in bytes 2 and 3: 3780 becomes 0x0E then 0xC4.
                // This send goes through the firmware check and leaves dataCache unchanged, so a
                // later live report equal to the cached one for this channel is still skipped.
                var gauge_state = new byte[8];
                gauge_state[0] = (byte)OutputPluginCommand.GaugeValue;
                gauge_state[1] = channel;
                gauge_state[2] = (byte)(testValue >> 8);
                gauge_state[3] = (byte)(testValue & 0xFF);

                SendUsbValue(device, gauge_state);
            }
        }




        /// <summary>
        /// Silently drops the write when the device is null. By default it also
        /// drops it until the firmware is verified; the acceleration-table sends pass false so they
        /// go out before that check. True when the report was written.
        /// </summary>
        private static bool SendUsbValue(SpecifiedDevice device, byte[] data, bool checkFirmwareVersion = true)
        {
            if (device == null || checkFirmwareVersion && !device.FirmwareVersionVerified)
                return false;

            return device.SendData(data);
        }

        private void SendServerMessage(string message, TraceSource traceSource, string pluginCode)
        {
            traceSource.TraceInformation("{0}: {1}", pluginCode, message);
        }

        /// <summary>
        /// Notes a message about the controller in the plugin's trace.
        /// </summary>
        private void WriteToArduino(SpecifiedDevice device, string message)
        {
            log.TraceInformation("{0} {1}: {2}", PLUGIN_CODE, device.SerialNumber, message);
        }


    }
}
