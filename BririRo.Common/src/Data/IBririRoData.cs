/*
 * Read-only view of one simulator's telemetry. It offers on/off states for flags, warnings, lights
 * and driver aids, plus numbers for timing, position, engine, fuel, tyres, brakes, DRS and
 * weather. Input plugins supply it by implementing IDataInputPlugin, which extends this interface.
 * Output plugins receive it in OnUpdateData, so the two sides share values without knowing each
 * other's concrete types. Every member is a getter, so a consumer cannot change the data through
 * this view.
 */
namespace BririRo.Common.Data
{
	internal interface IBririRoData
	{
		bool AutoShifter { get; }

		bool ABS { get; }

		bool WhiteFlag { get; }

		bool BlackFlag { get; }

		bool RedFlag { get; }

		bool BlueFlag { get; }

		bool GreenFlag { get; }

		bool YellowFlag { get; }

		bool EngineFailure { get; }

		bool HeadLights { get; }

		bool TurnLightLeft { get; }

		bool TurnLightRight { get; }

		/// <summary>
		/// TurnLightAny is a separate member from TurnLightLeft and TurnLightRight, and the
		/// interface does not tie its value to theirs, so each implementation decides how the three
		/// relate.
		/// </summary>
		bool TurnLightAny { get; }

		bool HandBrake { get; }

		bool OilWarning { get; }

		bool WaterTempWarning { get; }

		bool RevLimiterWarning { get; }

		bool FuelPressureWarning { get; }

		bool BatteryWarning { get; }

		bool EngineStalledWarning { get; }

		bool Ignition { get; }

		bool Pit { get; }

		bool IsInPitLane { get; }

		bool ShiftLight { get; }

		bool SpeedLimiter { get; }

		bool TC { get; }

		bool CruiseControlEnabled { get; }

		bool MotorBrake { get; }

		bool BrakeAirPressureWarning { get; }

		bool AdBlueWarning { get; }

		bool LightsFullBeam { get; }

		bool Wipers { get; }

		int WipersSpeed { get; }

		double BestLapTime { get; }

		double Brake { get; }

		int Cars { get; }

		int CurrentLap { get; }

		double CurrentLapTime { get; }

		double FuelPressure { get; }

		double Fuel { get; }

		double FuelPerc { get; }

		double GapFromLeader { get; }

		int LapsFromLeader { get; }

		double GapFromNext { get; }

		int LapsFromNext { get; }

		int Gear { get; }

		int Laps { get; }

		/// <summary>
		/// Message1 and Message2 are raw bytes; the interface fixes no encoding or length, so a
		/// consumer that shows them as text must choose one itself.
		/// </summary>
		byte[] Message1 { get; }

		byte[] Message2 { get; }

		double LastLapTime { get; }

		SpaceVector LocalAcceleration { get; }

		int MaxRPM { get; }

		double OilTemp { get; }

		double OilPressBar { get; }

		double OilLevelLiters { get; }

		double FuelUsePerHourKgH { get; }

		double VoltageVolts { get; }

		double WaterLevelLiters { get; }

		int Position { get; }

		int RPM { get; }

		double RpmPerc { get; }

		/// <summary>
		/// Members without a unit in their name, such as Speed, OilTemp or WaterTemp, get no unit
		/// from the interface. Members like AirTempCelsius, VoltageVolts or OdometerKm state their
		/// unit only through the name.
		/// </summary>
		double Speed { get; }

		double SplitTime { get; }

		double Throttle { get; }

		double WaterTemp { get; }

		double TurboPressure { get; }

		double Clutch { get; }

		double WheelFrontLeftPressure { get; }

		double WheelFrontLeftTempBrake { get; }

		double WheelFrontLeftTempCenter { get; }

		double WheelFrontLeftTempLeft { get; }

		double WheelFrontLeftTempRight { get; }

		double WheelFrontLeftWear { get; }

		double WheelFrontRightPressure { get; }

		double WheelFrontRightTempBrake { get; }

		double WheelFrontRightTempCenter { get; }

