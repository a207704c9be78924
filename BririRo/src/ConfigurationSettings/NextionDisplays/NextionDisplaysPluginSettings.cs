using System.Collections.Generic;

using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using System.Xml.Serialization;
using BririRo.Plugins.NextionDisplays;

namespace BririRo.ConfigurationSettings.NextionDisplays
{
	#region NextionDisplaysPluginSettings

	/// <summary>Represents the settings for the Nextion Displays Plugin.</summary>
	[System.Serializable]
	public class NextionDisplaysPluginSettings
	{
		#region Properties

		private bool enabled;
		private List<NextionDisplaySettings> displays;

		/// <summary>Gets or sets whether this instance is enabled or not.</summary>
		/// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
		public bool Enabled { get => enabled; set => enabled = value; }

		/// <summary>Gets a list with information about the displays.</summary>
		public List<NextionDisplaySettings> Displays { get => displays; set => displays = value; }

		#endregion Properties

		#region Methods

		/// <summary>Creates a new instance with default settings.</summary>
		/// <returns>New instance with default settings.</returns>
		internal static NextionDisplaysPluginSettings CreateDefault()
		{
			// Defaults start disabled, with one display entry for each Nextion adapter plugged in
			// at the time of the call. With no devices attached the list is empty but not null.
			var newSettings = new NextionDisplaysPluginSettings {Enabled = false, Displays = new List<NextionDisplaySettings>()};

			foreach (var item in SpecifiedDevice.FindDevices(0, new[] { new UsbSettings { ProductId = NextionDisplaysPlugin.PRODUCT_ID } }))
			{
				newSettings.Displays.Add(CreateDefaultController(item.SerialNumber));
				// Only listed here: the USB stack opens the device for the plugin.
				item.Dispose();
			}

			return newSettings;
		}

		/// <summary>Creates a new instance with default settings for the specified controller type.</summary>
		/// <returns>New instance with default settings for the specified controller type.</returns>
		internal static NextionDisplaySettings CreateDefaultController(string serialNumber)
		{
			// ProductId 0 is the default, and the serial number is the only detail taken from the
			// device.
			return new NextionDisplaySettings
			{
			    ProductId = 0,
			    SerialNumber = serialNumber,
			};
		}

		#endregion Methods
	}

	#endregion NextionDisplaysPluginSettings

	#region AbstractNextionDisplaySettings

	/// <summary>Represents the settings for the Nextion Displays Plugin.</summary>
	[System.Serializable]
	[XmlInclude(typeof(NextionDisplaySettings))]
	public abstract class AbstractNextionDisplaySettings
	{
		#region Properties

		private int productId;
		private string serialNumber;

		public int ProductId { get => productId; set => productId = value; }
		public string SerialNumber { get => serialNumber; set => serialNumber = value; }

		#endregion Properties

		#region Methods
		/// <summary>Creates a new instance with default settings for the specified driver.</summary>
		public static AbstractNextionDisplaySettings CreateInstance(int productId, string serialNumber)
		{
				// Returns a NextionDisplaySettings whatever productId is passed.
				return new NextionDisplaySettings
				{
				    ProductId = productId,
				    SerialNumber = serialNumber
				};
		}

		/// <summary>Gets the evaluator.</summary>
		/// <returns>The evaluator.</returns>
		internal abstract AbstractNextionDisplayEvaluator GetEvaluator();
		#endregion Methods
	}

	#endregion AbstractNextionDisplaySettings

	#region NextionDisplaySettings

	/// <summary>Represents the settings for the Nextion Displays Plugin.</summary>
	[System.Serializable]
	public class NextionDisplaySettings : AbstractNextionDisplaySettings
	{
		#region Fields

		[System.NonSerialized] private readonly AbstractNextionDisplayEvaluator evaluator;

		#endregion Fields
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to rebuild this type on load.
		/// </summary>
		public NextionDisplaySettings()
        {
        }

		#region Methods

		/// <summary>Gets the evaluator.</summary>
		/// <returns>The evaluator.</returns>
		internal override AbstractNextionDisplayEvaluator GetEvaluator()
        {
			// Builds a new evaluator on every call, so callers that need one evaluator across
			// frames have to keep the returned instance.
			return new NextionDisplayEvaluator(this);
		}

		#endregion Methods
	}

	#endregion NextionDisplaySettings
}
