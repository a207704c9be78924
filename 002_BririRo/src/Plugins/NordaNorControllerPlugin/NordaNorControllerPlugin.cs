using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.Cars;
using BririRo.Common.Framework.Keys;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.NordaNorControllerPlugin {
  /// NORDANOR CONTROLLER PLUGIN
  internal class NordaNorControllerPlugin : DataOutputPluginBase
  {
    internal event EventHandler DeviceChanged;

    internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;

    internal const string PLUGIN_CODE = "JCLEDCONTROLLER";
    internal const byte FIRMWARE_VERSION_1 = 1 ;
    internal const int PRODUCT_ID = 35545;
    internal const int PRODUCT_ID_NO_BUTTONS = 42844;

    private bool enabled = false;

    /// <summary>
    /// Resolves to System.Threading.Timer because System.Windows.Forms is not imported here, so its
    /// callback runs on a thread-pool thread rather than a UI thread.
    /// </summary>
    private Timer timer;

    /// <summary>
    /// Created signalled, so anything waiting on it passes straight through until it is explicitly
    /// reset.
    /// </summary>
    private readonly ManualResetEvent updating = new ManualResetEvent(true);
    private readonly object myLock = new object();
    /// <summary>
    /// Starts null, so any reader has to check for null before enumerating it.
    /// </summary>
    internal IList<SpecifiedDevice> SpecifiedDevices = null;
    /// <summary>
    /// One entry per device, keyed by SpecifiedDevice, so each board's last-sent state is tracked
    /// on its own and a hit for one board never holds back output to another.
    /// </summary>
    private readonly IDictionary<SpecifiedDevice, CachedItem> dataCache = new Dictionary<SpecifiedDevice, CachedItem>();

    public override void Init()
    {
      // NOTE: This may seem redundant, but we really want to know when a new version of the plugin is being activated or updated
      UpdateConfigurationSettings();
    }

    public override void InputPluginStarted()
    {
    }

    private void SetInitialValueLedsAssignedToButtons()
    {
    }

    /// <summary>
    /// Auto-property that defaults to false.
    /// </summary>
    internal bool SuspendDataSend { get; set; }

    public override bool Enabled {
      get {
        return true;
      }
      set {

      }
    }

    public override BaseConfigForm PluginConfigForm {
      get {
        return null;
      }
    }

    public override bool SupportsConfigurationScreen {
      get {
        return true;
      }
    }

    public override string PluginName {
      get {
        return null;
      }
    }

    public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data) {}

    private void ProcessDataReceived(SpecifiedDevice specifiedDevice, byte[] data) {
    }

    public override void UsbDeviceChanging() {
    }

    public override string PluginCode {
      get {
        return null;
      }
    }

    public override void UpdateDevices(IList<SpecifiedDevice> devices)
    {
    }

    public override void ReloadSettings()
    {
    }

    private void UpdateConfigurationSettings()
    {
    }

    private void MqttServerOnButtonPressed(object sender, ButtonData buttonData)
    {
    }

    public override void OnUpdateData(IBririRoData data)
    {
    }

    public override void OnUnload()
    {
    }

    public override void InputPluginStopped()
    {
    }

    public NordaNorControllerPlugin()
    {
    }

    /// <summary>
    /// Discard our caches of what we think is sent to the plugin so everything will get updated again
    /// </summary>
    internal void ClearCache()
    {
    }

    private bool CacheHit(SpecifiedDevice device, byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
    {
      // If the buffer was in the cache, return true
      return true;
    }

    /// <summary>
    /// Turn off and on all lights, that can be used as a test
    /// </summary>
    internal void ClearDisplays()
    {
    }

    /// <summary>
    /// Has the TimerCallback signature, so it can be handed to the Threading timer directly.
    /// </summary>
    void timer_callback(object state)
    {
    }

    private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
    {
    }

    private void UpdateHardwareStatus()
    {
    }

    /// <param name="state"> Device by SpecifiedDeviceObject or a string for serial number or currently null</param>
    private void InitDevice(object state)
    {
    }

    private void CheckFirmwareVersion(SpecifiedDevice device)
    {
    }

    internal void ConfigSendCommand(int productId, string serialNumber, Command command, byte[] data)
    {
    }

    internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte[] data)
    {
      // This overload always asks for the firmware version check on configuration commands.
      SendUsbValue(device, command, data, true);
    }

    internal void SendTwoBanksOfDisplaysData(SpecifiedDevice device, Command command, byte[] data, Bank firstBank, Bank secondBank, bool checkFirmwareVersion)
    {
    }

    private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
    {
    }
  }
}
