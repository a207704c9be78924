/*
 * Reads live race data from a named shared memory block and serves it to the dashboard host
 * through the base class's overridable properties. The host calls OnAttach to build the typed
 * reader, OnDataAcquisitionStart to open the block and OnDetach to dispose of it. Every data
 * property reads the reader's Data on each access. Most properties pass a raw field straight
 * through, while fuel, speed, the RPM ratio, the shift light, the flags and tire wear first apply
 * a scale, ratio, threshold or correction.
 */
using System.Drawing;

using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.Simraceway
{
    /// <summary>
    /// Data input plugin for the game, exposing live car and session values through the dashboard's
    /// common property set, read from one shared memory block.
    /// </summary>
    internal sealed class SimracewayPlugin : Common.DataInputPluginBase
    {
        /// <summary>
        /// The constructor does no work and the reader is created only when the host attaches the
        /// plugin, so no data property can be read before OnAttach.
        /// </summary>
        public SimracewayPlugin() { }

        public override void OnAttach()
        {
            // The reader is built here but not opened, because opening waits for
            // OnDataAcquisitionStart. The two calls must therefore come in this order.
            mSharedMemory = new SharedMemoryReader<SimracewayData>(MEMORY_NAME);
            mSharedMemory.AutoRelease = true;
        }

        public override void OnDataAcquisitionStart()
        {
            // Opens the block the game-side writer created under MEMORY_NAME, and until this
            // succeeds the properties have no live data to return.
            mSharedMemory.OpenSharedMemory();
        }

        public override void OnDetach()
        {
            // The field is set to null after disposal, so any data property read after OnDetach
            // throws a NullReferenceException until OnAttach runs again.
            mSharedMemory.Dispose();
            mSharedMemory = null;
        }

        // Returns the parameter's value if it is greater than 0.9, otherwise value + 0.1 * (1 - value),
        // as the rFactor plugin does: it corrects the starting values of the wear indicator.
        private static double CalcSimTireWear(double value)
        {
            // For example, 0.5 gives 0.5 + 0.1 × 0.5 = 0.55, 0 gives 0.1 and 0.95 is returned
            // unchanged. Because 0.9 itself is not above the threshold, it becomes 0.91.
            return value > 0.9 ? value : value + 0.1 * (1.0 - value);
        }

        public override void OnUnload() { }

        /// <summary>
        /// Name of the shared memory block to open. It must match exactly the name under which the
        /// game-side writer creates the block, or there is nothing to read.
        /// </summary>
        const string MEMORY_NAME = "$BririRo-rFactor$";

        /// <summary>
        /// Typed reader over that block. SimracewayData must therefore match the writer's layout
        /// byte for byte.
        /// </summary>
        SharedMemoryReader<SimracewayData> mSharedMemory;

        public override double BestLapTime
        {
            get { return mSharedMemory.Data.BestLapTime; }
        }

        public override double Brake
        {
            get { return mSharedMemory.Data.Brake; }
        }

        public override int Cars
        {
            get { return mSharedMemory.Data.NumCars; }
        }

        public override int CurrentLap
        {
            get { return mSharedMemory.Data.CurrentLap; }
        }

        public override double CurrentLapTime
        {
            get { return mSharedMemory.Data.CurrentLapTime; }
        }

        public override double GapFromLeader
        {
            get { return mSharedMemory.Data.TimeBehindLeader; }
        }

        public override int LapsFromLeader
        {
            get { return mSharedMemory.Data.LapsBehindLeader; }
        }

        public override double GapFromNext
        {
            get { return mSharedMemory.Data.TimeBehindNext; }
        }

        public override int LapsFromNext
        {
            get { return mSharedMemory.Data.LapsBehingNext; }
        }

        public override bool EngineFailure
        {
            // This is a constant false, and no field of the shared block is consulted.
            get { return false; }
        }

        public override double Fuel
        {
            // The raw value is scaled by 100, so a raw 0.45 is reported as 45.
            get { return 100.0 * mSharedMemory.Data.Fuel; }
        }

        public override int Gear
        {
            get { return mSharedMemory.Data.Gear; }
        }

        public override int Laps
        {
            get { return mSharedMemory.Data.NumLaps; }
        }

        public override double LastLapTime
        {
            get { return mSharedMemory.Data.LastLapTime; }
        }

        public override int MaxRPM
        {
            // The cast drops any fractional part of the raw maximum, and RpmPerc divides by this
            // truncated value rather than by the raw one.
            get { return (int) mSharedMemory.Data.MaxRpm; }
        }

        public override double RpmPerc
        {
            // When MaxRPM is zero or negative the guard returns 0, so the division by MaxRPM never
            // runs with a zero divisor.
            get { return MaxRPM > 0 ? mSharedMemory.Data.Rpm / MaxRPM : 0; }
        }

        public override double OilTemp
        {
            get { return mSharedMemory.Data.OilTemp; }
        }

        /// <summary>
        /// Process names that identify the running game.
        /// </summary>
        static readonly string[] procs = { "SimracewayGame" };

        public override Common.BaseConfigForm PluginConfigForm
        {
            // Each read builds a new form instance tied to this plugin, so a caller that reads the
            // property twice gets two separate forms.
            get { return new ConfigurationForm { Plugin = this }; }
        }

        /// <summary>
        /// Tells the host that this plugin offers a settings screen.
        /// </summary>
        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override Image PluginImage
        {
            get { return null; }
        }

        public override string PluginName
        {
            get { return "Simraceway"; }
        }

        public override string PluginNotes
        {
            get { return null; }
        }

        public override int Position
        {
            get { return mSharedMemory.Data.Position; }
        }

        public override bool RedFlag
        {
            // Any nonzero raw value counts as a raised flag, and only 0 reads as false.
            get { return mSharedMemory.Data.RedFlag != 0; }
        }

        public override int RPM
        {
            get { return (int) mSharedMemory.Data.Rpm; }
        }

        public override bool ShiftLight
        {
            // The comparison is strict, so an RpmPerc of 0.96 turns the light on and exactly 0.95
            // does not. When MaxRPM is 0, RpmPerc is 0 and the light stays off.
            get { return RpmPerc > 0.95; }
        }

        public override string[] SimProcessName
        {
            // This returns the shared static array itself, so a caller that writes into it changes
            // the list that every later read sees.
            get { return procs; }
        }

        public override string SimVersion
        {
            get { return null; }
        }

        public override double Speed
        {
            // The raw speed is multiplied by 3.6, so a raw 20 is reported as 72.
            get { return 3.6 * mSharedMemory.Data.Speed; }
        }

        public override double SplitTime
        {
            get { return mSharedMemory.Data.SplitTime; }
        }

        public override double Throttle
        {
            get { return mSharedMemory.Data.Throttle; }
        }

        public override double Clutch
        {
            get { return mSharedMemory.Data.Clutch; }
        }

        public override double WaterTemp
        {
            get { return mSharedMemory.Data.WaterTemp; }
        }

        /// <summary>
        /// All four wheel groups follow one pattern, each reading its own corner struct. Pressures
        /// and temperatures pass through raw, and only wear is adjusted.
        /// </summary>
        public override double WheelFrontLeftPressure
        {
            get { return mSharedMemory.Data.WheelFL.Pressure; }
        }

        public override double WheelFrontLeftTempBrake
        {
            get { return mSharedMemory.Data.WheelFL.BrakeTemp; }
        }

        public override double WheelFrontLeftTempCenter
        {
            get { return mSharedMemory.Data.WheelFL.TempC; }
        }

        public override double WheelFrontLeftTempLeft
        {
            get { return mSharedMemory.Data.WheelFL.TempL; }
        }

        public override double WheelFrontLeftTempRight
        {
            get { return mSharedMemory.Data.WheelFL.TempR; }
        }

        public override double WheelFrontLeftWear
        {
            // Wear goes through CalcSimTireWear, so a raw 0.5 is reported as 0.55 while values
            // above 0.9 pass through unchanged.
            get { return CalcSimTireWear(mSharedMemory.Data.WheelFL.Wear); }
        }

        public override double WheelFrontRightPressure
        {
            get { return mSharedMemory.Data.WheelFR.Pressure; }
        }

        public override double WheelFrontRightTempBrake
        {
            get { return mSharedMemory.Data.WheelFR.BrakeTemp; }
        }

        public override double WheelFrontRightTempCenter
        {
            get { return mSharedMemory.Data.WheelFR.TempC; }
        }

        public override double WheelFrontRightTempLeft
        {
            get { return mSharedMemory.Data.WheelFR.TempL; }
        }

        public override double WheelFrontRightTempRight
        {
            get { return mSharedMemory.Data.WheelFR.TempR; }
        }

        public override double WheelFrontRightWear
        {
            // This uses the same wear correction as the front-left wheel, applied to the
            // front-right corner's raw value.
            get { return CalcSimTireWear(mSharedMemory.Data.WheelFR.Wear); }
        }

        public override double WheelRearLeftPressure
        {
            get { return mSharedMemory.Data.WheelRL.Pressure; }
        }

        public override double WheelRearLeftTempBrake
        {
            get { return mSharedMemory.Data.WheelRL.BrakeTemp; }
        }

        public override double WheelRearLeftTempCenter
        {
            get { return mSharedMemory.Data.WheelRL.TempC; }
        }

        public override double WheelRearLeftTempLeft
        {
            get { return mSharedMemory.Data.WheelRL.TempL; }
        }

        public override double WheelRearLeftTempRight
        {
            get { return mSharedMemory.Data.WheelRL.TempR; }
        }

        public override double WheelRearLeftWear
        {
            // This applies the same wear correction to the rear-left corner, so the reported
            // values never fall below 0.1 for inputs from 0 up.
            get { return CalcSimTireWear(mSharedMemory.Data.WheelRL.Wear); }
        }

        public override double WheelRearRightPressure
        {
            get { return mSharedMemory.Data.WheelRR.Pressure; }
        }

        public override double WheelRearRightTempBrake
        {
            get { return mSharedMemory.Data.WheelRR.BrakeTemp; }
        }

        public override double WheelRearRightTempCenter
        {
            get { return mSharedMemory.Data.WheelRR.TempC; }
        }

        public override double WheelRearRightTempLeft
        {
            get { return mSharedMemory.Data.WheelRR.TempL; }
        }

        public override double WheelRearRightTempRight
        {
            get { return mSharedMemory.Data.WheelRR.TempR; }
        }

        public override double WheelRearRightWear
        {
            // This applies the same correction to the rear-right corner, which keeps all four wear
            // values on one scale.
            get { return CalcSimTireWear(mSharedMemory.Data.WheelRR.Wear); }
        }

        public override bool YellowFlag
        {
            // As with RedFlag, any nonzero raw value reads as true.
            get { return mSharedMemory.Data.YellowFlag != 0; }
        }
    }
}
