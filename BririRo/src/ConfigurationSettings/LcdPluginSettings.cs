/*
 * Serializable settings types for the LCD plugin, with plain get/set properties and no validation.
 * LcdPluginSettings holds two per-screen lists side by side, one of SimScreenSettings and one of
 * SimScreenSettings2, plus one VirtualSimScreenSettings object. VirtualSimScreenSettings holds
 * twenty screen paths, a pair of joystick buttons and four flags. The static factories build the
 * defaults, and each call returns new objects, so changing one result leaves the others unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BririRo.ConfigurationSettings {
	/// <summary>
	/// The defaults give each path either a location under SimGaugeScreens or a value beginning
	/// "Image:files:" that names a png file.
	/// </summary>
	[Serializable]
	public class VirtualSimScreenSettings {
		/// <summary>
		/// There are exactly twenty fixed slots rather than a list, so adding a slot needs a field,
		/// a property and a default in CreateDefaultVirtualSimScreenSettings.
		/// </summary>
		private string path1;
		private string path2;
		private string path3;
		private string path4;
		private string path5;
		private string path6;
		private string path7;
		private string path8;
		private string path9;
		private string path10;
		private string path11;
		private string path12;
		private string path13;
		private string path14;
		private string path15;
		private string path16;
		private string path17;
		private string path18;
		private string path19;
		private string path20;
		/// <summary>
		/// The defaults map these to buttons 18 and 19 of the device with serial number 1.
		/// </summary>
		private JoystickButton prevDesignJoystickButton;
		private JoystickButton nextDesignJoystickButton;
		private bool showMouseCursor;
		private bool autoStartSimMonitor;
		private bool simMonitorFullScreen;
		private bool autoStartRemoteBririRoPlugin;

		public string Path1 { get => path1; set => path1 = value; }

		public string Path2 { get => path2; set => path2 = value; }

		public string Path3 { get => path3; set => path3 = value; }

		public string Path4 { get => path4; set => path4 = value; }

		public string Path5 { get => path5; set => path5 = value; }

		public string Path6 { get => path6; set => path6 = value; }

		public string Path7 { get => path7; set => path7 = value; }

		public string Path8 { get => path8; set => path8 = value; }

		public string Path9 { get => path9; set => path9 = value; }

		public string Path10 { get => path10; set => path10 = value; }

		public string Path11 { get => path11; set => path11 = value; }

		public string Path12 { get => path12; set => path12 = value; }

		public string Path13 { get => path13; set => path13 = value; }

		public string Path14 { get => path14; set => path14 = value; }

		public string Path15 { get => path15; set => path15 = value; }

		public string Path16 { get => path16; set => path16 = value; }

		public string Path17 { get => path17; set => path17 = value; }

		public string Path18 { get => path18; set => path18 = value; }

		public string Path19 { get => path19; set => path19 = value; }

		public string Path20 { get => path20; set => path20 = value; }

		public JoystickButton PrevDesignJoystickButton {
			get => prevDesignJoystickButton;
			set => prevDesignJoystickButton = value;
		}

		public JoystickButton NextDesignJoystickButton {
			get => nextDesignJoystickButton;
			set => nextDesignJoystickButton = value;
		}

		public bool ShowMouseCursor { get => showMouseCursor; set => showMouseCursor = value; }

		public bool AutoStartSimMonitor {
			get => autoStartSimMonitor;
			set => autoStartSimMonitor = value;
		}

		public bool SimMonitorFullScreen {
			get => simMonitorFullScreen;
			set => simMonitorFullScreen = value;
		}

		public bool AutoStartRemoteBririRoPlugin {
			get => autoStartRemoteBririRoPlugin;
			set => autoStartRemoteBririRoPlugin = value;
		}
	}

	/// <summary>
	/// Pairs a device serial number with a button number; neither value is range-checked.
	/// </summary>
	[Serializable]
	public class JoystickButton {
		private int serialNumber;
		private int button;

		public int SerialNumber { get => serialNumber; set => serialNumber = value; }

		public int Button { get => button; set => button = value; }
	}

	/// <summary>
	/// The parameterless constructor leaves all three fields null, and only the factories below
	/// fill them.
	/// </summary>
	[Serializable]
	public class LcdPluginSettings {
		private List<SimScreenSettings> displaySettings;
		private List<SimScreenSettings2> newDisplaySettings;
		private VirtualSimScreenSettings virtualSimScreenSettings;

		public LcdPluginSettings() { }

		public List<SimScreenSettings> DisplaySettings {
			get => displaySettings;
			set => displaySettings = value;
		}

		public List<SimScreenSettings2> NewDisplaySettings {
			get => newDisplaySettings;
			set => newDisplaySettings = value;
		}

		public VirtualSimScreenSettings VirtualSimScreenSettings {
			get => virtualSimScreenSettings;
			set => virtualSimScreenSettings = value;
		}

		/// <summary>
		/// Only the two lists are created here, so VirtualSimScreenSettings stays null until a
		/// caller assigns the result of CreateDefaultVirtualSimScreenSettings.
		/// </summary>
		internal static LcdPluginSettings CreateDefault() => new LcdPluginSettings {
			DisplaySettings = new List<SimScreenSettings>(),
			NewDisplaySettings = new List<SimScreenSettings2>()
		};

		/// <summary>
		/// Entries from this old list start hidden, while entries from
		/// CreateDefaultNewDisplaySettings start visible at brightness 100.
		/// </summary>
		internal static SimScreenSettings CreateDefaultDisplaySettings( string id ) => new SimScreenSettings() {
			ID = id, IsVisible = false, Description = "Undefined"
		};

		/// <summary>
		/// The id is stored as given, and nothing here checks that it is unique within
		/// NewDisplaySettings.
		/// </summary>
		internal static SimScreenSettings2 CreateDefaultNewDisplaySettings( string id ) =>
			new SimScreenSettings2() {
				ID = id, IsVisible = true, Brightness = 100, Description = "Undefined", Inversed = false
			};

		/// <summary>
		/// All four flags start true, and Path6 is the only default that points at an image instead
		/// of a gauge screen.
		/// </summary>
		internal static VirtualSimScreenSettings CreateDefaultVirtualSimScreenSettings() =>
			new VirtualSimScreenSettings() {
				Path1 = "SimGaugeScreens/ClassicDashboard/ClassicGauge",
				Path2 = "SimGaugeScreens/ClassicDashboard/Calendar",
				Path3 = "SimGaugeScreens/ClassicDashboard/Speedometer",
				Path4 = "SimGaugeScreens/ClassicDashboard/VUMeter",
				Path5 = "SimGaugeScreens/ClassicDashboard/Tachometer",
				Path6 = "Image:files:BririRoImages/ClassicDashboard/Mazda_MX-5_Dashboards.png",
				Path7 = "SimGaugeScreens/PSERpmGauge4/PSE",
				Path8 = "SimGaugeScreens/MercedesAmgGtGauge/Gauge",
				Path9 = "SimGaugeScreens/ProShiftGauge4/PSE",
				Path10 = "SimGaugeScreens/ProShiftGauge2/Gauge",
				Path11 = "SimGaugeScreens/ProShiftGauge3/ProShift",
				Path12 = "SimGaugeScreens/TestScreens/Border",
				Path13 = "SimGaugeScreens/TestScreens/Gear",
				Path14 = "SimGaugeScreens/TestScreens/Gear Speed RPM",
				Path15 = "SimGaugeScreens/TestScreens/SpeedoRpmBrakeBgr",
				Path16 = "SimGaugeScreens/TestScreens/Page3",
				Path17 = "SimGaugeScreens/TestScreens/Page2",
				Path18 = "SimGaugeScreens/TestScreens/Page1",
				Path19 = "SimGaugeScreens/Lotus 98t F1 Dashboard/Gauges",
				Path20 = "SimGaugeScreens/PSERpmGauge8/PSE",
				PrevDesignJoystickButton = new JoystickButton() {
					SerialNumber = 1, Button = 18
				},
				NextDesignJoystickButton = new JoystickButton() {
					SerialNumber = 1, Button = 19
				},
				ShowMouseCursor = true,
				AutoStartSimMonitor = true,
				SimMonitorFullScreen = true,
				AutoStartRemoteBririRoPlugin = true
			};
	}
}
