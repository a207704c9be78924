using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BririRo.Common;
using BririRo.Common.UsbLibrary;
using Timer = System.Threading.Timer;
using BririRo.ConfigurationSettings.OtherGauges;
using BririRo.Common.Data;
using BririRo.Common.Framework.USB;
using BririRo.Common.Utils;

namespace BririRo.Plugins.OtherGauges
{
    /// <summary>
    /// Builds 24-byte gauge packets from sim data and test values, and queues them per device.
    /// </summary>
    internal class ProGaugePlugin : DataOutputPluginBase
    {
        #region Private Members
        internal const String PLUGIN_CODE = "PROGAUGE";

        internal const byte FIRMWARE_PROGAUGE = 0x01;
        internal const byte FIRMWARE_PROGAUGE_WITH_RELAY = 0x02;
        internal const byte FIRMWARE_PROGAUGE_PPM = 0x03;

        internal const int OTHER_GAUGES_CONTROLLER_PRODUCT_ID = 7906;

        /// <summary>
        /// Upper clamp for the RPM timer value, and the denominator for the RPM scale factor.
        /// </summary>
        internal const ushort MAX_RPM_TIMER_VALUE = 64900;
        /// <summary>
        /// Upper clamp for the speed rate before the timer value is computed.
        /// </summary>
        internal const int MAX_SPEED_PPM = 67164;

        private Boolean enabled;
        private Timer timer;

        //Defines the devices that have been specified by the user
        //Only devices in this collection have the DataReceived Callback raised
        internal ReaderWriterLock specifiedDevicesLock = new ReaderWriterLock();
        /// <summary>
        /// Replaced under specifiedDevicesLock in UpdateDevices and copied under it before sending.
        /// </summary>
        internal IList<SpecifiedDevice> SpecifiedDevices;

        //Last data sent to each device
        private readonly IDictionary<SpecifiedDevice, CachedItem> dataCache = new TwoWayDictionary<SpecifiedDevice, CachedItem>();
        
        internal event EventHandler DeviceChanged;

        //Event called when the firmware version has been received
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        private Boolean inputPluginStopped = false;

        //Instructs this plugin to stop sending any USB data (used when moving gauges from one device to another
        //on the same screen
        internal Boolean SuspendDataSend { get => SuspendDataSendStatic; set => SuspendDataSendStatic = value; }
        private static Boolean SuspendDataSendStatic;

        /// <summary>
        /// The firmware version each device answered with, by product id and serial number.
        /// </summary>
        private static readonly ConcurrentDictionary<String, Int32> CachedFirmwareVersions = new ConcurrentDictionary<String, Int32>();

        /// <summary>
        /// Packets waiting to be written, in order; SendQueuedPackets writes them to their devices.
        /// </summary>
        private static readonly BlockingCollection<SpecifiedDataPacket> specifiedDataPackets = new BlockingCollection<SpecifiedDataPacket>();

        /// <summary>
        /// Stops the hardware status loop when the plugin is unloaded.
        /// </summary>
        private readonly CancellationTokenSource interruptableTokenSource = new CancellationTokenSource();
        private CancellationToken InterruptableToken => interruptableTokenSource.Token;

        /// <summary>
        /// The RPM and the outputs (race end, sensors, warnings) of the last update.
        /// </summary>
        private int lastRpm = -1;
        private Tuple<bool, bool, bool, bool, bool> lastOutputs;
        #endregion Private Members

        static ProGaugePlugin() {
            BackgroundWorker.Run(SendQueuedPackets, "ProGauge USB writer");
        }

        #region Init
        /// <summary>
        /// The timer's first tick is one second after Init, then once a second.
        /// </summary>
        public override void Init()
        {
            enabled = true;

            //Create the timer
            timer = new Timer(timer_callback);

            //Start the timer now
            timer.Change(1000, 1000);

            UpdateConfigurationSettings();

            UpdateHardwareStatus();
        }
        #endregion Init

        #region Override Methods
        public override bool SupportsConfigurationScreen { get => true; }

        public override string PluginName { get => Languages.ProGauge; }
        #endregion Override Methods

