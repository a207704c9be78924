/*
 * Connects to a SimHub hub over TCP on a background thread, subscribes to a fixed list of
 * telemetry properties and keeps each received value in a private field. The DataInputPluginBase
 * getters return those fields, some after a unit change or after combining several fields.
 * OnDataAcquisitionStart, also reached through UpdateConnectionStatus while Active, starts
 * ConnectionLoop. ConnectionLoop connects, subscribes, passes each received line to ParseMessage
 * until it is stopped or the link drops, and then retries. Stopping is cooperative: OnDetach and
 * OnUnload clear mRunning, the loop sees this within its receive timeout or sleep step, and the
 * cached values return to zero.
 */
using BririRo.Common;
using System;
using System.Drawing;
using System.Threading;
using SimHub;

namespace BririRo.Plugins.SimHub
{
    /// <summary>
    /// Getters never touch the network. Each one returns the last value ParseMessage stored, or
    /// zero/false before any message arrives and after ResetValues.
    /// </summary>
    internal sealed class SimHubPlugin : DataInputPluginBase
    {
        #region Constants
        /// <summary>
        /// The defaults of Settings.Host/Port: loopback, so the hub runs on the same machine.
        /// </summary>
        internal const string Host = "127.0.0.1";
        internal const int Port = 18082;
        /// <summary>
        /// Used only after a failed connect, as one uninterrupted sleep. After an established link
        /// drops, the loop waits the same total time in one-second steps instead. A stop during
        /// this sleep is noticed up to 3 s later, which still fits inside the 4 s join in OnDetach.
        /// </summary>
        private const int ReconnectDelayMs = 3000;

        /// <summary>
        /// Each entry is passed to the client as both the property and its alias. ParseMessage
        /// compares the first word of a received line against these paths with the dcp.gd.,
        /// acc.graphics. or DataCorePlugin.GameRawData. prefix left off. A new entry therefore also
        /// needs a matching branch there, or its values are never stored.
        /// </summary>
        private static readonly string[] Subscriptions =
        {
            // SpeedKmh = Speed
            "dcp.gd.SpeedKmh",
            // Rpms = RPM
            "dcp.gd.Rpms",
            // Gear = Gear
            "dcp.gd.Gear",
            // MaxRpm = MaxRPM
            "dcp.gd.MaxRpm",
            // Throttle = Throttle
            "dcp.gd.Throttle",
            // Brake = Brake
            "dcp.gd.Brake",
            // Clutch = Clutch
            "dcp.gd.Clutch",
            // Handbrake = HandBrake
            "dcp.gd.Handbrake",
            // Fuel = Fuel
            "dcp.gd.Fuel",
            // FuelPercent = FuelPerc
            "dcp.gd.FuelPercent",
            // MaxFuel = FuelCapacityLiters
            "dcp.gd.MaxFuel",
            // OilTemperature = OilTemp
            "dcp.gd.OilTemperature",
            // WaterTemperature = WaterTemp
            "dcp.gd.WaterTemperature",
            // AirTemperature = AirTempCelsius
            "dcp.gd.AirTemperature",
            // RoadTemperature = RoadTempCelsius
            "dcp.gd.RoadTemperature",
            // OilPressure = OilPressBar
            "dcp.gd.OilPressure",
            // TurboBar = TurboPressure
            "dcp.gd.TurboBar",
            // BrakeBias = BrakeBias
            "dcp.gd.BrakeBias",
            // TruckValues.CurrentValues.MotorValues.BrakeValues.AirPressure = BrakeAirPressurePsi
            "DataCorePlugin.GameRawData.TruckValues.CurrentValues.MotorValues.BrakeValues.AirPressure",
            // BestLapTime = BestLapTime
            "dcp.gd.BestLapTime",
            // LastLapTime = LastLapTime
            "dcp.gd.LastLapTime",
            // CurrentLapTime = CurrentLapTime
            "dcp.gd.CurrentLapTime",
            // CurrentLap = CurrentLap
            "dcp.gd.CurrentLap",
            // TotalLaps = Laps
            "dcp.gd.TotalLaps",
            // SessionTimeLeft = SessionTimeLeft
            "dcp.gd.SessionTimeLeft",
            // TrackPositionPercent = LapDistancePerc
            "dcp.gd.TrackPositionPercent",
            // Position = Position
            "dcp.gd.Position",
            // OpponentsCount = Cars
            "dcp.gd.OpponentsCount",
            // Flag_White = WhiteFlag
            "dcp.gd.Flag_White",
            // Flag_Black = BlackFlag
            "dcp.gd.Flag_Black",
            // Flag_Blue = BlueFlag
            "dcp.gd.Flag_Blue",
            // Flag_Green = GreenFlag
            "dcp.gd.Flag_Green",
            // Flag_Yellow = YellowFlag
            "dcp.gd.Flag_Yellow",
            // ABSActive = ABS
            "dcp.gd.ABSActive",
            // TCActive = TC
            "dcp.gd.TCActive",
            // IsInPit / IsInPitLane = Pit / IsInPitLane
            "dcp.gd.IsInPit",
            "dcp.gd.IsInPitLane",
            // PitLimiterOn = SpeedLimiter
            "dcp.gd.PitLimiterOn",
            // EngineIgnitionOn = Ignition
            "dcp.gd.EngineIgnitionOn",
            // TurnIndicatorLeft / TurnIndicatorRight = TurnLightLeft / TurnLightRight
            "dcp.gd.TurnIndicatorLeft",
            "dcp.gd.TurnIndicatorRight",
            // directionLightsLeft / directionLightsRight = TurnLightLeft / TurnLightRight
            "acc.graphics.directionLightsLeft",
            "acc.graphics.directionLightsRight",
            // DRSAvailable / DRSEnabled = DrsActivationsAvailable / DrsIsActive
            "dcp.gd.DRSAvailable",
            "dcp.gd.DRSEnabled",
            // SpotterCarLeft / SpotterCarRight = SpotterCarsLeft / SpotterCarsRight
            "dcp.gd.SpotterCarLeft",
            "dcp.gd.SpotterCarRight",
            // LightsStage = LightsStage (1–9, 0 = off)
            // LightsStage >= 1 = HeadLights, LightsStage == 9 = LightsFullBeam
            "acc.graphics.LightsStage",
            // WiperLV = WipersSpeed (0-5)
            "acc.graphics.WiperLV",
            // ERSPercent = KersCharge
            "dcp.gd.ERSPercent",
            // TyrePressure per wheel = WheelPressure
            "dcp.gd.TyrePressureFrontLeft",
            "dcp.gd.TyrePressureFrontRight",
            "dcp.gd.TyrePressureRearLeft",
            "dcp.gd.TyrePressureRearRight",
            // TyreTemperature per wheel = WheelTemperature
            "dcp.gd.TyreTemperatureFrontLeftInner",
            "dcp.gd.TyreTemperatureFrontLeftMiddle",
            "dcp.gd.TyreTemperatureFrontLeftOuter",
            "dcp.gd.TyreTemperatureFrontRightInner",
            "dcp.gd.TyreTemperatureFrontRightMiddle",
            "dcp.gd.TyreTemperatureFrontRightOuter",
            "dcp.gd.TyreTemperatureRearLeftInner",
            "dcp.gd.TyreTemperatureRearLeftMiddle",
            "dcp.gd.TyreTemperatureRearLeftOuter",
            "dcp.gd.TyreTemperatureRearRightInner",
            "dcp.gd.TyreTemperatureRearRightMiddle",
            "dcp.gd.TyreTemperatureRearRightOuter",
            // BrakeTemperature per wheel = BrakeTemp
            "dcp.gd.BrakeTemperatureFrontLeft",
            "dcp.gd.BrakeTemperatureFrontRight",
            "dcp.gd.BrakeTemperatureRearLeft",
            "dcp.gd.BrakeTemperatureRearRight",
            // TyreWear per wheel = WheelWear
            "dcp.gd.TyreWearFrontLeft",
            "dcp.gd.TyreWearFrontRight",
            "dcp.gd.TyreWearRearLeft",
            "dcp.gd.TyreWearRearRight",
        };

