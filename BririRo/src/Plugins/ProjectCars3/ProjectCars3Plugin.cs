/*
 * Connects the dashboard to the game's shared-memory block. OnAttach creates two readers over the
 * same mapping name: one sees only the version header, the other is typed to the full V8 data
 * layout. OnDataAcquisitionStart records the header version and opens the data mapping. OnDetach
 * disposes and clears both readers, after which no data property can be read. Each data property
 * goes through the Block getter, which refreshes the cached version and yields an all-zero block
 * below version 8, and the properties then convert units, test bit flags or compare flag colours.
 */
using BririRo.Common;
using BririRo.Framework.SharedMemory;
using BririRo.Plugins.AMS2.V8;
using BririRo.Plugins.ProjectCars3.V8;

namespace BririRo.Plugins.ProjectCars3
{
    /// <summary>
    /// Data-input plugin that reads the game's shared-memory block and exposes it through the
    /// dashboard's data properties.
    /// </summary>
    internal sealed class ProjectCars3Plugin : DataInputPluginBase
    {
        /// <summary>
        /// Shared-memory mapping name. It must match exactly, dollar signs included, or no mapping
        /// is found.
        /// </summary>
        private const string MEMORY_NAME = "$pcars2$";

        /// <summary>
        /// Version last read from the header. It is rewritten on every Block access and at
        /// acquisition start, and it stays 0 until the first read.
        /// </summary>
        private uint apiVersion;
        /// <summary>
        /// The oldest block version whose layout ProjectCarsData reads; later versions only append
        /// fields.
        /// </summary>
        private const uint SHARED_MEMORY_VERSION = 8;
        /// <summary>
        /// Litres in one US gallon, so a 60 L tank reports about 15.85 gallons.
        /// </summary>
        private const float LITERS_PER_GALLON = 3.785411784f;
        /// <summary>
        /// Reads only the version at the head of the same block.
        /// </summary>
        private SharedMemoryReader<ProjectCarsHeaderData> mHeader;
        /// <summary>
        /// Typed to the V8 ProjectCarsData that Automobilista 2 reads too, not the ProjectCars.V4
        /// layout. Struct size and field order must therefore follow the V8 block.
        /// </summary>
        private SharedMemoryReader<ProjectCarsData> mSharedMemory;

        #region Plugin
        /// <summary>
        /// Both readers must exist before any property is read, since every property goes through
        /// Block and dereferences them.
        /// </summary>
        public override void OnAttach()
        {
            mHeader = new SharedMemoryReader<ProjectCarsHeaderData>(MEMORY_NAME) { AutoRelease = true };
            mSharedMemory = new SharedMemoryReader<ProjectCarsData>(MEMORY_NAME) { AutoRelease = true };
        }

        /// <summary>
        /// Reads the header again on every call, so the cached version follows the game between
        /// reads.
        /// </summary>
        private void CheckApiVersion()
        {
            apiVersion = mHeader.Data.Version;
        }

        /// <summary>
        /// The block, read only when its header shows a version this layout can read (default
        /// otherwise, as while the game is not running).
        /// </summary>
        private ProjectCarsData Block
        {
            // Every property below passes through here, so a property that uses several fields,
            // such as Fuel or RpmPerc, calls Block and repeats the header check once per field.
            get
            {
                CheckApiVersion();
                // With a header version of 7 the comparison fails and every field reads as zero;
                // with 8 or 9 the full block is returned.
                return apiVersion >= SHARED_MEMORY_VERSION ? mSharedMemory.Data : default(ProjectCarsData);
            }
        }

        /// <summary>
        /// The raw colour number is cast straight to Flags, so only values defined there match the
        /// flag properties below.
        /// </summary>
        private Flags FlagColour => (Flags) Block.HighestFlagColour;

        /// <summary>
        /// Bitmask test: true when any bit of the given flag is set in the block's CarFlags.
        /// </summary>
        private bool HasCarFlag(CarFlags flag) => ((CarFlags) Block.CarFlags & flag) != 0;
        #endregion

        #region Lifecycle methods
        /// <summary>
        /// The version is checked before the data mapping is opened, so SimVersion has a value as
        /// soon as acquisition starts.
        /// </summary>
        public override void OnDataAcquisitionStart()
        {
            CheckApiVersion();
            mSharedMemory.OpenSharedMemory();
        }
        /// <summary>
        /// Fields are set to null after disposal, so any property read after detaching fails on the
        /// null reader.
        /// </summary>
        public override void OnDetach()
        {
            mHeader.Dispose();
            mHeader = null;
            mSharedMemory.Dispose();
            mSharedMemory = null;
        }
        #endregion

        #region IPlugin implementation
        public override System.Drawing.Image PluginImage => null;
        public override bool SupportsConfigurationScreen => true;
        public override string PluginName => "Project CARS 3";
        /// <summary>
        /// A new form is built on every access and given this plugin instance.
        /// </summary>
        public override Common.BaseConfigForm PluginConfigForm => new ConfigurationForm { Plugin = this };

        /// <summary>
        /// Names of the game's processes, kept exactly as spelled. Either one identifies the game.
        /// </summary>
        private static readonly string[] procs = { "pCARS3AVX", "pCARS3" };
        /// <summary>
        /// Returns the same static array on every call.
        /// </summary>
        public override string[] SimProcessName
        {
            get
            {
                return procs;
            }
        }

        /// <summary>
        /// Reports the version cached by the last check, "0" before any check has run.
        /// </summary>
        public override string SimVersion
        {
            get
            {
                return apiVersion.ToString();
            }
        }
        #endregion