		double WheelFrontRightTempLeft { get; }

		double WheelFrontRightTempRight { get; }

		double WheelFrontRightWear { get; }

		double WheelRearLeftPressure { get; }

		double WheelRearLeftTempBrake { get; }

		double WheelRearLeftTempCenter { get; }

		double WheelRearLeftTempLeft { get; }

		double WheelRearLeftTempRight { get; }

		double WheelRearLeftWear { get; }

		double WheelRearRightPressure { get; }

		double WheelRearRightTempBrake { get; }

		double WheelRearRightTempCenter { get; }

		double WheelRearRightTempLeft { get; }

		double WheelRearRightTempRight { get; }

		double WheelRearRightWear { get; }

		double BrakeBias { get; }

		double AntiRollBarFront { get; }

		double AntiRollBarRear { get; }

		double SessionTimeLeft { get; }

		double KersCharge { get; }

		double KersInput { get; }

		double AirTempCelsius { get; }

		double RoadTempCelsius { get; }

		double DistanceToEnd { get; }

		double LapDeltaToBestLap { get; }

		double LapDeltaToSessionBestLap { get; }

		double LapDeltaToSessionLastLap { get; }

		double LapDeltaToOptimalLap { get; }

		double LapDeltaToSessionOptimalLap { get; }

		double LapDistance { get; }

		double LapDistancePerc { get; }

		bool DrsIsEquipped { get; }

		bool DrsActivationsAvailable { get; }

		bool DrsIsActive { get; }

		int DrsNumberOfActivationsAvailable { get; }

		int DrsStatus { get; }

		/// <summary>
		/// Capacity is given as float in both liters and gallons, and the interface does not
		/// require the two to agree; ISimConvert offers LitresToGallons for deriving one from the
		/// other.
		/// </summary>
		float FuelCapacityLiters { get; }

		float FuelCapacityGallons { get; }

		double GapFromBehind { get; }

		float CruiseControlSpeedMs { get; }

		float OdometerKm { get; }

		bool FuelQuantityWarning { get; }

		float BrakeAirPressurePsi { get; }

		bool EmergencyBrakesActive { get; }

		float AdBlueLiters { get; }

		float RpmShiftLight { get; }

		float RpmShiftLightBlink { get; }

		float RpmShiftLightFirst { get; }

		float RpmShiftLightLast { get; }

		bool ParkingLights { get; }

		uint RetarderLevel { get; }

		bool BeaconLights { get; }

		float DashboardBacklight { get; }

		iFlagFlags iFlagFlags { get; }

		/// <summary>
		/// The return type is a [Flags] uint enum, so several overlay bits can be set at once; test
		/// them with HasFlag or a bitwise AND rather than equality.
		/// </summary>
		iFlagOverlay iFlagOverlay { get; }

		bool SpotterCarsLeft { get; }

		bool SpotterCarsRight { get; }

		bool SpotterCarsLeftAndRight { get; }

		/// <summary>
		/// The Simulator enum has only Unspecified and EmptySimulator. Unspecified is its zero
		/// value, which is what an unset field of this type holds.
		/// </summary>
		Simulator ActiveSimulator { get; }

		/// <summary>
		/// The data comes from a running simulator (the active source).
		/// </summary>
		bool IsActive { get; }

		/// <summary>
		/// The car is close to the pit lane, where the pit limiter pattern is shown.
		/// </summary>
		bool UseBlinkForClosePitLane { get; }

		/// <summary>
		/// The speed limiter's blink pattern is running.
		/// </summary>
		bool IsSpeedLimiterBlinkActive { get; }

		/// <summary>
		/// The second traction control stage is working.
		/// </summary>
		bool IsTractionControl2Active { get; }

		/// <summary>
		/// Session time elapsed, in percent of the session length.
		/// </summary>
		double SessionElapsedTimeAsPercentage { get; }

		/// <summary>
		/// The name of the simulator the data comes from (its input plugin's name).
		/// </summary>
		string GameName { get; }
	}
}
