using BririRo.Common.Data;

namespace BririRo.Common
{
	/// <summary>
	/// A plugin that reads telemetry from a running sim; it also exposes that telemetry by being an
	/// IBririRoData itself.
	/// </summary>
	internal interface IDataInputPlugin : IBririRoPlugin, IBririRoData
	{
		void OnAttach();

		void OnDataAcquisitionEnd();

		void OnDataAcquisitionStart();

		void OnDetach();

		/// <summary>
		/// An array, so one plugin can match several process names.
		/// </summary>
		string[] SimProcessName { get; }

		string SimVersion { get; }

		System.Drawing.Image PluginImage { get; }

		/// <summary>
		/// Tells the host whether to open the sim process for memory reads.
		/// </summary>
		bool AttachProcessToMemory { get; }

		/// <summary>
		/// Whether the host has made this the simulator it reads.
		/// </summary>
		bool Active { get; set; }

		string PluginCode { get; }

		/// <summary>
		/// Attaches to the simulator and starts reading it.
		/// </summary>
		void Start();

		void Notify(object data);

		/// <summary>
		/// A snapshot of the plugin's current values.
		/// </summary>
		BririRoData Data { get; }

		/// <summary>
		/// The path of a screenshot of the simulator, or null when there is none.
		/// </summary>
		string GetVirtualScreenURL();
	}
}
