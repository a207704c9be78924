using System;
using System.Collections.Generic;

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
		/// Adds twelve LEDs, 0 to 11, each lit from its RPM percentage up, at brightness 60.
		/// </summary>
		internal static ProShiftControllerSetting CreateDefaultController( string serialNumber, bool isSmdVersion ) {
			var result = new ProShiftControllerSetting();
			result.LedSettings = new List<LedSetting>();

			result.SerialNumber = serialNumber;
			result.Brightness = 60;
			for ( byte i = 0; i < 12; i++ ) {
				double rpmPercentage = isSmdVersion ? ((double)( i + 8 ) * 100 / 18.0) : (double)((i + 1) * 100 / 12);
				result.LedSettings.Add(
					new LedSetting( "Led " + ( i + 1 ), i, (byte)( i / 8 ), (byte)( i % 8 ), DataItemsProShift.RpmPercentage,
						CriteriaProShift.GreaterThanEqual, rpmPercentage, rpmPercentage, "%" )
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