        #region Non-Override Methods

        #region User Facing Methods

        //Called to notifiy the plugin that the list of Specified Devices has been updated
        public override void UpdateDevices(IList<SpecifiedDevice> devices) {
            devices.ForEach(device => device.UsbDeviceType = DeviceType.OtherGaugeController);
            BririRoConfiguration.ControlSettings().OtherGaugesDevices = devices;
            specifiedDevicesLock.UpdateWriteValueWrapper(ref SpecifiedDevices, devices);

            //Ask the devices for their firmware, and tell the listeners
            InitDevice(null);
            DeviceChanged?.Invoke(this, EventArgs.Empty);
        }

        //This method is called by the base class as DataReceived events occur
        public override void DataReceived(SpecifiedDevice specifiedDevice, Byte[] data) {
            //The answer to ReadVersion: the command, then the firmware version
            if (data.Length < 2 || data[0] != (byte)Command.ReadVersion || !IsSupportedFirmware(data[1])) {
                return;
            }

            CachedFirmwareVersions[specifiedDevice.ProductId + specifiedDevice.SerialNumber] = data[1];
            CheckFirmwareVersion(specifiedDevice);

            if (IsRelaySupported(specifiedDevice)) {
                SwitchRelays(specifiedDevice, relay => relay.SwitchOnOffWithBririRo, Command.SwitchRelayOn);
            }
		}


        //When USB Device stuff is changing
        public override void UsbDeviceChanging() {
            // Guarded by the same lock as ClearCache so a clear cannot interleave with the other.
            lock (this) {
                //Clear the cached data
                dataCache.Clear();
            }
        }

        #endregion User Facing Methods

        #region Public Properties

        public override string PluginCode { get => ProGaugePlugin.PLUGIN_CODE; }
        public override BaseConfigForm PluginConfigForm { get => new ConfigForm(this); }
        public override bool Enabled { get => enabled; set => enabled = value; }
        #endregion Public Properties

        #region Base Class Functions

        //Refresh the settings when the data is saved
        public override void ReloadSettings() {
            //Make it refresh the settings now
            UpdateConfigurationSettings();
        }

