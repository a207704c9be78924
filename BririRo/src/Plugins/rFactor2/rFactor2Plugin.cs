/*
 * Exposes rFactor 2 telemetry to the plugin host by reading each property from the Data value of a
 * shared-memory reader and converting on the way. Tyre and brake temperatures go from Kelvin to
 * Celsius, speed is scaled by 3.6, fuel is scaled by 100 and wear passes through CalcSimTireWear.
 * The reader is created in OnAttach, opened in OnDataAcquisitionStart and disposed and set to null
 * in OnDetach, so properties can only be read between OnAttach and OnDetach. HeadLights, Pit,
 * SpeedLimiter and a derived YellowFlag come from the block, while RedFlag and EngineFailure are
 * always false.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using BririRo.Common;
using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.rFactor2 {
    internal sealed class rFactor2Plugin : DataInputPluginBase {
        #region Private Fields

        /// <summary>
        /// Name of the block opened by the reader; it has to match the name under which the block
        /// is created.
        /// </summary>
        private const string MEMORY_NAME = "$BririRo-rFactor2$";
        private static readonly string[] procs = new string[] { "rFactor2" };
        /// <summary>
        /// Null outside the span from OnAttach to OnDetach; every data property dereferences it.
        /// </summary>
        private SharedMemoryReader<rFactorData> mSharedMemory;

        #endregion Private Fields

        #region Public Properties

        public override double BestLapTime {
            get { return mSharedMemory.Data.BestLapTime; }
        }

        public override bool HeadLights {
            // Any nonzero byte counts as on; Pit and SpeedLimiter are read the same way.
            get { return mSharedMemory.Data.HeadLights != 0; }
        }

        public override bool Pit {
            get { return mSharedMemory.Data.Pit != 0; }
        }

        public override double Brake {
            get { return mSharedMemory.Data.Brake; }
        }

        public override int Cars {
            get { return mSharedMemory.Data.NumCars; }
        }

        public override int CurrentLap {
            get { return mSharedMemory.Data.CurrentLap; }
        }

        public override double CurrentLapTime {
            get { return mSharedMemory.Data.CurrentLapTime; }
        }

        public override double GapFromLeader {
            get { return mSharedMemory.Data.TimeBehindLeader; }
        }

        public override int LapsFromLeader {
            get { return mSharedMemory.Data.LapsBehindLeader; }
        }

        public override double GapFromNext {
            get { return mSharedMemory.Data.TimeBehindNext; }
        }

        public override int LapsFromNext {
            get { return mSharedMemory.Data.LapsBehingNext; }
        }

        public override bool EngineFailure {
            // Constant false, whatever the block holds.
            get { return false; }
        }

        public override double Fuel {
            get { return 100.0 * mSharedMemory.Data.Fuel; }
        }

        public override int Gear {
            get { return mSharedMemory.Data.Gear; }
        }

        public override int Laps {
            get { return mSharedMemory.Data.NumLaps; }
        }

        public override double LastLapTime {
            get { return mSharedMemory.Data.LastLapTime; }
        }

        public override int MaxRPM {
            // A fixed ceiling that does not come from the block; RpmPerc divides by it, so 5000
            // rpm gives 0.5.
            get { return 10000; }
        }

        public override double RpmPerc {
            get { return mSharedMemory.Data.Rpm / MaxRPM; }
        }

        public override double OilTemp {
            get { return mSharedMemory.Data.OilTemp; }
        }

        public override BaseConfigForm PluginConfigForm {
            // Each read builds a new ConfigurationForm for this plugin; on load it shows the
            // stored install folder if that folder still holds the game executable.
            get { return new ConfigurationForm { Plugin = this }; }
        }

        public override bool SupportsConfigurationScreen {
            get { return true; }
        }

        public override int Position {
            get { return mSharedMemory.Data.Position; }
        }

        public override System.Drawing.Image PluginImage {
            get { return null; }
        }

        public override string PluginName {
            get { return "rFactor 2"; }
        }

        public override bool RedFlag {
            // Constant false, whatever the block holds.
            get { return false; }
        }

        public override int RPM {
            get { return (int) mSharedMemory.Data.Rpm; }
        }

        public override bool ShiftLight {
            // Compares raw rpm instead of RpmPerc; 9550 is 95.5% of the 10000 MaxRPM.
            get { return mSharedMemory.Data.Rpm > 9550; }
        }

        public override string[] SimProcessName {
            get {
                return procs;
            }
        }

        public override string SimVersion {
            get { return null; }
        }

        public override double Speed {
            // 3.6 is the factor from m/s to km/h, so 25 stored gives 90.
            get { return 3.6 * mSharedMemory.Data.Speed; }
        }

        public override double SplitTime {
            get { return mSharedMemory.Data.SplitTime; }
        }

        public override double Throttle {
            get { return mSharedMemory.Data.Throttle; }
        }

        public override double Clutch {
            get { return mSharedMemory.Data.Clutch; }
        }

        public override double WaterTemp {
            get { return mSharedMemory.Data.WaterTemp; }
        }

        public override double WheelFrontLeftPressure {
            get { return mSharedMemory.Data.WheelFL.Pressure; }
        }

        public override double WheelFrontLeftTempBrake {
            // Subtracting 273.15 turns Kelvin into Celsius, so 353.15 is reported as 80; every
            // wheel temperature here is converted this way, but pressure is not.
            get { return mSharedMemory.Data.WheelFL.BrakeTemp - 273.15; }
        }

        public override double WheelFrontLeftTempCenter {
            get { return mSharedMemory.Data.WheelFL.TempC - 273.15; }
        }

        public override double WheelFrontLeftTempLeft {
            get { return mSharedMemory.Data.WheelFL.TempL - 273.15; }
        }

        public override double WheelFrontLeftTempRight {
            get { return mSharedMemory.Data.WheelFL.TempR - 273.15; }
        }

        public override double WheelFrontLeftWear {
            // Wear on every wheel goes through CalcSimTireWear.
            get { return CalcSimTireWear(mSharedMemory.Data.WheelFL.Wear); }
        }

        public override double WheelFrontRightPressure {
            get { return mSharedMemory.Data.WheelFR.Pressure; }
        }

        public override double WheelFrontRightTempBrake {
            get { return mSharedMemory.Data.WheelFR.BrakeTemp - 273.15; }
        }

        public override double WheelFrontRightTempCenter {
            get { return mSharedMemory.Data.WheelFR.TempC - 273.15; }
        }

        public override double WheelFrontRightTempLeft {
            get { return mSharedMemory.Data.WheelFR.TempL - 273.15; }
        }

        public override double WheelFrontRightTempRight {
            get { return mSharedMemory.Data.WheelFR.TempR - 273.15; }
        }

        public override double WheelFrontRightWear {
            get { return CalcSimTireWear(mSharedMemory.Data.WheelFR.Wear); }
        }

        public override double WheelRearLeftPressure {
            get { return mSharedMemory.Data.WheelRL.Pressure; }
        }

        public override double WheelRearLeftTempBrake {
            get { return mSharedMemory.Data.WheelRL.BrakeTemp - 273.15; }
        }

        public override double WheelRearLeftTempCenter {
            get { return mSharedMemory.Data.WheelRL.TempC - 273.15; }
        }

        public override double WheelRearLeftTempLeft {
            get { return mSharedMemory.Data.WheelRL.TempL - 273.15; }
        }

        public override double WheelRearLeftTempRight {
            get { return mSharedMemory.Data.WheelRL.TempR - 273.15; }
        }

        public override double WheelRearLeftWear {
            get { return CalcSimTireWear(mSharedMemory.Data.WheelRL.Wear); }
        }

        public override double WheelRearRightPressure {
            get { return mSharedMemory.Data.WheelRR.Pressure; }
        }

        public override double WheelRearRightTempBrake {
            get { return mSharedMemory.Data.WheelRR.BrakeTemp - 273.15; }
        }

        public override double WheelRearRightTempCenter {
            get { return mSharedMemory.Data.WheelRR.TempC - 273.15; }
        }

        public override double WheelRearRightTempLeft {
            get { return mSharedMemory.Data.WheelRR.TempL - 273.15; }
        }

        public override double WheelRearRightTempRight {
            get { return mSharedMemory.Data.WheelRR.TempR - 273.15; }
        }

        public override double WheelRearRightWear {
            get { return CalcSimTireWear(mSharedMemory.Data.WheelRR.Wear); }
        }

        public override bool YellowFlag {
            get {
                // True when any of three conditions holds and the brake is below 0.95: formation
                // lap, FinishStatus equal to 3, or a yellow-flag state numbered at or above
                // FullCourseYellow. The >= compares numeric values, so every state ordered after
                // FullCourseYellow also counts. With Brake at 0.97 the result is false even under
                // full-course yellow.
                return (mSharedMemory.Data.GamePhase == PluginConstants.rF2GamePhase.FormationLap
                        || mSharedMemory.Data.FinishStatus == 3
                        || mSharedMemory.Data.YellowFlagState >= (sbyte) PluginConstants.rF2YellowFlagStates.FullCourseYellow)
                    && mSharedMemory.Data.Brake < 0.95;
            }
        }

        public override bool SpeedLimiter {
            get { return mSharedMemory.Data.SpeedLimiter != 0; }
        }

        #endregion Public Properties

        #region Public Methods

        public override void OnAttach() {
            // The base is called first; AutoRelease is set on the new reader before the block is
            // opened.
            base.OnAttach();
            mSharedMemory = new SharedMemoryReader<rFactorData>(MEMORY_NAME);
            mSharedMemory.AutoRelease = true;
        }

        public override void OnDataAcquisitionStart() {
            // Depends on OnAttach having created the reader; calling this first throws
            // NullReferenceException.
            mSharedMemory.OpenSharedMemory();
        }

        public override void OnDetach() {
            mSharedMemory.Dispose();
            // Once the field is null, every property read throws NullReferenceException until
            // OnAttach runs again.
            mSharedMemory = null;
        }

        public override void OnUnload() {
            // Only defers to the base; the reader is released in OnDetach.
            base.OnUnload();
        }

        #endregion Public Methods

        #region Private Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double CalcSimTireWear(double value) {
            // Both branches overwrite res. Trace: 0.2 becomes 0.2 + 0.1 * 0.8 = 0.28, 0 becomes
            // 0.1 and 0.95 stays 0.95, so an input in [0;1] comes out in [0.1;1].
            double res = value;
            if (value > 0.9) {
                res = value;
            } else {
                res = value + 0.1 * (1.0 - value);
            }
            return res;
        }
        #endregion Private Methods
    }

    /// <summary>
    /// Six floats in sequence, 24 bytes; field order has to match the byte order of each wheel's
    /// data in the block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct WheelData {
        #region Fields

        public float BrakeTemp;
        public float Pressure;
        public float TempL; // Kelvin
        public float TempC;
        public float TempR;

        public float Wear;

        #endregion Fields
    }
}
