using System;
using System.Collections.Generic;
using VoCore;

namespace BririRo.ConfigurationSettings {
	[Serializable]
	public class ProShiftPluginSettings {
		private bool enabled;
		private List<ProShiftControllerSetting> controllers;

		public ProShiftPluginSettings() { }

		public bool Enabled { get => enabled; set => enabled = value; }

		public List<ProShiftControllerSetting> Controllers {
			get => controllers;
			set => controllers = value;
		}

		internal static ProShiftPluginSettings CreateDefault() => new ProShiftPluginSettings() {
			Enabled = false,
			Controllers = new List<ProShiftControllerSetting>()
		};

		/// <summary>
		/// Adds twelve LEDs, ids 0 to 11, all with colour 0 and mode High, at brightness 60.
		/// </summary>
		internal static ProShiftControllerSetting CreateDefaultController( string serialNumber, bool isSmdVersion ) {
			var result = new ProShiftControllerSetting();
			result.LedSettings = new List<LedSetting>();

			result.SerialNumber = serialNumber;
			result.Brightness = 60;
			for ( byte i = 0; i < 12; i++ ) {
				result.LedSettings.Add(
					new LedSetting() {
						LedId = i,
						RpmPercentageOfMax = isSmdVersion ? ((double)( i + 8 ) * 100 / 18.0) : (double)((i + 1) * 100 / 12),
						Color = 0,
						Mode = LedMode.High
					}
				);
			}

			return result;
		}
	}

	/// <summary>
	/// XML files use the element name "ControllerSetting", not the class name. Changing this
	/// attribute changes which saved files load.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlRoot( "ControllerSetting" )]
	public class ProShiftControllerSetting {
		private string serialNumber;
		private byte brightness;
		private List<LedSetting> ledSettings;

		public ProShiftControllerSetting() { }

		public string SerialNumber { get => serialNumber; set => serialNumber = value; }

		public byte Brightness { get => brightness; set => brightness = value; }

		public List<LedSetting> LedSettings { get => ledSettings; set => ledSettings = value; }
	}
}
