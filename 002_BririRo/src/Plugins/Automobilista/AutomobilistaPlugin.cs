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
        /// Typed to GameStockCarData, so the bytes are read with that struct's layout. A struct
        /// with different field order or sizes would misread the same mapping.
        /// </summary>
        private SharedMemoryReader<GameStockCarData> mSharedMemory; 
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
        }

        /// <summary>
        /// This function will be invoked when data acquisition will start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart()
        {
            
        }

        /// <summary>
        /// This function will be invoked when this plugin will be unloaded from
        /// BririRo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetach()
        {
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
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to brake
        /// information.
        /// </summary>
        public override Double Brake
        {
            // None of the telemetry getters in this class reads mSharedMemory, so their values do
            // not change with the game's state or with whether the mapping exists.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to car count
        /// information.
        /// </summary>
        public override Int32 Cars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to Current Lap
        /// information.
        /// </summary>
        public override Int32 CurrentLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to Current Lap
        /// Time information.
        /// </summary>
        public override Double CurrentLapTime
        {
            // CurrentLapTime, LastLapTime, BestLapTime and SplitTime are Doubles that all read 0.
            // A delta such as LastLapTime minus BestLapTime is therefore 0 − 0 = 0.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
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
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to Laps From
        /// Leader information.
        /// </summary>
        public override Int32 LapsFromLeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// GapFromNext and LapsFromNext follow the same Double and Int32 split as GapFromLeader and
        /// LapsFromLeader above.
        /// </summary>
        public override Double GapFromNext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        public override Int32 LapsFromNext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// The Boolean status getters in this class, EngineFailure, RedFlag, ShiftLight and
        /// YellowFlag, return true on every read, independent of the game.
        /// </summary>
        public override Boolean EngineFailure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public override Double Fuel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        public override Int32 Gear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        public override Int32 Laps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        public override Double LastLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// MaxRPM is 0, so dividing RPM by it as Int32 throws DivideByZeroException, while a Double
        /// division gives NaN for 0 / 0.
        /// </summary>
        public override Int32 MaxRPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// RpmPerc is returned as its own value rather than computed from RPM and MaxRPM, so
        /// reading it never divides by zero.
        /// </summary>
        public override Double RpmPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        public override Double OilTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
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
            get { return true; }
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
            // PluginName and PluginNotes are null, not empty strings. string.IsNullOrEmpty returns
            // true for them, but reading Length or calling any instance method throws
            // NullReferenceException.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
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
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if red flag is being dropped.
        /// </summary>
        public override Boolean RedFlag
        {
            // RedFlag and YellowFlag are separate Booleans, and both read true at once. They do
            // not form one exclusive flag state.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// RPM.
        /// </summary>
        public override Int32 RPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if shift is
        /// needed (also known as shiftlight).
        /// </summary>
        public override Boolean ShiftLight
        {
            // ShiftLight is a plain Boolean and is not derived from RPM and MaxRPM. With MaxRPM at
            // 0, no RPM threshold could be formed anyway.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know the process
        /// name of the simulator.
        /// </summary>
        public override String[] SimProcessName
        {
            // Returns null rather than the procs array or an empty array, so a foreach over the
            // result throws NullReferenceException.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know the simulator
        /// version.
        /// </summary>
        public override String SimVersion
        {
            // SimVersion is also null, so formatting or comparing it as a version needs a null
            // check first.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Speed.
        /// </summary>
        public override double Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Split
        /// Time.
        /// </summary>
        public override double SplitTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Throttle.
        /// </summary>
        public override double Throttle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Clutch.
        /// </summary>
        public override double Clutch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Water
        /// Temperature.
        /// </summary>
        public override double WaterTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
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
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Temperature of the brake.
        /// </summary>
        public override double WheelFrontLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Temperature of the central tire.
        /// </summary>
        public override double WheelFrontLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Temperature of the left tire.
        /// </summary>
        public override double WheelFrontLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Temperature of the right tire.
        /// </summary>
        public override double WheelFrontLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Left Wheel Wear.
        /// </summary>
        public override double WheelFrontLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Pressure.
        /// </summary>
        public override double WheelFrontRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Temperature of the brake.
        /// </summary>
        public override double WheelFrontRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Temperature of the central tire.
        /// </summary>
        public override double WheelFrontRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Temperature of the left tire.
        /// </summary>
        public override double WheelFrontRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Temperature of the right tire.
        /// </summary>
        public override double WheelFrontRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Front
        /// Right Wheel Wear.
        /// </summary>
        public override double WheelFrontRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Pressure.
        /// </summary>
        public override double WheelRearLeftPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Temperature of the brake.
        /// </summary>
        public override double WheelRearLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Temperature of the central tire.
        /// </summary>
        public override double WheelRearLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Temperature of the left tire.
        /// </summary>
        public override double WheelRearLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Temperature of the right tire.
        /// </summary>
        public override double WheelRearLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Left Wheel Wear.
        /// </summary>
        public override double WheelRearLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Pressure.
        /// </summary>
        public override double WheelRearRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Temperature of the brake.
        /// </summary>
        public override double WheelRearRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Temperature of the central tire.
        /// </summary>
        public override double WheelRearRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Temperature of the left tire.
        /// </summary>
        public override double WheelRearRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Temperature of the right tire.
        /// </summary>
        public override double WheelRearRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Rear
        /// Right Wheel Wear.
        /// </summary>
        public override double WheelRearRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if yellow
        /// flag is being dropped.
        /// </summary>
        public override Boolean YellowFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
    }
}