        #region IDataInput implementation
        /// <summary>
        /// The cast truncates, so 6999.9 becomes 6999.
        /// </summary>
        public override int RPM => (int) Block.Rpm;
        /// <summary>
        /// A fraction, not a percentage. The guard returns 0 when MaxRPM is zero, as in the zeroed
        /// block, instead of dividing by it.
        /// </summary>
        public override double RpmPerc => Block.MaxRPM > 0 ? Block.Rpm / Block.MaxRPM : 0;
        public override int MaxRPM => (int) Block.MaxRPM;
        public override float OdometerKm => Block.OdometerKM;
        /// <summary>
        /// Scaled by 3.6, the metres-per-second to kilometres-per-hour factor, so 50 becomes 180.
        /// </summary>
        public override double Speed => 3.6 * Block.Speed;
        public override int Gear => Block.Gear;
        public override double Brake => Block.Brake;
        public override double Throttle => Block.Throttle;
        public override double Clutch => Block.Clutch;
        public override float FuelCapacityLiters => Block.FuelCapacity;
        public override float FuelCapacityGallons => Block.FuelCapacity / LITERS_PER_GALLON;
        /// <summary>
        /// FuelLevel is a fraction of capacity, so 0.25 of a 60 L tank gives 15 L.
        /// </summary>
        public override double Fuel => Block.FuelLevel * Block.FuelCapacity;
        /// <summary>
        /// The same fraction as a percentage: 0.25 becomes 25.
        /// </summary>
        public override double FuelPerc => 100.0 * Block.FuelLevel;
        public override double WaterTemp => Block.WaterTempCelsius;
        /// <summary>
        /// 100 kPa make one bar, so 250 kPa reports 2.5.
        /// </summary>
        public override double OilPressBar => Block.OilPressureKPa / 100.0;
        public override double FuelPressure => Block.FuelPressureKPa;
        public override double OilTemp => Block.OilTempCelsius;

        // game data
        public override int Position => (int) Block.ViewedParticipant.RacePosition;
        public override int Cars => Block.NumParticipants;
        public override int CurrentLap => (int) Block.ViewedParticipant.CurrentLap;
        public override int Laps => (int) Block.LapsInEvent;
        public override bool SpeedLimiter => HasCarFlag(CarFlags.CarSpeedLimiter);
        public override bool EngineFailure => HasCarFlag(CarFlags.CarEngineWarning);
        public override bool HeadLights => HasCarFlag(CarFlags.CarHeadlight);
        public override bool ABS => HasCarFlag(CarFlags.CarAbs);
        public override bool HandBrake => HasCarFlag(CarFlags.CarHandbrake);
        /// <summary>
        /// Any pit mode other than none counts as being in the pit.
        /// </summary>
        public override bool Pit => (PitMode) Block.PitMode != PitMode.PIT_MODE_NONE;
        public override bool BlackFlag => FlagColour == Flags.FLAG_COLOUR_BLACK;
        public override bool BlueFlag => FlagColour == Flags.FLAG_COLOUR_BLUE;
        public override bool GreenFlag => FlagColour == Flags.FLAG_COLOUR_GREEN;
        /// <summary>
        /// Both the slow-car and final-lap white colours light the one white flag.
        /// </summary>
        public override bool WhiteFlag => FlagColour == Flags.FLAG_COLOUR_WHITE_SLOW_CAR || FlagColour == Flags.FLAG_COLOUR_WHITE_FINAL_LAP;
        /// <summary>
        /// Single and double yellow both count as yellow.
        /// </summary>
        public override bool YellowFlag => FlagColour == Flags.FLAG_COLOUR_YELLOW || FlagColour == Flags.FLAG_COLOUR_DOUBLE_YELLOW;
        public override double BestLapTime => Block.BestLapTime;
        public override double LastLapTime => Block.LastLapTime;
        public override double CurrentLapTime => Block.CurrentTime;
        public override double SplitTime => Block.SplitTime;

        // wheels
        public override double WheelFrontLeftTempLeft => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontLeft);
        /// <summary>
        /// Left, centre and right temperatures of a wheel all read the same per-wheel TyreTemp
        /// entry, so the three return one value.
        /// </summary>
        public override double WheelFrontLeftTempCenter => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontLeft);
        public override double WheelFrontLeftTempRight => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontLeft);
        /// <summary>
        /// Wear reads the TyreWear array with the same wheel index used for temperature.
        /// </summary>
        public override double WheelFrontLeftWear => ProjectCarsData.Tyre(Block.TyreWear, Tyres.TyreFrontLeft);
        public override double WheelFrontRightTempLeft => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontRight);
        public override double WheelFrontRightTempCenter => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontRight);
        public override double WheelFrontRightTempRight => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontRight);
        public override double WheelFrontRightWear => ProjectCarsData.Tyre(Block.TyreWear, Tyres.TyreFrontRight);
        public override double WheelRearLeftTempLeft => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearLeft);
        public override double WheelRearLeftTempCenter => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearLeft);
        public override double WheelRearLeftTempRight => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearLeft);
        public override double WheelRearLeftWear => ProjectCarsData.Tyre(Block.TyreWear, Tyres.TyreRearLeft);
        public override double WheelRearRightTempLeft => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearRight);
        public override double WheelRearRightTempCenter => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearRight);
        public override double WheelRearRightTempRight => ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearRight);
        public override double WheelRearRightWear => ProjectCarsData.Tyre(Block.TyreWear, Tyres.TyreRearRight);
        #endregion
    }
}
