using System.Drawing;

using System.Runtime.CompilerServices;
using BririRo.Common;
using BririRo.Common.Data;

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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetach()
        {
        }

        public override bool AttachProcessToMemory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override BaseConfigForm PluginConfigForm => null;

        public override bool SupportsConfigurationScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override double BestLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override int Cars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public override int CurrentLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public override double CurrentLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double Fuel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override int Gear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public override int Laps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public override double LastLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override SpaceVector LocalAcceleration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(SpaceVector);
            }
        }

        public override int MaxRPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public override double RpmPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double OilTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override Image PluginImage => null;

        public override string PluginName => null;

        public override int Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public override int RPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public override bool ShiftLight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override string[] SimProcessName => null;

        public override string SimVersion => null;

        public override double Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WaterTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override bool ABS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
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
                return true;
            }
        }

        public override bool Ignition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override bool Pit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override bool SpeedLimiter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override bool TC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override double WheelFrontLeftPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelFrontRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearLeftPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double WheelRearRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double Throttle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        public override double Brake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(double);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GTLPlugin()
        {
        }

        /// <summary>
        /// Shared-memory name for GTL. It must stay different from the GTR2 plugin's "$gtr2$" so
        /// that the two plugins never map the same block.
        /// </summary>
        private const string MEMORY_NAME = "$gtlegends$";

        private readonly SpaceVector mLocalAccelleration = new SpaceVector();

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
