/*
 * Exposes RACE 07 telemetry to the host through a SharedMemoryReader bound to the "$Race$" block.
 * Each getter reads one field from the reader's Data. The reader's lifetime follows the host's
 * calls: OnAttach creates it, OnDataAcquisitionStart opens the shared memory, and OnDetach
 * disposes it and sets the field to null. Any getter that touches mSharedMemory before OnAttach or
 * after OnDetach therefore throws a NullReferenceException. Most values pass through unchanged,
 * integer flags become booleans by comparison with 0, speed is scaled by 3.6, and the rev ratio
 * drives the shift light.
 */
using System.Drawing;
using System.IO.MemoryMappedFiles;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.Simulators.Race07
{
    /// <summary>
    /// Reads RACE 07's shared-memory block (SimBinData, as GTR2 and GT Legends write it).
    /// </summary>
    internal sealed class Race07Plugin : DataInputPluginBase
    {
        /// <summary>
        /// Windows treats names of shared memory objects as case-sensitive, so this string has to
        /// match the published name character for character.
        /// </summary>
        private const string MEMORY_NAME = "$Race$";

        #region Variables

        /// <summary>
        /// Being readonly, this keeps the same reference; each read of LocalAcceleration refills it.
        /// </summary>
        private readonly SpaceVector mLocalAccelleration = new SpaceVector();

        /// <summary>
        /// Null until OnAttach and again after OnDetach. Every getter that reads the block
        /// dereferences it without a check.
        /// </summary>
        private SharedMemoryReader<SimBinData> mSharedMemory;

        #endregion Variables
        /// <summary>
        /// Ignores its argument and always returns 0, for any input including negative, infinite or
        /// NaN values. NoInlining keeps the JIT from folding this into its callers, so it stays a
        /// real call with its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double CalcSimBinTireWear(double value)
        {
            return 0d;
        }
        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnAttach()
        {
            // Only builds the reader with the block name. Nothing is opened until
            // OnDataAcquisitionStart runs.
            mSharedMemory = new SharedMemoryReader<SimBinData>(MEMORY_NAME);
            mSharedMemory.AutoRelease = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart()
        {
            // Requires OnAttach to have run first, since mSharedMemory is null until then.
            mSharedMemory.OpenSharedMemory();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDetach()
        {
            // Disposing and then clearing the field means a getter called after detach throws
            // NullReferenceException instead of using the disposed reader. A second OnDetach
            // without a new OnAttach throws here for the same reason.
            mSharedMemory.Dispose();
            mSharedMemory = null;
        }

        /// <summary>
        /// Copies the block's acceleration into the one vector this plugin hands out.
        /// </summary>
        private SpaceVector ReadLocalAcceleration()
        {
            // Data is fetched once, so all three axes come from the same result rather than from
            // three separate fetches.
            SimBinData data = mSharedMemory.Data;
            mLocalAccelleration.X = data.LocalAccelerationX;
            mLocalAccelleration.Y = data.LocalAccelerationY;
            mLocalAccelleration.Z = data.LocalAccelerationZ;
            // The same instance is returned on every call, so anyone holding an earlier result
            // sees it overwritten.
            return mLocalAccelleration;
        }


        #endregion Methods

        #region Properties

        /// <summary>
        /// Always true; nothing here makes it depend on which game process was found.
        /// </summary>
        public override bool AttachProcessToMemory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The settings screen, handed this plugin.
        /// </summary>
        public override Common.BaseConfigForm PluginConfigForm
        {
            // A new Config is built on each read, with Plugin set back to this instance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new Config { Plugin = this }; }
        }
        /// <summary>
        /// Tells the host a settings screen exists; PluginConfigForm supplies it.
        /// </summary>
        public override bool SupportsConfigurationScreen
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool ABS
        {
            // Integer flags from the block become booleans: 0 is false and any other value is
            // true. EngineFailure, HeadLights, Ignition, Pit, SpeedLimiter and TC follow the same
            // rule.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.ABS != 0; }
        }
        public override bool EngineFailure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.EngineFailure != 0; }
        }
        public override bool HeadLights
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.HeadLights != 0; }
        }
        public override bool Ignition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            { return mSharedMemory.Data.Ignition != 0; }
        }

        public override bool Pit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => mSharedMemory.Data.InPits != 0; }
        public override bool SpeedLimiter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.SpeedLimiter != 0; }
        }
        public override bool TC
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.TC != 0; }
        }

        #region Axle

        /// <summary>
        /// Pressures and brake temperatures pass through unchanged from the per-wheel structs
        /// WheelFL, WheelFR, WheelRL and WheelRR.
        /// </summary>
        public override double WheelFrontLeftPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.Pressure; }
        }
        public override double WheelFrontLeftTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.BrakeTemp; }
        }
        public override double WheelFrontRightPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.Pressure; }
        }
        public override double WheelFrontRightTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.BrakeTemp; }
        }
        public override double WheelRearLeftPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.Pressure; }
        }
        public override double WheelRearLeftTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.BrakeTemp; }
        }
        public override double WheelRearRightPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.Pressure; }
        }
        public override double WheelRearRightTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.BrakeTemp; }
        }

        #endregion Axle

        #region Car

        /// <summary>
        /// Lap times pass through as the block stores them, without conversion.
        /// </summary>
        public override double BestLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.BestLapTime; }
        }
        public override int Cars
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.NumCars; }
        }
        /// <summary>
        /// Passed through as the block reports it, with no offset added.
        /// </summary>
        public override int CurrentLap
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.CurrentLap; }
        }
        public override double CurrentLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.CurrentLapTime; }
        }
        /// <summary>
        /// Fuel is returned as stored. This plugin supplies no capacity or percentage getters.
        /// </summary>
        public override double Fuel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Fuel; }
        }
        public override int Gear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Gear; }
        }
        public override int Laps
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.NumLaps; }
        }
        public override double LastLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.LastLapTime; }
        }
        /// <summary>
        /// Returns the shared vector refilled by ReadLocalAcceleration, not a new object.
        /// </summary>
        public override SpaceVector LocalAcceleration
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadLocalAcceleration(); }
        }
        public override int MaxRPM
        {
            // The int cast truncates toward zero: 7999.9 gives 7999.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int) mSharedMemory.Data.MaxRpm; }
        }
        public override double RpmPerc
        {
            // A ratio, not a percentage. A MaxRpm of 0 or less returns 0 instead of dividing. Data
            // is fetched up to three times in this expression.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.MaxRpm > 0 ? mSharedMemory.Data.Rpm / mSharedMemory.Data.MaxRpm : 0; }
        }
        public override double OilTemp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.OilTemp; }
        }

        #endregion Car

        #region Plugin

        public override Image PluginImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }
        /// <summary>
        /// A fixed display name, independent of which process in procs was found.
        /// </summary>
        public override string PluginName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "RACE 07"; }
        }

        #endregion Plugin

        #region Session

        /// <summary>
        /// Three casings of one name are separate entries; a case-sensitive match needs all of
        /// them, so collapse them only if the lookup ignores case. Entries carry no file extension.
        /// </summary>
        private static readonly string[] procs = new string[]
        {
            "Race_Steam",
            "Race07",
            "Race_Weissbierbude",
            "STCC",
            "stcc",
            "Stcc"
        };

        public override int Position
        {
            // Position passes through unchanged.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Position; }
        }

        #endregion Session

        #region ShiftLight

        public override int RPM
        {
            // Truncated like MaxRPM, so a fractional value of 6500.7 is reported as 6500.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int) mSharedMemory.Data.Rpm; }
        }
        public override bool ShiftLight
        {
            // The threshold is strictly above 0.95, so a ratio of exactly 0.95 stays off. When
            // MaxRpm is 0 the ratio is 0, so the light never comes on. Reading RpmPerc fetches
            // Data again.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return RpmPerc > 0.95; }
        }

        #endregion ShiftLight

        public override string[] SimProcessName
        {
            // Returns the static array itself, so any change a caller makes to its entries is seen
            // by every later call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return procs; }
        }

        /// <summary>
        /// Null rather than an empty string; string concatenation treats it as empty, but calling
        /// any member on it throws.
        /// </summary>
        public override string SimVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        #region Space

        public override double Speed
        {
            // 3.6 converts metres per second to kilometres per hour: 50 gives 180.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 3.6 * mSharedMemory.Data.Speed; }
        }

        #endregion Space

        #region Tank

        public override double WaterTemp
        {
            // Passed through unchanged, like OilTemp.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WaterTemp; }
        }

        #endregion Tank

        #region Wheel

        public override double WheelFrontLeftTempCenter
        {
            // Each wheel's TempL, TempC and TempR map to the host's left, center and right
            // temperatures, passed through unchanged.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.TempC; }
        }
        public override double WheelFrontLeftTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.TempL; }
        }
        public override double WheelFrontLeftTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFL.TempR; }
        }
        public override double WheelFrontRightTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.TempC; }
        }
        public override double WheelFrontRightTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.TempL; }
        }
        public override double WheelFrontRightTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelFR.TempR; }
        }
        public override double WheelRearLeftTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.TempC; }
        }
        public override double WheelRearLeftTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.TempL; }
        }
        public override double WheelRearLeftTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRL.TempR; }
        }
        public override double WheelRearRightTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.TempC; }
        }
        public override double WheelRearRightTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.TempL; }
        }
        public override double WheelRearRightTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.WheelRR.TempR; }
        }

        #endregion Wheel
        public override double Throttle
        {
            // Pedal inputs are returned unscaled, in whatever range the block stores them.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Throttle; }
        }
        public override double Brake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSharedMemory.Data.Brake; }
        }

        #endregion Properties
    }
}