        /// <summary>
        /// Handed out by SimProcessName, so every call returns this same one-element array.
        /// </summary>
        private static readonly string[] procs = { "$SimHub-NoAutoDetect$" };
        #endregion

        #region Fields
        /// <summary>
        /// Null until the first start, and replaced only once the previous thread is no longer
        /// alive.
        /// </summary>
        private Thread mListenThread = null;
        /// <summary>
        /// Written on the caller's thread (start, detach, unload) and read by ConnectionLoop on
        /// each pass. Marking it volatile makes a cleared flag visible to the loop without locking.
        /// </summary>
        private volatile bool mRunning = false;
        private readonly object mLock = new object();
        /// <summary>
        /// True from a successful connect until the link drops or is closed.
        /// </summary>
        private volatile bool mConnected = false;
        // Raw SimHub property values
        private double mSpeed = 0, mRpm = 0, mThrottle = 0, mBrake = 0, mClutch = 0, mHandbrake = 0;
        /// <summary>
        /// Gear as decoded by ParseGear: -1 for reverse, 0 for neutral or unparseable text,
        /// positive for forward gears.
        /// </summary>
        private int mGear = 0;
        private double mMaxRpm = 0;
        private double mFuel = 0, mFuelPerc = 0, mMaxFuel = 0;
        private double mOilTempC = 0, mWaterTempC = 0, mAirTempC = 0, mRoadTempC = 0, mOilPressure = 0, mTurboBar = 0, mBrakeBias = 0, mBrakesAirPressure = 0;
        /// <summary>
        /// mLapDistancePerc holds the hub's 0–100 value, and LapDistancePerc divides by 100 on
        /// read, so 42.5 becomes 0.425.
        /// </summary>
        private double mBestLapTime = 0, mLastLapTime = 0, mCurrentLapTime = 0, mSessionTimeLeft = 0, mLapDistancePerc = 0;
        /// <summary>
        /// These counters are the received doubles cast to int, which truncates toward zero: 12.9
        /// is stored as 12.
        /// </summary>
        private int mCurrentLap = 0, mTotalLaps = 0, mPosition = 0, mOpponentsCount = 0;
        /// <summary>
        /// These booleans become true only when the trimmed value text is exactly 1. The text 0,
        /// 1.0 or any other number gives false.
        /// </summary>
        private bool mFlagWhite = false, mFlagBlack = false, mFlagBlue = false, mFlagGreen = false, mFlagYellow = false;
        private bool mAbs = false, mTc = false, mPit = false, mIsInPitLane = false, mPitLimiter = false, mIgnition = false;
        private bool mTurnLeft = false, mTurnRight = false;
        /// <summary>
        /// Turn indicators from the acc.graphics source are kept apart from mTurnLeft/mTurnRight.
        /// The turn-light getters OR the two sources together, so either one can switch a light on.
        /// </summary>
        private bool mTurnLeftAcc = false, mTurnRightAcc = false;
        private bool mDrsAvailable = false, mDrsEnabled = false, mSpotterLeft = false, mSpotterRight = false;
        /// <summary>
        /// Lights stage and wiper level are truncated to int on parse. The light getters then test
        /// them against 1 and 9, and the wiper getters against 0.
        /// </summary>
        private int mLightsStage = 0, mWiperLevel = 0;
        private double mErsPercent = 0;
        private double mTyrePressFL = 0, mTyrePressFR = 0, mTyrePressRL = 0, mTyrePressRR = 0;
        /// <summary>
        /// For every wheel, the hub's Inner, Middle and Outer readings are stored as Left, Center
        /// and Right in that order.
        /// </summary>
        private double mTyreTempFLLeft = 0, mTyreTempFLCenter = 0, mTyreTempFLRight = 0;
        private double mTyreTempFRLeft = 0, mTyreTempFRCenter = 0, mTyreTempFRRight = 0;
        private double mTyreTempRLLeft = 0, mTyreTempRLCenter = 0, mTyreTempRLRight = 0;
        private double mTyreTempRRLeft = 0, mTyreTempRRCenter = 0, mTyreTempRRRight = 0;
        private double mBrakeTempFL = 0, mBrakeTempFR = 0, mBrakeTempRL = 0, mBrakeTempRR = 0;
        private double mTyreWearFL = 0, mTyreWearFR = 0, mTyreWearRL = 0, mTyreWearRR = 0;
        #endregion

