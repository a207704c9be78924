/*
 * Maps the game's shared-memory telemetry onto the base plugin's properties, reading one named
 * block through a SharedMemoryReader<SimBinData>. The host's calls must come in order. OnAttach
 * builds the reader for "$gtlegends$", and OnDataAcquisitionStart opens the mapping. The telemetry
 * getters then read mSharedMemory.Data each time they are called, and OnDetach disposes the reader
 * and clears the field. Most getters pass a field straight through. A few derive their value:
 * integer flags become booleans, speed is scaled by 3.6, an RPM ratio is computed from Rpm and
 * MaxRpm, and acceleration is copied into one reused vector.
 */
using System.Drawing;

using System.Runtime.CompilerServices;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Framework.SharedMemory;
using BririRo.Plugins.Simulators.Race07;

namespace BririRo.Plugins.GTL
{
    /// <summary>
    /// Data-input plugin for GTL, mirroring the GTR2 plugin. It overrides the same members except
    /// EngineFailure, which keeps the base class behaviour here.
    /// </summary>
    internal sealed class GTLPlugin : DataInputPluginBase
    {
        /// <summary>
        /// NoInlining keeps each member as its own JIT-compiled method, so it shows up as a
        /// separate frame in stack traces and profilers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttach()
        {
            // Only builds the reader with the block name; nothing is mapped until
            // OnDataAcquisitionStart calls OpenSharedMemory. Every getter that reads Data needs
            // this field set, so OnAttach must run before any of them.
            mSharedMemory = new SharedMemoryReader<SimBinData>(MEMORY_NAME);
            // AutoRelease is set on the reader here, before OnDataAcquisitionStart opens the
            // block, so the setting is already in place when the mapping exists.
            mSharedMemory.AutoRelease = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart()
        {
            // Relies on OnAttach having assigned mSharedMemory; if it has not run, or OnDetach has
            // already cleared the field, this call throws NullReferenceException.
            mSharedMemory.OpenSharedMemory();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetach()
        {
            // Dispose runs before the field is cleared. Afterwards every getter that reads
            // mSharedMemory.Data throws NullReferenceException until OnAttach runs again and
            // builds a new reader.
            mSharedMemory.Dispose();
            mSharedMemory = null;
        }

        /// <summary>
        /// Copies the block's acceleration into the one vector this plugin hands out.
        /// </summary>
        private SpaceVector ReadLocalAcceleration()
        {
            // Data is read once into a local, and all three components are taken from that local
            // rather than from three separate reads of mSharedMemory.Data.
            SimBinData data = mSharedMemory.Data;
            mLocalAccelleration.X = data.LocalAccelerationX;
            mLocalAccelleration.Y = data.LocalAccelerationY;
            mLocalAccelleration.Z = data.LocalAccelerationZ;
            // Returns the same instance on every call, so a caller that keeps the reference sees
            // its X, Y and Z change the next time LocalAcceleration is read.
            return mLocalAccelleration;
        }

        public override bool AttachProcessToMemory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Constant, so the answer does not depend on whether the block has been opened or
                // what it holds.
                return true;
            }
        }

        // RACE 07's form: the same instructions (this folder's Config holds them but no layout).
        public override BaseConfigForm PluginConfigForm => new Simulators.Race07.Config { Plugin = this, Text = PluginName };

