using System;
using System.Collections.Generic;
using System.Collections;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework.Keys;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using CachedItem = BririRo.Plugins.DLC247.CachedItem;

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
    /// callback runs on a thread-pool thread rather than a UI thread. It asks the boards that have
    /// not answered yet for their version and configuration.
    /// </summary>
    private Timer timer;

    /// <summary>
    /// Created signalled, so anything waiting on it passes straight through until it is explicitly
    /// reset.
    /// </summary>
    private readonly ManualResetEvent updating = new ManualResetEvent(true);
    private readonly object myLock = new object();
    /// <summary>
    /// The connected boards; empty until the USB stack hands the plugin its devices.
    /// </summary>
    internal IList<SpecifiedDevice> SpecifiedDevices = new List<SpecifiedDevice>();
    /// <summary>
    /// One entry per device, keyed by SpecifiedDevice, so each board's last-sent state is tracked
    /// on its own and a hit for one board never holds back output to another.
    /// </summary>
    private readonly IDictionary<SpecifiedDevice, CachedItem> dataCache = new Dictionary<SpecifiedDevice, CachedItem>();

    /// <summary>
    /// The connected boards by serial number (ledDevice), for the configuration panels.
    /// </summary>
    internal readonly Hashtable LedDevices = Hashtable.Synchronized(new Hashtable());

    /// <summary>
    /// When each board last reported a button, for the interval between its button events.
    /// </summary>
    private readonly IDictionary<SpecifiedDevice, DateTime> lastButtonEvent = new Dictionary<SpecifiedDevice, DateTime>();

    private static NordaNorPluginSettings Settings => Configuration.Instance.ConfigurationSettings.NordaNorPluginSettings;

    public override void Init()
    {
      // NOTE: This may seem redundant, but we really want to know when a new version of the plugin is being activated or updated
      UpdateConfigurationSettings();
    }

    public override void InputPluginStarted()
    {
      SetInitialValueLedsAssignedToButtons();
    }

    /// <summary>
    /// Lights the LEDs whose rules start lit, before any data.
    /// </summary>
    private void SetInitialValueLedsAssignedToButtons()
    {
      foreach (SpecifiedDevice device in SpecifiedDevices)
      {
        if (device.Settings is AbstractNordaNorControllerSettings settings && enabled)
        {
          settings.GetEvaluator().EvaluateLedsInitialState(settings, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast);
          SendFrames(device, segments, blinkSlow, blinkNorm, blinkFast);
        }
      }
    }

    /// <summary>
    /// Auto-property that defaults to false.
    /// </summary>
    internal bool SuspendDataSend { get; set; }

    /// <summary>
    /// Kept in the plugin's settings; switching off darkens the boards.
    /// </summary>
    public override bool Enabled {
      get {
        return enabled;
      }
      set {
        bool wasEnabled = enabled;
        enabled = value;
        Settings.Enabled = value;
        if (wasEnabled && !value)
        {
          ClearDisplays();
        }
      }
    }

    public override BaseConfigForm PluginConfigForm {
      get {
        return new ConfigForm(this);
      }
    }

    public override bool SupportsConfigurationScreen {
      get {
        return true;
      }
    }

    public override string PluginName {
      get {
        return "NordaNor LED Controller";
      }
    }

    internal string Name => PluginName;

    public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
    {
      ProcessDataReceived(specifiedDevice, data);
    }

    /// <summary>
    /// A board answers ReturnVersionAndConfiguration with [command, firmware version, red, yellow,
    /// green brightness, 13 bytes of button configuration] (the board without buttons sends the
    /// version only) and reports a button with [ButtonPressed, button number, state (1 pressed),
    /// the 32 inputs as four bytes, least significant first].
    /// </summary>
    private void ProcessDataReceived(SpecifiedDevice specifiedDevice, byte[] data) {
      if (data == null || data.Length < 2)
      {
        return;
      }
      switch ((Command)data[0])
      {
        case Command.ReturnVersionAndConfiguration:
          if (specifiedDevice.Settings is NordaNorControllerSettings settings && data.Length >= 18)
          {
            settings.SetBrightness(data.Skip(2).Take(3).ToArray());
            settings.SetButtonConfiguration(data.Skip(5).Take(13).ToArray());
          }
          FirmwareVersionReceived?.Invoke(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, data[1]));
          break;
        case Command.ButtonPressed:
          DateTime now = DateTime.Now;
          DateTime last;
          lock (lastButtonEvent)
          {
            if (!lastButtonEvent.TryGetValue(specifiedDevice, out last))
            {
              last = now;
            }
            lastButtonEvent[specifiedDevice] = now;
          }
          ButtonData buttonData = new ButtonData(specifiedDevice.SerialNumber, specifiedDevice.ProductId, data[1])
          {
            SpecifiedDevice = specifiedDevice,
            Status = data.Length > 2 && data[2] != 0,
            InButtons = data.Length >= 7 ? BitConverter.ToUInt32(data, 3) : 0,
            EventInterval = (now - last).TotalMilliseconds
          };
          GlobalNotificationServer.SingleInstance.Publish(this, buttonData);
          break;
      }
    }

    public override void UsbDeviceChanging() {
      UpdateDevices(new List<SpecifiedDevice>());
    }

    public override string PluginCode {
      get {
        return PLUGIN_CODE;
      }
    }

    /// <summary>
    /// Takes the boards of both product ids, gives each its settings, and asks each new one for its
    /// version and configuration (again every 500 ms until it answers).
    /// </summary>
    public override void UpdateDevices(IList<SpecifiedDevice> devices)
    {
      List<SpecifiedDevice> boards = devices.Where(d => d.ProductId == PRODUCT_ID || d.ProductId == PRODUCT_ID_NO_BUTTONS).ToList();
      lock (myLock)
      {
        SpecifiedDevices = boards;
        dataCache.Clear();
        LedDevices.Clear();
        foreach (SpecifiedDevice device in boards)
        {
          dataCache[device] = new CachedItem();
          LedDevices[device.SerialNumber] = new ledDevice(device);
          device.FriendlyName = (device.ProductId == PRODUCT_ID ? "NordaNor " : "NordaNor (no buttons) ") + device.SerialNumber;
        }
        UpdateConfigurationSettings();
        timer?.Dispose();
        timer = boards.Count > 0 ? new Timer(timer_callback, boards, 0, 500) : null;
      }
      DeviceChanged?.Invoke(this, EventArgs.Empty);
    }

    public override void ReloadSettings()
    {
      UpdateConfigurationSettings();
    }

    /// <summary>
    /// Reads the plugin's settings: whether it is on, and each board's settings (a board seen for
    /// the first time gets its defaults, kept with the others).
    /// </summary>
    private void UpdateConfigurationSettings()
    {
      NordaNorPluginSettings pluginSettings = Settings;
      enabled = pluginSettings.Enabled;
      lock (myLock)
      {
        foreach (SpecifiedDevice device in SpecifiedDevices)
        {
          AbstractNordaNorControllerSettings settings = pluginSettings.ControllersSettings.FirstOrDefault(c => c.ProductId == device.ProductId && c.SerialNumber == device.SerialNumber);
          if (settings == null)
          {
            settings = NordaNorPluginSettings.CreateDefaultController(device.SerialNumber, device.ProductId);
            pluginSettings.ControllersSettings.Add(settings);
          }
          device.Settings = settings;
        }
        ClearCache();
      }
    }

    /// <summary>
    /// Keeps a board's settings in the plugin's settings, in place of those it had.
    /// </summary>
    internal void SaveSettings(AbstractNordaNorControllerSettings settings)
    {
      List<AbstractNordaNorControllerSettings> controllers = Settings.ControllersSettings;
      int index = controllers.FindIndex(c => c.ProductId == settings.ProductId && c.SerialNumber == settings.SerialNumber);
      if (index < 0)
      {
        controllers.Add(settings);
      }
      else
      {
        controllers[index] = settings;
      }
    }

    /// <summary>
    /// After the configuration form: each board's settings are kept and sent to it (brightness,
    /// and the button configuration of a board with buttons), and the displays are drawn anew.
    /// </summary>
    internal void SaveConfiguration()
    {
      foreach (SpecifiedDevice device in SpecifiedDevices)
      {
        if (device.Settings is AbstractNordaNorControllerSettings settings)
        {
          SaveSettings(settings);
          SendConfiguration(device, settings);
        }
      }
      ClearCache();
    }

    /// <summary>
    /// Puts the connected board with the device's serial number and product id in LedDevices.
    /// </summary>
    internal void SetDeviceMapAndProductID(SpecifiedDevice device, NordaNorControllerPlugin plugin)
    {
      SpecifiedDevice connected = (plugin.SpecifiedDevices).FirstOrDefault(d => d.SerialNumber == device.SerialNumber && d.ProductId == device.ProductId);
      if (connected != null)
      {
        plugin.LedDevices[connected.SerialNumber] = new ledDevice(connected);
      }
    }

    private void MqttServerOnButtonPressed(object sender, ButtonData buttonData)
    {
      if (!enabled || !(buttonData.SpecifiedDevice?.Settings is AbstractNordaNorControllerSettings settings))
      {
        return;
      }
      settings.GetEvaluator().EvaluateButtonPress(settings, buttonData, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast);
      if (segments.Length > 0)
      {
        SendFrames(buttonData.SpecifiedDevice, segments, blinkSlow, blinkNorm, blinkFast);
      }
    }

    public override void OnUpdateData(IBririRoData data)
    {
      base.OnUpdateData(data);
      if (!enabled || SuspendDataSend)
      {
        return;
      }
      updating.Reset();
      try
      {
        UpdateHardwareStatus();
      }
      finally
      {
        updating.Set();
      }
    }

    /// <summary>
    /// Waits for a send in progress, then darkens the boards.
    /// </summary>
    public override void OnUnload()
    {
      timer?.Change(Timeout.Infinite, Timeout.Infinite);
      updating.WaitOne();
      GlobalNotificationServer.SingleInstance.ButtonPressed -= MqttServerOnButtonPressed;
      ClearDisplays();
    }

    /// <summary>
    /// The next game's first frame goes out whatever was sent last.
    /// </summary>
    public override void InputPluginStopped()
    {
      ClearCache();
    }

    public NordaNorControllerPlugin()
    {
      FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
      GlobalNotificationServer.SingleInstance.ButtonPressed += MqttServerOnButtonPressed;
    }

    /// <summary>
    /// Discard our caches of what we think is sent to the plugin so everything will get updated again
    /// </summary>
    internal void ClearCache()
    {
      lock (myLock)
      {
        foreach (SpecifiedDevice device in dataCache.Keys.ToList())
        {
          dataCache[device] = new CachedItem();
        }
      }
    }

    private bool CacheHit(SpecifiedDevice device, byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
    {
      // If the buffer was in the cache, return true
      CachedItem cachedItem;
      if (!dataCache.TryGetValue(device, out cachedItem))
      {
        return false;
      }
      if (cachedItem.Segments != null && buff1.SequenceEqual(cachedItem.Segments) && buff2.SequenceEqual(cachedItem.BlinkSlow)
        && buff3.SequenceEqual(cachedItem.BlinkNorm) && buff4.SequenceEqual(cachedItem.BlinkFast))
      {
        return true;
      }
      cachedItem.Segments = buff1;
      cachedItem.BlinkSlow = buff2;
      cachedItem.BlinkNorm = buff3;
      cachedItem.BlinkFast = buff4;
      return false;
    }

    /// <summary>
    /// Turn off and on all lights, that can be used as a test
    /// </summary>
    internal void ClearDisplays()
    {
      lock (myLock)
      {
        foreach (SpecifiedDevice device in SpecifiedDevices)
        {
          SendUsbValue(device, Command.ClearBlinking, new byte[0], false);
          byte[] dark = new byte[Consts.NumberOfLeds];
          SendTwoBanksOfDisplaysData(device, Command.SetSegments, dark, Bank.Bank1, Bank.Bank2, false);
          SendTwoBanksOfDisplaysData(device, Command.SetSegments, dark, Bank.Bank3, Bank.Bank4, false);
          dataCache[device] = new CachedItem();
        }
      }
    }

    /// <summary>
    /// Has the TimerCallback signature, so it can be handed to the Threading timer directly.
    /// </summary>
    void timer_callback(object state)
    {
      List<SpecifiedDevice> waiting = ((IList<SpecifiedDevice>)state).Where(d => d.FirmwareIsCorrect == null).ToList();
      if (waiting.Count == 0)
      {
        timer?.Change(Timeout.Infinite, Timeout.Infinite);
      }
      waiting.ForEach(InitDevice);
    }

    /// <summary>
    /// A board is right when it runs firmware FIRMWARE_VERSION_1; it then gets its configuration.
    /// A board with other firmware gets nothing.
    /// </summary>
    private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
    {
      bool correct = e.Value == FIRMWARE_VERSION_1;
      if (e.Device.FirmwareIsCorrect == null && correct && e.Device.Settings is AbstractNordaNorControllerSettings settings)
      {
        lock (myLock)
        {
          SendConfiguration(e.Device, settings);
        }
      }
      e.Device.FirmwareVersion = e.Value;
      e.Device.FirmwareIsCorrect = correct;
    }

    /// <summary>
    /// Evaluates each board's settings and sends what changed since the last frame it got.
    /// </summary>
    private void UpdateHardwareStatus()
    {
      lock (myLock)
      {
        foreach (SpecifiedDevice device in SpecifiedDevices)
        {
          if (device.FirmwareIsCorrect == false || !(device.Settings is AbstractNordaNorControllerSettings settings))
          {
            continue;
          }
          settings.GetEvaluator().Evaluate(settings, Data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast);
          if (!CacheHit(device, segments, blinkSlow, blinkNorm, blinkFast))
          {
            SendFrames(device, segments, blinkSlow, blinkNorm, blinkFast);
          }
        }
      }
    }

    /// <summary>
    /// The segments, then the slow, medium and fast blink masks, each as two reports of two banks.
    /// </summary>
    private static void SendFrames(SpecifiedDevice device, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
    {
      Command[] commands = { Command.SetSegments, Command.SetBlinkingSlow, Command.SetBlinkingMedium, Command.SetBlinkingFast };
      byte[][] frames = { segments, blinkSlow, blinkNorm, blinkFast };
      for (int i = 0; i < commands.Length; i++)
      {
        SendTwoBanksOfDisplaysData(device, commands[i], frames[i], Bank.Bank1, Bank.Bank2, false);
        SendTwoBanksOfDisplaysData(device, commands[i], frames[i], Bank.Bank3, Bank.Bank4, false);
      }
    }

    /// <summary>
    /// Brightness of the four banks (a board with buttons has one for all), then a board with
    /// buttons gets its button configuration.
    /// </summary>
    private static void SendConfiguration(SpecifiedDevice device, AbstractNordaNorControllerSettings settings)
    {
      NordaNorNoButtonsControllerSettings noButtons = settings as NordaNorNoButtonsControllerSettings;
      byte[] brightness = ((Bank[])Enum.GetValues(typeof(Bank))).Select(bank => noButtons != null ? noButtons.GetBrightness(bank) : settings.Brightness).ToArray();
      SendUsbValue(device, Command.SetBrightness, brightness, false);
      if (settings is NordaNorControllerSettings buttons)
      {
        SendUsbValue(device, Command.WriteButtonsConfiguration, new byte[]
        {
          buttons.RotaryEncodersRow1, buttons.RotaryEncodersRow2, buttons.RotaryEncodersRow3, buttons.RotaryEncodersRow4,
          buttons.ToggleSwitchesRow1, buttons.ToggleSwitchesRow2, buttons.ToggleSwitchesRow3, buttons.ToggleSwitchesRow4,
          buttons.RotarySwitchesRow1, buttons.RotarySwitchesRow2, buttons.RotarySwitchesRow3, buttons.RotarySwitchesRow4,
          buttons.PollingInterval
        }, false);
      }
    }

    /// <param name="state"> Device by SpecifiedDeviceObject or a string for serial number or currently null</param>
    private void InitDevice(object state)
    {
      foreach (SpecifiedDevice device in SpecifiedDevices.Where(d => state == null || d == state || d.SerialNumber == state as string).ToList())
      {
        CheckFirmwareVersion(device);
      }
    }

    private void CheckFirmwareVersion(SpecifiedDevice device)
    {
      SendUsbValue(device, Command.ReturnVersionAndConfiguration, new byte[0], false);
    }

    internal void ConfigSendCommand(int productId, string serialNumber, Command command, byte[] data)
    {
      SpecifiedDevice device = SpecifiedDevices.FirstOrDefault(d => d.ProductId == productId && d.SerialNumber == serialNumber);
      if (device != null)
      {
        ConfigSendCommand(device, command, data);
      }
    }

    internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte[] data)
    {
      // This overload always asks for the firmware version check on configuration commands.
      SendUsbValue(device, command, data, true);
    }

    /// <summary>
    /// One report: the command, then each bank's number and its eight bytes of the frame.
    /// </summary>
    internal static void SendTwoBanksOfDisplaysData(SpecifiedDevice device, Command command, byte[] data, Bank firstBank, Bank secondBank, bool checkFirmwareVersion)
    {
      byte[] banks = new byte[2 * (1 + Consts.BytesPerBank)];
      banks[0] = (byte)firstBank;
      Array.Copy(data, (int)firstBank * Consts.BytesPerBank, banks, 1, Consts.BytesPerBank);
      banks[1 + Consts.BytesPerBank] = (byte)secondBank;
      Array.Copy(data, (int)secondBank * Consts.BytesPerBank, banks, 2 + Consts.BytesPerBank, Consts.BytesPerBank);
      SendUsbValue(device, command, banks, checkFirmwareVersion);
    }

    /// <summary>
    /// Writes [command, data…]; with checkFirmwareVersion the board is then asked for its version
    /// and configuration, so what it now holds comes back.
    /// </summary>
    private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
    {
      byte[] buffer = new byte[1 + data.Length];
      buffer[0] = (byte)command;
      Array.Copy(data, 0, buffer, 1, data.Length);
      device.SendData(buffer);
      if (checkFirmwareVersion)
      {
        device.SendData(new[] { (byte)Command.ReturnVersionAndConfiguration });
      }
    }
  }
}