        #region Lifecycle
        public override void OnAttach()
        {
            // Nothing to do here — connection starts in OnDataAcquisitionStart
        }

        /// <summary>
        /// Runs on mListenThread for as long as the plugin stays active. Each outer pass connects,
        /// subscribes, pumps messages until the link drops or mRunning clears, then disconnects and
        /// waits before the next attempt. One client object is reused across reconnects and
        /// disposed only when the outer loop ends.
        /// </summary>
        private void ConnectionLoop()
        {
            var client = new SimHubClient();

            while (mRunning)
            {
                // --- Connect ---
                if (!client.Connect(Settings.Host, Settings.Port))
                {
                    // Connect failed, so the loop waits before trying again. mRunning is
                    // re-checked at the top of the loop, so a stop made during the wait ends the
                    // thread without another connect.
                    System.Threading.Thread.Sleep(ReconnectDelayMs);
                    continue;
                }

                // Subscribe to all properties we care about
                foreach (string prop in Subscriptions)
                    client.Subscribe(prop, prop);
                // Set only after every subscription has been sent, so UpdateConnectionStatus
                // reports true only once the link is fully set up.
                mConnected = client.IsConnected;

                // --- Receive loop ---
                while (mRunning && client.IsConnected)
                {
                    // Block for up to 2 s, then re-check mRunning so the
                    // thread stays responsive to a stop request
                    string line = client.ReceiveMessage(2000);
                    // Null means nothing arrived within the timeout. Looping back re-checks both
                    // mRunning and IsConnected before waiting again.
                    if (line == null) continue;
                    // Parsing happens on this thread, so every cached field is written here while
                    // getters read it from other threads.
                    ParseMessage(line);
                }

                // Cleared before Disconnect, so a status check made during teardown already sees
                // false.
                mConnected = false;
                client.Disconnect();

                // Sleep ~3 s before reconnecting to avoid hammering a
                // closed port.  Use three 1-s sleeps so a stop is honoured
                // quickly rather than after the full delay.
                for (int i = 0; i < 3 && mRunning; i++)
                    System.Threading.Thread.Sleep(1000);
            }

            // Reached only after mRunning has been cleared, whether the link was up or not.
            client.Dispose();
            // Zeroes every cached value, so getters stop returning the last telemetry once the
            // thread ends.
            ResetValues();
        }

        /// <summary>
        /// Calling this while the thread is alive does nothing, which lets UpdateConnectionStatus
        /// call it on every poll without starting a second thread.
        /// </summary>
        public override void OnDataAcquisitionStart()
        {
            if (mListenThread != null && mListenThread.IsAlive) return;
            // Set before Start, so the new thread's first loop check already sees true.
            mRunning = true;
            // Named thread makes it appear clearly in any debugger / crash report
            mListenThread = new Thread(ConnectionLoop)
            {
                Name         = "SimHub-TCPListen",
                IsBackground = true,
            };
            // As a background thread, it does not keep the process running if the plugin is never
            // detached.
            mListenThread.Start();
        }

