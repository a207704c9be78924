/*
 * Holds the keys of telemetry properties as compile-time constants, grouped by topic. Most share
 * one short prefix, but a few use another prefix or a full dotted path, so a key can't be rebuilt
 * by adding a prefix to its field name. Because they are const, each string is copied into the
 * code that uses it at compile time, so code built against an older copy keeps the old string
 * until it is recompiled.
 */
namespace BririRo.Plugins.SimHub
{
	/// <summary>
	/// Declared without an access modifier inside a namespace, so the class is internal and only
	/// this assembly can reach these keys.
	/// </summary>
	static class PropertyNames
	{
		/// <summary>
		/// Keys for speed, engine speed, gear and the driver's pedal and handbrake inputs, all
		/// under the shared prefix.
		/// </summary>
		public const string SpeedKmh = "dcp.gd.SpeedKmh";
		public const string Rpms = "dcp.gd.Rpms";
		public const string Gear = "dcp.gd.Gear";
		public const string MaxRpm = "dcp.gd.MaxRpm";
		public const string Throttle = "dcp.gd.Throttle";
		public const string Brake = "dcp.gd.Brake";
		public const string Clutch = "dcp.gd.Clutch";
		public const string Handbrake = "dcp.gd.Handbrake";

		public const string Fuel = "dcp.gd.Fuel";
		public const string FuelPercent = "dcp.gd.FuelPercent";
		public const string MaxFuel = "dcp.gd.MaxFuel";

		public const string OilTemperature = "dcp.gd.OilTemperature";
		public const string WaterTemperature = "dcp.gd.WaterTemperature";
		public const string AirTemperature = "dcp.gd.AirTemperature";
		public const string RoadTemperature = "dcp.gd.RoadTemperature";
		public const string OilPressure = "dcp.gd.OilPressure";
		public const string TurboBar = "dcp.gd.TurboBar";
		public const string BrakeBias = "dcp.gd.BrakeBias";
		/// <summary>
		/// Unlike its neighbours, this key is a full path under a different root instead of the
		/// shared short prefix.
		/// </summary>
		public const string BrakesAirPressurePsi = "DataCorePlugin.GameRawData.TruckValues.CurrentValues.MotorValues.BrakeValues.AirPressure";

		public const string BestLapTime = "dcp.gd.BestLapTime";
		public const string LastLapTime = "dcp.gd.LastLapTime";
		public const string CurrentLapTime = "dcp.gd.CurrentLapTime";
		public const string CurrentLap = "dcp.gd.CurrentLap";
		public const string TotalLaps = "dcp.gd.TotalLaps";
		public const string SessionTimeLeft = "dcp.gd.SessionTimeLeft";
		public const string TrackPositionPercent = "dcp.gd.TrackPositionPercent";
		public const string Position = "dcp.gd.Position";
		public const string OpponentsCount = "dcp.gd.OpponentsCount";

		/// <summary>
		/// The flag keys put an underscore between Flag and the colour, so these strings don't
		/// match their field names.
		/// </summary>
		public const string FlagWhite = "dcp.gd.Flag_White";
		public const string FlagBlack = "dcp.gd.Flag_Black";
		public const string FlagBlue = "dcp.gd.Flag_Blue";
		public const string FlagGreen = "dcp.gd.Flag_Green";
		public const string FlagYellow = "dcp.gd.Flag_Yellow";

		public const string ABSActive = "dcp.gd.ABSActive";
		public const string TCActive = "dcp.gd.TCActive";
		public const string IsInPit = "dcp.gd.IsInPit";
		public const string IsInPitLane = "dcp.gd.IsInPitLane";
		public const string PitLimiterOn = "dcp.gd.PitLimiterOn";
		public const string EngineIgnitionOn = "dcp.gd.EngineIgnitionOn";
		public const string TurnIndicatorLeft = "dcp.gd.TurnIndicatorLeft";
		public const string TurnIndicatorRight = "dcp.gd.TurnIndicatorRight";
		/// <summary>
		/// Left and right indicator keys under the acc.graphics prefix, kept apart from the two
		/// shared-prefix indicator keys above; their names in the string start in lower case.
		/// </summary>
		public const string AccTurnIndicatorLeft = "acc.graphics.directionLightsLeft";
		public const string AccTurnIndicatorRight = "acc.graphics.directionLightsRight";
		public const string DRSAvailable = "dcp.gd.DRSAvailable";
		public const string DRSEnabled = "dcp.gd.DRSEnabled";

