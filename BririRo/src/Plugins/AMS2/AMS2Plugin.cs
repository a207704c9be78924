using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

using BririRo.Common;
using BririRo.Framework.SharedMemory;
using BririRo.Plugins.AMS2.V8;

namespace BririRo.Plugins.AMS2
{
    /// <summary>
    /// This is the root class of the plugin. It extends from DataInputPluginBase.
    /// </summary>
    internal sealed class AMS2Plugin : DataInputPluginBase
    {
        /// <summary>
        /// Name of the mapping this plugin opens. Windows matches it exactly, so it has to equal
        /// the name the game creates, dollar signs included.
        /// </summary>
        private const string MEMORY_NAME = "$pcars2$";
       
        /// <summary>
        /// Same width as ProjectCarsHeaderData.Version. It is 0 until CheckApiVersion stores the
        /// header's version.
        /// </summary>
        private UInt32 apiVersion;
        /// <summary>
        /// The oldest block version whose layout ProjectCarsData reads; later versions only append
        /// fields.
        /// </summary>
        private const UInt32 SHARED_MEMORY_VERSION = 8;
        private const float LITERS_PER_GALLON = 3.785411784f;
        /// <summary>
        /// Reads only the version at the head of the same block.
        /// </summary>
        private SharedMemoryReader<ProjectCarsHeaderData> mHeader;
        /// <summary>
        /// Typed to ProjectCarsData, so every read uses that struct's layout, not the four-byte
        /// ProjectCarsHeaderData.
        /// </summary>
        private SharedMemoryReader<ProjectCarsData> mSharedMemory;
        /// <summary>
        /// Two process names; either one identifies the game. Static readonly fixes the array
        /// reference only, so its elements can still be replaced.
        /// </summary>
        private static readonly string[] procs = new string[] { "AMS2AVX", "AMS2" };

        /// <summary>
        /// This function will be invoked when this plugin is loaded in BririRo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttach()
        {
            mHeader = new SharedMemoryReader<ProjectCarsHeaderData>(MEMORY_NAME) { AutoRelease = true };
            mSharedMemory = new SharedMemoryReader<ProjectCarsData>(MEMORY_NAME) { AutoRelease = true };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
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
            get
            {
                CheckApiVersion();
                return apiVersion >= SHARED_MEMORY_VERSION ? mSharedMemory.Data : default(ProjectCarsData);
            }
        }

        private Flags FlagColour => (Flags) Block.HighestFlagColour;

        private bool HasCarFlag(CarFlags flag) => ((CarFlags) Block.CarFlags & flag) != 0;

        /// <summary>
        /// This function will be invoked when data acquisition will start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDataAcquisitionStart()
        {
            CheckApiVersion();
            mSharedMemory.OpenSharedMemory();
        }

        /// <summary>
        /// This function will be invoked when this plugin will be unloaded from
        /// BririRo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetach()
        {
            mHeader.Dispose();
            mHeader = null;
            mSharedMemory.Dispose();
            mSharedMemory = null;
        }

        /* HEADER */

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// plugin image that identifies it.
        /// </summary>
        public override Image PluginImage
        {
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
        /// name of the plugin to be identified.
        /// </summary>
        public override String PluginName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "Automobilista 2"; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the
        /// custom plugin configuration screen.
        /// </summary>
        public override BaseConfigForm PluginConfigForm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new ConfigurationForm { Plugin = this }; }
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
            // The version of the block as its header last showed it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return apiVersion.ToString(); }
        }