        public override bool SupportsConfigurationScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Constant true. The form shown for it comes from PluginConfigForm above, which
                // builds a new instance each time that property is read.
                return true;
            }
        }

        public override double BestLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Passed through unchanged in whatever unit the block stores; unlike Speed, no
                // scaling is applied to any of the lap times.
                return mSharedMemory.Data.BestLapTime;
            }
        }

        public override int Cars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read live from NumCars on every call; the plugin keeps no count of its own.
                return mSharedMemory.Data.NumCars;
            }
        }

        public override int CurrentLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.CurrentLap;
            }
        }

        public override double CurrentLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.CurrentLapTime;
            }
        }

        public override double Fuel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.Fuel;
            }
        }

        public override int Gear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returned exactly as the block stores it, with no remapping of any gear value.
                return mSharedMemory.Data.Gear;
            }
        }

        public override int Laps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Laps maps to the block's NumLaps field, while CurrentLap above maps to the
                // separate CurrentLap field.
                return mSharedMemory.Data.NumLaps;
            }
        }

        public override double LastLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.LastLapTime;
            }
        }

        public override SpaceVector LocalAcceleration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Delegates to ReadLocalAcceleration, which refills the single shared vector on
                // each read.
                return ReadLocalAcceleration();
            }
        }

        public override int MaxRPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The cast truncates toward zero, so a stored 7999.9 becomes 7999; RpmPerc divides
                // by the unrounded MaxRpm instead.
                return (int) mSharedMemory.Data.MaxRpm;
            }
        }

        public override double RpmPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The MaxRpm > 0 check returns 0 when MaxRpm is zero or negative, which keeps the
                // ratio finite. Example: Rpm 6000 with MaxRpm 8000 gives 0.75.
                return mSharedMemory.Data.MaxRpm > 0 ? mSharedMemory.Data.Rpm / mSharedMemory.Data.MaxRpm : 0;
            }
        }

        public override double OilTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.OilTemp;
            }
        }

        public override Image PluginImage => null;

        public override string PluginName => "GT Legends";

        public override int Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.Position;
            }
        }

        public override int RPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Truncated like MaxRPM, so a stored 6543.8 reads as 6543.
                return (int) mSharedMemory.Data.Rpm;
            }
        }

        public override bool ShiftLight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Strictly greater than 0.95: with MaxRpm 8000, 7600 rpm gives exactly 0.95 and
                // the light stays off, while 7700 rpm gives 0.9625 and turns it on. When MaxRpm is
                // 0, RpmPerc is 0 and the light is off.
                return RpmPerc > 0.95;
            }
        }

        /// <summary>
        /// Returns the static array itself, so every call on every instance yields the same
        /// reference.
        /// </summary>
        public override string[] SimProcessName => procs;

        public override string SimVersion => null;

        public override double Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Multiplies by 3.6, the metres-per-second to kilometres-per-hour factor, so a
                // stored 50 is reported as 180.
                return 3.6 * mSharedMemory.Data.Speed;
            }
        }

        public override double WaterTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WaterTemp;
            }
        }

        public override double WheelFrontLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each wheel struct carries TempL, TempC and TempR, and these twelve getters map
                // them one to one onto WheelFL, WheelFR, WheelRL and WheelRR without conversion.
                return mSharedMemory.Data.WheelFL.TempC;
            }
        }

        public override double WheelFrontLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelFL.TempL;
            }
        }

        public override double WheelFrontLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelFL.TempR;
            }
        }

        public override double WheelFrontRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelFR.TempC;
            }
        }

        public override double WheelFrontRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelFR.TempL;
            }
        }

        public override double WheelFrontRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelFR.TempR;
            }
        }

        public override double WheelRearLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRL.TempC;
            }
        }

        public override double WheelRearLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRL.TempL;
            }
        }

        public override double WheelRearLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRL.TempR;
            }
        }

        public override double WheelRearRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRR.TempC;
            }
        }

        public override double WheelRearRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRR.TempL;
            }
        }

        public override double WheelRearRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRR.TempR;
            }
        }

        public override bool ABS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Any nonzero value counts as on, so a stored 2 reads as true just like 1. The
                // other flag getters below use the same != 0 test.
                return mSharedMemory.Data.ABS != 0;
            }
        }

        /// <summary>
        /// The GTR2 plugin overrides EngineFailure between ABS and HeadLights, but this class does
        /// not. Any override added here has to use the override keyword on the base member.
        /// </summary>
        public override bool HeadLights
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.HeadLights != 0;
            }
        }

        public override bool Ignition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.Ignition != 0;
            }
        }

        public override bool Pit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Pit is backed by the block's InPits field.
                return mSharedMemory.Data.InPits != 0;
            }
        }

        public override bool SpeedLimiter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.SpeedLimiter != 0;
            }
        }

        public override bool TC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.TC != 0;
            }
        }

        public override double WheelFrontLeftPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Pressure and BrakeTemp come from the same per-wheel structs as the tyre
                // temperatures and are passed through unchanged.
                return mSharedMemory.Data.WheelFL.Pressure;
            }
        }

        public override double WheelFrontLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelFL.BrakeTemp;
            }
        }

        public override double WheelFrontRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelFR.Pressure;
            }
        }

        public override double WheelFrontRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelFR.BrakeTemp;
            }
        }

        public override double WheelRearLeftPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRL.Pressure;
            }
        }

        public override double WheelRearLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRL.BrakeTemp;
            }
        }

        public override double WheelRearRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRR.Pressure;
            }
        }

        public override double WheelRearRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.WheelRR.BrakeTemp;
            }
        }

        public override double Throttle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throttle and Brake are returned as stored, with no clamping or scaling.
                return mSharedMemory.Data.Throttle;
            }
        }

        public override double Brake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSharedMemory.Data.Brake;
            }
        }

        /// <summary>
        /// Empty: the reader is created in OnAttach, and the only per-instance setup is the field
        /// initializer for mLocalAccelleration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GTLPlugin()
        {
        }

        /// <summary>
        /// Shared-memory name for GTL. It must stay different from the GTR2 plugin's "$gtr2$" so
        /// that the two plugins never map the same block.
        /// </summary>
        private const string MEMORY_NAME = "$gtlegends$";

        /// <summary>
        /// One vector per plugin instance, refilled by ReadLocalAcceleration. Readonly keeps the
        /// reference fixed, while its components change on every read.
        /// </summary>
        private readonly SpaceVector mLocalAccelleration = new SpaceVector();

        /// <summary>
        /// The game's block, in the layout all three SimBin games share.
        /// </summary>
        private SharedMemoryReader<SimBinData> mSharedMemory;

        /// <summary>
        /// Static and readonly fix only the array reference. Its single element can still be
        /// overwritten at run time, and that would affect every instance.
        /// </summary>
        private static readonly string[] procs = new string[]
        {
            "GTL"
        };
    }
}
