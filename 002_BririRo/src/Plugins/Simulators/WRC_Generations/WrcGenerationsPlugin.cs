using BririRo.Common;
using System.Drawing;
using System.Net.Sockets;

namespace BririRo.Plugins.Simulators.WRC_Generations
{
    /// <summary>
    /// Input plugin for WRC Generations. Every telemetry property overrides a member of
    /// DataInputPluginBase, so the names and types here are fixed by that base class.
    /// </summary>
    internal class WrcGenerationsPlugin : DataInputPluginBase
    {
        /// <summary>
        /// Starts null, so nothing is listening until a reader is created.
        /// </summary>
        private UdpPacketReader udpReader = null;
        /// <summary>
        /// Game process name. It is static so all instances share one array.
        /// </summary>
        private static readonly string[] procs = new string[] { "WRCG" };

        public override BaseConfigForm PluginConfigForm => null;

        public override bool SupportsConfigurationScreen => true;

        public override Image PluginImage => null;

        public override string PluginName => null;

        public override string PluginNotes => null;

        public override string[] SimProcessName => null;

        public override string SimVersion => null;

        public override void OnAttach()
        {
        }

        public override void OnDetach()
        {
        }

        public override void ReloadSettings()
        {
        }

        public override int RPM => 0;

        public override int MaxRPM => 0;

        public override double RpmPerc => 0;

        public override double Speed => 0;

        public override int Gear => 0;

        public override double CurrentLapTime => 0;

        public override double LapDistance => 0;

        public override double Throttle => 0;

        public override double Brake => 0;

        public override double Clutch => 0;

        public override int Position => 0;

        public override double WheelFrontLeftTempBrake => 0;

        public override double WheelFrontRightTempBrake => 0;

        public override double WheelRearLeftTempBrake => 0;

        public override double WheelRearRightTempBrake => 0;

        public override int Laps => 0;

        public override int CurrentLap => 0;

        public override double LastLapTime => 0;
    }
}
