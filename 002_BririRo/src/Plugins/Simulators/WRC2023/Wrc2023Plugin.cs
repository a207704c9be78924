using BririRo.Common;
using System.Drawing;
using System.Net.Sockets;

namespace BririRo.Plugins.Simulators.WRC2023
{
    /// <summary>
    /// Input plugin for the 2023 WRC game. Unlike the Generations plugin, it also overrides the
    /// shift-light, stage-progress and handbrake members.
    /// </summary>
    internal class Wrc2023Plugin : DataInputPluginBase
    {
        private UdpPacketReader udpReader = null;
        /// <summary>
        /// "WRC" differs from the Generations plugin's "WRCG", which keeps the two games' process
        /// names distinct.
        /// </summary>
        private static readonly string[] procs = new string[] { "WRC" };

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

        public override int Gear => 0;

        public override int RPM => 0;

        public override int MaxRPM => 0;

        public override double RpmPerc => 0;

        /// <summary>
        /// This is a float, matching the float shift-light fields in Data, while the telemetry
        /// around it is double.
        /// </summary>
        public override float RpmShiftLightFirst => 0;

        public override float RpmShiftLightLast => 0;

        public override double LapDistance => 0;

        public override double LapDistancePerc => 0;

        public override double DistanceToEnd => 0;

        public override double Speed => 0;

        public override double WheelFrontLeftTempBrake => 0;

        public override double WheelFrontRightTempBrake => 0;

        public override double WheelRearLeftTempBrake => 0;

        public override double WheelRearRightTempBrake => 0;

        public override double Throttle => 0;

        public override double Brake => 0;

        public override double Clutch => 0;

        public override bool HandBrake => true;

        public override double CurrentLapTime => 0;
    }
}
