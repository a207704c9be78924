using System;
using System.Collections.Generic;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using VoCore;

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
		/// Two product ids map to each board type. Any other id returns null, so callers must check
		/// the result before using it.
		/// </summary>
		internal static AbstractPseControllerSettings CreateController( string serialNumber, int productId ) {
			switch ( productId ) {
			case JoystickBoard.ProductID:
			case JoystickBoard.ProductID3:
				return new PseJoyControllerSettings( serialNumber );
			case RpmController.ProductID:
			case RpmController.ProductID2:
				return new PseRpmControllerSettings( serialNumber );
			}

			return default( AbstractPseControllerSettings );
		}
	}
}
