/*
 * Exposes a running RaceRoom session's telemetry to the host. It opens the game's shared memory
 * block by name, copies it into a byte buffer and marshals that buffer into a Shared struct. Every
 * getter that reads game data goes through Block, which rereads the whole block before returning
 * the one field it needs, so nothing is cached between reads. OnAttach makes a first attempt, Read
 * opens the mapping lazily and keeps it in _file, and OnDetach closes it so the next read opens it
 * again. While opening or reading throws an IOException, _data is a zeroed struct, so block-based
 * getters report zero or false, except CurrentLap, which reports 1. Several getters scale values:
 * engine speeds become RPM, speed is multiplied by 3.6, capacity becomes gallons, and fuel and
 * revs become guarded ratios.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using BririRo.Common;
using R3E.Data;
using BririRo.Common.Data;

namespace BririRo.Plugins.Simulators.R3E
{
    /// <summary>
    /// Reads RaceRoom's shared-memory block ("$R3E") as R3E.Data.Shared.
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
        /// <summary>
        /// Holds the last struct marshalled from _buffer. Read replaces it on success and sets it
        /// to default(Shared) on an IOException, so every getter sees either the latest copy or
        /// all-zero fields, never a half-updated mix.
        /// </summary>
        private Shared _data;

        /// <summary>
        /// Radians per second to revolutions per minute, and litres per US gallon.
        /// </summary>
        private const double RPS_TO_RPM = 60.0 / (2.0 * Math.PI);
        /// <summary>
        /// Dividing a capacity in litres by this gives gallons: 100 litres gives about 26.42.
        /// </summary>
        private const float LITERS_PER_GALLON = 3.785411784f;

        /// <summary>
        /// Allocated once and refilled by ReadLocalAcceleration, so LocalAcceleration hands every
        /// caller the same object. A caller that keeps the reference sees its X, Y and Z change at
        /// the next read of the property.
        /// </summary>
        private readonly Common.Data.SpaceVector localAcceleration = new Common.Data.SpaceVector();

        #endregion

        /// <summary>
        /// The settings screen, handed this plugin.
        /// </summary>
        public override Common.BaseConfigForm PluginConfigForm
        {
            // A new Config is built on every read of this property, each with Plugin pointing back
            // at this instance, so two reads give two separate forms.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new Config { Plugin = this }; }
        }
        /// <summary>
        /// Tells the host that a settings screen exists; PluginConfigForm supplies it.
        /// </summary>
        public override bool SupportsConfigurationScreen
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        #region Methods


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnAttach()
        {
            // A first attempt to open and read the block. The bool result is dropped, so attaching
            // still succeeds when the game has not created the block yet, and later property reads
            // keep retrying through Block.
            Read();
        }

        /// <summary>
        /// Copies the game's block into _data; false (and _data emptied) while the game has not
        /// created it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool Read()
        {
            // Only IOException is caught. OpenExisting reports a missing mapping as
            // FileNotFoundException, which derives from IOException, so a game that is not running
            // lands in the catch, while other exception types propagate to the caller.
            try
            {
                // The mapping is opened once and then kept. If OpenExisting throws, _file stays
                // null and the next call tries again, which lets the plugin pick up a game started
                // after it attached.
                if (_file == null)
                    _file = MemoryMappedFile.OpenExisting(Constant.SharedMemoryName, MemoryMappedFileRights.Read);
                // Sized to the marshalled size of Shared and allocated once, then reused for every
                // read. Any change to Shared's layout changes this size with it.
                if (_buffer == null)
                    _buffer = new byte[Marshal.SizeOf(typeof(Shared))];
                // Offset 0 with size 0 maps the whole mapping from its start. The view is disposed
                // right after the copy, so no view stays open between reads; only _file does.
                using (MemoryMappedViewStream view = _file.CreateViewStream(0, 0, MemoryMappedFileAccess.Read))
                    view.Read(_buffer, 0, _buffer.Length);
                // Pinning keeps the garbage collector from moving the array while its address is
                // passed to PtrToStructure.
                GCHandle handle = GCHandle.Alloc(_buffer, GCHandleType.Pinned);
                try
                {
                    // Builds a new Shared from the buffer's bytes, following Shared's marshalling
                    // layout, and replaces the previous _data in one assignment.
                    _data = (Shared)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(Shared));
                }
                finally
                {
                    // Placed in finally so the pin is released even when marshalling throws. A
                    // handle that is never freed keeps the array pinned for the life of the
                    // process.
                    handle.Free();
                }
                // Reached only when opening, copying and marshalling all completed.
                return true;
            }
            catch (IOException)
            {
                // Without this, a failed read would leave the previous snapshot in place. Zeroing
                // makes every block-based getter report the empty state instead.
                _data = default(Shared);
                return false;
            }
        }

        /// <summary>
        /// The block as last read; each reading reads it anew.
        /// </summary>
        private Shared Block
        {
            get
            {
                // Read's result is ignored. On failure _data is already the zeroed struct, so the
                // getter still returns a value rather than throwing on a missing game.
                Read();
                return _data;
            }
        }

        private Common.Data.SpaceVector ReadLocalAcceleration()
        {
            // Block is taken once into a local, so X, Y and Z come from one read. Using Block for
            // each axis would reread the block three times and could mix values from different
            // moments.
            Shared block = Block;
            localAcceleration.X = block.LocalAcceleration.X;
            localAcceleration.Y = block.LocalAcceleration.Y;
            localAcceleration.Z = block.LocalAcceleration.Z;
            return localAcceleration;
        }

        /// <summary>
        /// Does nothing. The mapping is opened by OnAttach's first attempt or lazily on the first
        /// property read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDetach()
        {
            // Releases the mapping handle and clears the field so a later Read reopens it. _buffer
            // and _data are kept, so the last snapshot stays in _data until the next read.
            _file?.Dispose();
            _file = null;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Like every getter here that uses Block, this rereads the entire block to return a single
        /// field.
        /// </summary>
        public override double BestLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.LapTimeBestSelf; }
        }
        public override Common.Data.SpaceVector LocalAcceleration
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadLocalAcceleration(); }
        }

        public override int Cars
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.NumCars; }
        }
        /// <summary>
        /// The block counts finished laps, so 1 is added: 0 completed laps gives lap 1. With no
        /// block available the zeroed struct still yields 1.
        /// </summary>
        public override int CurrentLap
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.CompletedLaps + 1; }
        }
        public override double CurrentLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.LapTimeCurrentSelf; }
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
            get { return Block.FuelLeft; }
        }
        public override double FuelPerc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.FuelCapacity > 0 ? 100.0 * Block.FuelLeft / Block.FuelCapacity : 0; }
        }
        public override float FuelCapacityLiters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.FuelCapacity; }
        }
        /// <summary>
        /// Uses the same capacity as FuelCapacityLiters: 60 litres gives about 15.85 gallons.
        /// </summary>
        public override float FuelCapacityGallons
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.FuelCapacity / LITERS_PER_GALLON; }
        }

        public override int Gear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.Gear; }
        }
        public override int Laps
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.NumberOfLaps; }
        }
        public override double LastLapTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.LapTimePreviousSelf; }
        }
        /// <summary>
        /// RPS_TO_RPM is about 9.549. A maximum of 800 rad/s gives 7639.4, and the int cast
        /// truncates that to 7639.
        /// </summary>
        public override int MaxRPM
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int) (Block.MaxEngineRps * RPS_TO_RPM); }
        }
        /// <summary>
        /// Returns a ratio rather than a percentage: 600 of 800 gives 0.75. A maximum of 0 or less
        /// returns 0 instead of dividing.
        /// </summary>
        public override double RpmPerc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.MaxEngineRps > 0 ? Block.EngineRps / Block.MaxEngineRps : 0; }
        }
        public override double OilTemp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.EngineOilTemp; }
        }
        /// <summary>
        /// Divides the block value by 100, so 450 gives 4.5. No other pressure getter here is
        /// scaled.
        /// </summary>
        public override double OilPressBar
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.EngineOilPressure / 100.0; }
        }
        public override double FuelPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.FuelPressure; }
        }
        public override Image PluginImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public override string PluginName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "RaceRoom Racing Experience"; }
        }

        public override int Position
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.Position; }
        }
        /// <summary>
        /// Same conversion and truncation as MaxRPM: 500 rad/s gives 4774.6, reported as 4774.
        /// </summary>
        public override int RPM
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int) (Block.EngineRps * RPS_TO_RPM); }
        }
        /// <summary>
        /// Lit once engine speed reaches the upshift point, that point included. An upshift value
        /// of 0 or less keeps the light off whatever the revs.
        /// </summary>
        public override bool ShiftLight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.UpshiftRps > 0 && Block.EngineRps >= Block.UpshiftRps; }
        }
        /// <summary>
        /// Returns the static array itself, so any change a caller makes to its entries is seen by
        /// every later call.
        /// </summary>
        public override string[] SimProcessName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return procs; }
        }
        public override string SimVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }
        /// <summary>
        /// 3.6 converts metres per second to kilometres per hour: 50 gives 180.
        /// </summary>
        public override double Speed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 3.6 * Block.CarSpeed; }
        }
        public override double WaterTemp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.EngineWaterTemp; }
        }
        /// <summary>
        /// The twelve tire temperature getters map the four corners to TireFrontLeft,
        /// TireFrontRight, TireRearLeft and TireRearRight and pass left, center and right through
        /// unchanged.
        /// </summary>
        public override double WheelFrontLeftTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontLeft.TempCenter; }
        }
        public override double WheelFrontLeftTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontLeft.TempLeft; }
        }
        public override double WheelFrontLeftTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontLeft.TempRight; }
        }
        public override double WheelFrontRightTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontRight.TempCenter; }
        }
        public override double WheelFrontRightTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontRight.TempLeft; }
        }
        public override double WheelFrontRightTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontRight.TempRight; }
        }
        public override double WheelRearLeftTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearLeft.TempCenter; }
        }
        public override double WheelRearLeftTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearLeft.TempLeft; }
        }
        public override double WheelRearLeftTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearLeft.TempRight; }
        }
        public override double WheelRearRightTempCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearRight.TempCenter; }
        }
        public override double WheelRearRightTempLeft
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearRight.TempLeft; }
        }
        public override double WheelRearRightTempRight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearRight.TempRight; }
        }
        /// <summary>
        /// Pedal inputs are passed through unscaled, in whatever range the block stores them.
        /// </summary>
        public override double Clutch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.Clutch; }
        }
        public override double Throttle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.Throttle; }
        }
        public override double Brake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.Brake; }
        }

        #region Drs

        /// <summary>
        /// The block stores DRS state as integers. Any nonzero value counts as true.
        /// </summary>
        public override bool DrsIsEquipped
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.DrsEquipped != 0; }
        }
        public override bool DrsActivationsAvailable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.DrsAvailable != 0; }
        }
        public override bool DrsIsActive
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.DrsEngaged != 0; }
        }

        /// <summary>
        /// Returned as stored, without clamping or conversion.
        /// </summary>
        public override int DrsNumberOfActivationsAvailable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.DrsNumActivationsLeft; }
        }

        #endregion Drs
        /// <summary>
        /// Brake temperatures come from the same per-tire structs as the tread temperatures and are
        /// not converted.
        /// </summary>
        public override double WheelFrontLeftTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontLeft.BrakeTemp; }
        }
        public override double WheelFrontRightTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontRight.BrakeTemp; }
        }
        public override double WheelRearLeftTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearLeft.BrakeTemp; }
        }
        public override double WheelRearRightTempBrake
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearRight.BrakeTemp; }
        }
        /// <summary>
        /// Tire pressures pass through as stored, unlike OilPressBar, which divides by 100.
        /// </summary>
        public override double WheelFrontLeftPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontLeft.Pressure; }
        }
        public override double WheelFrontRightPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontRight.Pressure; }
        }
        public override double WheelRearLeftPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearLeft.Pressure; }
        }
        public override double WheelRearRightPressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearRight.Pressure; }
        }
        /// <summary>
        /// Wear passes through unchanged, so its range is whatever the block provides.
        /// </summary>
        public override double WheelFrontLeftWear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontLeft.Wear; }
        }
        public override double WheelFrontRightWear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireFrontRight.Wear; }
        }
        public override double WheelRearLeftWear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearLeft.Wear; }
        }
        public override double WheelRearRightWear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TireRearRight.Wear; }
        }

        #region Pit

        /// <summary>
        /// Nonzero InPitlane means true.
        /// </summary>
        public override bool IsInPitLane
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.InPitlane != 0; }
        }

        #endregion Pit

        #region Gap

        /// <summary>
        /// Passed through as stored, with no sign change or unit conversion.
        /// </summary>
        public override double GapFromLeader
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TimeDeltaLeader; }
        }

        #endregion Gap

        #region Flags

        /// <summary>
        /// Each flag getter turns its integer field into a bool: zero is false, any other value is
        /// true.
        /// </summary>
        public override bool YellowFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.FlagYellow != 0; }
        }
        public override bool BlueFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.FlagBlue != 0; }
        }
        public override bool BlackFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.FlagBlack != 0; }
        }
        public override bool GreenFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.FlagGreen != 0; }
        }

        #endregion Flags

        #region Track

        /// <summary>
        /// Returned as stored; no conversion against track length is made.
        /// </summary>
        public override double LapDistance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.LapDistance; }
        }
        /// <summary>
        /// Driven by the block's PitLimiter field, so the host's speed limiter state is the pit
        /// limiter state.
        /// </summary>
        public override bool SpeedLimiter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.PitLimiter != 0; }
        }

        #endregion Track

        #region Gaps

        /// <summary>
        /// Gaps to the car ahead and behind are passed through unchanged, like GapFromLeader.
        /// </summary>
        public override double GapFromNext
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TimeDeltaFront; }
        }
        public override double GapFromBehind
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Block.TimeDeltaBehind; }
        }

        #endregion

        #endregion Properties
    }
}
