/*
 * Exposes rFactor telemetry to the plugin host by reading a named shared-memory block into an
 * rFactorData struct and answering each overridden property from the reader's current Data value,
 * converting units on the way. OnAttach builds the reader, OnDataAcquisitionStart opens the block
 * and OnDetach disposes it and sets it to null. Every data property therefore needs OnAttach to
 * have run first, and throws NullReferenceException after OnDetach. WheelData and rFactorData use
 * sequential layout, so their field order follows the byte order of the block. Tyre wear goes
 * through CalcSimTireWear before it is reported.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using BririRo.Common;
using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.rFactor {
    internal sealed class rFactorPlugin : DataInputPluginBase {
        #region Private Fields

        /// <summary>
        /// Name of the shared-memory block passed to the reader in OnAttach; it has to match the
        /// name under which the block is created.
        /// </summary>
        private const string MEMORY_NAME = "$BririRo-rFactor$";
        /// <summary>
        /// One static array shared by every instance; SimProcessName returns this same instance, so
        /// changing its contents changes it for all callers.
        /// </summary>
        private static readonly string[] procs = new string[] { "rFactor" };
        /// <summary>
        /// Null until OnAttach and null again after OnDetach; every data property dereferences it.
        /// </summary>
        private SharedMemoryReader<rFactorData> mSharedMemory;

        #endregion Private Fields

        #region Public Properties

        public override bool AttachProcessToMemory {
            get { return true; }
        }

        public override double BestLapTime {
            get { return mSharedMemory.Data.BestLapTime; }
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

        public override double Fuel {
            // Multiplies the stored Fuel value by 100, so a stored 0.25 is reported as 25.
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
            // A fixed ceiling that does not come from the shared block; RpmPerc, and through it
            // ShiftLight, scale against this value.
            get { return 12000; }
        }

        public override double RpmPerc {
            // The float is divided by an int, which gives floating-point division, so 6000 rpm
            // gives 0.5 and anything above 12000 gives more than 1.
            get { return mSharedMemory.Data.Rpm / MaxRPM; }
        }

        public override double OilTemp {
            get { return mSharedMemory.Data.OilTemp; }
        }

        /// <summary>
        /// This and the next six get-only auto-properties have no initializer and are never
        /// assigned, so they always read false.
        /// </summary>
        public override bool HeadLights { get; }

        public override bool Pit { get; }

        public override bool ABS { get; }

        public override bool TC { get; }

        public override bool SpeedLimiter { get; }

        public override bool Ignition { get; }

        public override bool EngineFailure { get; }

        public override BaseConfigForm PluginConfigForm {
            // Each read builds a new form tied to this plugin instance.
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
            get { return "rFactor"; }
        }

        public override string PluginNotes {
            get { return null; }
        }

        public override bool RedFlag {
            // Any nonzero byte counts as a red flag; YellowFlag reads its byte the same way.
            get { return mSharedMemory.Data.RedFlag != 0; }
        }

        public override int RPM {
            // The cast truncates toward zero, so 7999.9 rpm is reported as 7999.
            get { return (int) mSharedMemory.Data.Rpm; }
        }

        public override bool ShiftLight {
            // Above 95% of MaxRPM, i.e. 11400 rpm.
            get { return RpmPerc > 0.95; }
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
            // 3.6 is the factor from m/s to km/h, so 25 m/s is reported as 90.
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
            get { return mSharedMemory.Data.WheelFL.BrakeTemp; }
        }

        public override double WheelFrontLeftTempCenter {
            get { return mSharedMemory.Data.WheelFL.TempC; }
        }

        public override double WheelFrontLeftTempLeft {
            get { return mSharedMemory.Data.WheelFL.TempL; }
        }

        public override double WheelFrontLeftTempRight {
            get { return mSharedMemory.Data.WheelFL.TempR; }
        }

        public override double WheelFrontLeftWear {
            // The front-right, rear-left and rear-right wear values take the same path through
            // CalcSimTireWear; pressure and temperatures pass through unchanged.
            get { return CalcSimTireWear(mSharedMemory.Data.WheelFL.Wear); }
        }

        public override double WheelFrontRightPressure {
            get { return mSharedMemory.Data.WheelFR.Pressure; }
        }

        public override double WheelFrontRightTempBrake {
            get { return mSharedMemory.Data.WheelFR.BrakeTemp; }
        }

        public override double WheelFrontRightTempCenter {
            get { return mSharedMemory.Data.WheelFR.TempC; }
        }

        public override double WheelFrontRightTempLeft {
            get { return mSharedMemory.Data.WheelFR.TempL; }
        }

        public override double WheelFrontRightTempRight {
            get { return mSharedMemory.Data.WheelFR.TempR; }
        }

        public override double WheelFrontRightWear {
            get { return CalcSimTireWear(mSharedMemory.Data.WheelFR.Wear); }
        }

        public override double WheelRearLeftPressure {
            get { return mSharedMemory.Data.WheelRL.Pressure; }
        }

        public override double WheelRearLeftTempBrake {
            get { return mSharedMemory.Data.WheelRL.BrakeTemp; }
        }

        public override double WheelRearLeftTempCenter {
            get { return mSharedMemory.Data.WheelRL.TempC; }
        }

        public override double WheelRearLeftTempLeft {
            get { return mSharedMemory.Data.WheelRL.TempL; }
        }

        public override double WheelRearLeftTempRight {
            get { return mSharedMemory.Data.WheelRL.TempR; }
        }

        public override double WheelRearLeftWear {
            get { return CalcSimTireWear(mSharedMemory.Data.WheelRL.Wear); }
        }

        public override double WheelRearRightPressure {
            get { return mSharedMemory.Data.WheelRR.Pressure; }
        }

        public override double WheelRearRightTempBrake {
            get { return mSharedMemory.Data.WheelRR.BrakeTemp; }
        }

        public override double WheelRearRightTempCenter {
            get { return mSharedMemory.Data.WheelRR.TempC; }
        }

        public override double WheelRearRightTempLeft {
            get { return mSharedMemory.Data.WheelRR.TempL; }
        }

        public override double WheelRearRightTempRight {
            get { return mSharedMemory.Data.WheelRR.TempR; }
        }

        public override double WheelRearRightWear {
            get { return CalcSimTireWear(mSharedMemory.Data.WheelRR.Wear); }
        }

        public override bool YellowFlag {
            get { return mSharedMemory.Data.YellowFlag != 0; }
        }

        #endregion Public Properties

        #region Private Methods

        // Returns the parameter's value if it is greater than 0.9
        // Orherwise, returns value + 0.1 * (1 - value)
        // Takes a value in [0;1] range
        // Corrects the starting values of the wear indicator
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double CalcSimTireWear(double value) {
            double res = 0;
            // Trace: 0.5 becomes 0.5 + 0.1 * 0.5 = 0.55, 0 becomes 0.1 and 0.95 is returned
            // unchanged, so an input in [0;1] comes out in [0.1;1].
            if (value > 0.9) {
                res = value;
            } else {
                res = value + 0.1 * (1.0 - value);
            }
            return res;
        }
        #endregion Private Methods

        #region Public Methods

        public override void OnAttach() {
            // The base is called before the reader is created; AutoRelease is set before
            // OnDataAcquisitionStart opens the block.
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
            // Only defers to the base; the reader is released in OnDetach, not here.
            base.OnUnload();
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Six floats in sequence, 24 bytes, embedded four times in rFactorData in FL, FR, RL, RR
    /// order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct WheelData {
        public float BrakeTemp;
        public float Pressure; // kPa
        public float TempL;
        public float TempC;
        public float TempR;
        public float Wear;
    }

    /// <summary>
    /// Sequential layout means field order and field types fix each offset in the block; inserting,
    /// removing or retyping a field shifts every field after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct rFactorData {
        #region Public Fields

        public float Speed; // m/s
        public float Rpm; // rpm
        public int Gear;
        /// <summary>
        /// A single byte followed by an int: with default packing, three bytes of padding come
        /// before NumCars, and the same happens after OverHeating.
        /// </summary>
        public byte Position;
        public int NumCars;
        public int CurrentLap;
        public int NumLaps;
        public float OilTemp; // C
        public float WaterTemp; // C
        public float Fuel; // %
        public byte OverHeating;
        public float Brake;
        public float Throttle;
        public float Clutch;
        public WheelData WheelFL;
        public WheelData WheelFR;
        public WheelData WheelRL;
        public WheelData WheelRR;
        public float CurrentLapTime;
        public float BestLapTime;
        public float LastLapTime;
        public float SplitTime;
        public float TimeBehindNext;
        public int LapsBehingNext;
        public float TimeBehindLeader;
        public int LapsBehindLeader;
        public byte YellowFlag;
        public byte RedFlag;
        public float MaxRpm;

        #endregion Public Fields
    }
}
