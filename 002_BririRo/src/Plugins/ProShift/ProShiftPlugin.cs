using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System;
using System.Collections.Generic;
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
        /// This lock is internal, so other classes in this assembly can synchronise on the same
        /// instance.
        /// </summary>
        internal readonly object SpecifiedDevicesLock = new object();

        /// <summary>
        /// This is a System.Threading.Timer, so its callback runs on a thread-pool thread, and a
        /// slow run can overlap the next tick.
        /// </summary>
        private Timer timer;
        private readonly ManualResetEvent updating;
        internal IList<SpecifiedDevice> SpecifiedDevices;
        private readonly IDictionary<SpecifiedDevice, byte[]> dataCache;

        public override void Init()
        {
        }

        /// <summary>
        /// This starts as true, so the flag reads as suspended until something sets it to false.
        /// </summary>
        internal bool SuspendDataSend { get; set; } = true;
        
        public override void UsbDeviceChanging()
        {
        }

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
        }

        private void timer_callback(object state)
        {
        }

        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
        }

        private void Plugin_FirmwareVersionReceived(object sender, Common.Framework.USB.FirmwareVersionReceivedEventArgs e)
        {
        }

        public override void ReloadSettings()
        {
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }

        private void UpdateConfigurationSettings()
        {
        }

        private void UpdateHardwareStatus()
        {
        }

        private void ClearDisplay()
        {
        }

        /// <summary>
        /// The single object parameter matches the TimerCallback delegate, so this method can be
        /// handed to a System.Threading.Timer.
        /// </summary>
        private void SetBrightness(object state)
        {
        }

        public override bool Enabled
        {
            get { return true; }
            set
            {
            }
        }

        public override void OnUnload()
        {
        }

        public override bool SupportsConfigurationScreen => true;

        public override string PluginName
        {
            get { return null; }
        }

        public override BaseConfigForm PluginConfigForm
        {
            get { return null; }
        }

        /// <summary>
        /// Every command carries exactly eight value bytes, whatever the command.
        /// </summary>
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3, byte value4, byte value5, byte value6, byte value7, byte value8, bool checkFirmwareVersion)
        {
        }

        /// <summary>
        /// This overload picks the target by serial number; the overload below takes the device
        /// itself.
        /// </summary>
        internal void ConfigSendCommand(string serialNumber, Command command, byte value1, byte value2, byte value3, byte value4, byte value5, byte value6, byte value7, byte value8)
        {
        }

        internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte value1, byte value2, byte value3, byte value4, byte value5, byte value6, byte value7, byte value8)
        {
        }

        public override void OnUpdateData(IBririRoData data)
        {
        }

        public override string PluginCode
        {
            get { return null; }
        }

        private bool CacheHit(SpecifiedDevice device, byte[] buffer) => true;
    }
}
