namespace BririRo.Plugins.SimracingHardware
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    using BririRo.Common;
    using BririRo.Common.Data;
    using BririRo.Common.Framework.Keys;
    using BririRo.Common.Framework.USB;
    using BririRo.Common.UsbLibrary;

    using BririRo.ConfigurationSettings;
    using BririRo.ConfigurationSettings.SimracingHardware;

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
        internal System.Threading.Timer timer;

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
            updating = new ManualResetEvent(true);
            myLock = new object();
            dataCacheProRace = new Dictionary<SpecifiedDevice, ProRaceCachedItem>();
            SpecifiedDevices = new List<SpecifiedDevice>();
            ControllerConfig = new ControllerConfig(this);
            UsbController = new UsbController(this);
            NotificationServers = new List<NotificationServer> { new NotificationServer() };
            NotificationServers[0].ButtonPressed += MqttServerOnButtonPressed;
            FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
        }

        /// <summary>
        /// The plugin's part of the settings holder.
        /// </summary>
        internal SimRacingHardwarePluginSettings Settings { get; private set; }

        /// <summary>
        /// The plugin's section in the one settings holder.
        /// </summary>
        private static SimRacingHardwarePluginSettings HolderSettings
        {
            get => Configuration.Instance.ConfigurationSettings.SimRacingHardwareSettings;
            set => Configuration.Instance.ConfigurationSettings.SimRacingHardwareSettings = value;
        }

        /// <summary>
        /// Writes the settings holder.
        /// </summary>
        private static void SaveHolder()
        {
            Configuration.Instance.Save();
        }

        /// <summary>
        /// The ProRace2 request/reply link used by its configuration page.
        /// </summary>
        internal ControllerConfig ControllerConfig { get; }

        /// <summary>
        /// Raw output reports to the Wheel Displays, used by their configuration page.
        /// </summary>
        internal UsbController UsbController { get; }

        /// <summary>
        /// Tell the buttons pressed on the units.
        /// </summary>
        internal IList<NotificationServer> NotificationServers { get; }

        /// <summary>
        /// Set when the iRacing shift-light overlay is to be shown on the Wheel Display page.
        /// </summary>
        internal IRacingMap iRacingMap { get; set; }


        /// <summary>
        /// The Init.
        /// </summary>
        public override void Init()
        {
            UpdateConfigurationSettings();
            Enabled = Settings.Enabled;
        }

        /// <summary>
        /// Gets or sets a value indicating whether Enabled
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return enabled;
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
        public override BaseConfigForm PluginConfigForm => new ConfigForm(this);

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
        } = "SimRacing Hardware";

        /// <summary>
        /// The DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data == null || data.Length < 2)
            {
                return;
            }

            if (data[0] == (byte)Command.ReadVersion)
            {
                FirmwareVersionReceived?.Invoke(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, data[1]));
                return;
            }

            switch (specifiedDevice.ProductId)
            {
                case WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID:
                case WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID:
                    ProcessProRaceDataReceived(specifiedDevice, data);
                    break;
                case PRORACE2_PRODUCT_ID:
                    ProcessProRace2DataReceived(specifiedDevice, data);
                    break;
                case PRORACE3_PRODUCT_ID:
                    ProcessProRace3DataReceived(specifiedDevice, data);
                    break;
                case PRORACE4_PRODUCT_ID:
                    ProcessProRace4DataReceived(specifiedDevice, data);
                    break;
                case PRORACE5_WITH_ANALOGS_PRODUCT_ID:
                    ProcessProRace5DataReceived(specifiedDevice, data);
                    break;
                case PRORACE5_MICRO_PRODUCT_ID:
                    ProcessProRaceMicroDataReceived(specifiedDevice, data);
                    break;
            }
        }

        /// <summary>
        /// The MqttServerOnButtonPressed
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="buttonData">The buttonData<see cref="ButtonData"/></param>
        private void MqttServerOnButtonPressed(object sender, ButtonData buttonData)
        {
            // A press pages the displays of the unit it came from.
            AbstractEvaluator evaluator = GetSettings(buttonData.SerialNumber, buttonData.ProductId)?.GetEvaluator();
            if (evaluator is ProRaceEvaluator proRaceEvaluator)
            {
                proRaceEvaluator.ProcessButton((ProRaceButtons)buttonData.ButtonNumber);
            }
            else if (evaluator is ProRace5Evaluator proRace5Evaluator)
            {
                // The paging buttons name their unit by a numeric serial number.
                int.TryParse(buttonData.SerialNumber, out int serialNumber);
                proRace5Evaluator.ProcessButton(serialNumber, buttonData.ButtonNumber);
            }
        }

        /// <summary>
        /// The ProcessProRace4DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRace4DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data[0] == (byte)Command.ButtonPressed)
            {
                NotifyButton(specifiedDevice, data[1]);
            }
            else if (data[0] == (byte)Command.SetButtonConfiguration && GetSettings(specifiedDevice.SerialNumber, specifiedDevice.ProductId) is ProRace4Settings settings)
            {
                settings.SetBrightness(data);
                settings.SetButtonConfiguration(data);
            }
        }

        /// <summary>
        /// The ProcessProRace2DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRace2DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data[0] == (byte)Command.ButtonPressed)
            {
                NotifyButton(specifiedDevice, data[1]);
            }
            else if (data[1] == SimRacingControllerSettings.PR2_SET_REPORT_COMMAND)
            {
                // The reply to a request of the configuration page.
                ControllerConfig.ReportReceived(specifiedDevice, data);
            }
            else if (data[0] == (byte)Command.SetButtonConfiguration && GetSettings(specifiedDevice.SerialNumber, specifiedDevice.ProductId) is ProRace2Settings settings)
            {
                settings.SetBrightness(data);
                settings.SetButtonConfiguration(data);
            }
        }

        /// <summary>
        /// The ProcessProRace3DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRace3DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data[0] == (byte)Command.ButtonPressed)
            {
                NotifyButton(specifiedDevice, data[1]);
            }
            else if (data[0] == (byte)Command.SetButtonConfiguration && GetSettings(specifiedDevice.SerialNumber, specifiedDevice.ProductId) is ProRace3Settings settings)
            {
                settings.SetBrightness(data);
                settings.SetButtonConfiguration(data);
            }
        }

        /// <summary>
        /// The ProcessProRaceMicroDataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRaceMicroDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data[0] == (byte)Command.ButtonPressed)
            {
                NotifyButton(specifiedDevice, data[1]);
            }
        }

        /// <summary>
        /// The ProcessProRace5DataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRace5DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data[0] == (byte)Command.ButtonPressed)
            {
                NotifyButton(specifiedDevice, data[1]);
            }
            else if (data[0] == (byte)Command.SetButtonConfiguration && GetSettings(specifiedDevice.SerialNumber, specifiedDevice.ProductId) is ProRace5Settings settings)
            {
                settings.SetBrightness(data);
                settings.SetButtonConfiguration(data);
            }
        }

        /// <summary>
        /// The ProcessProRaceDataReceived
        /// </summary>
        /// <param name="specifiedDevice">The specifiedDevice<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        private void ProcessProRaceDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data[0] == (byte)Command.ButtonPressed)
            {
                NotifyButton(specifiedDevice, data[1]);
            }
            else if (data[0] == (byte)Command.SetButtonConfiguration && GetSettings(specifiedDevice.SerialNumber, specifiedDevice.ProductId) is ProRaceSettings settings)
            {
                settings.SetBrightness(data);
                settings.SetButtonConfiguration(data);
            }
        }

        /// <summary>
        /// Tells the notification servers that a button of the unit was pressed.
        /// </summary>
        private void NotifyButton(SpecifiedDevice specifiedDevice, int buttonNumber)
        {
            ButtonData buttonData = new ButtonData(specifiedDevice.SerialNumber, specifiedDevice.ProductId, buttonNumber) { SpecifiedDevice = specifiedDevice, Status = true };
            foreach (NotificationServer notificationServer in NotificationServers)
            {
                notificationServer.OnButtonPressed(buttonData);
            }
        }

        /// <summary>
        /// The UsbDeviceChanging
        /// </summary>
        public override void UsbDeviceChanging()
        {
            // Sending waits for the next timer tick to initialise the devices again.
            SuspendDataSend = true;
            ClearCache();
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
            updating.Reset();
            try
            {
                lock (myLock)
                {
                    SpecifiedDevices = new List<SpecifiedDevice>(devices);
                    foreach (SpecifiedDevice device in SpecifiedDevices)
                    {
                        device.Name = string.Format("{0} {1}", GetDeviceName(device.ProductId), device.SerialNumber);
                    }
                    dataCacheProRace.Clear();
                    SuspendDataSend = true;
                }
            }
            finally
            {
                updating.Set();
            }
            DeviceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The ReloadSettings
        /// </summary>
        public override void ReloadSettings()
        {
            UpdateConfigurationSettings();
            ClearCache();
        }

        /// <summary>
        /// The UpdateConfigurationSettings
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            if (HolderSettings == null)
            {
                HolderSettings = SimRacingHardwarePluginSettings.CreateDefault();
            }
            if (HolderSettings.ProRaceControllers == null)
            {
                HolderSettings.ProRaceControllers = new List<AbstractControllerSettings>();
            }
            Settings = HolderSettings;
        }


        /// <summary>
        /// The OnUpdateData
        /// </summary>
        /// <param name="data">The data<see cref="IBririRoData"/></param>
        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            stopAll = false;
            UpdateHardwareStatus();
        }

        /// <summary>
        /// The EvaluateProRaceMicro
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="IBririRoData"/></param>
        private void EvaluateProRaceMicro(SpecifiedDevice device, IBririRoData data)
        {
            AbstractControllerSettings settings = GetSettings(device.SerialNumber, device.ProductId);
            AbstractEvaluator evaluator = settings?.GetEvaluator();
            if (evaluator == null)
            {
                return;
            }
            evaluator.Evaluate(settings, data, out byte[] ledsData, out byte[] blinkSlow, out byte[] blinkMedium, out byte[] blinkFast);
            if (ledsData == null || CacheHitProRace(device, ledsData, blinkSlow, blinkMedium, blinkFast))
            {
                return;
            }
            SendUsbValue(device, Command.LedControl, ledsData, true);
        }

        /// <summary>
        /// The EvaluateProRace
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        /// <param name="data">The data<see cref="IBririRoData"/></param>
        private void EvaluateProRace(SpecifiedDevice device, IBririRoData data)
        {
            AbstractControllerSettings settings = GetSettings(device.SerialNumber, device.ProductId);
            AbstractEvaluator evaluator = settings?.GetEvaluator();
            if (evaluator == null)
            {
                return;
            }
            evaluator.Evaluate(settings, data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast);
            if (segments == null || CacheHitProRace(device, segments, blinkSlow, blinkNorm, blinkFast))
            {
                return;
            }
            SendUsbValue(device, Command.SetDisplays, segments, true);
            SendUsbValue(device, Command.SetBlinkingSlow, blinkSlow, true);
            SendUsbValue(device, Command.SetBlinkingNorm, blinkNorm, true);
            SendUsbValue(device, Command.SetBlinkingFast, blinkFast, true);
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
            stopAll = true;
            Cleardisplay();
        }

        /// <summary>
        /// The ClearCache
        /// </summary>
        internal void ClearCache()
        {
            lock (myLock)
            {
                dataCacheProRace.Clear();
            }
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
            if (!dataCacheProRace.TryGetValue(device, out ProRaceCachedItem cachedItem))
            {
                switch (device.ProductId)
                {
                    case PRORACE5_MICRO_PRODUCT_ID:
                        cachedItem = new ProRaceMicroCachedItem();
                        break;
                    case WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID:
                    case WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID:
                        cachedItem = new WheelDisplayCachedItem();
                        break;
                    default:
                        cachedItem = new ProRace2CachedItem();
                        break;
                }
                dataCacheProRace[device] = cachedItem;
            }
            else if (cachedItem.CacheHit(buff1, buff2, buff3, buff4))
            {
                return true;
            }
            cachedItem.UpdateCache(buff1, buff2, buff3, buff4);
            return false;
        }

        /// <summary>
        /// The Cleardisplay
        /// </summary>
        private void Cleardisplay()
        {
            lock (myLock)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    if (device.ProductId == PRORACE5_MICRO_PRODUCT_ID)
                    {
                        SendUsbValue(device, Command.LedControl, new byte[ProRaceMicroEvaluator.LEDS_DATA_LENGTH], true);
                        continue;
                    }
                    int length = device.ProductId == WHEEL_DISPLAY_FEATURE_REPORTS_PRODUCT_ID || device.ProductId == WHEEL_DISPLAY_NO_JOYSTICK_PRODUCT_ID
                        ? ProRaceEvaluator.BUFFER_LENGTH
                        : AbstractProRace2Evaluator.BUFFER_LENGTH;
                    SendUsbValue(device, Command.SetDisplays, new byte[length], true);
                    SendUsbValue(device, Command.SetBlinkingSlow, new byte[length], true);
                    SendUsbValue(device, Command.SetBlinkingNorm, new byte[length], true);
                    SendUsbValue(device, Command.SetBlinkingFast, new byte[length], true);
                }
                dataCacheProRace.Clear();
            }
        }

        /// <summary>
        /// The timer_callback
        /// </summary>
        /// <param name="state">The state<see cref="object"/></param>
        private void timer_callback(object state)
        {
            UpdateHardwareStatus();
        }

        /// <summary>
        /// The Plugin_FirmwareVersionReceived
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="FirmwareVersionReceivedEventArgs"/></param>
        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            byte required;
            switch (e.Device.ProductId)
            {
                case PRORACE2_PRODUCT_ID:
                    required = REQUIRED_FIRMWARE_PRORACE2;
                    break;
                case PRORACE3_PRODUCT_ID:
                    required = REQUIRED_FIRMWARE_PRORACE3;
                    break;
                case PRORACE4_PRODUCT_ID:
                    required = REQUIRED_FIRMWARE_PRORACE4;
                    break;
                case PRORACE5_WITH_ANALOGS_PRODUCT_ID:
                    required = REQUIRED_FIRMWARE_PRORACE5;
                    break;
                case PRORACE5_MICRO_PRODUCT_ID:
                    required = REQUIRED_FIRMWARE_PRORACEMICRO;
                    break;
                default:
                    required = REQUIRED_FIRMWARE_WHEEL_DISPLAY;
                    break;
            }
            e.Device.FirmwareVersion = e.Value;
            e.Device.FirmwareIsCorrect = e.Value >= required;
            if (e.Device.FirmwareIsCorrect == false)
            {
                // Frames are no longer sent to this unit.
                Trace.WriteLine(string.Format("{0}: firmware version {1} found, version {2} or later needed.", e.Device.Name, e.Value, required));
            }
        }

        /// <summary>
        /// The UpdateHardwareStatus
        /// </summary>
        private void UpdateHardwareStatus()
        {
            if (!enabled || SuspendDataSend || stopAll || Data == null || !updating.WaitOne(0))
            {
                return;
            }
            lock (myLock)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    if (device.ProductId == PRORACE5_MICRO_PRODUCT_ID)
                    {
                        EvaluateProRaceMicro(device, Data);
                    }
                    else
                    {
                        EvaluateProRace(device, Data);
                    }
                }
            }
        }

        /// <summary>
        /// The InitDevice
        /// </summary>
        /// <param name="state">The state<see cref="object"/></param>
        private void InitDevice(object state)
        {
            // Devices handed on by the USB stack, or restarted by a configuration page, are asked for
            // their firmware version before frames are sent to them again.
            if (!SuspendDataSend)
            {
                return;
            }
            lock (myLock)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    CheckFirmwareVersion(device);
                }
                SuspendDataSend = false;
            }
        }

        /// <summary>
        /// The CheckFirmwareVersion
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            SendUsbValue(device, Command.ReadVersion, new byte[0], false);
        }

        /// <summary>
        /// The units' names as the configuration form shows them.
        /// </summary>
        internal static string GetDeviceName(int productId)
        {
            switch (productId)
            {
                case PRORACE2_PRODUCT_ID:
                    return "ProRace2";
                case PRORACE3_PRODUCT_ID:
                    return "ProRace3";
                case PRORACE4_PRODUCT_ID:
                    return "ProRace4";
                case PRORACE5_WITH_ANALOGS_PRODUCT_ID:
                    return "ProRace5";
                case PRORACE5_MICRO_PRODUCT_ID:
                    return "ProRace Micro";
                default:
                    return "ProRace1";
            }
        }

        /// <summary>
        /// The settings of one unit; a unit seen for the first time gets its defaults, kept in the
        /// holder.
        /// </summary>
        internal AbstractControllerSettings GetSettings(string serialNumber, int productId)
        {
            List<AbstractControllerSettings> controllers = Settings?.ProRaceControllers;
            if (controllers == null)
            {
                return null;
            }
            lock (controllers)
            {
                AbstractControllerSettings settings = controllers.FirstOrDefault(c => c.SerialNumber == serialNumber && c.ProductId == productId);
                if (settings == null)
                {
                    settings = productId == PRORACE5_MICRO_PRODUCT_ID
                        ? SimRacingHardwarePluginSettings.CreateProRaceController(serialNumber, productId)
                        : AbstractControllerSettings.CreateInstance(productId);
                    if (settings != null)
                    {
                        settings.SerialNumber = serialNumber;
                        settings.ProductId = productId;
                        settings.Name = GetDeviceName(productId);
                        settings.SerialNumberFriendlyName = serialNumber;
                        controllers.Add(settings);
                    }
                }
                return settings;
            }
        }

        /// <summary>
        /// Takes the settings the configuration form saved: frames follow them from now on, and the
        /// holder is written.
        /// </summary>
        internal void SaveCommonSettings(string name, SimRacingHardwarePluginSettings settings)
        {
            HolderSettings = settings;
            UpdateConfigurationSettings();
            ClearCache();
            SaveHolder();
        }

        /// <summary>
        /// Announces the current devices again, so an open configuration form builds its tabs.
        /// </summary>
        internal void UpdateSpecifiedDeviceList()
        {
            DeviceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Replaces the held settings of a unit with the given ones; its next frame follows them.
        /// </summary>
        internal void ApplyCustomIRacingDash(string serialNumber, int productId, AbstractControllerSettings settings)
        {
            List<AbstractControllerSettings> controllers = Settings.ProRaceControllers;
            lock (controllers)
            {
                controllers.RemoveAll(c => c != settings && c.SerialNumber == serialNumber && c.ProductId == productId);
                if (!controllers.Contains(settings))
                {
                    settings.SerialNumber = serialNumber;
                    settings.ProductId = productId;
                    controllers.Add(settings);
                }
            }
            ClearCache();
        }

        /// <summary>
        /// Lights every segment of the given displays of one unit, for the configuration page's
        /// display tests.
        /// </summary>
        internal void ApplyDisplays(string serialNumber, int productId, byte[] blinkSlow, byte[] blinkFast, List<byte> displays)
        {
            byte[] segments = new byte[AbstractProRace2Evaluator.BUFFER_LENGTH];
            foreach (byte display in displays)
            {
                segments[display] = byte.MaxValue;
            }
            ConfigSendCommand(productId, serialNumber, Command.SetDisplays, segments);
            ClearCache();
        }

        /// <summary>
        /// Sets the brightness of the ProRace3 units.
        /// </summary>
        internal void LedThreadRequestSetBrightness(byte brightness)
        {
            foreach (SpecifiedDevice device in SpecifiedDevices.Where(d => d.ProductId == PRORACE3_PRODUCT_ID).ToList())
            {
                if (GetSettings(device.SerialNumber, device.ProductId) is ProRace3Settings settings)
                {
                    settings.Brightness = brightness;
                }
                ConfigSendCommand(device, Command.SetBrightness, new[] { brightness });
            }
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
            SpecifiedDevice device = SpecifiedDevices.FirstOrDefault(d => d.ProductId == productId && d.SerialNumber == serialNumber);
            if (device != null)
            {
                ConfigSendCommand(device, command, data);
            }
        }

        /// <summary>
        /// The ConfigSendCommand
        /// </summary>
        /// <param name="device">The device<see cref="SpecifiedDevice"/></param>
        /// <param name="command">The command<see cref="Command"/></param>
        /// <param name="data">The data<see cref="byte[]"/></param>
        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte[] data)
        {
            SendUsbValue(device, command, data, false);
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
            // A unit that reported too old a firmware gets no frames.
            if (checkFirmwareVersion && device.FirmwareIsCorrect == false)
            {
                return;
            }
            byte[] buffer = new byte[data.Length + 1];
            buffer[0] = (byte)command;
            data.CopyTo(buffer, 1);
            device.SendData(buffer);
        }
    }
}
