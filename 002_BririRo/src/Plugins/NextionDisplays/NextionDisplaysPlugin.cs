using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.NextionDisplays;

namespace BririRo.Plugins.NextionDisplays
{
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
		private BlockingCollection<WriteMessage> outputMessagesQueue;
		private CancellationTokenSource cancellationTokenSource;

		internal event EventHandler DeviceChanged;

		public override void Init()
		{
		}

	  private void SendOutputMessages(CancellationToken cancellationToken)
    {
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
    public override string PluginName => null;

    public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
		{
		}

		private void ProcessDataReceived(SpecifiedDevice specifiedDevice, byte[] data)
		{
		}

		public override void UsbDeviceChanging()
		{
		}

		public override string PluginCode => null;

    public override void UpdateDevices(IList<SpecifiedDevice> devices)
		{
		}

		public override void ReloadSettings()
		{
		}
    
		private void UpdateConfigurationSettings()
		{
		}

		public override void OnUpdateData(IBririRoData data)
		{
		}

		public override void OnUnload()
		{
		}

		private void timer_callback(object state)
		{
		}

		internal event EventHandler<FirmwareVersionReceivedEventArgs> FirmwareVersionReceived;
		private void Plugin_FirmwareVersionReceived(object sender, FirmwareVersionReceivedEventArgs e)
		{
		}

		private void UpdateHardwareStatus()
		{
		}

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
		}

		private static void SendUsbValue(SpecifiedDevice device, Command command, byte[] data, bool checkFirmwareVersion)
		{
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
