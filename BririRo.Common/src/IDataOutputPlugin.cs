/*
 * Contract for plugins that consume telemetry. They take IBririRoData snapshots through
 * OnUpdateData, USB device lists and incoming reports, and notices when the input plugin starts or
 * stops.
 */
using System.Collections.Generic;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;

namespace BririRo.Common
{
	internal interface IDataOutputPlugin : IBririRoPlugin
	{
		bool Enabled { get; set; }

		string PluginCode { get; }

		void Init();

		/// <summary>
		/// Receives the input plugin's data as an IBririRoData.
		/// </summary>
		void OnUpdateData(IBririRoData data);

		void UpdateDevices(IList<SpecifiedDevice> devices);

		void DataReceived(SpecifiedDevice specifiedDevice, byte[] data);

		void UsbDeviceChanging();

		void InputPluginStarted();

		void InputPluginStopped();
	}
}