        //Fires when the main program has new data values
        public override void OnUpdateData(IBririRoData data) {
            if (!enabled) {
                return;
            }

            byte[] buff;

            //Loop the devices and send an update for every device that should accept it
            specifiedDevicesLock.AcquireReaderLock(10000);
            //Devices is not Thread-Safe, so we need to shift it into a new object
            var devs = new List<SpecifiedDevice>(SpecifiedDevices);
            specifiedDevicesLock.ReleaseReaderLock();

            // The other gauge controllers show their settings' evaluation of every update.
            devs.ForEach(device => {
                var cs = BririRoConfiguration.PluginSettings().OtherGaugesControllerSettings.FirstOrDefault(c2 => c2.MatchesDevice(device));

                if (cs != null && cs.GaugeVersion != GaugeVersionValue.Gauge_5_Inch) {
                    cs.GetEvaluator().Evaluate(data, UsesPpm(device), out byte[] packet);
                    SendUsbValue(device, packet, true);
                }
            });

            // Packets are rebuilt only when the RPM or an output changed, not on every data tick.
            if (RpmOrOutputsChanged(data)) {

                devs.ForEach(device => {
                    // ReSharper disable once AccessToModifiedClosure
                    var cs = BririRoConfiguration.PluginSettings().OtherGaugesControllerSettings.FirstOrDefault(c2 => c2.MatchesDevice(device));

                    // Only devices whose settings say 5-inch gauge get live data; devices with no
                    // matching settings are skipped.
                    if(cs?.GaugeVersion != GaugeVersionValue.Gauge_5_Inch) return;

                    //RPM
                    //-------------------------------------------------------------------
                    Tuple<ushort, byte> timerValueSpeed;
                    Tuple<ushort, byte> timerValueRPM;

                    ushort ppm = GetRpmPpm(cs.RevCounter);

                    // Scale factor is the RPM rate over MAX_RPM_TIMER_VALUE, e.g. 10000 rpm gives 200
                    // * 100 / 64900 ≈ 0.308. ppm * 100 is integer math, but the largest table rate
                    // (600) gives only 60000, so it cannot overflow.
                    var revScalePercentage = (double)(ppm * 100) / MAX_RPM_TIMER_VALUE; 
                    
                    // The RPM scaled by that factor, e.g. 5000 * 0.308 / 100 ≈ 15.4,
                    // truncated to 15, then clamped to 0..64900.
                    var converted = (int) ((data.RPM * revScalePercentage) / 100);

                    if(converted > MAX_RPM_TIMER_VALUE) {
                        converted = MAX_RPM_TIMER_VALUE;
                    }
                    else if(converted < 0) {
                        converted = 0;
                    }
                    // The factor times 2.1287 truncates to an int; with the GetRpmPpm table (30..600)
                    // the factor stays below 1, so this gives 0 or 1.
                    var maxRPMSpeedTimerValue = (int) (revScalePercentage * 2.1287);

                    timerValueSpeed = GetTimerValueSpeed(maxRPMSpeedTimerValue);
                    timerValueRPM = new Tuple<ushort, byte>((ushort)converted, 0);

                    // A new zeroed buffer per device stops warning bytes from one device leaking
                    // into the next packet.
                    buff = new byte[24];

                    //Set the serial number
                    SetSerialNumber(device.ProductId, device.SerialNumber, buff);

                    buff[Cache.TimerValue1] = timerValueRPM.Item2;
                    // Only the high byte of the clamped RPM timer value is written; Item2 is
                    // always 0 here.
                    buff[Cache.TimerValue2] = (byte)(timerValueRPM.Item1 >> 8);

                    buff[Cache.BoostNn] = (byte)Fan1FlagValue.Pwm;
                    buff[Cache.BoostPp] = (byte)Fan1Speed.FullSpeed;

                    //New value available
                    buff[Cache.RevValueMsb] = 0x03;
                    buff[Cache.RevValueLsb] = 0xE8;
                    buff[Cache.StatusRev] = 0x01;

                    //Set the low screen
                    buff[Cache.MinRevValue1] = (byte)(timerValueSpeed.Item1 >> 8);
                    buff[Cache.MinRevValue2] = (byte)(timerValueSpeed.Item1);

                    //Set the high screen
                    buff[Cache.MaxRevValue1] = (byte)(timerValueSpeed.Item1 >> 8);
                    buff[Cache.MaxRevValue2] = (byte)(timerValueSpeed.Item1);

                    //Check for errors
                    //---------------------------------------------------------
                    if (IsWon(data)) {
                        // race won!
                        buff[Cache.ReadyWarningStatus] = 0x20;
                    }
                    else if (IsFinished(data)) {
                        // race finished!
                        buff[Cache.ReadyWarningStatus] = 0x10;
                    }
                    else {
                        // A missing oil or water signal sets the status to 0x01 and skips both
                        // warning checks.
                        if (!SensorsAvailable(data)) {
                            // no sensor signal
                            // shift light on
                            buff[Cache.ReadyWarningStatus] = 0x01;
                        }
                        else {
                            // check high oil pressure
                            if (data.OilWarning)
                            {
                                buff[Cache.WarnOil] = 0x02;
                                buff[Cache.ReadyWarningStatus] = 0x80;
                            }

                            // check high water temperature
                            if (data.WaterTempWarning)
                            {
                                buff[Cache.WarnRev] = 0x04;
                                buff[Cache.ReadyWarningStatus] = 0x40;
                            }
                        }
                    }
                    //---------------------------------------------------------

                    SendUsbValue(device, buff, true);
                });
            }
        }
        #endregion Base Class Functions

        #region Support Methods
        /// <summary>
        /// True when the RPM or one of the outputs the 5-inch packet shows differs from the last
        /// update's.
        /// </summary>
        private bool RpmOrOutputsChanged(IBririRoData data) {
            var outputs = Tuple.Create(IsWon(data), IsFinished(data), SensorsAvailable(data), data.OilWarning, data.WaterTempWarning);
            bool changed = data.RPM != lastRpm || !outputs.Equals(lastOutputs);

            lastRpm = data.RPM;
            lastOutputs = outputs;
            return changed;
        }

