using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

using BririRo.Common;
using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.Automobilista
{
    /// <summary>
    /// This is the root class of the plugin. It extends from DataInputPluginBase.
    /// </summary>
    internal sealed class AutomobilistaPlugin : DataInputPluginBase
    {
        /// <summary>
        /// Name of the shared-memory mapping this plugin opens. Windows matches mapping names
        /// exactly, including case and the dollar signs, so it has to equal the name the game
        /// creates.
        /// </summary>
        private const string MEMORY_NAME = "$BririRo-rFactor$";
        /// <summary>
        /// Typed to rFactor's rFactorData: the writer fills the same block, so the bytes are read
        /// with that struct's layout. A struct with different field order or sizes would misread
        /// the same mapping.
        /// </summary>
        private SharedMemoryReader<rFactor.rFactorData> mSharedMemory;
        /// <summary>
        /// Static readonly fixes only the array reference. Its single element can still be
        /// reassigned by any code that holds procs.
        /// </summary>
        private static readonly string[] procs = new string[] { "AMS" };


        /// <summary>
        /// This function will be invoked when this plugin is loaded in BririRo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttach()
        {
            mSharedMemory = new SharedMemoryReader<rFactor.rFactorData>(MEMORY_NAME);
            mSharedMemory.AutoRelease = true;
        }

        /// <summary>
        /// This function will be invoked when data acquisition will start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart()
        {
            mSharedMemory.OpenSharedMemory();
        }

        /// <summary>
        /// This function will be invoked when this plugin will be unloaded from
        /// BririRo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetach()
        {
            mSharedMemory.Dispose();
            mSharedMemory = null;
        }

        // Returns the parameter's value if it is greater than 0.9, otherwise value + 0.1 * (1 - value),
        // as the rFactor plugin does: it corrects the starting values of the wear indicator.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double CalcSimTireWear(double value)
        {
            return value > 0.9 ? value : value + 0.1 * (1.0 - value);
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to best
        /// lap time.
        /// </summary>
        public override Double BestLapTime
        {
            // NoInlining keeps the JIT from inlining this getter, so it stays a separate method
            // with its own frame in stack traces and profilers. Every accessor in this class
            // carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.BestLapTime; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to brake
        /// information.
        /// </summary>
        public override Double Brake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Brake; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to car count
        /// information.
        /// </summary>
        public override Int32 Cars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.NumCars; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to Current Lap
        /// information.
        /// </summary>
        public override Int32 CurrentLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.CurrentLap; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to Current Lap
        /// Time information.
        /// </summary>
        public override Double CurrentLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.CurrentLapTime; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to gap from
        /// leader information.
        /// </summary>
        public override Double GapFromLeader
        {
            // The gap to the leader is split across two members: a Double here and an Int32 lap
            // count in LapsFromLeader.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.TimeBehindLeader; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to Laps From
        /// Leader information.
        /// </summary>
        public override Int32 LapsFromLeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.LapsBehindLeader; }
        }

        /// <summary>
        /// GapFromNext and LapsFromNext follow the same Double and Int32 split as GapFromLeader and
        /// LapsFromLeader above.
        /// </summary>
        public override Double GapFromNext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.TimeBehindNext; }
        }

        public override Int32 LapsFromNext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.LapsBehingNext; }
        }

        public override Boolean EngineFailure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        public override Double Fuel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 100.0 * mSharedMemory.Data.Fuel; }
        }

        public override Int32 Gear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Gear; }
        }

        public override Int32 Laps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.NumLaps; }
        }

        public override Double LastLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.LastLapTime; }
        }

        public override Int32 MaxRPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int) mSharedMemory.Data.MaxRpm; }
        }

        public override Double RpmPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return MaxRPM > 0 ? mSharedMemory.Data.Rpm / MaxRPM : 0; }
        }

        public override Double OilTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.OilTemp; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the
        /// custom plugin configuration screen.
        /// </summary>
        public override BaseConfigForm PluginConfigForm
        {
            // Callers get null here, so the form has to be checked for null before it is shown or
            // disposed.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if this plugin
        /// exposes a configuration screen.
        /// </summary>
        public override Boolean SupportsConfigurationScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// plugin image that identifies it.
        /// </summary>
        public override Image PluginImage
        {
            // A null image; any code drawing it has to handle the missing value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// name of the plugin to be identified.
        /// </summary>
        public override String PluginName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "Automobilista"; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// description/notes of the plugin to be identified.
        /// </summary>
        public override String PluginNotes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the current position.
        /// </summary>
        public override Int32 Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Position; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if red flag is being dropped.
        /// </summary>
        public override Boolean RedFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.RedFlag != 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// RPM.
        /// </summary>
        public override Int32 RPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int) mSharedMemory.Data.Rpm; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if shift is
        /// needed (also known as shiftlight).
        /// </summary>
        public override Boolean ShiftLight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return RpmPerc > 0.95; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know the process
        /// name of the simulator.
        /// </summary>
        public override String[] SimProcessName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return procs; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know the simulator
        /// version.
        /// </summary>
        public override String SimVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Speed.
        /// </summary>
        public override double Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 3.6 * mSharedMemory.Data.Speed; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Split
        /// Time.
        /// </summary>
        public override double SplitTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.SplitTime; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Throttle.
        /// </summary>
        public override double Throttle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Throttle; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Clutch.
        /// </summary>
        public override double Clutch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Clutch; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Water
        /// Temperature.
        /// </summary>
        public override double WaterTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WaterTemp; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Pressure.
        /// </summary>
        public override double WheelFrontLeftPressure
        {
            // The 24 wheel getters, 4 wheels × 6 readings, follow one naming pattern. Each name is
            // Wheel, then FrontLeft, FrontRight, RearLeft or RearRight, then Pressure, TempBrake,
            // TempCenter, TempLeft, TempRight or Wear. New wheel members should follow it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.Pressure; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Temperature of the brake.
        /// </summary>
        public override double WheelFrontLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.BrakeTemp; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Temperature of the central tire.
        /// </summary>
        public override double WheelFrontLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.TempC; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Temperature of the left tire.
        /// </summary>
        public override double WheelFrontLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.TempL; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Temperature of the right tire.
        /// </summary>
        public override double WheelFrontLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.TempR; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Wear.
        /// </summary>
        public override double WheelFrontLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CalcSimTireWear(mSharedMemory.Data.WheelFL.Wear); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Pressure.
        /// </summary>
        public override double WheelFrontRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.Pressure; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Temperature of the brake.
        /// </summary>
        public override double WheelFrontRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.BrakeTemp; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Temperature of the central tire.
        /// </summary>
        public override double WheelFrontRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.TempC; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Temperature of the left tire.
        /// </summary>
        public override double WheelFrontRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.TempL; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Temperature of the right tire.
        /// </summary>
        public override double WheelFrontRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.TempR; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Wear.
        /// </summary>
        public override double WheelFrontRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CalcSimTireWear(mSharedMemory.Data.WheelFR.Wear); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Pressure.
        /// </summary>
        public override double WheelRearLeftPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.Pressure; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Temperature of the brake.
        /// </summary>
        public override double WheelRearLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.BrakeTemp; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Temperature of the central tire.
        /// </summary>
        public override double WheelRearLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.TempC; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Temperature of the left tire.
        /// </summary>
        public override double WheelRearLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.TempL; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Temperature of the right tire.
        /// </summary>
        public override double WheelRearLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.TempR; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Wear.
        /// </summary>
        public override double WheelRearLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CalcSimTireWear(mSharedMemory.Data.WheelRL.Wear); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Pressure.
        /// </summary>
        public override double WheelRearRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.Pressure; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Temperature of the brake.
        /// </summary>
        public override double WheelRearRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.BrakeTemp; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Temperature of the central tire.
        /// </summary>
        public override double WheelRearRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.TempC; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Temperature of the left tire.
        /// </summary>
        public override double WheelRearRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.TempL; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Temperature of the right tire.
        /// </summary>
        public override double WheelRearRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.TempR; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Wear.
        /// </summary>
        public override double WheelRearRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CalcSimTireWear(mSharedMemory.Data.WheelRR.Wear); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if yellow
        /// flag is being dropped.
        /// </summary>
        public override Boolean YellowFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.YellowFlag != 0; }
        }
    }
}
