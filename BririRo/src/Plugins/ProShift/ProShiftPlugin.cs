using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace BririRo.Plugins.ProShift
{
    internal class ProShiftPlugin : DataOutputPluginBase
    {
        private bool enabled;
        internal event EventHandler DeviceChanged;
        internal event EventHandler<Common.Framework.USB.FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;
        internal const string PLUGIN_CODE = "LEDCONTROLLER";

        internal const byte REQUIRED_FIRMWARE_VERSION_NO_BUTTONS = 1;
        internal const byte REQUIRED_FIRMWARE_VERSION_WITH_BUTTONS = 2;
        internal const byte REQUIRED_FIRMWARE_VERSION_WITH_BUTTONS_COMPOSITE = 3;

        internal const int PRODUCT_ID_SMD_NO_BUTTONS = 0x8ab1;
        internal const int PRODUCT_ID_SMD_WITH_BUTTONS = 0x8ab2;

        /// <summary>
        /// The LED bytes a SetLed report carries (64 LEDs).
        /// </summary>
        private const int LED_BYTES = 8;

        /// <summary>
        /// Milliseconds between two ticks of timer_callback.
        /// </summary>
        private const int TIMER_PERIOD_MS = 500;

        /// <summary>
        /// This lock is internal, so other classes in this assembly can synchronise on the same
        /// instance.
        /// </summary>
        internal readonly object SpecifiedDevicesLock = new object();

        /// <summary>
        /// This is a System.Threading.Timer, so its callback runs on a thread-pool thread, and a
        /// slow run can overlap the next tick.
        /// </summary>
        private Timer timer;
        private readonly ManualResetEvent updating = new ManualResetEvent(false);
        internal IList<SpecifiedDevice> SpecifiedDevices = new List<SpecifiedDevice>();
        /// <summary>
        /// The LED bytes last sent to each unit, so an unchanged bar is not sent again.
        /// </summary>
        private readonly IDictionary<SpecifiedDevice, byte[]> dataCache = new Dictionary<SpecifiedDevice, byte[]>();
        /// <summary>
        /// Every unit handed to the plugin since it started, by serial number, as last handed.
        /// </summary>
        private readonly IDictionary<string, SpecifiedDevice> knownDevices = new Dictionary<string, SpecifiedDevice>();

        public override void Init()
        {
            this.timer = new Timer(this.timer_callback, null, TIMER_PERIOD_MS, TIMER_PERIOD_MS);
        }

        /// <summary>
        /// The ProShift section of the settings.
        /// </summary>
        internal ProShiftPluginSettings Configuration
        {
            get { return BririRo.Configuration.Instance.ConfigurationSettings.ProShiftSettings; }
        }

        /// <summary>
        /// Every unit seen since the plugin started, with whether it is connected now.
        /// </summary>
        internal IEnumerable<ProShiftDevice> ProShiftDevices
        {
            get
            {
                lock (this.SpecifiedDevicesLock)
                {
                    return this.knownDevices.Values.Select(d => new ProShiftDevice(d, this.SpecifiedDevices.Contains(d))).ToList();
                }
            }
        }

        /// <summary>
        /// The folder of the LED settings files the configuration form exports and imports.
        /// </summary>
        internal string path = Path.Combine(Environment.CurrentDirectory, "Plugins", "ProShift");

        /// <summary>
        /// This starts as true, so the flag reads as suspended until something sets it to false.
        /// </summary>
        internal bool SuspendDataSend { get; set; } = true;
        
        /// <summary>
        /// Stops sending until the units handed over next have answered with their firmware.
        /// </summary>
        public override void UsbDeviceChanging()
        {
            this.SuspendDataSend = true;
            lock (this.SpecifiedDevicesLock)
            {
                this.SpecifiedDevices = new List<SpecifiedDevice>();
            }
        }

        /// <summary>
        /// Keeps the units, gives a unit seen for the first time its default settings and asks
        /// each unit for its firmware version.
        /// </summary>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            lock (this.SpecifiedDevicesLock)
            {
                this.SpecifiedDevices = devices;
                foreach (SpecifiedDevice device in this.dataCache.Keys.Where(d => !devices.Contains(d)).ToList())
                    this.dataCache.Remove(device);
                foreach (SpecifiedDevice device in devices)
                {
                    this.knownDevices[device.SerialNumber] = device;
                    if (!this.Configuration.Controllers.Any(cs => cs.SerialNumber == device.SerialNumber))
                        this.Configuration.Controllers.Add(ProShiftPluginSettings.CreateDefaultController(device.SerialNumber, new ProShiftDevice(device, true).SmdVersion));
                }
            }
            foreach (SpecifiedDevice device in devices)
                this.CheckFirmwareVersion(device);
            this.DeviceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks again the units that have not answered with their firmware version yet.
        /// </summary>
        private void timer_callback(object state)
        {
            foreach (SpecifiedDevice device in this.Devices.Where(d => d.FirmwareIsCorrect == null))
                this.CheckFirmwareVersion(device);
        }

        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
            this.FirmwareVersionReceived -= this.Plugin_FirmwareVersionReceived;
            this.FirmwareVersionReceived += this.Plugin_FirmwareVersionReceived;
            SendUsbValue(device, Command.ReadVersion, 0, 0, 0, 0, 0, 0, 0, 0, false);
        }

        /// <summary>
        /// A unit without buttons needs firmware 1, one with buttons 2 or 3 (composite). A unit
        /// with its firmware gets its brightness, and the data is sent from then on.
        /// </summary>
        private void Plugin_FirmwareVersionReceived(object sender, Common.Framework.USB.FirmwareVersionReceivedEventArgs e)
        {
            SpecifiedDevice device = e.Device;
            device.FirmwareVersion = e.Value;
            device.FirmwareIsCorrect = device.ProductId == PRODUCT_ID_SMD_WITH_BUTTONS
                ? e.Value == REQUIRED_FIRMWARE_VERSION_WITH_BUTTONS || e.Value == REQUIRED_FIRMWARE_VERSION_WITH_BUTTONS_COMPOSITE
                : e.Value == REQUIRED_FIRMWARE_VERSION_NO_BUTTONS;
            if (device.FirmwareIsCorrect == true)
            {
                this.UpdateConfigurationSettings();
                this.SuspendDataSend = false;
            }
        }

        public override void ReloadSettings()
        {
            this.UpdateConfigurationSettings();
        }

        /// <summary>
        /// A unit's ReadVersion reply carries its firmware version in the next byte. Other reports
        /// (ButtonPressed) are taken no further.
        /// </summary>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data.Length > 1 && data[0] == (byte)Command.ReadVersion)
                this.FirmwareVersionReceived?.Invoke(this, new Common.Framework.USB.FirmwareVersionReceivedEventArgs(specifiedDevice, data[1]));
        }

        /// <summary>
        /// The units get their brightness, and their LEDs are sent again at the next data.
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            lock (this.SpecifiedDevicesLock)
            {
                this.dataCache.Clear();
            }
            this.SetBrightness(null);
        }

        /// <summary>
        /// Evaluates every LED of each unit's bar from the last data and sends the bars that have
        /// changed. With ShiftLightBlinkOnRedline the bar blinks (500 ms) while the RPM is at the
        /// simulator's blink RPM.
        /// </summary>
        private void UpdateHardwareStatus()
        {
            foreach (SpecifiedDevice device in this.Devices)
            {
                ProShiftControllerSetting cs = this.Configuration.Controllers.FirstOrDefault(c => c.SerialNumber == device.SerialNumber);
                if (cs?.LedSettingList == null)
                    continue;
                byte[] leds = new byte[LED_BYTES];
                foreach (LedSetting led in cs.LedSettingList.GetAllLeds())
                    led.Evaluate(this.Data, leds);
                if (cs.ShiftLightBlinkOnRedline && this.Data.RpmShiftLightBlink > 0 && this.Data.RPM >= this.Data.RpmShiftLightBlink && (Environment.TickCount & int.MaxValue) / 500 % 2 == 1)
                    Array.Clear(leds, 0, leds.Length);
                if (!this.CacheHit(device, leds))
                    SendUsbValue(device, Command.SetLed, leds[0], leds[1], leds[2], leds[3], leds[4], leds[5], leds[6], leds[7], true);
            }
        }

        private void ClearDisplay()
        {
            foreach (SpecifiedDevice device in this.Devices)
            {
                this.CacheHit(device, new byte[LED_BYTES]);
                SendUsbValue(device, Command.SetLed, 0, 0, 0, 0, 0, 0, 0, 0, true);
            }
        }

        /// <summary>
        /// The single object parameter matches the TimerCallback delegate, so this method can be
        /// handed to a System.Threading.Timer.
        /// </summary>
        private void SetBrightness(object state)
        {
            foreach (SpecifiedDevice device in this.Devices)
            {
                ProShiftControllerSetting cs = this.Configuration.Controllers.FirstOrDefault(c => c.SerialNumber == device.SerialNumber);
                if (cs != null)
                    SendUsbValue(device, Command.SetBrightness, cs.Brightness, 0, 0, 0, 0, 0, 0, 0, true);
            }
        }

        public override bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
            }
        }

        public override void OnUnload()
        {
            this.SuspendDataSend = true;
            this.ClearDisplay();
            if (this.timer != null)
            {
                this.timer.Change(Timeout.Infinite, Timeout.Infinite);
                this.timer.Dispose();
                this.timer = null;
            }
        }

        public override bool SupportsConfigurationScreen => true;

        public override string PluginName
        {
            get { return "ProShift"; }
        }

        public override BaseConfigForm PluginConfigForm
        {
            get { return new ConfigForm(this); }
        }

        /// <summary>
        /// Every command carries exactly eight value bytes, whatever the command. With
        /// checkFirmwareVersion, a unit whose firmware has not proved right gets nothing.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3, byte value4, byte value5, byte value6, byte value7, byte value8, bool checkFirmwareVersion)
        {
            if (checkFirmwareVersion && device.FirmwareIsCorrect != true)
                return;
            device.SendData(new byte[] { (byte)command, value1, value2, value3, value4, value5, value6, value7, value8 });
        }

        /// <summary>
        /// This overload picks the target by serial number; the overload below takes the device
        /// itself.
        /// </summary>
        internal void ConfigSendCommand(string serialNumber, Command command, byte value1, byte value2, byte value3, byte value4, byte value5, byte value6, byte value7, byte value8)
        {
            SpecifiedDevice device = this.Devices.FirstOrDefault(d => d.SerialNumber == serialNumber);
            if (device != null)
                this.ConfigSendCommand(device, command, value1, value2, value3, value4, value5, value6, value7, value8);
        }

        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3, byte value4, byte value5, byte value6, byte value7, byte value8)
        {
            SendUsbValue(device, command, value1, value2, value3, value4, value5, value6, value7, value8, true);
        }

        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            if (this.SuspendDataSend)
                return;
            this.UpdateHardwareStatus();
        }

        public override string PluginCode
        {
            get { return PLUGIN_CODE; }
        }

        /// <summary>
        /// True when the unit was last sent these bytes; otherwise they become its entry.
        /// </summary>
        private bool CacheHit(SpecifiedDevice device, byte[] buffer)
        {
            lock (this.SpecifiedDevicesLock)
            {
                if (this.dataCache.TryGetValue(device, out byte[] sent) && sent.SequenceEqual(buffer))
                    return true;
                this.dataCache[device] = buffer;
                return false;
            }
        }

        /// <summary>
        /// The units connected now.
        /// </summary>
        private SpecifiedDevice[] Devices
        {
            get
            {
                lock (this.SpecifiedDevicesLock)
                {
                    return this.SpecifiedDevices.ToArray();
                }
            }
        }

        /// <summary>
        /// Saves the settings holder.
        /// </summary>
        internal void SaveConfiguration()
        {
            BririRo.Configuration.Instance.Save();
        }

        /// <summary>
        /// Applies the saved settings to the units.
        /// </summary>
        internal void RefreshConfiguration()
        {
            this.ReloadSettings();
        }

        /// <summary>
        /// The unit shows the brightness (5 to 100) at once, before it is saved.
        /// </summary>
        internal void UpdateProShiftBrightness(string serialNumber, int brightness)
        {
            this.ConfigSendCommand(serialNumber, Command.SetBrightness, (byte)brightness, 0, 0, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Gives the unit a new ID: eight hexadecimal digits no known unit has, written with
        /// SetSerialNumber. Its settings move to the new ID, which the unit has from its next
        /// connection. (The folder, where the plugin's files are, is not needed for it.)
        /// </summary>
        internal void SetProShiftDeviceId(string serialNumber, string folder)
        {
            SpecifiedDevice device = this.Devices.FirstOrDefault(d => d.SerialNumber == serialNumber);
            if (device == null)
                return;
            string id;
            do
            {
                id = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            }
            while (this.Configuration.Controllers.Any(cs => cs.SerialNumber == id));
            byte[] bytes = Encoding.ASCII.GetBytes(id);
            this.ConfigSendCommand(device, Command.SetSerialNumber, bytes[0], bytes[1], bytes[2], bytes[3], bytes[4], bytes[5], bytes[6], bytes[7]);
            foreach (ProShiftControllerSetting cs in this.Configuration.Controllers.Where(c => c.SerialNumber == serialNumber))
                cs.SerialNumber = id;
            this.SaveConfiguration();
        }

        /// <summary>
        /// Runs the bar up and down once (60 ms a step), then the data is sent again.
        /// </summary>
        internal void FlashDemo(string serialNumber)
        {
            SpecifiedDevice device = this.Devices.FirstOrDefault(d => d.SerialNumber == serialNumber);
            ProShiftControllerSetting cs = this.Configuration.Controllers.FirstOrDefault(c => c.SerialNumber == serialNumber);
            if (device == null || cs == null)
                return;
            bool suspended = this.SuspendDataSend;
            this.SuspendDataSend = true;
            int count = Math.Min(cs.LedCount, LED_BYTES * 8);
            for (int step = 0; step <= 2 * count; step++)
            {
                byte[] leds = new byte[LED_BYTES];
                for (int i = 0; i < count - Math.Abs(count - step); i++)
                    leds[i / 8] |= (byte)(1 << (i % 8));
                this.ConfigSendCommand(device, Command.SetLed, leds[0], leds[1], leds[2], leds[3], leds[4], leds[5], leds[6], leds[7]);
                Thread.Sleep(60);
            }
            this.CacheHit(device, new byte[LED_BYTES]);
            this.SuspendDataSend = suspended;
        }
    }
}
