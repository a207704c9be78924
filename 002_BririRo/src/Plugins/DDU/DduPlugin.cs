using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using vPC.UsbLibrary.Helpers;

namespace BririRo.Plugins.DDU
{
    // ReSharper disable once InconsistentNaming
    internal class DduPlugin : DataOutputPluginBase
    {
        // ReSharper disable once InconsistentNaming
        internal const string PLUGIN_CODE = "DDU";
        // Minimum required firmware version
        internal const byte REQUIRED_FIRMWARE_DDU = (byte)1;
        internal const int DDU_PRODUCT_ID = 56906;

        internal event EventHandler DeviceChanged;

        internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

        private bool enabled;

        /// <summary>
        /// System.Threading.Timer runs timer_callback on a thread-pool thread, not the UI thread,
        /// so anything it touches can be read by other threads at the same time.
        /// </summary>
        private Timer timer;
        private readonly ManualResetEvent updating;

        internal event EventHandler<BrightnessChangedEventArgs> BrightnessChanged;

        internal bool displayingBrightnessPattern;
        /// <summary>
        /// Also a System.Threading.Timer, so brightnessPatternTimer_callback runs on a thread-pool
        /// thread.
        /// </summary>
        private Timer brightnessPatternTimer;

        private readonly object specifiedDevicesLock;
        private bool clearSpecifiedDevices;
        private IList<SpecifiedDevice> specifiedDevices;
        private readonly IDictionary<SpecifiedDevice, AbstractDduCachedItem> dataCache;
        private bool suspendDataSend;

        /// <summary>
        /// Returns the field's current list itself, not a copy, so callers see a list swapped in
        /// later only by reading the property again.
        /// </summary>
        internal IList<SpecifiedDevice> SpecifiedDevices => specifiedDevices;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Init() { 
        }

        public override string PluginCode => PLUGIN_CODE;

        public override string PluginName => "DDU Driver";

        public override bool Enabled
        {
            // Read from the shared DDU settings on every access, so a change there takes effect
            // without reloading the plugin.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => SimHubInformation.Instance.Settings.DduSettings.PluginIsEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public override BaseConfigForm PluginConfigForm => null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void brightnessPatternTimer_callback(object state)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearDisplay(bool setPinInArduinoMode = false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UsbDeviceChanging()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDduDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustBrightnessWithButton(bool increase, string serialNumber, int productId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void StartBrightnessPatternTimer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DisplayBrightnessChangedPattern(byte brightness, string serialNumber, int productId, bool visible)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetColor(byte[] data, Color color, byte brightness, int index)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnUpdateData(IBririRoData data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EvaluateDDU(SpecifiedDevice device, IBririRoData data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CacheHitDDU(SpecifiedDevice device, byte[] buff1)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
        }

        // ReSharper disable once InconsistentNaming
        public override bool SupportsConfigurationScreen => true;

        internal bool SuspendDataSend { 
            get => true;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReloadSettings()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InputPluginStopped()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearCache()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConfigSendCommand(int productId, string serialNumber, byte[] data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConfigSendCommand(SpecifiedDevice device, byte[] data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnUnload()
        {
        }

        #region Private Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateConfigurationSettings()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHardwareStatus()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitDevice(object state)
        {
        }

        /// <summary>
        /// Static, so it cannot reach the caches or flags of an instance and works only from its
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer_callback(object state)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckFirmwareVersion(SpecifiedDevice device)
        {
        }

        #endregion
    }

    /// <summary>
    /// Carries the serial number and product id along with the brightness so handlers can tell
    /// which unit changed.
    /// </summary>
    internal class BrightnessChangedEventArgs : EventArgs
    {
        public byte Brightness { get; set; }

        public string SerialNumber { get; set; }

        public int ProductId { get; set; }
    }
}