        /// <summary>
        /// Join waits at most 4 s for the thread to notice the cleared flag. A 2 s receive timeout
        /// or a 1 s sleep step ends well within that, and the 3 s failed-connect sleep just fits.
        /// </summary>
        public override void OnDetach()
        {
            // mListenThread lives on a background thread — so we must
            // clear the flag and then join.
            mRunning = false;
            // Give the thread up to 4 s to finish its current Receive() timeout
            // and clean up.  If it misses, we continue anyway (fire-and-forget).
            if (mListenThread != null && mListenThread.IsAlive)
                mListenThread.Join(4000);
            // Runs even if the join timed out, so getters return zeros at once. The thread also
            // resets the values itself when it finishes.
            ResetValues();
        }

        /// <summary>
        /// Only clears the flag and returns at once. The loop ends on its next check and resets the
        /// values itself.
        /// </summary>
        public override void OnUnload()
        {
            // Stop the thread without waiting.
            mRunning = false;
        }

        /// <summary>
        /// Brings the connection in line with Active: starts the listen thread when the plugin
        /// is active, stops it when not. True while connected to the hub; false when the link is
        /// lost, until a reconnect succeeds.
        /// </summary>
        public bool UpdateConnectionStatus()
        {
            // Meant to be polled. While Active stays true, the start call returns early because
            // the thread is alive. When Active turns false with a live thread, OnDetach blocks the
            // caller for up to 4 s.
            if (Active)
                OnDataAcquisitionStart();
            else if (mListenThread != null && mListenThread.IsAlive)
                OnDetach();
            // Reflects the receive thread's state, so right after a start this is still false
            // until Connect and the subscriptions finish.
            return mConnected;
        }
        #endregion