        /// <summary>
        /// The race is finished: the chequered flag is out.
        /// </summary>
        private static bool IsFinished(IBririRoData data) => data.iFlagFlags == iFlagFlags.CHECKERED_FLAG_BLACK_WHITE_SLOW;

        private static bool IsWon(IBririRoData data) => IsFinished(data) && data.Position == 1;

        /// <summary>
        /// The simulator gives an oil pressure and a water temperature.
        /// </summary>
        private static bool SensorsAvailable(IBririRoData data) => data.OilPressBar > 0 && data.WaterTemp > 0;

        /// <summary>
        /// The relay firmware's answer to the firmware version.
        /// </summary>
        private static bool CheckFirmwareFunctionality(SpecifiedDevice device, byte firmware) =>
            CachedFirmwareVersions.TryGetValue(device.ProductId + device.SerialNumber, out int cached) && cached == firmware;

        /// <summary>
        /// Sends the relay command to the device when its relay settings ask for it.
        /// </summary>
        private static void SwitchRelays(SpecifiedDevice device, Func<RelaySettings, bool> when, Command command) {
            var relaySettings = BririRoConfiguration.PluginSettings().OtherGaugesControllerSettings.FirstOrDefault(cs => cs.MatchesDevice(device))?.RelaySettings;

            if (relaySettings != null && when(relaySettings)) {
                SendUsbValue(device, command, new byte[0], false);
            }
        }

        internal bool IsRelaySupported(SpecifiedDevice device) {
            //Check for the relay firmware
            Boolean found = CheckFirmwareFunctionality(device, FIRMWARE_PROGAUGE_WITH_RELAY);

 			return found;
		}

        /// <summary>
        /// Only the three known firmware codes count as supported.
        /// </summary>
        private static bool IsSupportedFirmware(int version) => version == FIRMWARE_PROGAUGE || version == FIRMWARE_PROGAUGE_WITH_RELAY || version == FIRMWARE_PROGAUGE_PPM;

        internal static bool UsesPpm(SpecifiedDevice device) =>
            CachedFirmwareVersions.TryGetValue(Convert.ToInt32(device.ProductId) + device.SerialNumber, out int cached) && cached == FIRMWARE_PROGAUGE_PPM;

        /// <summary>
        /// Each rate is the rpm figure divided by 50, e.g. 10000 rpm gives 200. Any value not
        /// listed falls back to 240, the 12000 rpm rate.
        /// </summary>
        internal static ushort GetRpmPpm(RevCounterScaleValue item) {
            switch(item) {
                case RevCounterScaleValue._1500_Rpm:
                    return 30;
                case RevCounterScaleValue._3000_Rpm:
                    return 60;
                case RevCounterScaleValue._4000_Rpm:
                    return 80;
                case RevCounterScaleValue._5000_Rpm:
                    return 100;
                case RevCounterScaleValue._6000_Rpm:
                    return 120;
                case RevCounterScaleValue._7000_Rpm:
                    return 140;
                case RevCounterScaleValue._8000_Rpm:
                    return 160;
                case RevCounterScaleValue._9000_Rpm:
                    return 180;
                case RevCounterScaleValue._10000_Rpm:
                    return 200;
                case RevCounterScaleValue._12000_Rpm:
                    return 240;
                case RevCounterScaleValue._17000_Rpm:
                    return 340;
                case RevCounterScaleValue._20000_Rpm:
                    return 400;
                case RevCounterScaleValue._25000_Rpm:
                    return 500;
                case RevCounterScaleValue._28000_Rpm:
                    return 560;
                case RevCounterScaleValue._30000_Rpm:
                    return 600;
                default:
                    return 240;
            }
        }

        /// <summary>
        /// Writes the low 16 bits of ppm, high byte first. Bits above 16 are dropped.
        /// </summary>
        internal static void WriteSpeedPpm(byte[] buffer, int offset, int ppm) {
            buffer[offset] = (byte) (ppm >> 8);
            buffer[offset + 1] = (byte) ppm;
        }

