/*
 * Drives SPI-D USB units as a data output plugin. Init and UpdateDevices keep the devices with
 * product id 516 or 519, or any device in debug mode. UpdateConfigurationSettings binds each
 * device to a SpidControllerSetting and sends it as 64-byte reports, and OnUpdateData sends the
 * display digits and shift-light state on each update. DataReceived handles READ_ID replies: it
 * sets firmware status and reconciles the unit's id with the settings under myLock, which
 * OnUpdateData also takes. A one-second timer sets Enabled from whether any device is present, and
 * Enabled drives SuspendDataSend, which clears the displays on suspend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System.Threading;

namespace BririRo.Plugins.SPI_D
{
    /// <summary>
    /// Reports sent with checkFirmwareVersion go out only while Enabled and only to units that
    /// report REQUIRED_FIRMWARE_VERSION. The display report skips both checks.
    /// </summary>
    internal class SPIDPlugin : DataOutputPluginBase
    {
        /// <summary>
        /// Raised by DataReceived after a READ_ID reply has been handled, with the device as
        /// sender.
        /// </summary>
        public event EventHandler<DeviceIdReceivedEventArgs> DeviceIdReceived;
        /// <summary>
        /// Raised by UpdateDevices when no SPI-D device remains.
        /// </summary>
        public event EventHandler AllDevicesRemoved;

        internal const string PLUGIN_CODE = "SPID";
        /// <summary>
        /// Requires an exact match: CheckFirmwareVersion marks any other version ERROR, and
        /// SendUsbValue drops firmware-checked reports to such units.
        /// </summary>
        internal const byte REQUIRED_FIRMWARE_VERSION = 2;

        #region Constructor

        /// <summary>
        /// Starts set. SuspendDataSend resets it on suspend and sets it on resume.
        /// </summary>
        private readonly ManualResetEvent updating = new ManualResetEvent(true);
        /// <summary>
        /// A System.Threading.Timer, so its ticks run on the thread pool. UsbDeviceChanging
        /// disposes and recreates it.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// CheckDeviceId and OnUpdateData both hold it, so id changes and data sends do not
        /// overlap.
        /// </summary>
        private readonly object myLock = new object();
        #endregion

        public const int PRODUCT_ID_OLD = 516;
        public const int PRODUCT_ID_NEW = 519;

        #region DataOutput

        #region PluginInfo
        internal const byte EMPTY = 0;
        internal const byte ZERO = 63;
        internal const byte ONE = 10;
        internal const byte TWO = 121;
        internal const byte THREE = 107;
        internal const byte FOUR = 78;
        internal const byte FIVE = 103;
        internal const byte SIX = 119;
        internal const byte SEVEN = 11;
        internal const byte EIGHT = 127;
        internal const byte NINE = 111;
        internal const byte NEUTRAL = 82;
        internal const byte REVERSE = 80;

        #endregion

        #region Enum

        #endregion
        #region Properties
        /// <summary>
        /// The subset of Devices this plugin drives. It is null until Init or UpdateDevices runs,
        /// which is why most methods check it.
        /// </summary>
        internal IList<SpecifiedDevice> SpecifiedDevices;

        /// <summary>
        /// The devices the USB stack handed over last.
        /// </summary>
        internal IList<SpecifiedDevice> Devices = new List<SpecifiedDevice>();

        #endregion

        #region Private fields
        /// <summary>
        /// The last READ_ID reply for each device, which CacheHit compares against.
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, byte[]> dataCache = new Dictionary<SpecifiedDevice, byte[]>();        
        private bool enabled;
        /// <summary>
        /// Read through SuspendDataSend, which reports true whenever SpecifiedDevices is empty.
        /// </summary>
        private bool suspendDataSend;
        #endregion

        #region Methods
        //Initialize Plugin
        public override void Init()
        {
            // Uses the same filter as UpdateDevices, over the devices already handed over.
            SpecifiedDevices = (from desc in Devices where ((desc.ProductId == PRODUCT_ID_OLD) || (desc.ProductId == PRODUCT_ID_NEW) || (DashboardSettings.DebugMode == true)) select desc).ToList<SpecifiedDevice>();
            UpdateHardwareStatus();

            // The first tick comes at once, then one every second.
            timer = new Timer(timer_callback, null, TimeSpan.Zero, TimeSpan.FromSeconds(1));            
        }

        #region PLUGIN LOOP FUNCTIONALITY
        //Pauses all data being sent to the device.
        public override void InputPluginStopped()
        {
            base.InputPluginStopped();

            // Suspending also clears the displays.
            SuspendDataSend = true;
        }
        internal bool SuspendDataSend
        {
            get 
            {
                // With no devices it reports suspended whatever the stored flag says.
                // SpecifiedDevices must be set, since Count() on null throws
                // ArgumentNullException.
                if (SpecifiedDevices.Count() == 0 ) return true;
                return suspendDataSend; 
            }
            set
            {                
                suspendDataSend = value;

                // Each assignment of true clears the displays again, even when already suspended.
                if (suspendDataSend)
                {
                    ClearDisplay();
                    updating.Reset();
                }
                else
                {
                    updating.Set();
                }
            }
        }
        #endregion       
        //When configurations save
        public override void ReloadSettings()
        {            
            // This already binds each device and sends its three reports. The loop below sends
            // them again, along with in-game state and brightness.
            UpdateConfigurationSettings();
            if (SpecifiedDevices != null)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    device.SendCommand(Command.SET_IN_GAME_STATE_BLINK, device.Configuration.ShiftLightInGameState ? (byte)1 : (byte)0);
                    // The criteria value is cut to one byte as an int, so 300 is sent as 44. The
                    // fifth value is the unit for the shift lights but the ThreeDigits flag (1 or
                    // 0) for SET_DISPLAY.
                    SendUsbValue(device, Command.SET_SHIFT_LIGHT, (byte)device.Configuration.ShiftLightData1, (byte)device.Configuration.ShiftLightOnCriteria1, (byte)(int)device.Configuration.ShiftLightOnValue1, (byte)device.Configuration.ShiftLightBlinkMode, UnitCode(device.Configuration.ShiftLightUnit1), true);
                    SendUsbValue(device, Command.SET_SHIFT_LIGHT_2, (byte)device.Configuration.ShiftLightData2, (byte)device.Configuration.ShiftLightOnCriteria2, (byte)(int)device.Configuration.ShiftLightOnValue2, 0, UnitCode(device.Configuration.ShiftLightUnit2), true);
                    SendUsbValue(device, Command.SET_DISPLAY, (byte)device.Configuration.DisplayData, (byte)device.Configuration.DisplayBlinkCriteria, (byte)(int)device.Configuration.DisplayBlinkValue, (byte)device.Configuration.DisplayBlinkMode, device.Configuration.ShowThreeDigits ? (byte)1 : (byte)0, false);
                    device.SendCommand(Command.SET_BRIGHTNESS, device.Configuration.Brightness);
                }
            }
        }

        //This is called whenever a USB device is added or removed
        public override void UsbDeviceChanging()
        {
            // With devices present, the plugin follows its saved enabled setting.
            if (SpecifiedDevices != null)
                if (SpecifiedDevices.Count == 0) Enabled = false;
                else Enabled = Configuration.Instance.ConfigurationSettings.SpidPluginSettings.Enabled;

            // The restarted timer ticks at once and sets Enabled again from Devices, so the value
            // chosen above lasts only until then.
            timer?.Dispose();
            timer = new Timer(timer_callback, null, TimeSpan.Zero, TimeSpan.FromSeconds(1));
        }

        //Link connected devices to SpecifiedDevice class
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            // In DebugMode, devices are kept whatever their product id.
            Devices = devices;
            if (DashboardSettings.DebugMode == true) SpecifiedDevices = devices.ToList();
            else SpecifiedDevices = devices.Where(d => d.ProductId == PRODUCT_ID_OLD || d.ProductId == PRODUCT_ID_NEW).ToList();

            foreach (var device in SpecifiedDevices)
            {
                // Status is set only when the unit answers GetFirmwareVersion (DataReceived).
                device.GetFirmwareVersion();
                // Becomes SPID again with the next SendUsbValue.
                device.DataType = USBAsyncDataReceived.DataType.NONE;
            }

            if (SpecifiedDevices.Count == 0)
                AllDevicesRemoved?.Invoke(this, EventArgs.Empty);


            // Binds a configuration to every device, creating one if needed, so the sends below
            // always find device.Configuration.
            UpdateConfigurationSettings();
            foreach (SpecifiedDevice device in SpecifiedDevices)
            {              
                device.SendCommand(Command.SET_BRIGHTNESS, device.Configuration.Brightness);
                device.SendCommand(Command.SET_IN_GAME_STATE_BLINK, device.Configuration.ShiftLightInGameState ? (byte)1 : (byte)0);
                SendUsbValue(device, Command.SET_SHIFT_LIGHT, (byte)device.Configuration.ShiftLightData1, (byte)device.Configuration.ShiftLightOnCriteria1, (byte)(int)device.Configuration.ShiftLightOnValue1, (byte)device.Configuration.ShiftLightBlinkMode, UnitCode(device.Configuration.ShiftLightUnit1), true);
                SendUsbValue(device, Command.SET_SHIFT_LIGHT_2, (byte)device.Configuration.ShiftLightData2, (byte)device.Configuration.ShiftLightOnCriteria2, (byte)(int)device.Configuration.ShiftLightOnValue2, 0, UnitCode(device.Configuration.ShiftLightUnit2), true);
                SendUsbValue(device, Command.SET_DISPLAY, (byte)device.Configuration.DisplayData, (byte)device.Configuration.DisplayBlinkCriteria, (byte)(int)device.Configuration.DisplayBlinkValue, (byte)device.Configuration.DisplayBlinkMode, device.Configuration.ShowThreeDigits ? (byte)1 : (byte)0, false);

            }
        }

        //Data received from USB device
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            // The unit answers READ_ID with [READ_ID, id, firmware version]; an answer like the last
            // one is passed over.
            if (data.Length < 3 || data[0] != (byte)Command.READ_ID || CacheHit(specifiedDevice, data))
                return;
            // The reply is stored before processing, so an identical repeat is skipped even if
            // processing throws.
            dataCache[specifiedDevice] = data;

            // Status is set from the firmware first; CheckDeviceId may then rewrite the id.
            specifiedDevice.FirmwareVersion = data[2];
            CheckFirmwareVersion(specifiedDevice);
            // Stored as a decimal string, so byte 7 becomes "7", the form the settings' ID is
            // compared in.
            specifiedDevice.Id = data[1].ToString();
            CheckDeviceId(specifiedDevice, data[1]);
            SPIDPlugin_DeviceIdReceived(specifiedDevice, new DeviceIdReceivedEventArgs(specifiedDevice));
        }

        private void SPIDPlugin_DeviceIdReceived(object sender, DeviceIdReceivedEventArgs e)
        {
            DeviceIdReceived?.Invoke(sender, e);
        }

        /// <summary>
        /// Any device the USB stack handed over, whatever its product id, enables the plugin. With
        /// none, it is disabled, which through SuspendDataSend clears the displays again on every tick.
        /// </summary>
        private void timer_callback(object state)
        {
            IList<SpecifiedDevice> Enterables = Devices.ToList<SpecifiedDevice>();

            if (Enterables.Count > 0)
            {
                Enabled = true;
            }
            else Enabled = false;
        }

        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            // Only version 2 counts as OK; versions 1 and 3 both give ERROR.
            if (device.FirmwareVersion != REQUIRED_FIRMWARE_VERSION)
            {
                device.SetStatus(HardwareStatus.ERROR);
            }
            else
            {
                device.SetStatus(HardwareStatus.OK);
            }
        }
        /// <summary>
        /// Sends 255 as the data item of all three reports. When reached through Enabled = false,
        /// enabled is already false, so SendUsbValue drops the two firmware-checked shift-light
        /// reports and only SET_DISPLAY goes out.
        /// </summary>
        private void ClearDisplay()
        {
            if (SpecifiedDevices != null)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    SendUsbValue(device, Command.SET_SHIFT_LIGHT, 255, 0, 0, 0, 0, true);
                    SendUsbValue(device, Command.SET_SHIFT_LIGHT_2, 255, 0, 0, 0, 0, true);
                    SendUsbValue(device, Command.SET_DISPLAY, 255, 0, 0, 0, 0, false);
                }
            }
        }
        private void CheckDeviceId(SpecifiedDevice device, byte receivedId)
        {
            lock (myLock)
            {
                // No setting exists for this product, so the unit keeps the id it reported, which
                // is written to its configuration and back to the unit.
                if (DashboardSettings.ControllerSettings.All(cs => cs.ProductId != device.ProductId))
                {
                    SetDeviceId(device, receivedId);
                    return;
                }

                // SingleOrDefault throws when two settings share the product id.
                if (device.Configuration == null)
                    device.Configuration = DashboardSettings.ControllerSettings.SingleOrDefault(cs => cs.ProductId == device.ProductId);

                if (device.Configuration.ProductId == device.ProductId)
                {

                    if (receivedId.ToString() != device.Configuration.ID)
                    {
                        // Adopts the reported id when no setting of this product has it yet, or
                        // when the setting that has it is this device's own (same serial number).
                        // Example: settings with IDs 3 and 5, a unit bound to 3 reports 5, and the
                        // setting with 5 has another serial number, so nothing changes.
                        if ((DashboardSettings.ControllerSettings.Where(cs => cs.ProductId == device.ProductId).Any(cs => cs.ID == receivedId.ToString()) == false) || (DashboardSettings.ControllerSettings.Where(cs => cs.ProductId == device.ProductId).Where(cs => cs.ID == receivedId.ToString()).First().SerialNumber == device.Configuration.SerialNumber))
                        {
                            SetDeviceId(device, receivedId);
                            // Rebinds and resends all settings with the new id in place.
                            UpdateConfigurationSettings();
                        }
                    }
                }
            }
        }

        private void SetDeviceId(SpecifiedDevice device, byte id)
        {
            // The configuration is updated before the unit is told, in the same decimal form
            // DataReceived uses.
            device.Configuration.ID = id.ToString();
            device.SendCommand(Command.WRITE_ID, id);
        }

        /// <summary>
        /// For each device, the first setting with its product id and a display or shift-light data
        /// item other than 0 and 255 wins. For example, settings with data items (0, 255) and (5,
        /// 255) pick the second. If none qualifies, SingleOrDefault is used, which throws when two
        /// settings share the product id; with no setting at all, the device gets default settings.
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            if (SpecifiedDevices != null)
            {
                foreach (var device in SpecifiedDevices)
                {
                    var configsetting = DashboardSettings.ControllerSettings.Where((it) => { return it.ProductId == device.ProductId; });
                    device.Configuration = configsetting.FirstOrDefault((cs) => { return ((byte)cs.DisplayData != 255 && cs.DisplayData != 0) || ((byte)cs.ShiftLightData1 != 255 && cs.ShiftLightData1 != 0); });

                    if (device.Configuration == null)
                    {
                        device.Configuration = DashboardSettings.ControllerSettings.SingleOrDefault(cs => cs.ProductId == device.ProductId);
                    }
                    if (device.Configuration == null)
                    {
                        device.Configuration = SpidPluginSettings.CreateDefaultController(device.ProductId, device.SerialNumber);
                        // The new default joins the shared list, so later lookups find it.
                        DashboardSettings.ControllerSettings.Add(device.Configuration);
                    }

                    // The shift-light reports are firmware-checked and need Enabled; the display
                    // report always goes out.
                    SendUsbValue(device, Command.SET_SHIFT_LIGHT, (byte)device.Configuration.ShiftLightData1, (byte)device.Configuration.ShiftLightOnCriteria1, (byte)(int)device.Configuration.ShiftLightOnValue1, (byte)device.Configuration.ShiftLightBlinkMode, UnitCode(device.Configuration.ShiftLightUnit1), true);
                    SendUsbValue(device, Command.SET_SHIFT_LIGHT_2, (byte)device.Configuration.ShiftLightData2, (byte)device.Configuration.ShiftLightOnCriteria2, (byte)(int)device.Configuration.ShiftLightOnValue2, 0, UnitCode(device.Configuration.ShiftLightUnit2), true);
                    SendUsbValue(device, Command.SET_DISPLAY, (byte)device.Configuration.DisplayData, (byte)device.Configuration.DisplayBlinkCriteria, (byte)(int)device.Configuration.DisplayBlinkValue, (byte)device.Configuration.DisplayBlinkMode, device.Configuration.ShowThreeDigits ? (byte)1 : (byte)0, false);
                }
            }
        }

        private void UpdateHardwareStatus()
        {
            if (SpecifiedDevices != null)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    SpidControllerSetting configuration;

                    // Debug mode matches by product id alone; otherwise the stored ID must also
                    // equal device.Id. A later READ_ID reply resets the status through
                    // CheckFirmwareVersion.
                    if (DashboardSettings.DebugMode)
                        configuration = DashboardSettings.ControllerSettings.FirstOrDefault(config => config.ProductId == device.ProductId);
                    else
                        configuration = DashboardSettings.ControllerSettings.FirstOrDefault(config => config.ProductId == device.ProductId && config.ID == device.Id);

                    if (configuration != null)
                        device.SetStatus(HardwareStatus.OK);
                    else
                        device.SetStatus(HardwareStatus.ERROR);
                }
            }
        }
        /// <summary>
        /// Sends each device its configured brightness, so every device needs a bound
        /// configuration.
        /// </summary>
        private void SetBrightness(object state)
        {
            if (SpecifiedDevices != null)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    device.SendCommand(Command.SET_BRIGHTNESS, device.Configuration.Brightness);
                }
            }
        }
        public override bool Enabled
        {
            get { return enabled; }
            set
            {
                // Assigned before SuspendDataSend so that SendUsbValue already sees the new state.
                // Every assignment, even an unchanged one, runs the suspend setter.
                enabled = value;
                SuspendDataSend = !enabled;

            }
        }
        /// <summary>
        /// Sends the same three blanking reports as ClearDisplay. The two shift-light reports still
        /// depend on Enabled and firmware in SendUsbValue.
        /// </summary>
        public override void OnUnload()
        {
            if (SpecifiedDevices != null)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices)
                {
                    SendUsbValue(device, Command.SET_SHIFT_LIGHT, 255, 0, 0, 0, 0, true);
                    SendUsbValue(device, Command.SET_SHIFT_LIGHT_2, 255, 0, 0, 0, 0, true);
                    SendUsbValue(device, Command.SET_DISPLAY, 255, 0, 0, 0, 0, false);
                }
            }
        }
        //General plugin info
        public override string PluginCode
        {
            get { return PLUGIN_CODE; }
        }
        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }
        public override String PluginName => "SPI-D";

        /// <summary>
        /// Each read builds a new panel and form. The panel shows the settings of the first unit that
        /// has some; OK copies it into them, saves and sends them to the units.
        /// </summary>
        public override BaseConfigForm PluginConfigForm
        {
            get
            {
                ControllerConfig controllerConfig = new ControllerConfig();
                // With no device bound to a configuration, the panel stays uninitialized and OK
                // changes nothing.
                SpecifiedDevice device = SpecifiedDevices?.FirstOrDefault(d => d.Configuration != null);
                if (device != null)
                    controllerConfig.Initialize(device, device.Configuration, this);
                return new Common.Presentation.Forms.GenericConfigForm(controllerConfig, () =>
                {
                    if (device != null)
                    {
                        // Writes the panel into the bound setting, then resends all settings to
                        // every unit.
                        controllerConfig.Save(device.Configuration);
                        ReloadSettings();
                    }
                    return true;
                }) { Plugin = this, Text = PluginName };
            }
        }
        
        //DATA HANDLERS      
        /// <summary>
        /// Each update the display gets the digits its settings evaluate to (SET_DISPLAY with the five
        /// segment bytes), and the shift light its settings while their criteria are met, else the
        /// report ClearDisplay sends.
        /// </summary>
        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            // Nothing goes out while suspended, which includes every moment with no devices.
            if (SpecifiedDevices == null || SuspendDataSend)
                return;

            lock (myLock)
            {
                foreach (SpecifiedDevice device in SpecifiedDevices.Where(d => d.Configuration != null))
                {
                    // Evaluate fills the five display bytes and reports whether the shift light
                    // should be on.
                    byte[] buff = new byte[5];
                    bool shiftLight = device.Configuration.Evaluate(data, buff);
                    // Not firmware-checked, so every bound unit gets it.
                    SendUsbValue(device, Command.SET_DISPLAY, buff[0], buff[1], buff[2], buff[3], buff[4], false);
                    if (shiftLight)
                        SendUsbValue(device, Command.SET_SHIFT_LIGHT, (byte)device.Configuration.ShiftLightData1, (byte)device.Configuration.ShiftLightOnCriteria1, (byte)(int)device.Configuration.ShiftLightOnValue1, (byte)device.Configuration.ShiftLightBlinkMode, UnitCode(device.Configuration.ShiftLightUnit1), true);
                    else
                        SendUsbValue(device, Command.SET_SHIFT_LIGHT, 255, 0, 0, 0, 0, true);
                }
            }
        }

        /// <summary>
        /// The unit's code for a unit: its place among the units of UnitsSpid (0, none, for any other).
        /// </summary>
        private static byte UnitCode(string unit)
        {
            // UnitsSpid's public fields are read as strings, so each must be a static string. An
            // unknown unit gives -1 from IndexOf and so code 0.
            return (byte)Math.Max(0, Array.IndexOf(typeof(UnitsSpid).GetFields().Select(field => (string)field.GetValue(null)).ToArray(), unit));
        }


        #endregion

        #region Device data functions
        /// <summary>
        /// With checkFirmwareVersion false, the report is always sent. With true, it is sent only
        /// while Enabled and only to firmware 2; for example, an Enabled plugin with a firmware 1
        /// unit sends nothing.
        /// </summary>
        private void SendUsbValue(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3, byte value4, byte value5, bool checkFirmwareVersion)
        {
            if (Enabled || !checkFirmwareVersion)
            {
                if (!checkFirmwareVersion || device.FirmwareVersion == REQUIRED_FIRMWARE_VERSION)
                {
                    // Report layout: byte 0 is the report id, byte 1 the expected reply length,
                    // byte 2 the command, bytes 3 to 7 the five values, and the rest zero.
                    byte[] _values = new byte[64];
                    _values.Initialize();

                    _values[0] = USBAsync.ReportID;
                    _values[1] = USBAsync.ExpectedReceivedLength;
                    _values[2] = (byte)command;

                    _values[3] = value1;
                    _values[4] = value2;
                    _values[5] = value3;
                    _values[6] = value4;
                    _values[7] = value5;

                    // Marks the device as carrying SPID data after each send.
                    device.SetOutputData(_values); device.DataType = USBAsyncDataReceived.DataType.SPID;
                }
            }
        }

        /// <summary>
        /// Picks the first device whose configuration SerialNumber matches, skipping entries without
        /// a Configuration. Throws InvalidOperationException when no device has that serial number;
        /// with duplicates, only the first gets the command.
        /// </summary>
        internal void ConfigSendCommand(string id, Command command, byte value1, byte value2, byte value3, byte value4)
        {
            SpecifiedDevice device = SpecifiedDevices.Where(d => d.Configuration != null).First(d => d.Configuration.SerialNumber == id);
            device.SendCommand(command, value1, value2, value3, value4);
        }

        /// <summary>
        /// Sends to the given device directly, without the serial-number lookup.
        /// </summary>
        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3, byte value4)
        {
            device.SendCommand(command, value1, value2, value3, value4);
        }

        #endregion
        /// <summary>
        /// True only for a READ_ID buffer identical in length and in every byte to the last one
        /// cached for the device.
        /// </summary>
        private bool CacheHit(SpecifiedDevice device, byte[] buffer)
        {
            if (device == null || buffer == null || buffer.Length == 0)
                return false;

            if (!dataCache.ContainsKey(device))
                return false;

            if (buffer.Length != dataCache[device].Length)
                return false;

            //Only Command.READ_ID results are cached
            if (buffer[0] != (byte)Command.READ_ID)
                return false;

            int i;
            // The loop stops at the first differing byte, so i reaches the length only when all
            // bytes match. For example, [READ_ID, 4, 2] against a cached [READ_ID, 4, 2] is a hit,
            // but against [READ_ID, 5, 2] it is not.
            for (i = 0; i < buffer.Length; i++)
            {
                if (dataCache[device][i] != buffer[i])
                    break;
            }

            if (i == buffer.Length)
                return true;

            return false;

        }
        #endregion
    }
    /// <summary>
    /// Carries the device whose READ_ID reply was handled; Device is set only by the constructor.
    /// </summary>
    internal class DeviceIdReceivedEventArgs : EventArgs
    {
        internal DeviceIdReceivedEventArgs(SpecifiedDevice device)
        {
            Device = device;
        }

        public SpecifiedDevice Device { get; private set; }
    }
}