        #region Packet parsing
        /// <summary>
        /// Expects a line of the form "name value". The name is the first space-delimited word, and
        /// everything after that first space is the value text. The names are distinct, so a line
        /// updates at most one field. Value text that fails to parse leaves the field unchanged,
        /// except for Gear.
        /// </summary>
        private void ParseMessage(string line)
        {
            // The count of 2 splits at the first space only: "Gear 3" gives Gear and 3, and "X a
            // b" gives X and "a b".
            string[] parts = line.Split(new[] { ' ' }, 2);
            // A line with no space, such as a bare name or an empty line, carries no value and is
            // ignored.
            if (parts.Length != 2) return;

            string name    = parts[0];
            string content = parts[1];

            if (name == "SpeedKmh"          && TryParseDouble(content, out double v1))  mSpeed     = v1;
            if (name == "Rpms"              && TryParseDouble(content, out double v2))  mRpm       = v2;
            // Gear skips the numeric check because its value can be R or N. ParseGear turns any
            // other unparseable text into 0, so an odd value sets neutral rather than keeping the
            // last gear.
            if (name == "Gear")                                                          mGear      = ParseGear(content);
            if (name == "Throttle"          && TryParseDouble(content, out double v3))  mThrottle  = v3;
            if (name == "Brake"             && TryParseDouble(content, out double v4))  mBrake     = v4;
            if (name == "Handbrake"         && TryParseDouble(content, out double v5))  mHandbrake = v5;
            if (name == "FuelPercent"       && TryParseDouble(content, out double v6))  mFuelPerc  = v6;
            if (name == "OilTemperature"    && TryParseDouble(content, out double v7))  mOilTempC  = v7;
            if (name == "WaterTemperature"  && TryParseDouble(content, out double v8))  mWaterTempC = v8;
            if (name == "CurrentLapTime"    && TryParseDouble(content, out double v9))  mCurrentLapTime = v9;

            if (name == "MaxRpm"            && TryParseDouble(content, out double v17)) mMaxRpm    = v17;
            if (name == "Clutch"            && TryParseDouble(content, out double v19)) mClutch    = v19;
            if (name == "Fuel"              && TryParseDouble(content, out double v21)) mFuel      = v21;
            if (name == "MaxFuel"           && TryParseDouble(content, out double v22)) mMaxFuel   = v22;
            if (name == "AirTemperature"    && TryParseDouble(content, out double v38)) mAirTempC  = v38;
            if (name == "RoadTemperature"   && TryParseDouble(content, out double v39)) mRoadTempC = v39;
            if (name == "OilPressure"       && TryParseDouble(content, out double v40)) mOilPressure = v40;
            if (name == "TurboBar"          && TryParseDouble(content, out double v41)) mTurboBar = v41;
            if (name == "BrakeBias"         && TryParseDouble(content, out double v42)) mBrakeBias = v42;
            // Matches the truck brake air pressure path with its DataCorePlugin.GameRawData.
            // prefix left off.
            if (name == "TruckValues.CurrentValues.MotorValues.BrakeValues.AirPressure" && TryParseDouble(content, out double v43)) mBrakesAirPressure = v43;

            if (name == "BestLapTime"       && TryParseDouble(content, out double v36)) mBestLapTime   = v36;
            if (name == "LastLapTime"       && TryParseDouble(content, out double v28)) mLastLapTime   = v28;
            // Laps, totals, position and opponent count arrive as numbers and are truncated to
            // int, so 4.0 becomes 4.
            if (name == "CurrentLap"        && TryParseDouble(content, out double v24)) mCurrentLap    = (int)v24;
            if (name == "TotalLaps"         && TryParseDouble(content, out double v45)) mTotalLaps     = (int)v45;
            if (name == "SessionTimeLeft"   && TryParseDouble(content, out double v46)) mSessionTimeLeft = v46;
            if (name == "TrackPositionPercent" && TryParseDouble(content, out double v47)) mLapDistancePerc = v47;
            if (name == "Position"          && TryParseDouble(content, out double v48)) mPosition      = (int)v48;
            if (name == "OpponentsCount"    && TryParseDouble(content, out double v49)) mOpponentsCount = (int)v49;
            // TryParseDouble only admits numeric text here; the stored boolean comes from
            // ParseBoolInt. So 1 sets the flag, 0 clears it, and non-numeric text leaves it
            // unchanged.
            if (name == "Flag_White"        && TryParseDouble(content, out double v50)) mFlagWhite   = ParseBoolInt(content);
            if (name == "Flag_Black"        && TryParseDouble(content, out double v51)) mFlagBlack   = ParseBoolInt(content);
            if (name == "Flag_Blue"         && TryParseDouble(content, out double v52)) mFlagBlue    = ParseBoolInt(content);
            if (name == "Flag_Green"        && TryParseDouble(content, out double v53)) mFlagGreen   = ParseBoolInt(content);
            if (name == "Flag_Yellow"       && TryParseDouble(content, out double v54)) mFlagYellow  = ParseBoolInt(content);
            if (name == "ABSActive"         && TryParseDouble(content, out double v55)) mAbs         = ParseBoolInt(content);
            if (name == "TCActive"          && TryParseDouble(content, out double v56)) mTc          = ParseBoolInt(content);
            if (name == "IsInPit"           && TryParseDouble(content, out double v57)) mPit         = ParseBoolInt(content);
            if (name == "IsInPitLane"       && TryParseDouble(content, out double v58)) mIsInPitLane = ParseBoolInt(content);
            if (name == "PitLimiterOn"      && TryParseDouble(content, out double v59)) mPitLimiter  = ParseBoolInt(content);
            if (name == "EngineIgnitionOn"  && TryParseDouble(content, out double v60)) mIgnition    = ParseBoolInt(content);
            if (name == "TurnIndicatorLeft"  && TryParseDouble(content, out double v61)) mTurnLeft   = ParseBoolInt(content);
            if (name == "TurnIndicatorRight" && TryParseDouble(content, out double v62)) mTurnRight  = ParseBoolInt(content);
            // This second indicator source is stored separately and merged only in the turn-light
            // getters.
            if (name == "directionLightsLeft"  && TryParseDouble(content, out double v61a)) mTurnLeftAcc  = ParseBoolInt(content);
            if (name == "directionLightsRight" && TryParseDouble(content, out double v62a)) mTurnRightAcc = ParseBoolInt(content);
            if (name == "DRSAvailable"      && TryParseDouble(content, out double v63)) mDrsAvailable  = ParseBoolInt(content);
            if (name == "DRSEnabled"        && TryParseDouble(content, out double v64)) mDrsEnabled    = ParseBoolInt(content);
            if (name == "SpotterCarLeft"    && TryParseDouble(content, out double v65)) mSpotterLeft   = ParseBoolInt(content);
            if (name == "SpotterCarRight"   && TryParseDouble(content, out double v66)) mSpotterRight  = ParseBoolInt(content);
            // LightsStage feeds HeadLights (1 or higher) and LightsFullBeam (exactly 9) on read.
            if (name == "LightsStage"       && TryParseDouble(content, out double v66a)) mLightsStage  = (int)v66a;
            if (name == "WiperLV"           && TryParseDouble(content, out double v66b)) mWiperLevel   = (int)v66b;
            if (name == "ERSPercent"        && TryParseDouble(content, out double v67)) mErsPercent     = v67;

            // Tyre pressures are stored as received, with no unit conversion in the parser or the
            // getters.
            if (name == "TyrePressureFrontLeft"  && TryParseDouble(content, out double v76)) mTyrePressFL      = v76;
            if (name == "TyrePressureFrontRight" && TryParseDouble(content, out double v79)) mTyrePressFR      = v79;
            if (name == "TyrePressureRearLeft"   && TryParseDouble(content, out double v82)) mTyrePressRL      = v82;
            if (name == "TyrePressureRearRight"  && TryParseDouble(content, out double v85)) mTyrePressRR      = v85;

            // Inner, Middle and Outer map to the Left, Center and Right fields for each wheel.
            if (name == "TyreTemperatureFrontLeftInner"  && TryParseDouble(content, out double v91))  mTyreTempFLLeft   = v91;
            if (name == "TyreTemperatureFrontLeftMiddle" && TryParseDouble(content, out double v94))  mTyreTempFLCenter = v94;
            if (name == "TyreTemperatureFrontLeftOuter"  && TryParseDouble(content, out double v97))  mTyreTempFLRight  = v97;
            if (name == "TyreTemperatureFrontRightInner" && TryParseDouble(content, out double v107)) mTyreTempFRLeft   = v107;
            if (name == "TyreTemperatureFrontRightMiddle"&& TryParseDouble(content, out double v110)) mTyreTempFRCenter = v110;
            if (name == "TyreTemperatureFrontRightOuter" && TryParseDouble(content, out double v113)) mTyreTempFRRight  = v113;
            if (name == "TyreTemperatureRearLeftInner"   && TryParseDouble(content, out double v153)) mTyreTempRLLeft   = v153;
            if (name == "TyreTemperatureRearLeftMiddle"  && TryParseDouble(content, out double v156)) mTyreTempRLCenter = v156;
            if (name == "TyreTemperatureRearLeftOuter"   && TryParseDouble(content, out double v159)) mTyreTempRLRight  = v159;
            if (name == "TyreTemperatureRearRightInner"  && TryParseDouble(content, out double v169)) mTyreTempRRLeft   = v169;
            if (name == "TyreTemperatureRearRightMiddle" && TryParseDouble(content, out double v172)) mTyreTempRRCenter = v172;
            if (name == "TyreTemperatureRearRightOuter"  && TryParseDouble(content, out double v175)) mTyreTempRRRight  = v175;

            // Brake temperatures pass through unchanged into their per-wheel fields.
            if (name == "BrakeTemperatureFrontLeft"  && TryParseDouble(content, out double v185)) mBrakeTempFL = v185;
            if (name == "BrakeTemperatureFrontRight" && TryParseDouble(content, out double v189)) mBrakeTempFR = v189;
            if (name == "BrakeTemperatureRearLeft"   && TryParseDouble(content, out double v193)) mBrakeTempRL = v193;
            if (name == "BrakeTemperatureRearRight"  && TryParseDouble(content, out double v197)) mBrakeTempRR = v197;

            // Wear values pass through unchanged; any scaling is whatever the hub sends.
            if (name == "TyreWearFrontLeft"  && TryParseDouble(content, out double v203)) mTyreWearFL = v203;
            if (name == "TyreWearFrontRight" && TryParseDouble(content, out double v208)) mTyreWearFR = v208;
            if (name == "TyreWearRearLeft"   && TryParseDouble(content, out double v213)) mTyreWearRL = v213;
            if (name == "TyreWearRearRight"  && TryParseDouble(content, out double v218)) mTyreWearRR = v218;
        }

