using System.Drawing;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework;

namespace BririRo.Plugins.RemoteBririRo
{
    /// <summary>
    /// Every telemetry property returns a constant: booleans are true, numbers are zero, Message1,
    /// Message2 and LocalAcceleration are null, and enums are none. Readings stay the same from one
    /// call to the next.
    /// </summary>
    internal class RemoteBririRoPlugin : DataInputPluginBase
    {
        private bool _isRunning;

        public RemoteBririRoPlugin()
        {
           
        }

        /// <summary>
        /// Auto-property with a public setter; OnAttach and OnDetach leave it unchanged, so it
        /// holds whatever a caller last assigned, false by default.
        /// </summary>
        public bool IsRunning { get; set; }
        
        public override BaseConfigForm PluginConfigForm => null;
        public override bool SupportsConfigurationScreen => true;
        /// <summary>
        /// Getter-only auto-properties with no initializer and no constructor assignment, so
        /// PluginName, SimProcessName, SimVersion and PluginImage all read as null.
        /// </summary>
        public override string PluginName { get; }
        public override string[] SimProcessName { get; }
        public override string SimVersion { get; }
        public override Image PluginImage { get; }

        /// <summary>
        /// Nothing is started here, so attaching opens no connection to another dashboard instance.
        /// </summary>
        public override void OnAttach()
        {
        }

        public override void OnDetach()
        {
        }
        
        /// <summary>
        /// Every warning and lamp below reads true at the same time, so a dashboard that lights on
        /// true shows all of them lit.
        /// </summary>
        public override bool ABS => true;

        public override double AntiRollBarFront => 0;

        public override double AntiRollBarRear => 0;

        public override bool BatteryWarning => true;
        public override bool AdBlueWarning => true;
        public override bool LightsFullBeam => true;
        public override bool BeaconLights => true;
        public override float DashboardBacklight => 0;
        public override double BestLapTime => 0;
        public override bool BlackFlag => true;
        public override bool BlueFlag => true;
        public override double Brake => 0;
        public override double BrakeBias => 0;
        public override int Cars => 0;
        public override double Clutch => 0;
        public override int CurrentLap => 0;
        public override double CurrentLapTime => 0;
        public override bool EngineFailure => true;
        public override bool EngineStalledWarning => true;
        public override double Fuel => 0;
        public override double FuelPressure => 0;
        public override double FuelPerc => 0;
        public override bool FuelPressureWarning => true;
        public override double GapFromLeader => 0;
        public override double GapFromNext => 0;
        public override double DistanceToEnd => 0;
        public override int Gear => 0;
        public override bool GreenFlag => true;
        public override bool HandBrake => true;
        public override bool FuelQuantityWarning => true;
        public override bool MotorBrake => true;
        public override bool HeadLights => true;
        public override bool Wipers => true;
        public override int WipersSpeed => 0;
        public override bool Ignition => true;
        public override int Laps => 0;
        public override int LapsFromLeader => 0;
        public override int LapsFromNext => 0;
        public override double LastLapTime => 0;
        /// <summary>
        /// MaxRPM and RPM are both int zero, so RPM / MaxRPM throws DivideByZeroException in
        /// integer arithmetic and gives NaN in double arithmetic.
        /// </summary>
        public override int MaxRPM => 0;
        /// <summary>
        /// Null rather than an empty array; callers must check before reading Length.
        /// </summary>
        public override byte[] Message1 => null;
        public override byte[] Message2 => null;
        public override double OilPressBar => 0;
        public override double OilTemp => 0;
        public override bool OilWarning => true;
        public override bool Pit => true;
        public override int Position => 0;
        public override int RPM => 0;
        public override bool RedFlag => true;
        public override bool RevLimiterWarning => true;