        internal static Tuple<UInt16, byte> GetTimerValueSpeedStatic(int ppm) {
            // Clamps the rate to 0..MAX_SPEED_PPM before it is used as a divisor.
            var trimmedPpm = ppm > MAX_SPEED_PPM ? MAX_SPEED_PPM : ppm < 0 ? 0 : ppm;
            // No pulses: the timer stands still.
            if (trimmedPpm == 0) {
                return new Tuple<UInt16, byte>(0, 0);
            }
            // Integer part of 16666666 / (2048 * ppm) goes in Item1 and the fraction in 1/256
            // steps goes in Item2. Example: ppm 100 gives 81.38, so Item1 = 81 and Item2 = 97.
            var timerValueDecimal = 16666666.0 / (8.0 * 256.0 * trimmedPpm);
            var timerValue = (int)Math.Floor(timerValueDecimal); //We want to almost always round down, not up (Math.Round)
            var timerValueFloat2 = (int)((timerValueDecimal - timerValue) * 256.0);
            return new Tuple<UInt16, byte>((UInt16)timerValue, (byte)timerValueFloat2);
        }

        /// <summary>
        /// Clamps again to the same range, so the static helper sees the same value.
        /// </summary>
        internal Tuple<UInt16, byte> GetTimerValueSpeed(int ppm) {
            var trimmedPpm = ppm > MAX_SPEED_PPM ? MAX_SPEED_PPM : ppm < 0 ? 0 : ppm;

            return GetTimerValueSpeedStatic(trimmedPpm);
        }

        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e) {
            //Raise our public event
            FirmwareVersionReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Dropping subscribers stops listeners from receiving events after unload.
        /// </summary>
        public override void OnUnload() {
            FirmwareVersionReceived = null;
            DeviceChanged = null;

            //Stop the timer and the hardware status loop, and switch off the relays that follow the program
            timer?.Dispose();
            interruptableTokenSource.Cancel();
            SpecifiedDevices?.Where(IsRelaySupported).ForEach(device => SwitchRelays(device, relay => relay.SwitchOnOffWithBririRo, Command.SwitchRelayOff));
        }


        public override void InputPluginStarted() {
            inputPluginStopped = false;

            SpecifiedDevices?.Where(IsRelaySupported).ForEach(device => SwitchRelays(device, relay => relay.SwitchOnOffWithSimulator, Command.SwitchRelayOn));
        }

        /// <summary>
        /// Clearing also lifts SuspendDataSend, through ClearCache.
        /// </summary>
        public override void InputPluginStopped() {
            inputPluginStopped = true;

            SpecifiedDevices?.Where(IsRelaySupported).ForEach(device => SwitchRelays(device, relay => relay.SwitchOnOffWithSimulator, Command.SwitchRelayOff));

            //Reset the cached data
            ClearCache();
        }
        #endregion Support Methods
        #endregion Non-Override Methods

        #region Private Methods
        /// <summary>
        /// Asks every device for its firmware version; DataReceived takes the answer.
        /// </summary>
        private void InitDevice(object state) {
            SpecifiedDevices?.ForEach(device => SendUsbValue(device, Command.ReadVersion, new byte[0], false));
        }

        /// <summary>
        /// SpecifiedDevices is replaced from settings before listeners are told, with a null
        /// sender.
        /// </summary>
        private void UpdateConfigurationSettings() {
            //Get the settings 
            SpecifiedDevices = BririRoConfiguration.ControlSettings().OtherGaugesDevices;

            //Notify listeners that the devices have changed
            if (DeviceChanged != null)
                DeviceChanged(null, new EventArgs());
        }

        /// <summary>
        /// Polls every 500 ms until cancellation. 3-inch and 10-inch controllers get the same
        /// 4-byte packet; other versions, or no settings, get nothing.
        /// </summary>
        private void UpdateHardwareStatus() {
            BackgroundWorker.Run(() => {
                while(!InterruptableToken.IsCancellationRequested) {
                    SpecifiedDevices?.Where(cs => cs.UsbDeviceType == DeviceType.OtherGaugeController).ForEach(connectedDevice => {
                        OtherGaugesControllerSettings otherGaugesControllerSettings = BririRoConfiguration.PluginSettings()?.OtherGaugesControllerSettings?.FirstOrDefault(cs => cs.MatchesDevice(connectedDevice));

                        if(otherGaugesControllerSettings?.GaugeVersion == GaugeVersionValue.Gauge_3_Inch) {
                            SendUsbValue(connectedDevice, new byte[] { 0x01, 0x00, 0x10, 0x00 }, false);
                            return;
                        }

                        if(otherGaugesControllerSettings?.GaugeVersion != GaugeVersionValue.Gauge_10_Inch) {
                            return;
                        }

                        SendUsbValue(connectedDevice, new byte[] { 0x01, 0x00, 0x10, 0x00 }, false);
                    });
                    Thread.Sleep(500);
                }
            }, "UpdateHardwareStatus");
        }
        
        /// <summary>
        /// Runs each second on a background worker. It holds the control-settings reader lock for
        /// the whole loop, sending the keep-alive to fuel meters and 3-inch controllers only.
        /// </summary>
        private void timer_callback(Object state) {
            BackgroundWorker.Run(()=> {

            //Grab the device lock so we can safely interrogate the specified devices
            SettingsManager.AcquireControlSettingsReaderLock(10000);

            //Loop the devices and send an initialization packet
            SpecifiedDevices.ForEach(device => {
                switch (device.UsbDeviceType) {
                    case DeviceType.FuelMeter:
                        SendUsbValue(device, new Byte[] { 0x02, 0x00, 0x00, 0x00, 0x00, 0x00 }, false);
                        break;
                    case DeviceType.OtherGaugeController:
                        var otherGaugesControllerSettings = BririRoConfiguration.PluginSettings().OtherGaugesControllerSettings.FirstOrDefault(cs => cs.MatchesDevice(device));

                        switch(otherGaugesControllerSettings?.GaugeVersion) {
                            case GaugeVersionValue.Gauge_3_Inch:
                                SendUsbValue(device, new Byte[] { 0x01, 0x00, 0x10, 0x00 }, false);
                                break;
                        }
                        
                        break;
                }
            });

            //Release the lock
            SettingsManager.ReleaseControlSettingsReaderLock();
            }, "Plugin_Timer_Callback");

        }

        private void CheckFirmwareVersion(SpecifiedDevice device) {
            //Check the in-memory cache
            if (CachedFirmwareVersions.TryGetValue(device.ProductId + device.SerialNumber, out Int32 cachedversion)) {
                //Raise the event
                FirmwareVersionReceived?.Invoke(null, new FirmwareVersionReceivedEventArgs(cachedversion, device));
            }
        }

        /// <summary>
        /// Unlike the other test senders, this one sends to every listed device with this product
        /// ID and serial, not only the first.
        /// </summary>
        internal void SendSpeedTestValue(Int32 productId, String serialNumber, Int32 ppm) {
            var configByteSpeed = GetTimerValueSpeed(ppm);

            SpecifiedDevices?.Where(d => d.ProductId == productId && d.SerialNumber == serialNumber)
            .ForEach(device =>
            {
                var buff = new byte[24];

                //Set the serial number
                SetSerialNumber(device.ProductId, device.SerialNumber, buff);
                
                buff[Cache.MinRevValue1] = (byte) (configByteSpeed.Item1 >> 8);
                buff[Cache.MinRevValue2] = (byte) (configByteSpeed.Item1);

                buff[Cache.MaxRevValue1] = (byte) (configByteSpeed.Item1 >> 8);
                buff[Cache.MaxRevValue2] = (byte) (configByteSpeed.Item1);

                //1Hz timer is used for all gauges
                buff[Cache.TimerValue1] = configByteSpeed.Item2;
                buff[Cache.TimerValue2] = (byte) (configByteSpeed.Item1 >> 8);

                SendUsbValue(device, buff, true);
            });

        }

        /// <summary>
        /// Clamps to 64900 and turns the fraction into a speed rate, e.g. 32450 gives 0.5 * 2.1287,
        /// truncated to 1. The timer bytes are fixed at 140 and 0.
        /// </summary>
        internal void SendRpmTestValue(Int32 productId, String serialNumber, UInt16 ppm) {
            var buff = new byte[24];

            SetSerialNumber(productId, serialNumber, buff);

            buff[Cache.BoostNn] = (byte) Fan1FlagValue.Pwm;
            buff[Cache.BoostPp] = (byte) Fan1Speed.FullSpeed;

            var rpmScale = ppm > 64900 ? 64900 : ppm < 0 ? 0 : ppm;

            //Calculate the percentage
            var percentage = (double) rpmScale / 64900;

            //Now calculate the ppm from our value
            var ppmScale = (int)(percentage * 2.1287);

            //Set the low screen
            Tuple<UInt16, byte> timerValueSpeed = GetTimerValueSpeed(ppmScale);
            buff[Cache.MinRevValue1] = (byte) (timerValueSpeed.Item1 >> 8);
            buff[Cache.MinRevValue2] = (byte) (timerValueSpeed.Item1);

            //Set the high screen
            buff[Cache.MaxRevValue1] = (byte) (timerValueSpeed.Item1 >> 8);
            buff[Cache.MaxRevValue2] = (byte) (timerValueSpeed.Item1);

            //New Settings
            buff[Cache.RevValueMsb] = 0x03;
            buff[Cache.RevValueLsb] = 0xE8;
            buff[Cache.StatusRev] = 0x01;


            //1Hz timer is used for all gauges
            buff[Cache.TimerValue1] = 140;
            buff[Cache.TimerValue2] = 0;

            SendUsbValue(SpecifiedDevices.FirstOrDefault(d => d.ProductId == productId && d.SerialNumber == serialNumber), buff, true);
        }

        /// <summary>
        /// Channel 0 is RPM, 1 is oil pressure, 2 is water temperature. Any other channel sends
        /// nothing.
        /// </summary>
        internal void SendGaugeTestValue(Int32 productId, String serialNumber, Byte channel, UInt16 testValue)
        {
            byte[] buff;

            //RPM
            if (channel == 0)
            {
                buff = new byte[24];

                SetSerialNumber(productId, serialNumber, buff);

                //Set the low screen
                buff[Cache.MinRevValue1] = (byte) ((UInt16)testValue >> 8);
                buff[Cache.MinRevValue2] = (byte) (UInt16)testValue;

                //Set the high screen
                buff[Cache.MaxRevValue1] = (byte) ((UInt16)testValue >> 8);
                buff[Cache.MaxRevValue2] = (byte) (UInt16)testValue;

                //New Settings
                buff[Cache.RevValueMsb] = 0x03;
                buff[Cache.RevValueLsb] = 0xE8;
                buff[Cache.StatusRev] = 0x01;


                //1Hz timer is used for all gauges
                buff[Cache.TimerValue1] = 140;
                buff[Cache.TimerValue2] = 0;

                SendUsbValue(SpecifiedDevices.FirstOrDefault(d => d.ProductId == productId && d.SerialNumber == serialNumber), buff, true);
            }
            else if (channel == 1)
            {
                //Oil Pressure
                buff = new byte[24];

                SetSerialNumber(productId, serialNumber, buff);

                // Integer division, then an offset of 101, e.g. 1500 gives 49. A value of 0 gives
                // -101, sent as 0xFF, 0x9B.
                var convertedValue = (Int16) ((testValue / 10) - 101);

                buff[Cache.OilValueMsb] = (byte) (convertedValue >> 8);
                buff[Cache.OilValueLsb] = (byte) convertedValue;

                buff[Cache.StatusOil] = 0x01;
            }
            else if (channel == 2)
            {
                //Water Temp
                buff = new byte[24];

                SetSerialNumber(productId, serialNumber, buff);

                //Set the temp
                buff[Cache.TempValueMsb] = (byte) (testValue >> 8);
                buff[Cache.TempValueLsb] = (byte) testValue;

                //Enable it
                buff[Cache.StatusTemp] = 0x01;
            }
            else
            {
                return;
            }

            //1Hz timer is used for all gauges
            buff[Cache.TimerValue1] = 140;
            buff[Cache.TimerValue2] = 0;

            SendUsbValue(SpecifiedDevices.FirstOrDefault(d => d.ProductId == productId && d.SerialNumber == serialNumber), buff, true);
        }

        /// <summary>
        /// For the all-devices serial, HardwareID is set and the rev value is always written. For a
        /// named device, the rev value is written only for a listed gauge controller outside the
        /// four product IDs. Unknown devices get neither.
        /// </summary>
        internal void SetSerialNumber(Int32 productId, String serialNumber, Byte[] buff) {
            var setSerial = false;

            if (serialNumber == USBConstants.USB_DEVICE_ALL) {
                //All devices
                setSerial = true;

                //Only the 4.7in display supports the HID value
                buff[Cache.HardwareID] = (Int16)productId == 5392 || (Int16)productId == 5400 || (Int16)productId == 5405 || (Int16)productId == 5409 ? (byte)1 : (byte)0;
            } else {
                var device =
                    SpecifiedDevices.FirstOrDefault(d => d.ProductId == productId && d.SerialNumber == serialNumber);
                if (device != null) {
                    var dev = device;

                    //Check the device type
                    if (dev.ProductId != 5392 && dev.ProductId != 5400 && dev.ProductId != 5405 && dev.ProductId != 5409 &&
                        dev.UsbDeviceType == DeviceType.OtherGaugeController) {
                        setSerial = true;
                    }
                }
            }

            if (setSerial) {
                var revCounterSettingsValue = BririRoConfiguration.PluginSettings().OtherGaugesControllerSettings.FirstOrDefault(s => s.MatchesDevice(productId, serialNumber));

                // With no matching settings it uses the 10000 rpm rate, 200, so the bytes are
                // 0x00, 0xC8.
                var ppm = GetRpmPpm(revCounterSettingsValue?.RevCounter ?? RevCounterScaleValue._10000_Rpm);

                buff[Cache.RevValueMsb] = (byte) (ppm >> 8);
                buff[Cache.RevValueLsb] = (byte) ppm;
            }
        }

        private Boolean CacheHit(SpecifiedDevice device, Byte[] buff) {
            //Disable caching checking for gauge controller now, disabled because the Status update for gauge 2 doesn't change between updates
            if (device.UsbDeviceType == DeviceType.OtherGaugeController) {
                return false;
            }

            //Return true if theses packets haven't changed since the last time we sent data to the device
            if (dataCache.TryGetValue(device, out CachedItem cachedItem)) {
                return cachedItem.CacheHit(buff);
            }

            //Hasn't been cached, return false            
            return false;
        }

        internal void ClearCache() {
            lock (this) {
                //Clear the cached data, and stop suspending
                dataCache.Clear();

                SuspendDataSend = false;
            }
        }

        /// <summary>
        /// A null device is ignored, which also covers FirstOrDefault finding no match. Packets are
        /// queued on specifiedDataPackets, not written here: SendQueuedPackets writes them.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Byte[] data, Boolean checkFirmwareVersion) {
            if (device == null) {
                return;
            }

            //Don't send any USB data if we've been requested to suspend the USB Send.
            //This should be done while the main monitoring code is updating the gauges
            if (device.IsTestValuesAcquired && SuspendDataSendStatic) {
                return;
            }

            specifiedDataPackets.Add(new SpecifiedDataPacket(device, data));
        }

        /// <summary>
        /// Prepends the command byte, e.g. data {a, b} becomes {command, a, b}.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Command command, Byte[] data, Boolean checkFirmwareVersion) {
            //Get the buffer
            data = new[] { (Byte)command }.Concat(data).ToArray();

            //Send it
            SendUsbValue(device, data, checkFirmwareVersion);
        }

        /// <summary>
        /// Writes the queued packets to their devices, one after the other, while the program runs.
        /// </summary>
        private static void SendQueuedPackets() {
            foreach (SpecifiedDataPacket packet in specifiedDataPackets.GetConsumingEnumerable()) {
                packet.Device.SendData(packet.Data);
            }
        }

        #endregion Private Methods
    }
}