        // Helper: parse a raw-string property into a double (invariant culture)
        // e.g. "137.19" → 137.19
        private static bool TryParseDouble(string s, out double result) =>
            double.TryParse(s.Trim(),
                System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture,
                out result);

        private static bool TryParseInt(string s, out int result) =>
            int.TryParse(s.Trim(), out result);

        // Helper: parse a bool (0/1) from an integer string
        private static bool ParseBoolInt(string s) => s.Trim() == "1";

        // Helper: parse gear string (R/N/1-N) to int
        private static int ParseGear(string gear)
        {
            // Trimming lets padded text such as " N " still match the letter cases.
            var g = gear.Trim();
            // Examples: "R" gives -1, "N" gives 0, "4" gives 4, and "P" or empty text gives 0.
            return g == "R" ? -1 : g == "N" ? 0 : int.TryParse(g, out int n) ? n : 0;
        }

        // Helper: parse TimeSpan string (d:hh\:mm\:ss) to seconds
        private static double ParseTimeSpanSeconds(string s)
        {
            if (TimeSpan.TryParse(s.Trim(), out var ts))
                return ts.TotalSeconds;
            return 0;
        }
        #endregion

        #region Helpers
        private static double CtoK(double celsius) => celsius + 273.15;

        /// <summary>
        /// Called at the end of ConnectionLoop and in OnDetach. Any new cached field must be added
        /// here too, or it keeps its last value after a stop.
        /// </summary>
        private void ResetValues()
        {
            mSpeed = mRpm = mThrottle = mBrake = mClutch = mHandbrake = mFuel = mFuelPerc = mMaxFuel = 0;
            // mGear is reset separately because it is an int and the chain above contains only
            // doubles.
            mGear = 0; mMaxRpm = 0;
            mOilTempC = mWaterTempC = mAirTempC = mRoadTempC = mOilPressure = mTurboBar = mBrakeBias = mBrakesAirPressure = 0;
            mBestLapTime = mLastLapTime = mCurrentLapTime = mSessionTimeLeft = mLapDistancePerc = 0;
            mCurrentLap = mTotalLaps = mPosition = mOpponentsCount = 0;
            mFlagWhite = mFlagBlack = mFlagBlue = mFlagGreen = mFlagYellow = false;
            mAbs = mTc = mPit = mIsInPitLane = mPitLimiter = mIgnition = false;
            mTurnLeft = mTurnRight = false;
            mTurnLeftAcc = mTurnRightAcc = false;
            mDrsAvailable = mDrsEnabled = mSpotterLeft = mSpotterRight = false;
            mLightsStage = mWiperLevel = 0;
            mErsPercent = 0;
            mTyrePressFL = mTyrePressFR = mTyrePressRL = mTyrePressRR = 0;
            mTyreTempFLLeft = mTyreTempFLCenter = mTyreTempFLRight = 0;
            mTyreTempFRLeft = mTyreTempFRCenter = mTyreTempFRRight = 0;
            mTyreTempRLLeft = mTyreTempRLCenter = mTyreTempRLRight = 0;
            mTyreTempRRLeft = mTyreTempRRCenter = mTyreTempRRRight = 0;
            mBrakeTempFL = mBrakeTempFR = mBrakeTempRL = mBrakeTempRR = 0;
            mTyreWearFL = mTyreWearFR = mTyreWearRL = mTyreWearRR = 0;
        }
        #endregion

