using System.Drawing;

using BririRo.Framework.SharedMemory;
using BririRo.Plugins.Simraceway.Properties;

namespace BririRo.Plugins.Simraceway
{
    /// <summary>
    /// Data input plugin for the game, exposing live car and session values through the dashboard's
    /// common property set, read from one shared memory block.
    /// </summary>
    internal sealed class SimracewayPlugin : Common.DataInputPluginBase
    {
        public SimracewayPlugin() { }

        public override void OnAttach() { }

        public override void OnDataAcquisitionStart()
        {
        }

        public override void OnDetach() { }

        public override void OnUnload() { }

        /// <summary>
        /// Name of the shared memory block to open. It must match exactly the name under which the
        /// game-side writer creates the block, or there is nothing to read.
        /// </summary>
        const string MEMORY_NAME = "$BririRo-rFactor$";

        /// <summary>
        /// Typed reader over that block. SimracewayData must therefore match the writer's layout
        /// byte for byte.
        /// </summary>
        SharedMemoryReader<SimracewayData> mSharedMemory;

        public override double BestLapTime
        {
            get { return 0; }
        }

        public override double Brake
        {
            get { return 0; }
        }

        public override int Cars
        {
            get { return 0; }
        }

        public override int CurrentLap
        {
            get { return 0; }
        }

        public override double CurrentLapTime
        {
            get { return 0; }
        }

        public override double GapFromLeader
        {
            get { return 0; }
        }

        public override int LapsFromLeader
        {
            get { return 0; }
        }

        public override double GapFromNext
        {
            get { return 0; }
        }

        public override int LapsFromNext
        {
            get { return 0; }
        }

        public override bool EngineFailure
        {
            get { return false; }
        }

        public override double Fuel
        {
            get { return 0; }
        }

        public override int Gear
        {
            get { return 0; }
        }

        public override int Laps
        {
            get { return 0; }
        }

        public override double LastLapTime
        {
            get { return 0; }
        }

        public override int MaxRPM
        {
            get { return 0; }
        }

        public override double RpmPerc
        {
            get { return 0; }
        }

        public override double OilTemp
        {
            get { return 0; }
        }

        /// <summary>
        /// Process names that identify the running game.
        /// </summary>
        static readonly string[] procs = { "SimracewayGame" };

        public override Common.BaseConfigForm PluginConfigForm
        {
            get { return null; }
        }

        /// <summary>
        /// Tells the host that this plugin offers a settings screen.
        /// </summary>
        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override Image PluginImage
        {
            get { return null; }
        }

        public override string PluginName
        {
            get { return null; }
        }

        public override string PluginNotes
        {
            get { return null; }
        }

        public override int Position
        {
            get { return 0; }
        }

        public override bool RedFlag
        {
            get { return false; }
        }

        public override int RPM
        {
            get { return 0; }
        }

        public override bool ShiftLight
        {
            get { return false; }
        }

        public override string[] SimProcessName
        {
            get { return null; }
        }

        public override string SimVersion
        {
            get { return null; }
        }

        public override double Speed
        {
            get { return 0; }
        }

        public override double SplitTime
        {
            get { return 0; }
        }

        public override double Throttle
        {
            get { return 0; }
        }

        public override double Clutch
        {
            get { return 0; }
        }

        public override double WaterTemp
        {
            get { return 0; }
        }

        public override double WheelFrontLeftPressure
        {
            get { return 0; }
        }

        public override double WheelFrontLeftTempBrake
        {
            get { return 0; }
        }

        public override double WheelFrontLeftTempCenter
        {
            get { return 0; }
        }

        public override double WheelFrontLeftTempLeft
        {
            get { return 0; }
        }

        public override double WheelFrontLeftTempRight
        {
            get { return 0; }
        }

        public override double WheelFrontLeftWear
        {
            get { return 0; }
        }

        public override double WheelFrontRightPressure
        {
            get { return 0; }
        }

        public override double WheelFrontRightTempBrake
        {
            get { return 0; }
        }

        public override double WheelFrontRightTempCenter
        {
            get { return 0; }
        }

        public override double WheelFrontRightTempLeft
        {
            get { return 0; }
        }

        public override double WheelFrontRightTempRight
        {
            get { return 0; }
        }

        public override double WheelFrontRightWear
        {
            get { return 0; }
        }

        public override double WheelRearLeftPressure
        {
            get { return 0; }
        }

        public override double WheelRearLeftTempBrake
        {
            get { return 0; }
        }

        public override double WheelRearLeftTempCenter
        {
            get { return 0; }
        }

        public override double WheelRearLeftTempLeft
        {
            get { return 0; }
        }

        public override double WheelRearLeftTempRight
        {
            get { return 0; }
        }

        public override double WheelRearLeftWear
        {
            get { return 0; }
        }

        public override double WheelRearRightPressure
        {
            get { return 0; }
        }

        public override double WheelRearRightTempBrake
        {
            get { return 0; }
        }

        public override double WheelRearRightTempCenter
        {
            get { return 0; }
        }

        public override double WheelRearRightTempLeft
        {
            get { return 0; }
        }

        public override double WheelRearRightTempRight
        {
            get { return 0; }
        }

        public override double WheelRearRightWear
        {
            get { return 0; }
        }

        public override bool YellowFlag
        {
            get { return false; }
        }
    }
}