        /* SPEED AND RPM */

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// RPM.
        /// </summary>
        public override Int32 RPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int) Block.Rpm; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the 
        /// Rpm percentage.
        /// </summary>
        public override Double RpmPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.MaxRPM > 0 ? Block.Rpm / Block.MaxRPM : 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know the max RPM.
        /// </summary>
        public override Int32 MaxRPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int) Block.MaxRPM; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the Odometer
        /// information.
        /// </summary>
        public override float OdometerKm
        {
            // OdometerKm is a float, not a Double. Near 100000 km the gap between adjacent float
            // values is 2^-7, about 0.0078 km, so smaller increments added there can round away.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.OdometerKM; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Speed.
        /// </summary>
        public override Double Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 3.6 * Block.Speed; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Gear.
        /// </summary>
        public override Int32 Gear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.Gear; }
        }

        /* PEDALS */

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Brake.
        /// </summary>
        public override Double Brake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.Brake; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to get the Throttle.
        /// </summary>
        public override Double Throttle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.Throttle; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to get the Clutch.
        /// </summary>
        public override Double Clutch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.Clutch; }
        }

        /* CAR ENGINE */

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel
        /// capacity in liters.
        /// </summary>
        public override float FuelCapacityLiters
        {
            // FuelCapacityLiters and FuelCapacityGallons are floats, while Fuel and FuelPerc are
            // Doubles. Mixing them in one expression promotes the float to Double.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.FuelCapacity; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel
        /// capacity in gallons.
        /// </summary>
        public override float FuelCapacityGallons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.FuelCapacity / LITERS_PER_GALLON; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel.
        /// </summary>
        public override Double Fuel
        {

            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.FuelLevel * Block.FuelCapacity; }
        }
        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel Percentage.
        /// </summary>
        public override Double FuelPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 100.0 * Block.FuelLevel; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Water
        /// Temperature.
        /// </summary>
        public override Double WaterTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.WaterTempCelsius; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Oil
        /// Pressure.
        /// </summary>
        public override Double OilPressBar
        {
            // OilPressBar and FuelPressure are both Doubles. OilPressBar carries its unit in the
            // name; FuelPressure does not.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.OilPressureKPa / 100.0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel
        /// Pressure.
        /// </summary>
        public override Double FuelPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.FuelPressureKPa; }
        }
    
        /// <summary>
        /// This property is invoked when the dashboard needs to get the Oil
        /// Temperature.
        /// </summary>
        public override Double OilTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.OilTempCelsius; }
        }

        /* GENERAL STATE*/

        /// <summary>
        /// This property is invoked when the dashboard needs access to the current position.
        /// </summary>
        public override Int32 Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int) Block.ViewedParticipant.RacePosition; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to car count
        /// information.
        /// </summary>
        public override Int32 Cars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.NumParticipants; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to Current Lap
        /// information.
        /// </summary>
        public override Int32 CurrentLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int) Block.ViewedParticipant.CurrentLap; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to laps in total
        /// information.
        /// </summary>
        public override Int32 Laps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int) Block.LapsInEvent; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if the speed
        /// limiter (pit limiter) is activated.
        /// </summary>
        public override Boolean SpeedLimiter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HasCarFlag(CarFlags.CarSpeedLimiter); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if the engine
        /// has blown or overheated.
        /// </summary>
        public override Boolean EngineFailure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return HasCarFlag(CarFlags.CarEngineWarning);
            }
        }

        public override Boolean HeadLights 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HasCarFlag(CarFlags.CarHeadlight); }
        }

        public override Boolean ABS 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HasCarFlag(CarFlags.CarAbs); }
        }

        public override Boolean HandBrake 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HasCarFlag(CarFlags.CarHandbrake); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if the
        /// car is in the pits.
        /// </summary>
        public override Boolean Pit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (PitMode) Block.PitMode != PitMode.PIT_MODE_NONE;
            }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if black flag is being dropped.
        /// </summary>
        public override Boolean BlackFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FlagColour == Flags.FLAG_COLOUR_BLACK; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to know if blue flag is being dropped.
        /// </summary>
        public override Boolean BlueFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FlagColour == Flags.FLAG_COLOUR_BLUE; }
        }
       
        /// <summary>
        /// This property is invoked when the dashboard needs to know if green flag is being dropped.
        /// </summary>
        public override Boolean GreenFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FlagColour == Flags.FLAG_COLOUR_GREEN; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to know if white flag is being dropped.
        /// </summary>
        public override Boolean WhiteFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FlagColour == Flags.FLAG_COLOUR_WHITE_SLOW_CAR || FlagColour == Flags.FLAG_COLOUR_WHITE_FINAL_LAP; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to know if yellow
        /// flag is being dropped.
        /// </summary>
        public override Boolean YellowFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FlagColour == Flags.FLAG_COLOUR_YELLOW || FlagColour == Flags.FLAG_COLOUR_DOUBLE_YELLOW;
            }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to know if red flag is being dropped.
        /// </summary>
        public override Boolean RedFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FlagColour == Flags.FLAG_COLOUR_RED;
            }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to know if shift is
        /// needed (also known as shiftlight).
        /// </summary>
        public override Boolean ShiftLight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return RpmPerc > 0.95;
            }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the best time.
        /// </summary>
        public override Double BestLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.BestLapTime; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the last 
        /// lap time.
        /// </summary>
        public override Double LastLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.LastLapTime; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the current
        /// lap time.
        /// </summary>
        public override Double CurrentLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Block.CurrentTime; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the split
        /// time.
        /// </summary>
        public override Double SplitTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Block.SplitTime;
            }
        }

        /* TYREs */

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Left tire
        /// temperature of the front left tire.
        /// </summary>
        public override Double WheelFrontLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontLeft); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Center tire 
        /// temperature of the Front left tire.
        /// </summary>
        public override Double WheelFrontLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontLeft); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the right tire
        /// temperature of the front left tire.
        /// </summary>
        public override Double WheelFrontLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontLeft); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the wear
        /// percentage information of the front left tire.
        /// </summary>
        public override Double WheelFrontLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreWear, Tyres.TyreFrontLeft); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Left tire
        /// temperature of the front right tire.
        /// </summary>
        public override Double WheelFrontRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontRight); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Center tire
        /// temperature of the front right tire.
        /// </summary>
        public override Double WheelFrontRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontRight); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the right tire
        /// temperature of the front right tire.
        /// </summary>
        public override Double WheelFrontRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreFrontRight); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the wear
        /// percentage information of the front right tire.
        /// </summary>
        public override Double WheelFrontRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreWear, Tyres.TyreFrontRight); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Left tire
        /// temperature of the rear left tire.
        /// </summary>
        public override Double WheelRearLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearLeft); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Center tire
        /// temperature of the rear left tire.
        /// </summary>
        public override Double WheelRearLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearLeft); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Right tire
        /// temperature of the rear left tire.
        /// </summary>
        public override Double WheelRearLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearLeft); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the wear
        /// percentage information of the rear left tire.
        /// </summary>
        public override Double WheelRearLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreWear, Tyres.TyreRearLeft); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Left tire
        /// temperature of the rear right tire.
        /// </summary>
        public override Double WheelRearRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearRight); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Center tire
        /// temperature of the rear right tire.
        /// </summary>
        public override Double WheelRearRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearRight); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the right tire
        /// temperature of the rear right tire.
        /// </summary>
        public override Double WheelRearRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreTemp, Tyres.TyreRearRight); }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the wear
        /// percentage information of the rear right tire.
        /// </summary>
        public override Double WheelRearRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProjectCarsData.Tyre(Block.TyreWear, Tyres.TyreRearRight); }
        }
    }
}
