/*
 * Reads live telemetry from the iRacing simulator through the iRSDKSharp SDK on a background
 * thread and keeps the latest values in private fields that the plugin base's overrides return.
 * OnAttach starts the thread, which polls every few milliseconds until OnDetach signals the stop
 * event and waits for it to end. On each connected pass it re-reads the session string when its
 * change counter moves, then reads telemetry, then hands the car position and the SDK to the flag
 * evaluator, in that order. The getters only return the fields, with no locking.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using iRSDKSharp;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.IRacingDotNet
{
    internal class iRacingPluginDotNet : DataInputPluginBase
    {
        /// <summary>
        /// Milliseconds passed to WaitOne. The wait is both the poll interval and the stop check: a
        /// timeout returns false and the loop runs again, while a Set from OnDetach ends the wait
        /// at once.
        /// </summary>
        private const int TIMEOUT_BETWEEN_READ = 5;

        /// <summary>
        /// Null until OnAttach and set back to null by OnDetach, so OnAttach can tell whether a
        /// reader is already running.
        /// </summary>
        private Thread? readDataThread;
        /// <summary>
        /// Starts unsignaled. Because OnDetach may Set it when no thread is waiting, OnAttach
        /// resets it before starting a thread; otherwise the new loop would exit on its first wait.
        /// </summary>
        private readonly AutoResetEvent stopReadData;

        /// <summary>
        /// Filled once from the static Instance and used by ReadData for Process and by the iFlag
        /// getters for their state.
        /// </summary>
        private readonly iFlagEvaluator? iFlagEvaluator;

        /// <summary>
        /// Holds the last session-info counter seen in the SDK header. It starts at 0, so a header
        /// counter of 0 on the first connected pass counts as unchanged. ClearData sets -1.
        /// </summary>
        private int lastSessionInfoUpdate = 0;

        /// <summary>
        /// SimProcessName returns this array itself rather than a copy, so a caller that writes
        /// into it changes what every later read sees.
        /// </summary>
        private static readonly string[] procs = { "iRacingSim", "iRacingSim64", "iracingSimDX11", "iRacingSim64DX11" };

        /// <summary>
        /// The SDK connection, owned by the read thread.
        /// </summary>
        private iRacingSDK sdk;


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
        /// <summary>
        /// Comes from the session string rather than telemetry. While it is 0, ShiftLight stays
        /// false whatever the rpm.
        /// </summary>
        private float rpmShiftLight = 0;
        /// <summary>
        /// Red line from the session string. rpmPerc is guarded so that a 0 here gives 0 percent
        /// instead of a division by zero.
        /// </summary>
        private float maxRpm = 0;
        private float rpmPerc = 0;
        /// <summary>
        /// Stored as read, without the ×100 scaling the pedal values get.
        /// </summary>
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
        /// <summary>
        /// Defaults to 0 where fuelPressure uses -1, so a zero oil pressure cannot be told apart
        /// from one not read yet.
        /// </summary>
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

        /// <summary>
        /// These three start at the float default of 0 and are set only by ParseSessionString.
        /// </summary>
        private float rpmShiftLightBlink;
        private float rpmShiftLightFirst;
        private float rpmShiftLightLast;

        /// <summary>
        /// Raw CarLeftRight enum value, decoded by the three spotter getters. The 0 that ClearData
        /// writes makes all three false.
        /// </summary>
        private int carsLeftRights = 0;


        /// <summary>
        /// Creates the event and takes the evaluator but does not start reading; that waits for
        /// OnAttach.
        /// </summary>
        public iRacingPluginDotNet()
        {
            stopReadData = new AutoResetEvent(false);
            iFlagEvaluator = iFlagEvaluator.Instance;
        }

        #region main methods

        /// <summary>
        /// Runs on the read thread until OnDetach: opens the SDK while the simulator is not yet
        /// there, re-reads the session string whenever it changes, then the telemetry and flags.
        /// </summary>
        private void ReadData()
        {
            // A fresh SDK object for each run of the thread, so an attach after a detach starts
            // from an uninitialized connection.
            sdk = new iRacingSDK();
            while (!stopReadData.WaitOne(TIMEOUT_BETWEEN_READ))
            {
                // Startup is retried on every pass until the SDK reports it is initialized, so the
                // plugin can be attached before the simulator runs.
                if (!sdk.IsInitialized)
                    sdk.Startup();
                // While disconnected, the fields are cleared on every pass. This also sets
                // lastSessionInfoUpdate to -1, so the first connected pass always parses the
                // session string.
                if (!sdk.IsConnected())
                {
                    ClearData();
                    continue;
                }
                if (sdk.Header.SessionInfoUpdate != lastSessionInfoUpdate)
                {
                    lastSessionInfoUpdate = sdk.Header.SessionInfoUpdate;
                    ParseSessionString();
                }
                // Telemetry must be read first, because iFlagData passes the speed and isInPitLane
                // fields just stored to UpdateCarPosition.
                ReadTelemetryData();
                iFlagData(sdk);
                // Runs after UpdateCarPosition on the same pass, so the evaluator works with the
                // position from this pass.
                iFlagEvaluator.Process(sdk);
            }
            // After the stop signal, shutting down and clearing leaves the getters returning
            // not-read values until the next attach.
            sdk.Shutdown();
            ClearData();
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

        /// <summary>
        /// Reads the player's car index and the car's rev limits from the session string
        /// ("DriverCarIdx: 5" and so on); a key the string lacks keeps its value.
        /// </summary>
        private void ParseSessionString()
        {
            // A null session string becomes empty, so no key matches and every field keeps its
            // value.
            string session = sdk.GetSessionInfo() ?? string.Empty;
            // The parsed double is truncated to int. A key missing from the string returns the
            // current carId unchanged.
            carId = (int)SessionValue(session, "DriverCarIdx", carId);
            maxRpm = (float)SessionValue(session, "DriverCarRedLine", maxRpm);
            rpmShiftLightFirst = (float)SessionValue(session, "DriverCarSLFirstRPM", rpmShiftLightFirst);
            rpmShiftLight = (float)SessionValue(session, "DriverCarSLShiftRPM", rpmShiftLight);
            rpmShiftLightLast = (float)SessionValue(session, "DriverCarSLLastRPM", rpmShiftLightLast);
            rpmShiftLightBlink = (float)SessionValue(session, "DriverCarSLBlinkRPM", rpmShiftLightBlink);
        }

        private static double SessionValue(string session, string key, double notFound)
        {
            // The key is joined into the pattern unescaped, which works here because none of the
            // keys holds regex metacharacters. The leading \b stops a match inside a longer word
            // such as "XDriverCarIdx". Only the first match is used. For "DriverCarSLShiftRPM:
            // 7200.000" the group captures "7200.000".
            Match match = Regex.Match(session, @"\b" + key + @":\s*(-?[0-9.]+)");
            // InvariantCulture makes "." the decimal separator whatever the machine's locale. A
            // capture the parser rejects, such as "1.2.3" or a lone ".", makes double.Parse throw.
            return match.Success ? double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) : notFound;
        }

        /// <summary>
        /// A telemetry value as a double (bools give 1 or 0); notRead when the simulator does not
        /// publish it.
        /// </summary>
        private double Value(string name, double notRead)
        {
            object value = sdk.GetData(name);
            // A boxed float widens to its exact double value, so 0.1f comes back as about
            // 0.10000000149, not 0.1.
            return value == null ? notRead : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Speed comes in m/s and is kept in km/h; pedals and fuel level come as 0-1 and are kept
        /// in percent.
        /// </summary>
        private void ReadTelemetryData()
        {
            // The cast truncates toward zero: 6999.9 becomes 6999.
            rpm = (int)Value("RPM", 0);
            gear = (int)Value("Gear", 0);
            // For example, 50 m/s × 3.6 = 180 km/h.
            speed = Value("Speed", 0) * 3.6;
            throttle = Value("Throttle", 0) * 100;
            brakes = Value("Brake", 0) * 100;
            clutch = Value("Clutch", 0) * 100;
            fuel = Value("FuelLevel", 0);
            fuelPerc = Value("FuelLevelPct", 0) * 100;
            // Each fallback here matches the field's initial not-read marker, so a value the
            // simulator does not publish reads the same as one not yet seen.
            waterTemp = Value("WaterTemp", -273);
            oilTemp = Value("OilTemp", -273);
            fuelPressure = Value("FuelPress", -1);
            oilPressBar = Value("OilPress", 0);
            voltage = Value("Voltage", -1);
            fuelUsePerHourKgH = Value("FuelUsePerHour", -1);
            waterLevelLiters = Value("WaterLevel", -1);
            oilLevelLiters = Value("OilLevel", -1);
            airTempCelsius = Value("AirTemp", -274.0);
            roadTempCelsius = Value("TrackTempCrew", -274.0);
            // rpm is an int and maxRpm a float, so the division is done in float. For example,
            // 6000 / 8000 × 100 = 75.
            rpmPerc = maxRpm > 0 ? rpm / maxRpm * 100 : 0;
            // Lights at the threshold itself: with a shift point of 7200, an rpm of 7200 sets it.
            shiftLight = rpmShiftLight > 0 && rpm >= rpmShiftLight;
            lapDistancePerc = Value("LapDistPct", 0);
            dcBrakeBias = Value("dcBrakeBias", double.NaN);
            dcAntiRollFront = Value("dcAntiRollFront", double.NaN);
            dcAntiRollRear = Value("dcAntiRollRear", double.NaN);
            lapDeltaToOptimalLap = Value("LapDeltaToOptimalLap", double.NaN);
            lapDeltaToSessionOptimalLap = Value("LapDeltaToSessionOptimalLap", double.NaN);
            lapDeltaToBestLap = Value("LapDeltaToBestLap", double.NaN);
            lapDeltaToSessionBestLap = Value("LapDeltaToSessionBestLap", double.NaN);
            lapDeltaToSessionLastLap = Value("LapDeltaToSessionLastlLap", double.NaN);

            position = (int)Value("PlayerCarPosition", -1);
            bestLapTime = Value("LapBestLapTime", -1);
            lastLapTime = Value("LapLastLapTime", -1);
            laps = (int)Value("SessionLapsTotal", -1);
            drsStatus = (int)Value("DRS_Status", -1);

            wheelFrontLeftWear = Value("LFwearM", -1);
            wheelFrontRightWear = Value("RFwearM", -1);
            wheelRearLeftWear = Value("LRwearM", -1);
            wheelRearRightWear = Value("RRwearM", -1);
            wheelFrontLeftTempLeft = Value("LFtempCL", -1);
            wheelFrontLeftTempCenter = Value("LFtempCM", -1);
            wheelFrontLeftTempRight = Value("LFtempCR", -1);
            wheelFrontRightTempLeft = Value("RFtempCL", -1);
            wheelFrontRightTempCenter = Value("RFtempCM", -1);
            wheelFrontRightTempRight = Value("RFtempCR", -1);
            wheelRearLeftTempLeft = Value("LRtempCL", -1);
            wheelRearLeftTempCenter = Value("LRtempCM", -1);
            wheelRearLeftTempRight = Value("LRtempCR", -1);
            wheelRearRightTempLeft = Value("RRtempCL", -1);
            wheelRearRightTempCenter = Value("RRtempCM", -1);
            wheelRearRightTempRight = Value("RRtempCR", -1);

            // A bit field: 0x80000000 comes back as a negative int, so it is widened unsigned.
            long flags = (uint)(int)Value("SessionFlags", 0);
            blackFlag = (flags & (long)irsdk_Flags.irsdk_black) != 0;
            whiteFlag = (flags & (long)irsdk_Flags.irsdk_white) != 0;
            greenFlag = (flags & (long)irsdk_Flags.irsdk_green) != 0;
            // Yellow is true if either of the two yellow bits is set.
            yellowFlag = (flags & (long)(irsdk_Flags.irsdk_yellow | irsdk_Flags.irsdk_yellowWaving)) != 0;
            blueFlag = (flags & (long)irsdk_Flags.irsdk_blue) != 0;
            redFlag = (flags & (long)irsdk_Flags.irsdk_red) != 0;

            // Warning bits are tested with int masks, with no unsigned widening as SessionFlags
            // gets.
            int warnings = (int)Value("EngineWarnings", 0);
            oilWarning = (warnings & (int)irsdk_EngineWarnings.irsdk_oilPressureWarning) != 0;
            waterTempWarning = (warnings & (int)irsdk_EngineWarnings.irsdk_waterTempWarning) != 0;
            revLimiterWarning = (warnings & (int)irsdk_EngineWarnings.irsdk_revLimiterActive) != 0;
            speedLimiterWarning = (warnings & (int)irsdk_EngineWarnings.irsdk_pitSpeedLimiter) != 0;
            fuelPressureWarning = (warnings & (int)irsdk_EngineWarnings.irsdk_fuelPressureWarning) != 0;
            engineStalledWarning = (warnings & (int)irsdk_EngineWarnings.irsdk_engineStalled) != 0;

            abs = Value("BrakeABSactive", 0) != 0;
            isInPitLane = Value("OnPitRoad", 0) != 0;
            // The raw handbrake value must be above half: 0.5 itself reads as off.
            handBrake = Value("HandbrakeRaw", 0) > 0.5;

            sessionNum = (int)Value("SessionNum", -1);
            sessionTime = Value("SessionTime", -1);
            sessionTimeRemain = Value("SessionTimeRemain", -1);
            // This stores the field for reading. iFlagData reads IsOnTrack again from the SDK
            // instead of using this value.
            isOnTrack = Value("IsOnTrack", 0) != 0;
            lap = (int)Value("Lap", -1);
            currentLapTime = Value("LapCurrentLapTime", -1);
            carsLeftRights = (int)Value("CarLeftRight", 0);
        }

        /// <summary>
        /// Returns early while a reader thread is alive, so repeated attaches never start a second
        /// reader. The thread is a background thread, so it does not keep the process running at
        /// exit.
        /// </summary>
        public override void OnAttach()
        {
            if (readDataThread != null && readDataThread.IsAlive) return;
            stopReadData.Reset();
            readDataThread = new Thread(ReadData) { Name = "iRacing-Read", IsBackground = true };
            readDataThread.Start();
        }

        /// <summary>
        /// Puts the values that drive the devices back to "not read yet", so nothing stays lit
        /// from a session that has ended; the session string is read again on the next connect.
        /// </summary>
        private void ClearData()
        {
            lastSessionInfoUpdate = -1;
            rpm = gear = 0;
            speed = brakes = throttle = clutch = fuel = fuelPerc = 0;
            rpmPerc = 0;
            shiftLight = false;
            // -273 is the same marker the fields start with, so cleared temperatures read as not
            // taken.
            waterTemp = oilTemp = -273;
            blackFlag = whiteFlag = greenFlag = yellowFlag = blueFlag = redFlag = false;
            oilWarning = waterTempWarning = revLimiterWarning = speedLimiterWarning = fuelPressureWarning = engineStalledWarning = false;
            abs = isInPitLane = tc = handBrake = isOnTrack = false;
            carsLeftRights = 0;
        }

        /// <summary>
        /// Set ends the loop's wait. Join then blocks the caller until the thread has shut down the
        /// SDK and cleared the data. If no thread was started, Join is skipped and the event stays
        /// signaled until the next OnAttach resets it.
        /// </summary>
        public override void OnDetach()
        {
            stopReadData.Set();
            readDataThread?.Join();
            readDataThread = null;
        }
        #endregion

        #region life cycle
        public override void OnDataAcquisitionStart() { }

        public override void OnUnload() { }
        #endregion

        #region property

        public override bool SupportsConfigurationScreen { get => false; }

        public override Image? PluginImage { get; }

        public override string PluginName => "iRacing";

        /// <summary>
        /// The key under which the main window preloads this plugin.
        /// </summary>
        public override string PluginCode => "IRacingPlugin";

        public override string PluginNotes { get; }

        public override string[] SimProcessName => procs;

        public override string SimVersion => Constants.Version.AnyVersion;

        public override double AirTempCelsius => airTempCelsius;

        public override double FuelUsePerHourKgH => fuelUsePerHourKgH;

        public override float BrakeAirPressurePsi => brakeAirPressurePsi;

        public override double VoltageVolts => voltage;

        public override double WaterLevelLiters => waterLevelLiters;

        public override double OilLevelLiters => oilLevelLiters;

        public override double RoadTempCelsius => roadTempCelsius;

        /// <summary>
        /// True for one or two cars on the left. The both-sides value is reported only by
        /// SpotterCarsLeftAndRight, not by this getter or by SpotterCarsRight.
        /// </summary>
        public override bool SpotterCarsLeft => carsLeftRights == (int)irsdk_CarLeftRight.irsdk_LRCarLeft || carsLeftRights == (int)irsdk_CarLeftRight.irsdk_LR2CarsLeft;
        public override bool SpotterCarsRight => carsLeftRights == (int)irsdk_CarLeftRight.irsdk_LRCarRight || carsLeftRights == (int)irsdk_CarLeftRight.irsdk_LR2CarsRight;
        public override bool SpotterCarsLeftAndRight => carsLeftRights == (int)irsdk_CarLeftRight.irsdk_LRCarLeftRight;

        public override int RPM => rpm;

        public override int DrsStatus => drsStatus;

        public override bool ShiftLight => shiftLight;
        public override float RpmShiftLight => rpmShiftLight;

        /// <summary>
        /// The float red line is truncated: 8499.9 gives 8499.
        /// </summary>
        public override int MaxRPM => (int)maxRpm;

        public override double RpmPerc => rpmPerc;

        public override double LapDistancePerc => lapDistancePerc;

        public override int Gear => gear;

        public override double Speed => speed;

        public override double WaterTemp => waterTemp;

        public override double OilTemp => oilTemp;

        public override double FuelPressure => fuelPressure;

        public override double OilPressBar => oilPressBar;

        public override double Brake => brakes;

        public override double Throttle => throttle;

        public override double Clutch => clutch;

        public override double Fuel => fuel;

        public override double FuelPerc => fuelPerc;

        /// <summary>
        /// NaN passes straight through, so callers must test for it rather than compare with a
        /// number.
        /// </summary>
        public override double BrakeBias => dcBrakeBias;

        public override double AntiRollBarFront => dcAntiRollFront;

        public override double AntiRollBarRear => dcAntiRollRear;

        public override double LapDeltaToOptimalLap => lapDeltaToOptimalLap;

        public override double LapDeltaToSessionOptimalLap => lapDeltaToSessionOptimalLap;

        public override double LapDeltaToBestLap => lapDeltaToBestLap;

        public override double LapDeltaToSessionBestLap => lapDeltaToSessionBestLap;

        public override double LapDeltaToSessionLastLap => lapDeltaToSessionLastLap;

        public override double WheelFrontLeftWear => wheelFrontLeftWear;

        public override double WheelFrontRightWear => wheelFrontRightWear;

        public override double WheelRearLeftWear => wheelRearLeftWear;

        public override double WheelRearRightWear => wheelRearRightWear;

        public override double WheelFrontLeftTempLeft => wheelFrontLeftTempLeft;

        public override double WheelFrontLeftTempCenter => wheelFrontLeftTempCenter;

        public override double WheelFrontLeftTempRight => wheelFrontLeftTempRight;

        public override double WheelFrontRightTempLeft => wheelFrontRightTempLeft;

        public override double WheelFrontRightTempCenter => wheelFrontRightTempCenter;

        public override double WheelFrontRightTempRight => wheelFrontRightTempRight;

        public override double WheelRearLeftTempLeft => wheelRearLeftTempLeft;

        public override double WheelRearLeftTempCenter => wheelRearLeftTempCenter;

        public override double WheelRearLeftTempRight => wheelRearLeftTempRight;

        public override double WheelRearRightTempLeft => wheelRearRightTempLeft;

        public override double WheelRearRightTempCenter => wheelRearRightTempCenter;

        public override double WheelRearRightTempRight => wheelRearRightTempRight;

        public override bool BlackFlag => blackFlag;
        public override bool WhiteFlag => whiteFlag;
        public override bool RedFlag => redFlag;
        public override bool GreenFlag => greenFlag;
        public override bool YellowFlag => yellowFlag;
        public override bool BlueFlag => blueFlag;

        public override bool OilWarning => oilWarning;
        public override bool WaterTempWarning => waterTempWarning;
        public override bool RevLimiterWarning => revLimiterWarning;
        public override bool SpeedLimiter => speedLimiterWarning;
        public override bool FuelPressureWarning => fuelPressureWarning;
        public override bool EngineStalledWarning => engineStalledWarning;

        public override bool IsInPitLane => isInPitLane;
        public override bool TC => tc;
        public override bool ABS => abs;
        public override bool HandBrake => handBrake;

        public override double SessionTimeLeft => sessionTimeRemain;

        public override int CurrentLap => lap;

        public override int Laps => laps;

        public override double CurrentLapTime => currentLapTime;

        public override float RpmShiftLightBlink => rpmShiftLightBlink;

        public override float RpmShiftLightFirst => rpmShiftLightFirst;

        public override float RpmShiftLightLast => rpmShiftLightLast;

        public override int Position => position;

        public override double BestLapTime => bestLapTime;

        public override double LastLapTime => lastLapTime;

        /// <summary>
        /// Both iFlag getters read the evaluator's current state directly; nothing here copies it.
        /// </summary>
        public override iFlagFlags iFlagFlags => iFlagEvaluator.Flags;
        public override iFlagOverlay iFlagOverlay => iFlagEvaluator.Overlay;

        #endregion
    }
}
