using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.NextionDisplays;

namespace BririRo.Plugins.NextionDisplays
{
	/// <summary>
	/// Drives Nextion displays through their USB adapter (product 0xC399). Each device is asked for
	/// its firmware version; a device that answers the expected version gets the command strings
	/// its settings' evaluator makes from the telemetry, each written as [WriteCommand, ASCII text]
	/// through the output queue. A device that answers another version gets nothing and is logged.
	/// </summary>
	internal class NextionDisplaysPlugin : DataOutputPluginBase
	{
		internal const string PLUGIN_CODE = "NEXTIONDISPLAYS";
		private const byte EXPECTED_FIRMWARE_VERSION = 1;
		internal const int PRODUCT_ID = 0xC399;

		private bool enabled;
    /// <summary>
    /// Enabled always reads true, and any value assigned to it is discarded.
    /// </summary>
    public override bool Enabled { get => true; set { } }
		private System.Threading.Timer timer;
		/// <summary>
		/// Created signalled, so a wait on it returns at once until something calls Reset.
		/// </summary>
		private readonly ManualResetEvent updating = new ManualResetEvent(true);
		internal IList<SpecifiedDevice> SpecifiedDevices;
		private BlockingCollection<WriteMessage> outputMessagesQueue = new BlockingCollection<WriteMessage>();
		private CancellationTokenSource cancellationTokenSource;
		private readonly Dictionary<SpecifiedDevice, AbstractNextionDisplayEvaluator> evaluators = new Dictionary<SpecifiedDevice, AbstractNextionDisplayEvaluator>();
		/// <summary>
		/// The Nextion section of the program's settings.
		/// </summary>
		internal static NextionDisplaysPluginSettings Settings => Configuration.Instance.ConfigurationSettings.NextionDisplaysPluginSettings;

		internal event EventHandler DeviceChanged;

		public NextionDisplaysPlugin()
		{
			FirmwareVersionReceived += Plugin_FirmwareVersionReceived;
		}

