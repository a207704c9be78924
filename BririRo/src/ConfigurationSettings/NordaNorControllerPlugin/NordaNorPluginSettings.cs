/*
 * Top-level NordaNor plugin settings: an enabled flag and the list of per-controller settings,
 * with factories for an empty default and for one controller's defaults.
 */
using System;
using System.Collections.Generic;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
	[Serializable]
	public class NordaNorPluginSettings
	{
		private bool enabled;
		private List<AbstractNordaNorControllerSettings> controllersSettings;

		public bool Enabled {
			get => enabled;
			set => enabled = value;
		}
		public List<AbstractNordaNorControllerSettings> ControllersSettings {
			get => controllersSettings;
			set => controllersSettings = value;
		}

		#region Methods
		internal static NordaNorPluginSettings CreateDefault()
		{
			// Starts disabled, with an empty, non-null controller list.
			return new NordaNorPluginSettings { Enabled = false, ControllersSettings = new List<AbstractNordaNorControllerSettings>() };
		}
		internal static AbstractNordaNorControllerSettings CreateDefaultController(string serialNumber, int productId)
		{
			// Passes its arguments to CreateInstance in the opposite order, product id first and
			// serial number second.
			return AbstractNordaNorControllerSettings.CreateInstance(productId, serialNumber);
		}
		#endregion Methods

		public NordaNorPluginSettings() { }
	}
}
