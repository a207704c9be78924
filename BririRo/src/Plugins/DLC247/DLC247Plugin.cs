using System;
using System.Collections.Generic;
using System.Linq;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System.Threading;
using BririRo.Common.Data.Items;
using BririRo.Common.Framework.USB;
using BririRo.Common.Logging;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// The DLC247 Plugin.
    /// </summary>
    class DLC247Plugin : DataOutputPluginBase
    {
        #region Constants

        /// <summary>
        /// The plugin code
        /// </summary>
        internal const string PLUGIN_CODE = "7SEGMENTSCONTROLLER";
        internal const byte REQUIRED_FIRMWARE = 1;
        internal const byte DEFAULT_BRIGHTNESS = 30;
        /// <summary>
        /// The code names no product id for the DLC247; this one is chosen here (0x247).
        /// </summary>
        internal const int PRODUCT_ID = 0x0247;
        /// <summary>
        /// Milliseconds between two updates of the displays.
        /// </summary>
        internal const int UPDATE_INTERVAL = 50;

        #endregion

        #region Members

        /// <summary>
        /// The status
        /// </summary>
        private enum STATUS { STOPPED, RUNNING, ANY } ;

        private bool enabled;
        /// <summary>
        /// While not RUNNING, the blink patterns are sent as zeros and only steady segments show.
        /// </summary>
        STATUS m_Status = STATUS.STOPPED;               // Enabled status
        Timer timer = null;
        /// <summary>
        /// Starts signalled. It is reset while an update or a USB write is in progress.
        /// </summary>
        readonly ManualResetEvent updating = new ManualResetEvent(true);  // Used to ensure update completes before attempting to close thread
        /// <summary>
        /// Serializes hardware updates, firmware checks and USB writes. Monitor locks are
        /// re-entrant, so ConfigSendCommand can take it again inside UpdateHardwareStatus.
        /// </summary>
        readonly object myLock = new object();
        internal IList<SpecifiedDevice> SpecifiedDevices = new List<SpecifiedDevice>();  //BririRo 4.11 - Support for multiple devices

        /// <summary>
        /// The devices the USB stack handed over last, kept while the plugin is disabled.
        /// </summary>
        private IList<SpecifiedDevice> Devices = new List<SpecifiedDevice>();

        /// <summary>
        /// The controller settings each device shows.
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, DLC247ControllerSettings> deviceSettings = new Dictionary<SpecifiedDevice, DLC247ControllerSettings>();

        /// <summary>
        /// The information keys of the data items the displays read.
        /// </summary>
        internal readonly HashSet<string> FeedbackDataKeys = new HashSet<string>();


        /// <summary>
        /// Cache
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, CachedItem> dataCache = new Dictionary<SpecifiedDevice, CachedItem>();

        /// <summary>
        /// Whether the FirmwareVersionReceived handler is bound
        /// </summary>
        private bool firmwareVersionHandlerBound;
        #endregion

        #region Events

        /// <summary>
        /// Device removed / changed
        /// </summary>
        internal event EventHandler DeviceChanged;
        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;


        #endregion

        #region Initialise/Exit

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Init()
        {
            this.timer = new Timer(this.timer_callback, null, UPDATE_INTERVAL, UPDATE_INTERVAL);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The plugin's settings in the program's one settings holder.
        /// </summary>
        internal DLC247PluginSettings DataProfile
        {
            get { return Configuration.Instance.ConfigurationSettings.DLC247PluginsSettings; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [suspend data send].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [suspend data send]; otherwise, <c>false</c>.
        /// </value>
        internal bool SuspendDataSend
        {
            get { return this.m_Status != STATUS.RUNNING; }
            set {
                // The display is cleared while the status is still RUNNING, then sending stops.
                if (value == true && this.m_Status == STATUS.RUNNING)
                {
                    this.ClearDisplay();               // Clear display
                    this.m_Status = STATUS.STOPPED;
                }
                else if (value == false && this.m_Status != STATUS.RUNNING)
                {
                    this.m_Status = STATUS.RUNNING;
                }
             }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataOutputPluginBase" /> is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public override bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                // Only a change from enabled to disabled clears the display.
                bool previousValue = this.enabled;
                this.enabled = value;

                //if this was enabled, and now we're disbling, close the device
                if (previousValue == true && value == false)
                {
                    if (this.m_Status != STATUS.STOPPED)
                    {
                        this.ClearDisplay();               // Clear display
                        this.m_Status = STATUS.STOPPED;
                    }
                }
                //and now we're enabling, send the blinking again
                if (previousValue == false && value == true)
                {
                    this.SuspendDataSend = false;
                }
                // UpdateDevices returns at once while disabled, so this loads devices only when
                // Enabled ends up true.
                if (this.SpecifiedDevices.Count == 0)
                {
                    this.UpdateDevices(this.Devices.Where(d => d.ProductId == PRODUCT_ID).ToList());
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether this <see cref="DataOutputPluginBase" /> supports a configuration screen.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supports configuration screen]; otherwise, <c>false</c>.
        /// </value>
        public override bool SupportsConfigurationScreen { get { return true; } }

        /// <summary>
        /// Gets the name of the plugin.
        /// </summary>
        /// <value>
        /// The name of the plugin.
        /// </value>
        public override string PluginName { get { return "DLC247 Driver"; } }
        #endregion

        #region Public methods
        /// <summary>
        /// Called when this plugin is requested to unload.
        /// </summary>
        public override void OnUnload()
        {
            // The display is cleared before the status changes. Stopping the timer with
            // Change(Infinite, Infinite) halts callbacks without disposing it.
            this.ClearDisplay();               // Clear display
            this.m_Status = STATUS.STOPPED;
            // Release resources if we aren't about to terminate
            if (this.timer != null)
                this.timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Reloads the configuration settings.
        /// </summary>
        public override void ReloadSettings()
        {
            this.UpdateConfigurationSettings();
        }

        /// <summary>
        /// Keeps the data; the timer shows it.
        /// </summary>
        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
        }

        /// <summary>
        /// Called when [receive data].
        /// </summary>
        /// <param name="specifiedDevice">Associated controller device</param>
        /// <param name="data">Data received from the device</param>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            //Do nothing if this is a pure output device, for feedback data, check for hardware and firmware
            this.CheckFirmwareVersion(specifiedDevice);

            // The answer to ReadVersion: [ReadVersion, version].
            if (data.Length > 1 && data[0] == (byte)Command.ReadVersion)
            {
                this.FirmwareVersionReceived?.Invoke(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, data[1]));
            }
        }

        public override void UsbDeviceChanging()
        {
            // An empty list empties SpecifiedDevices, provided the plugin is enabled.
            this.UpdateDevices(new List<SpecifiedDevice>());
        }

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            this.Devices = devices;
            // While disabled, the current device list is left as it is.
            if (this.Enabled == false)
            {
                return;
            }
            lock (this.myLock)
            {
                //Load up my devices
                this.SpecifiedDevices.Clear();
                foreach (var connectedDevice in devices)
                {
                    // Every DLC247 is accepted: one without settings of its own gets the default ones.
                    if (connectedDevice.ProductId == PRODUCT_ID)
                    {
                        this.SpecifiedDevices.Add(connectedDevice);
                        CachedItem cachedItem;
                        // Cache entries are kept across calls, so a device that comes back reuses its
                        // last-sent state.
                        if (!this.dataCache.TryGetValue(connectedDevice, out cachedItem))
                        {   
                            //cache is used to hold the last sent value.
                            this.dataCache.Add(connectedDevice, new CachedItem());
                        }
                    }
                }
                if (this.SpecifiedDevices.Count == 0)
                {
                    return;
                }

                // The firmware handler is attached only while exactly one device is present. Removing
                // a handler that is not attached does nothing.
                if (this.SpecifiedDevices.Count == 1)
                {
                    //Only bind the FirmwareVersionReceived event once
                    if (this.firmwareVersionHandlerBound == false)
                    {
                        this.FirmwareVersionReceived += this.Plugin_FirmwareVersionReceived;
                        this.firmwareVersionHandlerBound = true;
                    }
                }
                else
                {
                    //Only allow one device for the firmware upgrade when multiple devices are connected.
                    this.FirmwareVersionReceived -= this.Plugin_FirmwareVersionReceived;
                    this.firmwareVersionHandlerBound = false;
                }
                //Update devices could be called after data has been sent to devices.
                this.UpdateConfigurationSettings();
                UpdateHardwareStatus();
            }
        }

        /// <summary>
        /// Updates the configuration settings.
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            if (this.SpecifiedDevices.Count == 0)
            {
                return;
            }
            DLC247ControllerSettings[] services = this.DataProfile.Controllers.ToArray();
            foreach (var specifiedDevice in this.SpecifiedDevices)
            {
                // The settings of the device's serial number; a new device gets the default ones.
                DLC247ControllerSettings service = services.FirstOrDefault(cs => cs.SerialNumber == specifiedDevice.SerialNumber);
                if (service == null)
                {
                    service = DLC247PluginSettings.CreateDefaultController(specifiedDevice.SerialNumber);
                    this.DataProfile.Controllers.Add(service);
                }
                if (service != null)
                {
                    DataItems di = DataItems.All;
                    if (di != null)
                    {
                        // Registers the information keys of each item type present, so the
                        // feedback data includes them.
                        IBririRoItem iti = (IBririRoItem)di.GetItem<Gap>();
                        if (iti != null)
                        {
                            this.UpdateFeedbackDataManagerList(iti.GetInformationKeys());
                        }
                        iti = (IBririRoItem)di.GetItem<FlagValues>();
                        if (iti != null)
                        {
                            this.UpdateFeedbackDataManagerList(iti.GetInformationKeys());
                        }
                        iti = (IBririRoItem)di.GetItem<LapTimes>();
                        if (iti != null)
                        {
                            this.UpdateFeedbackDataManagerList(iti.GetInformationKeys());
                        }
                        iti = (IBririRoItem)di.GetItem<SessionInfo>();
                        if (iti != null)
                        {
                            this.UpdateFeedbackDataManagerList(iti.GetInformationKeys());
                        }
                        iti = (IBririRoItem)di.GetItem<CarTime>();
                        if (iti != null)
                        {
                            this.UpdateFeedbackDataManagerList(iti.GetInformationKeys());
                        }
                        iti = (IBririRoItem)di.GetItem<CarAttributes>();
                        if (iti != null)
                        {
                            this.UpdateFeedbackDataManagerList(iti.GetInformationKeys());
                        }

                    }
                    // UpdateHardwareStatus shows these settings on the device.
                    foreach (DisplayGroupSettings displayGroup in service.DisplayGroups)
                    {
                        displayGroup.Controller = service;
                    }
                    this.deviceSettings[specifiedDevice] = service;
                    continue;
                }
                TextFileLogger.LogMessage(string.Format("UpdateConfigurationSettings has failed to find service for Device SN {0} on port {1}", specifiedDevice.SerialNumber, specifiedDevice.ID));
            }
        }

        /// <summary>
        /// Adds the information keys of a data item the displays read.
        /// </summary>
        private void UpdateFeedbackDataManagerList(string[] informationKeys)
        {
            this.FeedbackDataKeys.UnionWith(informationKeys);
        }

        /// <summary>
        /// True when all four arrays equal the last ones stored. Otherwise it stores the given
        /// array references, not copies, and returns false. The device must already be in
        /// dataCache. A new CachedItem always misses.
        /// </summary>
        private bool CacheHit(SpecifiedDevice device, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            CachedItem cachedItem = this.dataCache[device];
                
            if (cachedItem.Segments != null &&
                segments.SequenceEqual(cachedItem.Segments) &&
                blinkFast.SequenceEqual(cachedItem.BlinkFast) &&
                blinkNorm.SequenceEqual(cachedItem.BlinkNorm) &&
                blinkSlow.SequenceEqual(cachedItem.BlinkSlow))
            {
                return true;
            }
            else
            {
                cachedItem.Segments = segments;
                cachedItem.BlinkFast = blinkFast;
                cachedItem.BlinkNorm = blinkNorm;
                cachedItem.BlinkSlow = blinkSlow;
                return false;
            }
        }


        /// <summary>
        /// Updates the LED's state of each controller.
        /// </summary>
        private void UpdateHardwareStatus()
        {
            lock (this.myLock)
            {
                if (this.SpecifiedDevices.Count == 0 || base.Data == null)
                {
                    return;
                }
                foreach (var specifiedDevice in this.SpecifiedDevices)
                {
                    // Allocated for each device, so one device's groups do not show on another.
                    byte[] mergedSegments = new byte[DefaultSettings.SegmentsCount];
                    byte[] mergedSegmentsBlinkSlow = new byte[DefaultSettings.SegmentsCount];
                    byte[] mergedSegmentsBlinkNorm = new byte[DefaultSettings.SegmentsCount];
                    byte[] mergedSegmentsBlinkFast = new byte[DefaultSettings.SegmentsCount];
                    ConfigurationSettings.DLC247ControllerSettings cs = this.deviceSettings[specifiedDevice];

                    foreach (DisplayGroupSettings displayGroup in cs.DisplayGroups)
                    {
                        if (displayGroup.Enabled == false)
                        {
                            continue;
                        }

                        byte[] segments;
                        byte[] segmentsBlinkSlow;
                        byte[] segmentsBlinkNorm;
                        byte[] segmentsBlinkFast;

                        try
                        {
                            // Each group is evaluated with the evaluator of its kind of settings.
                            var evaluator = displayGroup.AdvanceSettings.GetEvaluator();
                            evaluator.Evaluate(displayGroup, base.Data, out segments, out segmentsBlinkSlow, out segmentsBlinkNorm, out segmentsBlinkFast);
                            //Use bitwise operation do not do assignment.
                            for (byte i = 0; i < segments.Length; i++)
                            {
                                // ORed, so a segment is on if any group turns it on.
                                mergedSegments[i] |= segments[i];
                            }
                            for (byte i = 0; i < segmentsBlinkSlow.Length; i++)
                            {
                                mergedSegmentsBlinkSlow[i] |= segmentsBlinkSlow[i];
                            }
                            for (byte i = 0; i < segmentsBlinkNorm.Length; i++)
                            {
                                mergedSegmentsBlinkNorm[i] |= segmentsBlinkNorm[i];
                            }
                            for (byte i = 0; i < segmentsBlinkFast.Length; i++)
                            {
                                mergedSegmentsBlinkFast[i] |= segmentsBlinkFast[i];
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing group is logged and skipped, and the other groups still
                            // merge.
                            TextFileLogger.LogMessage("7SEG Display Error: Unable to write to 7 Segment Display " + ex.Message + " " + ex.StackTrace);
                            continue;
                        }
                    }

                    // Writes only when the pattern changed since the last send to this device.
                    if (this.CacheHit(specifiedDevice, mergedSegments, mergedSegmentsBlinkSlow, mergedSegmentsBlinkNorm, mergedSegmentsBlinkFast)==false)
                    {
                        // When not RUNNING, zeros are sent for the blink patterns. The cache keeps
                        // the real patterns.
                        byte[] colonblinkslow = this.m_Status == STATUS.RUNNING ? mergedSegmentsBlinkSlow : new byte[DefaultSettings.SegmentsCount];
                        byte[] colonblinkfast = this.m_Status == STATUS.RUNNING ? mergedSegmentsBlinkFast : new byte[DefaultSettings.SegmentsCount];
                        byte[] colonblinknorm = this.m_Status == STATUS.RUNNING ? mergedSegmentsBlinkNorm : new byte[DefaultSettings.SegmentsCount];

                        // One write per command: steady segments first, then slow, fast and normal
                        // blink.
                        ConfigSendCommand(specifiedDevice, Command.SetDisplays, mergedSegments);
                        ConfigSendCommand(specifiedDevice, Command.SetBlinkingSlow, colonblinkslow);
                        ConfigSendCommand(specifiedDevice, Command.SetBlinkingFast, colonblinkfast);
                        ConfigSendCommand(specifiedDevice, Command.SetBlinkingNorm, colonblinknorm);
                    }
                }
            }

        }


        /// <summary>
        /// Clears the display (called before app close/restart)
        /// </summary>
        private void ClearDisplay()
        {
            if (this.SpecifiedDevices.Count == 0)
            {
                return;
            }
            byte[] Array1 = new byte[DefaultSettings.SegmentsCount];
            byte[] segments = Array1;
            for (int i = 0; i < DefaultSettings.SegmentsCount; i++)
                Array1[i] = 0x00;

            byte[] Array2 = new byte[DefaultSettings.SegmentsCount];
            byte[] blinkSlow = Array2;
            for (int i = 0; i < DefaultSettings.SegmentsCount; i++)
                Array2[i] = 0x00;

            byte[] Array3 = new byte[DefaultSettings.SegmentsCount];
            byte[] blinkNorm = Array3;
            for (int i = 0; i < DefaultSettings.SegmentsCount; i++)
                Array3[i] = 0x00;

            byte[] Array4 = new byte[DefaultSettings.SegmentsCount];
            byte[] blinkFast = Array4;
            for (int i = 0; i < DefaultSettings.SegmentsCount; i++)
                Array4[i] = 0x00;

            foreach (var device in this.SpecifiedDevices)
            {
                try
                {
                    // Stores the zero pattern for the device. The result is not needed.
                    this.CacheHit(device, segments, blinkSlow, blinkNorm, blinkFast);

                    ConfigSendCommand(device, Command.SetDisplays, segments);
                    ConfigSendCommand(device, Command.SetBlinkingSlow, blinkSlow);
                    ConfigSendCommand(device, Command.SetBlinkingFast, blinkNorm);
                    ConfigSendCommand(device, Command.SetBlinkingNorm, blinkFast);
                    // null is not a bool, so SetBrightness returns without sending.
                    this.SetBrightness(null);

                    //Mark the cache as stale so the settings will update when thre display is turned back on
                    this.dataCache[device] = new CachedItem();
                }
                catch (Exception ex)
                {
                    TextFileLogger.LogMessage("7SEG Display Error: Unable to clear 7 Segment Display " + ex.Message);
                    // The first failure stops clearing the remaining devices.
                    break;
                }
            }
        }


        /// <summary>
        /// Turns off or on the display based on brightness setting
        /// </summary>
        /// <param name="state"></param>
        private void SetBrightness(object state)
        {
            // Acts only when state is a bool, and the value itself is not read. It needs at least
            // one device, because First throws on an empty list.
            if (state is bool)
            {
                //if Set Brightness Gets called on a timer, it's a dead brightness change (turn off), and supresses normal SendData
                this.m_Status = STATUS.STOPPED;

                //set the brightness
                byte[] segments = new byte[DefaultSettings.SegmentsCount];
                this.CacheHit(this.SpecifiedDevices.First(), segments, segments, segments, segments);

                // Five zero bytes fill the whole payload after the command byte.
                byte[] buffer = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00 };
                ConfigSendCommand(this.SpecifiedDevices.First(), Command.SetDisplays, buffer);

                //start send data again
                this.m_Status = STATUS.RUNNING;
            }
        }

        public override BaseConfigForm PluginConfigForm { get { return new ConfigForm(this); } }

        public override string PluginCode { get { return PLUGIN_CODE; } }
        #endregion

        #region Private methods

        /// <summary>
        /// Timer callback. Updates the state of the connected displays.
        /// </summary>
        /// <param name="state">The state.</param>
        private void timer_callback(object state)
        {
            // The lock on updating keeps timer callbacks from overlapping each other.
            if (this.timer != null && this.SpecifiedDevices.Count > 0 && this.Enabled)
            {
                lock (this.updating)
                {
                    this.updating.Reset();
                    try
                    {
                        this.UpdateHardwareStatus();
                    }
                    finally
                    {
                        this.updating.Set();
                    }
                }
            }
        }

        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            lock (this.myLock)
            {
                // Marked as tested before the query, so each device is queried at most once.
                if (device.FirmwareIsCorrect == null)
                {
                    device.FirmwareIsCorrect = false;
                    ConfigSendCommand(device, Command.ReadVersion, new byte[0]);
                }
            }
        }

        /// <summary>
        /// BririRo Config Service sending commands, converted to USB commands directly (not threaded).
        /// </summary>
        /// <param name="serialNumber">Device SN</param>
        /// <param name="command">Command for the device</param>
        /// <param name="data">data packet to portect</param>
        internal void ConfigSendCommand(string serialNumber, Command command, byte[] data)
        {
            // An unknown serial number is ignored.
            SpecifiedDevice specifiedDevice = this.SpecifiedDevices.FirstOrDefault(sd => sd.SerialNumber == serialNumber);
            if (specifiedDevice != null)
            {
                this.ConfigSendCommand(specifiedDevice, command, data);
            }
        }

        /// <summary>
        /// BririRo Config Service sending commands, converted to USB commands directly (not threaded).
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="command">The command.</param>
        /// <param name="data">The data.</param>
        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte[] data)
        {
            //temporary fix not decouple bind process, and the controller has 3 devices, and the use plugged out one device....
            if (!this.Devices.Contains(device))
            {
                return;
            }
            // Firmware queries are written without taking myLock or resetting updating.
            if (command == Command.ReadVersion)
            {
                SendUsbValue(device, command, data, false);
            }
            else
            {
                //Send data to a specific device.
                lock (this.myLock)
                {
                    this.updating.Reset();
                    try
                    {
                        SendUsbValue(device, command, data, false);
                    }
                    finally
                    {
                        this.updating.Set();
                    }
                }
            }
        }

        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
            // A reply counts only if it matches the product id of the first device with that
            // serial number and its version equals FIRMWARE_NEEDED. Then every open device with
            // that serial is marked correct.
            if (e.Device.ProductId.Equals(this.SpecifiedDevices.Where(d => d.SerialNumber.Equals(e.Device.SerialNumber)).Select(d => d.ProductId).FirstOrDefault()) 
                && e.FirmwareVersion == DefaultSettings.FIRMWARE_NEEDED)
            {
                lock (this.myLock)
                {
                    foreach (SpecifiedDevice specifiedDevice in SpecifiedDevices.Where(d => d.SerialNumber.Equals(e.Device.SerialNumber)))
                    {
                        if (this.Devices.Contains(specifiedDevice))
                        {
                            specifiedDevice.FirmwareIsCorrect = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the USB value.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="command">The command.</param>
        /// <param name="data">The data.</param>
        /// <param name="checkFirmwareVersion">if set to <c>true</c> [check firmware version].</param>
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
        {
            // A report is 6 bytes: byte 0 holds the command and bytes 1..5 the payload. Data
            // longer than 5 bytes makes BlockCopy throw ArgumentException, and shorter data leaves
            // the rest at zero.
            byte[] buffer = new byte[6];
            
            // With checkFirmwareVersion set, only a firmware query is written and the payload is
            // dropped.
            if (command != Command.ReadVersion && checkFirmwareVersion)
            {
                //get firmware version           
                buffer[0] = (byte)Command.ReadVersion;
                device.SendData(buffer);

                return;
            }

            // Null data writes nothing.
            if (data != null)
            {
                buffer[0] = (byte)command;
                Buffer.BlockCopy(data, 0, buffer, 1, data.Length);

                device.SendData(buffer);
            }
            else
            {
                return;
            }
        }
        #endregion
    }

    /// <summary>
    /// Last patterns sent to one device. A null Segments means nothing has been sent yet, so the
    /// next CacheHit misses.
    /// </summary>
    internal class CachedItem
    {
        public byte[] Segments { get; set; }
        public byte[] BlinkSlow { get; set; }
        public byte[] BlinkNorm { get; set; }
        public byte[] BlinkFast { get; set; }
    }
}