        #region PluginInfo
        /// <summary>
        /// No configuration form exists, which matches SupportsConfigurationScreen returning false.
        /// </summary>
        public override BaseConfigForm PluginConfigForm => null;
        public override bool SupportsConfigurationScreen => false;
        /// <summary>
        /// A blank placeholder: the hub's logo is not part of the program.
        /// </summary>
        public override Image PluginImage => new Bitmap(64, 64);
        public override string PluginName => "SimHub";
        /// <summary>
        /// The key under which the main window preloads this plugin.
        /// </summary>
        public override string PluginCode => "SimHubPlugin";
        /// <summary>
        /// Where the hub is and whether the window starts this plugin on its own.
        /// </summary>
        public SimHubSettings Settings => SimHubInformation.Instance.Settings.SimHubSettings;
        public override string PluginNotes => "SimHub data input via TCP.";
        public override string[] SimProcessName => procs;
        /// <summary>
        /// Not tied to any particular game version.
        /// </summary>
        public override string SimVersion => Constants.Version.AnyVersion;
        #endregion
        #region DataGetters

        // ===================== DataInputPluginBase overrides =====================
        // All members read from mXxx fields populated by the background receive thread.

        public override double Speed => mSpeed;

        /// <summary>
        /// Truncates toward zero, so 6543.9 rpm reads as 6543.
        /// </summary>
        public override int RPM => (int)mRpm;

        public override int Gear => mGear;

        /// <summary>
        /// Truncated the same way as RPM, so the two compare consistently as whole numbers.
        /// </summary>
        public override int MaxRPM => (int)mMaxRpm;

        /// <summary>
        /// Percentage of the maximum: 6500 rpm of an 8000 maximum gives 81.25.
        /// </summary>
        public override double RpmPerc
        {
            get
            {
                // Until MaxRpm arrives, or while it is zero or negative, the result is 0 instead
                // of a division by zero.
                if (mMaxRpm <= 0) return 0;
                return mRpm / mMaxRpm * 100.0;
            }
        }

        public override double Throttle => mThrottle;

        public override double Brake => mBrake;

        public override double Clutch => mClutch;

        /// <summary>
        /// The handbrake value is continuous. Only values above 0.5 count as pulled, so 0.5 itself
        /// reads false.
        /// </summary>
        public override bool HandBrake => mHandbrake > 0.5;

        public override double Fuel => mFuel;

        public override double FuelPerc => mFuelPerc;

        /// <summary>
        /// Narrowed to float as the base property requires.
        /// </summary>
        public override float FuelCapacityLiters => (float)mMaxFuel;

        public override double OilTemp => mOilTempC;

        public override double WaterTemp => mWaterTempC;

        public override double AirTempCelsius => mAirTempC;

        public override double RoadTempCelsius => mRoadTempC;

        public override double OilPressBar => mOilPressure;

        public override double TurboPressure => mTurboBar;

        public override double BrakeBias => mBrakeBias;

        /// <summary>
        /// The raw truck brake air pressure is narrowed to float and passed through without unit
        /// conversion.
        /// </summary>
        public override float BrakeAirPressurePsi => (float)mBrakesAirPressure;

        public override double BestLapTime => mBestLapTime;

        public override double LastLapTime => mLastLapTime;

        /// <summary>Current lap time in seconds (0 if unavailable).</summary>
        public override double CurrentLapTime => mCurrentLapTime;

        public override int CurrentLap => mCurrentLap;

        /// <summary>
        /// Fed by the hub's TotalLaps value.
        /// </summary>
        public override int Laps => mTotalLaps;

        public override double SessionTimeLeft => mSessionTimeLeft;

        /// <summary>Position on current lap, 0.0–1.0.</summary>
        public override double LapDistancePerc => mLapDistancePerc / 100.0;

        public override int Position => mPosition;

        /// <summary>
        /// Fed by the hub's OpponentsCount value with no adjustment.
        /// </summary>
        public override int Cars => mOpponentsCount;