        public override double RpmPerc => 0;
        public override double SessionTimeLeft  => 0;
        public override bool ShiftLight => true;
        public override double Speed => 0;
        public override bool SpeedLimiter => true;
        public override bool CruiseControlEnabled => true;
        public override bool BrakeAirPressureWarning => true;
        public override bool EmergencyBrakesActive => true;
        public override float CruiseControlSpeedMs => 0;
        public override float OdometerKm => 0;
        public override float AdBlueLiters => 0;
        public override double SplitTime => 0;
        public override bool TC => true;
        public override double Throttle => 0;

        public override double TurboPressure => 0;
        public override bool TurnLightAny => true;
        public override bool TurnLightLeft => true;
        public override bool TurnLightRight => true;
        public override float BrakeAirPressurePsi => 0;

        public override double WaterTemp => 0;
        public override bool WaterTempWarning => true;
        public override double WheelFrontLeftPressure => 0;
        public override double WheelFrontLeftTempBrake => 0;
        public override double WheelFrontLeftTempCenter => 0;
        public override double WheelFrontLeftTempLeft => 0;
        public override double WheelFrontLeftTempRight => 0;
        public override double WheelFrontLeftWear => 0;
        public override double WheelFrontRightPressure => 0;
        public override double WheelFrontRightTempBrake => 0;
        public override double WheelFrontRightTempCenter => 0;
        public override double WheelFrontRightTempLeft => 0;
        public override double WheelFrontRightTempRight => 0;
        public override double WheelFrontRightWear => 0;
        public override double WheelRearLeftPressure => 0;
        public override double WheelRearLeftTempBrake => 0;
        public override double WheelRearLeftTempCenter => 0;
        public override double WheelRearLeftTempLeft => 0;
        public override double WheelRearLeftTempRight => 0;
        public override double WheelRearLeftWear => 0;
        public override double WheelRearRightPressure => 0;
        public override double WheelRearRightTempBrake => 0;
        public override double WheelRearRightTempCenter => 0;
        public override double WheelRearRightTempLeft => 0;
        public override double WheelRearRightTempRight => 0;
        public override double WheelRearRightWear => 0;
        /// <summary>
        /// All six flag booleans are true together while iFlagFlags below is none, so the two flag
        /// views disagree.
        /// </summary>
        public override bool WhiteFlag => true;
        public override bool YellowFlag => true;
        public override double LapDeltaToBestLap => 0;
        public override double LapDeltaToSessionBestLap => 0;
        public override double LapDeltaToSessionLastLap => 0;
        public override double LapDeltaToOptimalLap => 0;
        public override double LapDeltaToSessionOptimalLap => 0;
        public override bool DrsIsEquipped => true;
        public override bool DrsActivationsAvailable => true;
        public override bool DrsIsActive => true;
        public override int DrsNumberOfActivationsAvailable => 0;
        public override float FuelCapacityLiters => 0;
        public override float FuelCapacityGallons => 0;
        public override bool ParkingLights => true;
        public override uint RetarderLevel => 0;
        /// <summary>
        /// Single-car, multi-car and combined spotter states are all true at once.
        /// </summary>
        public override bool SpotterCarsLeft => true;
        public override bool SpotterCarLeft => true;
        public override bool SpotterCarsRight => true;
        public override bool SpotterCarRight => true;
        public override bool SpotterCarsLeftAndRight => true;
        public override iFlagFlags iFlagFlags => iFlagFlags.none;
        public override iFlagOverlay iFlagOverlay => iFlagOverlay.none;
        public override int DrsStatus => 0;
        public override SpaceVector LocalAcceleration => null;
        public override Simulator ActiveSimulator => Simulator.none;
        public override double OilLevelLiters => 0;
        public override double FuelUsePerHourKgH => 0;
        public override double VoltageVolts => 0;
        public override double WaterLevelLiters => 0;

        /// <summary>
        /// Empty handler: data carried in sharedBririRoDataEventArgs is dropped and does not reach
        /// any property above.
        /// </summary>
        private void NotificationServer_OnDataChanged(object sender,
            SharedBririRoDataEventArgs sharedBririRoDataEventArgs)
        {
        }
    }
}
