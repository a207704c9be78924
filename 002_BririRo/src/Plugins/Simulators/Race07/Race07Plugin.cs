using System.Drawing;
using System.IO.MemoryMappedFiles;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.Simulators.Race07
{
    /// <summary>
    /// Every getter in this class returns a constant, so the readings do not follow the game's
    /// state.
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
        /// Being readonly, this can only be assigned during construction; after that it keeps the
        /// same reference, which is null if nothing set it.
        /// </summary>
        private readonly SpaceVector mLocalAccelleration;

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

        /// <summary>
        /// OnAttach, OnDataAcquisitionStart and OnDetach have no effect, whatever the order or
        /// number of calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnAttach() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDetach() { }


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
        /// Null even though SupportsConfigurationScreen returns true, so code that opens the
        /// settings screen has to check for null before using the form.
        /// </summary>
        public override Common.BaseConfigForm PluginConfigForm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public override bool SupportsConfigurationScreen
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        /// <summary>
        /// ABS, EngineFailure, HeadLights, Ignition, Pit, SpeedLimiter and TC all report true at
        /// the same time, so a display cannot use one of them to rule out another.
        /// </summary>
        public override bool ABS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool EngineFailure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool HeadLights
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool Ignition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            { return true; }
        }

        public override bool Pit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => true; }
        public override bool SpeedLimiter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool TC
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        #region Axle

        /// <summary>
        /// All four wheels report 0 for pressure and brake temperature, so any front/rear or
        /// left/right difference computed from them is 0.
        /// </summary>
        public override double WheelFrontLeftPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelFrontLeftTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelFrontRightPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelFrontRightTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearLeftPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearLeftTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearRightPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearRightTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }

        #endregion Axle

        #region Car

        /// <summary>
        /// Lap times are 0, so LastLapTime - BestLapTime is 0, and a ratio between them is 0.0 /
        /// 0.0, which gives NaN for doubles rather than throwing.
        /// </summary>
        public override double BestLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        /// <summary>
        /// Cars and Position are both 0, so a "position of total" readout shows 0 of 0; anything
        /// dividing by Cars has to guard against zero.
        /// </summary>
        public override int Cars
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override int CurrentLap
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override double CurrentLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override double Fuel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override int Gear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override int Laps
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override double LastLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        /// <summary>
        /// Returns null rather than a zero vector, so callers have to check for null before reading
        /// any component.
        /// </summary>
        public override SpaceVector LocalAcceleration
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }
        /// <summary>
        /// MaxRPM is 0, so a percentage such as RPM * 100 / MaxRPM divides by zero: with ints that
        /// throws DivideByZeroException, with doubles 0.0 / 0.0 gives NaN. RpmPerc returns 0
        /// directly and avoids that.
        /// </summary>
        public override int MaxRPM
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override double RpmPerc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double OilTemp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }

        #endregion Car

        #region Plugin

        /// <summary>
        /// Image and name are null, so list or menu code has to supply its own fallback picture and
        /// text.
        /// </summary>
        public override Image PluginImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public override string PluginName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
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
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        #endregion Session

        #region ShiftLight

        public override int RPM
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override bool ShiftLight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        #endregion ShiftLight

        /// <summary>
        /// Null, not an empty array; a foreach over it throws NullReferenceException, so callers
        /// have to check first.
        /// </summary>
        public override string[] SimProcessName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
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
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }

        #endregion Space

        #region Tank

        public override double WaterTemp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }

        #endregion Tank

        #region Wheel

        /// <summary>
        /// Left, centre and right temperatures are 0 on every tyre, so a spread such as TempLeft -
        /// TempRight is 0 at all four corners.
        /// </summary>
        public override double WheelFrontLeftTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelFrontLeftTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelFrontLeftTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelFrontRightTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelFrontRightTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelFrontRightTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearLeftTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearLeftTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearLeftTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearRightTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearRightTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override double WheelRearRightTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }

        #endregion Wheel
        public override double Throttle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double Brake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }

        #endregion Properties
    }
}
