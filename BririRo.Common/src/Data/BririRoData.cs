namespace BririRo.Common.Data
{
    /// <summary>
    /// A plain mutable snapshot behind IBririRoData. Every property is an independent auto-property
    /// with no validation or locking, so values such as Gear, RPM and Speed only describe the same
    /// moment if the writer fills them together before readers see them. Until a property is
    /// written it holds its default: 0, false or null.
    /// </summary>
    internal class BririRoData : IBririRoData
    {
        private byte[] mMessage1;
        private byte[] mMessage2;
        private SpaceVector mLocalAccelleration;

        public bool AutoShifter { get; set; }
        public bool ABS { get; set; }
        public double BestLapTime { get; set; }
        public double SessionTimeLeft { get; set; }
        public bool BlueFlag { get; set; }
        public double Brake { get; set; }
        public int Cars { get; set; }
        public int CurrentLap { get; set; }
        public double CurrentLapTime { get; set; }
        public bool EngineFailure { get; set; }
        public float BrakeAirPressurePsi { get; set; }
        public double FuelPressure { get; set; }
        public double Fuel { get; set; }
        /// <summary>
        /// FuelPerc is stored exactly as the writer gives it. Nothing here derives it from Fuel and
        /// FuelCapacityLiters, so the three agree only if the writer sets them together. No range
        /// is enforced, so whatever scale the writer uses is passed straight to readers.
        /// </summary>
        public double FuelPerc { get; set; }
        public double BrakeBias { get; set; }
        public double AntiRollBarFront { get; set; }
        public double AntiRollBarRear { get; set; }
        /// <summary>
        /// Each gap is paired with a lap count in its own property, such as GapFromLeader with
        /// LapsFromLeader. GapFromBehind has no lap count beside it, so a reader cannot tell from
        /// this class alone whether the car behind is laps down.
        /// </summary>
        public double GapFromLeader { get; set; }
        public int LapsFromLeader { get; set; }
        public double GapFromNext { get; set; }
        public int LapsFromNext { get; set; }
        public double GapFromBehind { get; set; }
        public int Gear { get; set; }
        public bool HeadLights { get; set; }
        public bool Wipers { get; set; }
        public int WipersSpeed { get; set; }
        public bool TurnLightLeft { get; set; }
        public bool TurnLightRight { get; set; }
        /// <summary>
        /// TurnLightAny is its own flag and is not computed from TurnLightLeft or TurnLightRight.
        /// If the writer leaves it unset while Left is true, readers see false here.
        /// </summary>
        public bool TurnLightAny { get; set; }
        /// <summary>
        /// Message1 and Message2 hold array references and are null until written.
        /// UpdateOnSimChanged copies the reference, not the bytes, so after a copy both snapshots
        /// share one array and an in-place change to it shows through both.
        /// </summary>
        public byte[] Message1 { get; set; }
        public byte[] Message2 { get; set; }
        public bool FuelQuantityWarning { get; set; }
        public bool HandBrake { get; set; }
        public bool MotorBrake { get; set; }
        public bool FuelPressureWarning { get; set; }
        public bool EngineStalledWarning { get; set; }
        public bool RevLimiterWarning { get; set; }
        public bool WaterTempWarning { get; set; }
        public bool OilWarning { get; set; }
        public bool BatteryWarning { get; set; }
        public bool AdBlueWarning { get; set; }
        public bool LightsFullBeam { get; set; }
        public bool Ignition { get; set; }
        public int Laps { get; set; }
        public double LastLapTime { get; set; }
        public SpaceVector LocalAcceleration { get; set; }
        public int MaxRPM { get; set; }
        public double OilTemp { get; set; }
        public double OilPressBar { get; set; }
        public double OilLevelLiters { get; set; }
        public double VoltageVolts { get; set; }
        public double WaterLevelLiters { get; set; }
        public double FuelUsePerHourKgH { get; set; }
        public double TurboPressure { get; set; }
        public double Clutch { get; set; }
        public bool Pit { get; set; }
        public bool IsInPitLane { get; set; }
        public int Position { get; set; }
        public bool RedFlag { get; set; }
        public bool WhiteFlag { get; set; }
        public bool BlackFlag { get; set; }
        public bool GreenFlag { get; set; }
        public int RPM { get; set; }
        /// <summary>
        /// RpmPerc is not calculated from RPM and MaxRPM. When MaxRPM is 0, no division happens
        /// here and RpmPerc keeps whatever value was last written.
        /// </summary>
        public double RpmPerc { get; set; }
        public bool ShiftLight { get; set; }
        public double Speed { get; set; }
        public bool SpeedLimiter { get; set; }
        public double SplitTime { get; set; }
        public bool TC { get; set; }
        public double Throttle { get; set; }
        public double WaterTemp { get; set; }
        public double WheelFrontLeftPressure { get; set; }
        public double WheelFrontLeftTempBrake { get; set; }
        public double WheelFrontLeftTempCenter { get; set; }
        public double WheelFrontLeftTempLeft { get; set; }
        public double WheelFrontLeftTempRight { get; set; }
        public double WheelFrontLeftWear { get; set; }
        public double WheelFrontRightPressure { get; set; }
        public double WheelFrontRightTempBrake { get; set; }
        public double WheelFrontRightTempCenter { get; set; }
        public double WheelFrontRightTempLeft { get; set; }
        public double WheelFrontRightTempRight { get; set; }
        public double WheelFrontRightWear { get; set; }
        public double WheelRearLeftPressure { get; set; }
        public double WheelRearLeftTempBrake { get; set; }
        public double WheelRearLeftTempCenter { get; set; }
        public double WheelRearLeftTempLeft { get; set; }
        public double WheelRearLeftTempRight { get; set; }
        public double WheelRearLeftWear { get; set; }
        public double WheelRearRightPressure { get; set; }
        public double WheelRearRightTempBrake { get; set; }
        public double WheelRearRightTempCenter { get; set; }
        public double WheelRearRightTempLeft { get; set; }
        public double WheelRearRightTempRight { get; set; }
        public double WheelRearRightWear { get; set; }
        public bool YellowFlag { get; set; }
        public double KersCharge { get; set; }
        public double KersInput { get; set; }
        public double AirTempCelsius { get; set; }
        public double RoadTempCelsius { get; set; }
        public double DistanceToEnd { get; set; }
        // Lap deltas
        public double LapDeltaToBestLap { get; set; }
        public double LapDeltaToSessionBestLap { get; set; }
        public double LapDeltaToSessionLastLap { get; set; }
        public double LapDeltaToOptimalLap { get; set; }
        public double LapDeltaToSessionOptimalLap { get; set; }
        // Lap distance properties 
        public double LapDistance { get; set; }
        public double LapDistancePerc { get; set; }
        // DRS properties
        public bool DrsIsEquipped { get; set; }
        /// <summary>
        /// DrsActivationsAvailable and DrsNumberOfActivationsAvailable are set separately. A count
        /// of 2 next to a false flag can be stored, and consumers must pick which one they trust.
        /// </summary>
        public bool DrsActivationsAvailable { get; set; }
        public bool DrsIsActive { get; set; }
        public int DrsNumberOfActivationsAvailable { get; set; }
        public int DrsStatus { get; set; }
        /// <summary>
        /// The liters and gallons capacities are two unrelated fields with no conversion between
        /// them. Setting only one leaves the other at 0.
        /// </summary>
        public float FuelCapacityLiters { get; set; }
        public float FuelCapacityGallons { get; set; }

        public bool CruiseControlEnabled { get; set; }
        public float CruiseControlSpeedMs { get; set; }
        public float OdometerKm { get; set; }
        public bool BrakeAirPressureWarning { get; set; }
        public bool EmergencyBrakesActive { get; set; }
        public float AdBlueLiters { get; set; }
        public float RpmShiftLight { get; set; }
        public float RpmShiftLightBlink { get; set; }
        public float RpmShiftLightFirst { get; set; }
        public float RpmShiftLightLast { get; set; }
        public bool ParkingLights { get; set; }
        /// <summary>
        /// RetarderLevel is unsigned, so it cannot hold a negative level. A writer starting from a
        /// signed value has to convert it before assigning.
        /// </summary>
        public uint RetarderLevel { get; set; }
        public bool BeaconLights { get; set; }
        public float DashboardBacklight { get; set; }
        public bool SpotterCarsLeft { get; set; }
        public bool SpotterCarsRight { get; set; }
        /// <summary>
        /// SpotterCarsLeftAndRight is independent of SpotterCarsLeft and SpotterCarsRight. All
        /// three flags can be true or false in any mix, depending on what the writer sets.
        /// </summary>
        public bool SpotterCarsLeftAndRight { get; set; }
        public iFlagFlags iFlagFlags { get; set; }
        public iFlagOverlay iFlagOverlay { get; set; }
        /// <summary>
        /// UpdateOnSimChanged copies this property along with the rest. After a copy, the target
        /// reports the source snapshot's simulator and no longer its own.
        /// </summary>
        public Simulator ActiveSimulator { get; set; }
        public bool IsActive { get; set; }
        public bool UseBlinkForClosePitLane { get; set; }
        public bool IsSpeedLimiterBlinkActive { get; set; }
        public bool IsTractionControl2Active { get; set; }
        public double SessionElapsedTimeAsPercentage { get; set; }
        /// <summary>
        /// GameName is the only string property and stays null until written, so readers should
        /// check it for null before using it.
        /// </summary>
        public string GameName { get; set; }

        /// <summary>
        /// Takes over every value of the given snapshot, as when the simulator has changed.
        /// </summary>
        public void UpdateOnSimChanged(BririRoData data)
        {
            // GetProperties with no arguments returns the public properties, so the private fields
            // above are never copied. Every auto-property declared here is public, so each one is
            // visited. The order they come back in does not matter, because each assignment stands
            // alone.
            foreach (System.Reflection.PropertyInfo property in typeof(BririRoData).GetProperties())
                if (property.CanWrite)
                    property.SetValue(this, property.GetValue(data));
        }
    }
}