		/// <summary>
		/// Starts the writer of the output queue and the timer that asks unchecked devices for their
		/// firmware version.
		/// </summary>
		public override void Init()
		{
			cancellationTokenSource = new CancellationTokenSource();
			CancellationToken token = cancellationTokenSource.Token;
			Task.Factory.StartNew(() => SendOutputMessages(token), token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
			timer = new System.Threading.Timer(timer_callback, null, 1000, 1000);
		}

	  private void SendOutputMessages(CancellationToken cancellationToken)
    {
      try
      {
        foreach (WriteMessage message in outputMessagesQueue.GetConsumingEnumerable(cancellationToken))
        {
          message.Device.SendData(message.Buffer);
        }
      }
      catch (OperationCanceledException)
      {
      }
    }

		private bool devicesConnected;
		/// <summary>
		/// Always reads true; assignments have no effect.
		/// </summary>
		internal bool SuspendDataSend {
		  get => true;
      set { }
    }
    public override bool SupportsConfigurationScreen => true;
    public override string PluginName => "Nextion Displays";

    public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
		{
			ProcessDataReceived(specifiedDevice, data);
		}

		/// <summary>
		/// [ReturnVersion, version] is the answer to the firmware version query.
		/// </summary>
		private void ProcessDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
		{
			if (data != null && data.Length >= 2 && data[0] == (byte)Command.ReturnVersion)
			{
				FirmwareVersionReceived?.Invoke(this, new FirmwareVersionReceivedEventArgs(specifiedDevice, data[1]));
			}
		}

		public override void UsbDeviceChanging()
		{
			UpdateDevices(new List<SpecifiedDevice>());
		}

		public override string PluginCode => PLUGIN_CODE;

    /// <summary>
    /// Takes the Nextion adapters among the devices and asks each for its firmware version.
    /// </summary>
    public override void UpdateDevices(IList<SpecifiedDevice> devices)
		{
			lock (evaluators)
			{
				SpecifiedDevices = devices.Where(d => d.ProductId == PRODUCT_ID).ToList();
				devicesConnected = SpecifiedDevices.Count > 0;
			}
			UpdateConfigurationSettings();
			foreach (SpecifiedDevice device in SpecifiedDevices)
			{
				InitDevice(device);
			}
			DeviceChanged?.Invoke(this, EventArgs.Empty);
		}

		public override void ReloadSettings()
		{
			UpdateConfigurationSettings();
		}
    
		/// <summary>
		/// Gives each device its settings (new ones get the defaults) and an evaluator of them.
		/// </summary>
		private void UpdateConfigurationSettings()
		{
			NextionDisplaysPluginSettings pluginSettings = Settings;
			lock (evaluators)
			{
				evaluators.Clear();
				foreach (SpecifiedDevice device in SpecifiedDevices ?? new List<SpecifiedDevice>())
				{
					NextionDisplaySettings displaySettings = pluginSettings.Displays.FirstOrDefault(d => d.SerialNumber == device.SerialNumber);
					if (displaySettings == null)
					{
						displaySettings = NextionDisplaysPluginSettings.CreateDefaultController(device.SerialNumber);
						pluginSettings.Displays.Add(displaySettings);
					}
					displaySettings.ProductId = device.ProductId;
					evaluators[device] = displaySettings.GetEvaluator();
				}
			}
		}

		/// <summary>
		/// Queues the command strings of each device with the expected firmware.
		/// </summary>
		public override void OnUpdateData(IBririRoData data)
		{
			base.OnUpdateData(data);
			if (!devicesConnected || data == null)
			{
				return;
			}
			lock (evaluators)
			{
				foreach (KeyValuePair<SpecifiedDevice, AbstractNextionDisplayEvaluator> pair in evaluators)
				{
					if (pair.Key.FirmwareIsCorrect != true)
					{
						continue;
					}
					pair.Value.Evaluate(data, out string[] commands);
					foreach (string command in commands)
					{
						byte[] text = Encoding.ASCII.GetBytes(command);
						byte[] buffer = new byte[text.Length + 1];
						buffer[0] = (byte)Command.WriteCommand;
						text.CopyTo(buffer, 1);
						outputMessagesQueue.Add(new WriteMessage(pair.Key, buffer));
					}
				}
			}
		}

		public override void OnUnload()
		{
			timer?.Dispose();
			cancellationTokenSource?.Cancel();
		}

		private void timer_callback(object state)
		{
			if (devicesConnected)
			{
				UpdateHardwareStatus();
			}
		}

		internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;
		/// <summary>
		/// Marks the device's firmware as right or wrong; a wrong one is logged, and the device gets
		/// no data.
		/// </summary>
		private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
		{
			e.Device.FirmwareVersion = e.Value;
			e.Device.FirmwareIsCorrect = e.Value == EXPECTED_FIRMWARE_VERSION;
			if (e.Device.FirmwareIsCorrect == false)
			{
				Trace.WriteLine(string.Format("Nextion display {0}: firmware version {1}, version {2} is needed", e.Device.SerialNumber, e.Value, EXPECTED_FIRMWARE_VERSION), PLUGIN_CODE);
			}
		}

		/// <summary>
		/// Asks the devices that have not answered yet for their firmware version again.
		/// </summary>
		private void UpdateHardwareStatus()
		{
			IList<SpecifiedDevice> devices;
			lock (evaluators)
			{
				devices = SpecifiedDevices.ToList();
			}
			foreach (SpecifiedDevice device in devices.Where(d => d.FirmwareIsCorrect == null))
			{
				CheckFirmwareVersion(device);
			}
		}

		private void InitDevice(object state)
		{
			SpecifiedDevice device = state as SpecifiedDevice;
			if (device != null)
			{
				CheckFirmwareVersion(device);
			}
		}

		private void CheckFirmwareVersion(SpecifiedDevice device)
		{
			SendUsbValue(device, Command.ReturnVersion, new byte[0], false);
		}

		internal void ConfigSendCommand(int productId, string serialNumber, Command command, byte[] data)
		{
			SpecifiedDevice device = SpecifiedDevices?.FirstOrDefault(d => d.ProductId == productId && d.SerialNumber == serialNumber);
			if (device != null)
			{
				ConfigSendCommand(device, command, data);
			}
		}

		internal void ConfigSendCommand(SpecifiedDevice device, Command command, byte[] data)
		{
			SendUsbValue(device, command, data, true);
		}

		/// <summary>
		/// Writes [command, data] to the device at once. With the firmware check, a device whose
		/// firmware is not known to be right is asked for its version instead.
		/// </summary>
		private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
		{
			if (checkFirmwareVersion && device.FirmwareIsCorrect != true)
			{
				device.SendData(new byte[] { (byte)Command.ReturnVersion });
				return;
			}
			byte[] buffer = new byte[(data?.Length ?? 0) + 1];
			buffer[0] = (byte)command;
			data?.CopyTo(buffer, 1);
			device.SendData(buffer);
		}
  }

	/// <summary>
	/// Pairs a target device with the bytes to write to it. Both are set only by the constructor.
	/// </summary>
	internal class WriteMessage
	{
		public SpecifiedDevice Device { get; private set; }
		public byte[] Buffer { get; private set; }

		/// <summary>
		/// Private so code outside the class cannot build a message without a device and a buffer.
		/// </summary>
		private WriteMessage()
		{
		}

		public WriteMessage(SpecifiedDevice device, byte[] buffer)
		{
			this.Device = device;
			// The array is kept by reference, not copied, so later changes by the caller show up
			// here.
			this.Buffer = buffer;
		}
	}
}
