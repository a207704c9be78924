using System;
using System.Drawing;
using System.Threading;
using iRSDKSharp;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.IRacingDotNet
{
    internal class iRacingPluginDotNet : DataInputPluginBase
    {
        private const int TIMEOUT_BETWEEN_READ = 5;

        private Thread? readDataThread;
        private readonly AutoResetEvent stopReadData;

        private readonly iFlagEvaluator? iFlagEvaluator;

        private int lastSessionInfoUpdate = 0;

        private static readonly string[] procs = { "iRacingSim", "iRacingSim64", "iracingSimDX11", "iRacingSim64DX11" };


        /// <summary>
        /// -1 marks "not read yet" for values that are never negative when real: levels, wear,
        /// temperatures and times.
        /// </summary>
        private int carId = -1;
        private float brakeAirPressurePsi = 0;
        private double voltage = -1;
        private double fuelUsePerHourKgH = -1;
        private double waterLevelLiters = -1;
        /// <summary>
        /// -274 °C is below absolute zero, so no real air reading can equal it; it marks a value
        /// not read yet. The same holds for the road temperature below.
        /// </summary>
        private double airTempCelsius = -274.0;
        private double roadTempCelsius = -274.0;
        private double oilLevelLiters = -1;
        private int rpm = 0;
        private bool shiftLight = false;
        private float rpmShiftLight = 0;
        private float maxRpm = 0;
        private float rpmPerc = 0;
        private double lapDistancePerc = 0;
        private int gear = 0;
        private double speed = 0;
        /// <summary>
        /// -273 °C cannot be a real coolant or oil temperature, so it marks a reading not taken
        /// yet.
        /// </summary>
        private double waterTemp = -273;
        private double oilTemp = -273;
        private double fuelPressure = -1;
        private double oilPressBar = 0;
        private double brakes = 0;
        private double throttle = 0;
        private double clutch = 0;
        private double fuel = 0;
        private double fuelPerc = 0;
        /// <summary>
        /// NaN marks "not read yet" for setup controls and lap deltas. Deltas can be negative, and
        /// zero is a valid value, so neither -1 nor 0 could serve here.
        /// </summary>
        private double dcBrakeBias = double.NaN;
        private double dcAntiRollFront = double.NaN;
        private double dcAntiRollRear = double.NaN;
        private double lapDeltaToOptimalLap = double.NaN;
        private double lapDeltaToSessionOptimalLap = double.NaN;
        private double lapDeltaToBestLap = double.NaN;
        private double lapDeltaToSessionBestLap = double.NaN;
        private double lapDeltaToSessionLastLap = double.NaN;

        // Track Info
        private int position = -1;
        private double bestLapTime = -1;
        private double lastLapTime = -1;
        private int laps = -1;

        private int drsStatus = -1;

        private double wheelFrontLeftWear = -1;
        private double wheelFrontRightWear = -1;
        private double wheelRearLeftWear = -1;
        private double wheelRearRightWear = -1;

        private double wheelFrontLeftTempLeft = -1;
        private double wheelFrontLeftTempCenter = -1;
        private double wheelFrontLeftTempRight = -1;

        private double wheelFrontRightTempLeft = -1;
        private double wheelFrontRightTempCenter = -1;
        private double wheelFrontRightTempRight = -1;

        private double wheelRearLeftTempLeft = -1;
        private double wheelRearLeftTempCenter = -1;
        private double wheelRearLeftTempRight = -1;

        private double wheelRearRightTempLeft = -1;
        private double wheelRearRightTempCenter = -1;
        private double wheelRearRightTempRight = -1;


        /// <summary>
        /// Flag and warning fields start false, so nothing is flagged until data has been read.
        /// </summary>
        private bool blackFlag = false;
        private bool whiteFlag = false;
        private bool greenFlag = false;
        private bool yellowFlag = false;
        private bool blueFlag = false;
        private bool redFlag = false;

        // Warnings
        private bool oilWarning = false;
        private bool waterTempWarning = false;
        private bool revLimiterWarning = false;
        private bool speedLimiterWarning = false;
        private bool fuelPressureWarning = false;
        private bool engineStalledWarning = false;

        private bool abs = false;
        private bool isInPitLane = false;
        private bool tc = false;
        private bool handBrake = false;

        private int sessionNum = -1;
        private double sessionTime = -1;
        private double sessionTimeRemain = -1;
        private bool isOnTrack = false;
        private int lap = -1;
        private double currentLapTime = -1;

        private float rpmShiftLightBlink;
        private float rpmShiftLightFirst;
        private float rpmShiftLightLast;

        private int carsLeftRights = 0;


        #region main methods

        private void ReadData()
        {
        }

        /// <summary>
        /// Passes the car position to the flag evaluator only while the player is on track. Off
        /// track, the evaluator keeps its last state.
        /// </summary>
        private void iFlagData(iRacingSDK? sdk)
        {
            // With no SDK connection there is nothing to read, so the evaluator is left untouched.
            if (sdk == null) return;
            // This local hides the isOnTrack field. The cast throws unless GetData returns a boxed
            // bool, including when it returns null.
            bool isOnTrack = (bool)sdk.GetData("IsOnTrack");

            if (isOnTrack)
            {
                // The name resolves to the type's static Instance, not to the field of the same
                // name. The call reads the speed and isInPitLane fields as they stand, so the
                // telemetry read has to store them first.
                iFlagEvaluator.Instance.UpdateCarPosition(speed, isInPitLane);
            }
        }

        private void ParseSessionString()
        {
        }

        private void ReadTelemetryData()
        {
        }

        public override void OnAttach()
        {
        }

        private void ClearData()
        {

        }

        public override void OnDetach()
        {
        }
        #endregion

        #region life cycle
        public override void OnDataAcquisitionStart() { }

        public override void OnUnload() { }
        #endregion

        #region property

        public override bool SupportsConfigurationScreen { get => true; }

        public override Image? PluginImage { get; }

        public override string PluginName { get; }

        public override string PluginNotes { get; }

        public override string[] SimProcessName { get; }

        public override string SimVersion { get; }

        public override double AirTempCelsius { get; }

        public override double FuelUsePerHourKgH { get; }

        public override float BrakeAirPressurePsi { get; }

        public override double VoltageVolts { get; }

        public override double WaterLevelLiters { get; }

        public override double OilLevelLiters { get; }

        public override double RoadTempCelsius { get; }

        public override bool SpotterCarLeft { get => true; }
        public override bool SpotterCarsLeft { get => true; }
        public override bool SpotterCarRight { get => true; }
        public override bool SpotterCarsRight { get => true; }
        public override bool SpotterCarsLeftAndRight { get => true; }

        public override int RPM { get; }

        public override int DrsStatus { get; }

        public override bool ShiftLight { get => true; }
        public override float RpmShiftLight { get; }

        public override int MaxRPM { get; }

        public override double RpmPerc { get; }

        public override double LapDistancePerc { get; }

        public override int Gear { get; }

        public override double Speed { get; }

        public override double WaterTemp { get; }

        public override double OilTemp { get; }

        public override double FuelPressure { get; }

        public override double OilPressBar { get; }

        public override double Brake { get; }

        public override double Throttle { get; }

        public override double Clutch { get; }

        public override double Fuel { get; }

        public override double FuelPerc { get; }

        public override double BrakeBias { get; }

        public override double AntiRollBarFront { get; }

        public override double AntiRollBarRear { get; }

        public override double LapDeltaToOptimalLap { get; }

        public override double LapDeltaToSessionOptimalLap { get; }

        public override double LapDeltaToBestLap { get; }

        public override double LapDeltaToSessionBestLap { get; }

        public override double LapDeltaToSessionLastLap { get; }

        public override double WheelFrontLeftWear { get; }

        public override double WheelFrontRightWear { get; }

        public override double WheelRearLeftWear { get; }

        public override double WheelRearRightWear { get; }

        public override double WheelFrontLeftTempLeft { get; }

        public override double WheelFrontLeftTempCenter { get; }

        public override double WheelFrontLeftTempRight { get; }

        public override double WheelFrontRightTempLeft { get; }

        public override double WheelFrontRightTempCenter { get; }

        public override double WheelFrontRightTempRight { get; }

        public override double WheelRearLeftTempLeft { get; }

        public override double WheelRearLeftTempCenter { get; }

        public override double WheelRearLeftTempRight { get; }

        public override double WheelRearRightTempLeft { get; }

        public override double WheelRearRightTempCenter { get; }

        public override double WheelRearRightTempRight { get; }

        public override bool BlackFlag { get => true; }
        public override bool WhiteFlag { get => true; }
        public override bool RedFlag { get => true; }
        public override bool GreenFlag { get => true; }
        public override bool YellowFlag { get => true; }
        public override bool BlueFlag { get => true; }

        public override bool OilWarning { get => true; }
        public override bool WaterTempWarning { get => true; }
        public override bool RevLimiterWarning { get => true; }
        public override bool SpeedLimiter { get => true; }
        public override bool FuelPressureWarning { get => true; }
        public override bool EngineStalledWarning { get => true; }

        public override bool IsInPitLane { get => true; }
        public override bool TC { get => true; }
        public override bool ABS { get => true; }
        public override bool HandBrake { get => true; }

        public override double SessionTimeLeft { get; }

        public override int CurrentLap { get; }

        public override int Laps { get; }

        public override double CurrentLapTime { get; }

        public override float RpmShiftLightBlink { get; }

        public override float RpmShiftLightFirst { get; }

        public override float RpmShiftLightLast { get; }

        public override int Position { get; }

        public override double BestLapTime { get; }

        public override double LastLapTime { get; }

        /// <summary>
        /// Both overlay properties are null when no evaluator exists. Callers must handle that.
        /// </summary>
        public override iFlagFlags? iFlagFlags => iFlagEvaluator?.Flags;
        public override iFlagOverlay? iFlagOverlay => iFlagEvaluator?.Overlay;

        #endregion
    }
}
