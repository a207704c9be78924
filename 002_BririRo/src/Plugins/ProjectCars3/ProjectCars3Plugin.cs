using BririRo.Common;
using BririRo.Framework.SharedMemory;
using BririRo.Framework.Utilities;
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

        private uint apiVersion;
        /// <summary>
        /// The using directive types this to the V8 ProjectCarsData, not the ProjectCars.V4 layout.
        /// Struct size and field order must therefore follow the V8 block.
        /// </summary>
        private SharedMemoryReader<ProjectCarsData> mSharedMemory;

        #region Plugin
        public override void OnAttach()
        {
        }

        private void CheckApiVersion()
        {
        }
        #endregion

        #region Lifecycle methods
        public override void OnDataAcquisitionStart()
        {
        }
        public override void OnDetach()
        {
        }
        #endregion

        #region IPlugin implementation
        public override System.Drawing.Image PluginImage => null;
        public override bool SupportsConfigurationScreen => true;
        public override string PluginName => null;
        public override Common.BaseConfigForm PluginConfigForm => null;

        /// <summary>
        /// Names of the game's processes, kept exactly as spelled. Either one identifies the game.
        /// </summary>
        private static readonly string[] procs = { "pCARS3AVX", "pCARS3" };
        public override string[] SimProcessName
        {
            get
            {
                return null;
            }
        }

        public override string SimVersion
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region IDataInput implementation
        public override int RPM => 0;
        public override double RpmPerc => 0;
        public override int MaxRPM => 0;
        public override float OdometerKm => 0;
        public override double Speed => 0;
        public override int Gear => 0;
        public override double Brake => 0;
        public override double Throttle => 0;
        public override double Clutch => 0;
        public override float FuelCapacityLiters => 0;
        public override float FuelCapacityGallons => 0;
        public override double Fuel => 0;
        public override double FuelPerc => 0;
        public override double WaterTemp => 0;
        public override double OilPressBar => 0;
        public override double FuelPressure => 0;
        public override double OilTemp => 0;

        // game data
        public override int Position => 0;
        public override int Cars => 0;
        public override int CurrentLap => 0;
        public override int Laps => 0;
        public override bool SpeedLimiter => true;
        public override bool EngineFailure => true;
        public override bool HeadLights => true;
        public override bool ABS => true;
        public override bool HandBrake => true;
        public override bool Pit => true;
        public override bool BlackFlag => true;
        public override bool BlueFlag => true;
        public override bool GreenFlag => true;
        public override bool WhiteFlag => true;
        public override bool YellowFlag => true;
        public override double BestLapTime => 0;
        public override double LastLapTime => 0;
        public override double CurrentLapTime => 0;
        public override double SplitTime => 0;

        // wheels
        public override double WheelFrontLeftTempLeft => 0;
        public override double WheelFrontLeftTempCenter => 0;
        public override double WheelFrontLeftTempRight => 0;
        public override double WheelFrontLeftWear => 0;
        public override double WheelFrontRightTempLeft => 0;
        public override double WheelFrontRightTempCenter => 0;
        public override double WheelFrontRightTempRight => 0;
        public override double WheelFrontRightWear => 0;
        public override double WheelRearLeftTempLeft => 0;
        public override double WheelRearLeftTempCenter => 0;
        public override double WheelRearLeftTempRight => 0;
        public override double WheelRearLeftWear => 0;
        public override double WheelRearRightTempLeft => 0;
        public override double WheelRearRightTempCenter => 0;
        public override double WheelRearRightTempRight => 0;
        public override double WheelRearRightWear => 0;
        #endregion
    }
}
