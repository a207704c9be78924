using System;
using System.Drawing;
using System.IO.MemoryMappedFiles;
using BririRo.Common;
using R3E.Data;
using BririRo.Common.Data;

namespace BririRo.Plugins.Simulators.R3E
{
    /// <summary>
    /// Every getter in this class returns a constant, so values do not follow the game's state.
    /// </summary>
    internal sealed class R3EPlugin : DataInputPluginBase
    {
        #region Fields 

        /// <summary>
        /// MemoryMappedFile is IDisposable and wraps an operating system handle; whichever code
        /// opens it owns that handle until Dispose is called. The field starts null.
        /// </summary>
        private MemoryMappedFile _file;
        /// <summary>
        /// Starts null; code that indexes it has to check first.
        /// </summary>
        private byte[] _buffer;
        private Shared _data;

        #endregion

        /// <summary>
        /// Null even though SupportsConfigurationScreen returns true, so callers have to check for
        /// null before showing the form.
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

        #region Methods

        /// <summary>
        /// OnAttach, OnDataAcquisitionStart and OnDetach have no effect, whatever the order or
        /// number of calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnAttach()
        {
        }

        /// <summary>
        /// Returns true every time without touching _file, _buffer or _data, so a caller that
        /// branches on the result always takes the success path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool Read()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDetach()
        { }

        #endregion Methods

        #region Properties

        public override double BestLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        /// <summary>
        /// Returns null rather than a zero vector, so callers have to check for null before reading
        /// any component.
        /// </summary>
        public override Common.Data.SpaceVector LocalAcceleration
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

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
        /// <summary>
        /// Bare process names without a file extension; Process.GetProcessesByName takes names in
        /// this form, and a name with ".exe" appended would not match.
        /// </summary>
        private static readonly string[] procs = new string[]
        {
            "RRRE",
            "RRRE64",
        };

        public override double Fuel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        /// <summary>
        /// FuelPerc and both capacities are 0, so a percentage such as Fuel / FuelCapacityLiters *
        /// 100 is 0.0 / 0.0, which gives NaN; guard on capacity before dividing. The capacities are
        /// float while Fuel is double, and mixing them widens to double, so 0.1F reads as
        /// 0.100000001490116.
        /// </summary>
        public override double FuelPerc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0d; }
        }
        public override float FuelCapacityLiters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0F; }
        }
        public override float FuelCapacityGallons
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0F; }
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
            get { return 0.0; }
        }
        /// <summary>
        /// MaxRPM is 0, so RPM * 100 / MaxRPM throws DivideByZeroException with ints and gives NaN
        /// with doubles; guard before dividing.
        /// </summary>
        public override int MaxRPM
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override double RpmPerc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public override double OilTemp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double OilPressBar
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double FuelPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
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

        public override int Position
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }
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
        /// Null rather than an empty string; calling any member on it throws.
        /// </summary>
        public override string SimVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public override double Speed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WaterTemp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontLeftTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontLeftTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontLeftTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontRightTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontRightTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontRightTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearLeftTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearLeftTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearLeftTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearRightTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearRightTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearRightTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double Clutch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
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

        #region Drs

        /// <summary>
        /// All three DRS flags report true while DrsNumberOfActivationsAvailable is 0, so a display
        /// cannot infer the count from DrsActivationsAvailable.
        /// </summary>
        public override bool DrsIsEquipped
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool DrsActivationsAvailable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool DrsIsActive
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public override int DrsNumberOfActivationsAvailable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        #endregion Drs
        public override double WheelFrontLeftTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontRightTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearLeftTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearRightTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontLeftPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontRightPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearLeftPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearRightPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        /// <summary>
        /// Wear is 0 on all four tyres, so any comparison between corners shows no difference.
        /// </summary>
        public override double WheelFrontLeftWear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelFrontRightWear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearLeftWear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double WheelRearRightWear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }

        #region Pit

        /// <summary>
        /// True together with SpeedLimiter, so both pit indicators show at once.
        /// </summary>
        public override bool IsInPitLane
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        #endregion Pit

        #region Gap

        /// <summary>
        /// GapFromLeader, GapFromNext and GapFromBehind all return 0.0, so a display cannot tell a
        /// real zero gap from having no car ahead or behind.
        /// </summary>
        public override double GapFromLeader
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }

        #endregion Gap

        #region Flags

        /// <summary>
        /// Yellow, blue, black and green all report true at the same time, so code that shows a
        /// single flag has to apply its own priority order.
        /// </summary>
        public override bool YellowFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool BlueFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool BlackFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public override bool GreenFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        #endregion Flags

        #region Track

        public override double LapDistance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override bool SpeedLimiter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        #endregion Track

        #region Gaps

        public override double GapFromNext
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }
        public override double GapFromBehind
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0.0; }
        }

        #endregion

        #endregion Properties
    }
}