        public override bool WhiteFlag => mFlagWhite;
        public override bool BlackFlag => mFlagBlack;
        public override bool BlueFlag  => mFlagBlue;
        public override bool GreenFlag => mFlagGreen;
        public override bool YellowFlag => mFlagYellow;
        /// <summary>ABS is active.</summary>
        public override bool ABS => mAbs;
        /// <summary>Traction control is active.</summary>
        public override bool TC => mTc;
        /// <summary>Car is in pits.</summary>
        public override bool Pit => mPit;
        /// <summary>Car is in pit lane.</summary>
        public override bool IsInPitLane => mIsInPitLane;
        /// <summary>Pit speed limiter is active.</summary>
        public override bool SpeedLimiter => mPitLimiter;
        /// <summary>Car is running (ignition is on).</summary>
        public override bool Ignition => mIgnition;

        /// <summary>
        /// Any stage of 1 or higher means the lights are on; 0 means off.
        /// </summary>
        public override bool HeadLights => mLightsStage >= 1;
        /// <summary>
        /// Only the top stage, 9, counts as full beam.
        /// </summary>
        public override bool LightsFullBeam => mLightsStage == 9;
        /// <summary>
        /// Any wiper level above 0 counts as wipers on, and WipersSpeed exposes the level itself.
        /// </summary>
        public override bool Wipers => mWiperLevel > 0;
        public override int WipersSpeed => mWiperLevel;
        /// <summary>
        /// The dcp.gd indicator or the acc.graphics indicator can each turn this on.
        /// </summary>
        public override bool TurnLightLeft => mTurnLeft || mTurnLeftAcc;
        public override bool TurnLightRight => mTurnRight || mTurnRightAcc;
        /// <summary>
        /// True when any one of the four indicator flags is set, from either source and either
        /// side.
        /// </summary>
        public override bool TurnLightAny => mTurnLeft || mTurnRight || mTurnLeftAcc || mTurnRightAcc;

        /// <summary>DRS is currently available / can be activated.</summary>
        public override bool DrsActivationsAvailable => mDrsAvailable;

        /// <summary>DRS is currently active (deployed).</summary>
        public override bool DrsIsActive => mDrsEnabled;

        /// <summary>A car is detected to the left (spotter).</summary>
        public override bool SpotterCarsLeft => mSpotterLeft;

        /// <summary>A car is detected to the right (spotter).</summary>
        public override bool SpotterCarsRight => mSpotterRight;

        /// <summary>A car is detected on either side (spotter).</summary>
        public override bool SpotterCarsLeftAndRight => mSpotterLeft || mSpotterRight;

        /// <summary>KERS charge as percentage (0–100).</summary>
        public override double KersCharge => mErsPercent;

        // ===================== Tyre pressures (psi) =====================

        public override double WheelFrontLeftPressure => mTyrePressFL;

        public override double WheelFrontRightPressure => mTyrePressFR;

        public override double WheelRearLeftPressure => mTyrePressRL;

        public override double WheelRearRightPressure => mTyrePressRR;

        // ===================== Tyre temperatures (°C) =====================

        public override double WheelFrontLeftTempLeft => mTyreTempFLLeft;

        /// <summary>
        /// Center carries the hub's Middle reading for this wheel.
        /// </summary>
        public override double WheelFrontLeftTempCenter => mTyreTempFLCenter;

        /// <summary>
        /// Right carries the hub's Outer reading for this wheel.
        /// </summary>
        public override double WheelFrontLeftTempRight => mTyreTempFLRight;

        public override double WheelFrontRightTempLeft => mTyreTempFRLeft;

        public override double WheelFrontRightTempCenter => mTyreTempFRCenter;

        public override double WheelFrontRightTempRight => mTyreTempFRRight;

        public override double WheelRearLeftTempLeft => mTyreTempRLLeft;

        public override double WheelRearLeftTempCenter => mTyreTempRLCenter;

        public override double WheelRearLeftTempRight => mTyreTempRLRight;

        public override double WheelRearRightTempLeft => mTyreTempRRLeft;

        public override double WheelRearRightTempCenter => mTyreTempRRCenter;

        public override double WheelRearRightTempRight => mTyreTempRRRight;

        // ===================== Brake temperatures (°C) =====================

        public override double WheelFrontLeftTempBrake => mBrakeTempFL;

        /// <summary>
        /// Brake temperatures are read straight from the fields ParseMessage filled.
        /// </summary>
        public override double WheelFrontRightTempBrake => mBrakeTempFR;

        public override double WheelRearLeftTempBrake => mBrakeTempRL;

        public override double WheelRearRightTempBrake => mBrakeTempRR;

        // ===================== Tyre wear (%) =====================

        public override double WheelFrontLeftWear => mTyreWearFL;

        /// <summary>
        /// Returns zero after ResetValues until the hub sends a new wear value.
        /// </summary>
        public override double WheelFrontRightWear => mTyreWearFR;

        public override double WheelRearLeftWear => mTyreWearRL;

        public override double WheelRearRightWear => mTyreWearRR;
        #endregion
    }
}