		public const string SpotterCarLeft = "dcp.gd.SpotterCarLeft";
		public const string SpotterCarRight = "dcp.gd.SpotterCarRight";

		/// <summary>
		/// These two keys also sit under the acc.graphics prefix instead of the shared one.
		/// </summary>
		public const string LightsStage = "acc.graphics.LightsStage";
		public const string WiperLV = "acc.graphics.WiperLV";

		public const string ERSPercent = "dcp.gd.ERSPercent";

		/// <summary>
		/// The per-wheel keys here and in every group below run front-left, front-right, rear-left,
		/// rear-right.
		/// </summary>
		public const string TyrePressureFrontLeft = "dcp.gd.TyrePressureFrontLeft";
		public const string TyrePressureFrontRight = "dcp.gd.TyrePressureFrontRight";
		public const string TyrePressureRearLeft = "dcp.gd.TyrePressureRearLeft";
		public const string TyrePressureRearRight = "dcp.gd.TyrePressureRearRight";

		/// <summary>
		/// Three temperature keys per tyre, Inner, Middle and Outer, twelve in all.
		/// </summary>
		public const string TyreTemperatureFrontLeftInner = "dcp.gd.TyreTemperatureFrontLeftInner";
		public const string TyreTemperatureFrontLeftMiddle = "dcp.gd.TyreTemperatureFrontLeftMiddle";
		public const string TyreTemperatureFrontLeftOuter = "dcp.gd.TyreTemperatureFrontLeftOuter";
		public const string TyreTemperatureFrontRightInner = "dcp.gd.TyreTemperatureFrontRightInner";
		public const string TyreTemperatureFrontRightMiddle = "dcp.gd.TyreTemperatureFrontRightMiddle";
		public const string TyreTemperatureFrontRightOuter = "dcp.gd.TyreTemperatureFrontRightOuter";
		public const string TyreTemperatureRearLeftInner = "dcp.gd.TyreTemperatureRearLeftInner";
		public const string TyreTemperatureRearLeftMiddle = "dcp.gd.TyreTemperatureRearLeftMiddle";
		public const string TyreTemperatureRearLeftOuter = "dcp.gd.TyreTemperatureRearLeftOuter";
		public const string TyreTemperatureRearRightInner = "dcp.gd.TyreTemperatureRearRightInner";
		public const string TyreTemperatureRearRightMiddle = "dcp.gd.TyreTemperatureRearRightMiddle";
		public const string TyreTemperatureRearRightOuter = "dcp.gd.TyreTemperatureRearRightOuter";

		public const string BrakeTemperatureFrontLeft = "dcp.gd.BrakeTemperatureFrontLeft";
		public const string BrakeTemperatureFrontRight = "dcp.gd.BrakeTemperatureFrontRight";
		public const string BrakeTemperatureRearLeft = "dcp.gd.BrakeTemperatureRearLeft";
		public const string BrakeTemperatureRearRight = "dcp.gd.BrakeTemperatureRearRight";

		/// <summary>
		/// Wear keys close the list and keep the same wheel order.
		/// </summary>
		public const string TyreWearFrontLeft = "dcp.gd.TyreWearFrontLeft";
		public const string TyreWearFrontRight = "dcp.gd.TyreWearFrontRight";
		public const string TyreWearRearLeft = "dcp.gd.TyreWearRearLeft";
		public const string TyreWearRearRight = "dcp.gd.TyreWearRearRight";
	}
}
