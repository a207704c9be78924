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
        /// Same width as ProjectCarsHeaderData.Version. As a field it starts at 0 until a version
        /// is stored in it.
        /// </summary>
        private UInt32 apiVersion;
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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckApiVersion()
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

        /* HEADER */

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// plugin image that identifies it.
        /// </summary>
        public override Image PluginImage
        {
            // PluginImage, PluginName and PluginConfigForm all return null, so callers must check
            // each result before drawing, displaying or showing it.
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
            // PluginName is null, not empty. string.IsNullOrEmpty returns true for it, while
            // Length or any other instance member throws NullReferenceException.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the
        /// custom plugin configuration screen.
        /// </summary>
        public override BaseConfigForm PluginConfigForm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know the process
        /// name of the simulator.
        /// </summary>
        public override String[] SimProcessName
        {
            // Returns null rather than the two-entry procs array or an empty array, so a foreach
            // over the result throws NullReferenceException.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know the simulator
        /// version.
        /// </summary>
        public override String SimVersion
        {
            // SimVersion is a string and apiVersion a UInt32; this getter returns null and does
            // not format apiVersion.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /* SPEED AND RPM */

        /// <summary>
        /// This property is invoked when the dashboard needs to know which is the
        /// RPM.
        /// </summary>
        public override Int32 RPM
        {
            // None of the getters in this class reads mSharedMemory, so every value is the same
            // whether or not the game or its mapping is present.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the 
        /// Rpm percentage.
        /// </summary>
        public override Double RpmPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know the max RPM.
        /// </summary>
        public override Int32 MaxRPM
        {
            // MaxRPM is 0, so dividing RPM by it as Int32 throws DivideByZeroException, and a
            // Double 0 / 0 gives NaN. RpmPerc above is returned directly and never divides.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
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
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Speed.
        /// </summary>
        public override Double Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Gear.
        /// </summary>
        public override Int32 Gear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /* PEDALS */

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Brake.
        /// </summary>
        public override Double Brake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to get the Throttle.
        /// </summary>
        public override Double Throttle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to get the Clutch.
        /// </summary>
        public override Double Clutch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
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
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel
        /// capacity in gallons.
        /// </summary>
        public override float FuelCapacityGallons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel.
        /// </summary>
        public override Double Fuel
        {

            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel Percentage.
        /// </summary>
        public override Double FuelPerc
        {
            // FuelPerc is returned as its own value, not computed from Fuel and a capacity. With a
            // capacity of 0 such a ratio would be NaN or infinity, because Double division does
            // not throw.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Water
        /// Temperature.
        /// </summary>
        public override Double WaterTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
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
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Fuel
        /// Pressure.
        /// </summary>
        public override Double FuelPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
    
        /// <summary>
        /// This property is invoked when the dashboard needs to get the Oil
        /// Temperature.
        /// </summary>
        public override Double OilTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /* GENERAL STATE*/

        /// <summary>
        /// This property is invoked when the dashboard needs access to the current position.
        /// </summary>
        public override Int32 Position
        {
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
        /// This property is invoked when the dashboard needs access to laps in total
        /// information.
        /// </summary>
        public override Int32 Laps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if the speed
        /// limiter (pit limiter) is activated.
        /// </summary>
        public override Boolean SpeedLimiter
        {
            // SpeedLimiter and the other Boolean state getters below return true on every read, so
            // all of them report as set at the same time.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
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
                return true;
            }
        }

        /// <summary>
        /// HeadLights, ABS and HandBrake have no doc comment. They are Boolean state getters like
        /// SpeedLimiter and read true as well.
        /// </summary>
        public override Boolean HeadLights 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public override Boolean ABS 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public override Boolean HandBrake 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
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
                // Pit and the flag getters are independent; nothing here ties one value to
                // another.
                return true;
            }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to know if black flag is being dropped.
        /// </summary>
        public override Boolean BlackFlag
        {
            // The six flag getters, black, blue, green, white, yellow and red, are separate
            // Booleans, not one exclusive state. Several can be true at once, and here all six
            // are.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to know if blue flag is being dropped.
        /// </summary>
        public override Boolean BlueFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
       
        /// <summary>
        /// This property is invoked when the dashboard needs to know if green flag is being dropped.
        /// </summary>
        public override Boolean GreenFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
        
        /// <summary>
        /// This property is invoked when the dashboard needs to know if white flag is being dropped.
        /// </summary>
        public override Boolean WhiteFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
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
                return true;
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
                return true;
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
                // ShiftLight is not derived from RPM or MaxRPM. With MaxRPM at 0, no RPM threshold
                // could be computed for it.
                return true;
            }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the best time.
        /// </summary>
        public override Double BestLapTime
        {
            // BestLapTime, LastLapTime, CurrentLapTime and SplitTime are Doubles that all read 0.
            // A delta such as LastLapTime minus BestLapTime is therefore 0 − 0 = 0.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the last 
        /// lap time.
        /// </summary>
        public override Double LastLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs access to the current
        /// lap time.
        /// </summary>
        public override Double CurrentLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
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
                // retVal starts at 0 and reaches the return unchanged, so SplitTime matches the
                // other lap times.
                Double retVal = 0;

                return retVal;
            }
        }

        /* TYREs */

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Left tire
        /// temperature of the front left tire.
        /// </summary>
        public override Double WheelFrontLeftTempLeft
        {
            // This class overrides 16 wheel getters, 4 wheels × 4 readings: TempLeft, TempCenter,
            // TempRight and Wear. It has no pressure or brake temperature overrides, unlike the 24
            // in the Automobilista plugin.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Center tire 
        /// temperature of the Front left tire.
        /// </summary>
        public override Double WheelFrontLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the right tire
        /// temperature of the front left tire.
        /// </summary>
        public override Double WheelFrontLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the wear
        /// percentage information of the front left tire.
        /// </summary>
        public override Double WheelFrontLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Left tire
        /// temperature of the front right tire.
        /// </summary>
        public override Double WheelFrontRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Center tire
        /// temperature of the front right tire.
        /// </summary>
        public override Double WheelFrontRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the right tire
        /// temperature of the front right tire.
        /// </summary>
        public override Double WheelFrontRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the wear
        /// percentage information of the front right tire.
        /// </summary>
        public override Double WheelFrontRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Left tire
        /// temperature of the rear left tire.
        /// </summary>
        public override Double WheelRearLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Center tire
        /// temperature of the rear left tire.
        /// </summary>
        public override Double WheelRearLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Right tire
        /// temperature of the rear left tire.
        /// </summary>
        public override Double WheelRearLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the wear
        /// percentage information of the rear left tire.
        /// </summary>
        public override Double WheelRearLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Left tire
        /// temperature of the rear right tire.
        /// </summary>
        public override Double WheelRearRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the Center tire
        /// temperature of the rear right tire.
        /// </summary>
        public override Double WheelRearRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the right tire
        /// temperature of the rear right tire.
        /// </summary>
        public override Double WheelRearRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// This property is invoked when the dashboard needs to get the wear
        /// percentage information of the rear right tire.
        /// </summary>
        public override Double WheelRearRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
    }
}
