using System;
using System.Collections.Generic;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;

namespace BririRo.ConfigurationSettings {
	[Serializable]
	public class PrecisionSimEngineeringPluginSettings {
		private bool enabled;
		private List<AbstractPseControllerSettings> controllers;

		public PrecisionSimEngineeringPluginSettings() { }

		public bool Enabled { get => enabled; set => enabled = value; }

		public List<AbstractPseControllerSettings> Controllers {
			get => controllers;
			set => controllers = value;
		}

		internal static PrecisionSimEngineeringPluginSettings CreateDefault() =>
			new PrecisionSimEngineeringPluginSettings() {
				Enabled = false,
				Controllers = new List<AbstractPseControllerSettings>()
			};

		/// <summary>
		/// The product id picks the board type. Any other id returns null, so callers must check
		/// the result before using it.
		/// </summary>
		internal static AbstractPseControllerSettings CreateController( string serialNumber, int productId ) {
			var result = AbstractPseControllerSettings.CreateInstance( productId );
			if ( result != null ) {
				result.SerialNumber = serialNumber;
			}

			return result;
		}
	}
}
