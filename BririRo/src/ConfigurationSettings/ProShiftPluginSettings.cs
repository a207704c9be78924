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
		/// Twelve LEDs, 0 to 11, each lit from its RPM percentage up, at brightness 60, blinking on
		/// the redline.
		/// </summary>
		internal static ProShiftControllerSetting CreateDefaultController( string serialNumber, bool isSmdVersion ) {
			var result = new ProShiftControllerSetting();
			result.LedCount = 12;
			result.LedSettingList = new ProShiftLedSettingList( result.LedCount, isSmdVersion );

			result.SerialNumber = serialNumber;
			result.Brightness = 60;
			result.IsSmdVersion = isSmdVersion;
			result.ShiftLightBlinkOnRedline = true;

			return result;
		}
	}

	/// <summary>
	/// The LEDs of a bar in their order: LED n is bit n % 8 of byte n / 8 of the SetLed report.
	/// </summary>
	[Serializable]
	public class ProShiftLedSettingList : List<LedSetting> {
		public ProShiftLedSettingList() { }

		/// <summary>
		/// ledCount LEDs lit one after another as the RPM percentage rises (an SMD bar's first LED
		/// at 8/18 of the range for twelve LEDs, another bar's at 1/12).
		/// </summary>
		public ProShiftLedSettingList( int ledCount, bool isSmdVersion ) {
			var leds = new List<LedSetting>();
			for ( int i = 0; i < ledCount; i++ ) {
				double rpmPercentage = isSmdVersion ? ((double)( i + 8 ) * 100 / ( ledCount + 6.0 )) : (double)((i + 1) * 100 / ledCount);
				leds.Add( new LedSetting( null, 0, 0, 0, DataItemsProShift.RpmPercentage, CriteriaProShift.GreaterThan, rpmPercentage, rpmPercentage, "%" ) );
			}
			SetLeds( leds );
		}

		/// <summary>
		/// The given LEDs replace the bar's, each taking its place's name and bit.
		/// </summary>
		public void SetLeds( IEnumerable<LedSetting> leds ) {
			var list = new List<LedSetting>( leds );
			Clear();
			for ( int i = 0; i < list.Count; i++ ) {
				list[i].Name = "Led " + ( i + 1 );
				list[i].Order = (byte)i;
				list[i].ByteIndex = (byte)( i / 8 );
				list[i].BitIndex = (byte)( i % 8 );
				Add( list[i] );
			}
		}

		public IEnumerable<LedSetting> GetAllLeds() => this;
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
		private ProShiftLedSettingList ledSettingList;
		private bool isSmdVersion;
		private bool shiftLightBlinkOnRedline;
		private int ledCount;
		private List<LedSetting> shiftLights;
		private LedSetting blinkLightOnerev;
		private LedSetting demoLight;

		public ProShiftControllerSetting() { }

		public string SerialNumber { get => serialNumber; set => serialNumber = value; }

		public byte Brightness { get => brightness; set => brightness = value; }

		public ProShiftLedSettingList LedSettingList { get => ledSettingList; set => ledSettingList = value; }

		public bool IsSmdVersion { get => isSmdVersion; set => isSmdVersion = value; }

		/// <summary>
		/// The whole bar blinks while the RPM is at the simulator's blink RPM (RpmShiftLightBlink).
		/// </summary>
		public bool ShiftLightBlinkOnRedline { get => shiftLightBlinkOnRedline; set => shiftLightBlinkOnRedline = value; }

		/// <summary>
		/// 0 in settings of the old format, whose Brightness held the LED count.
		/// </summary>
		public int LedCount { get => ledCount; set => ledCount = value; }

		/// <summary>
		/// The old format's LEDs, which ControllerConfig moves into LedSettingList.
		/// </summary>
		public List<LedSetting> ShiftLights { get => shiftLights; set => shiftLights = value; }

		public LedSetting BlinkLightOnerev { get => blinkLightOnerev; set => blinkLightOnerev = value; }

		public LedSetting DemoLight { get => demoLight; set => demoLight = value; }
	}
}
