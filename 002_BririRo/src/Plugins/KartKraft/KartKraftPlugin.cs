using BririRo.Common;
using System.Drawing;

namespace BririRo.Plugins.KartKraft
{
    /// <summary>
    /// Data Reader isn't actually needed for Kartkraft, as we get data from GNATMQ
    /// </summary>
    class KartKraftPlugin : DataInputPluginBase
    {
        private UdpPacketReader udpReader;
        private static readonly string[] procs = new string[] { "KartKraft", "project_k-Win64-Shipping" };
        public override bool SupportsConfigurationScreen => true;

        /// <summary>
        /// No config form, image, name, notes, process names or version are supplied here.
        /// </summary>
        public override BaseConfigForm PluginConfigForm => null;
        public override Image PluginImage => null;
        public override string PluginName => null;
        public override string PluginNotes => null;
        public override string[] SimProcessName => null;
        public override string SimVersion => null;
        public override void OnAttach() { }
        public override void OnDetach() { }

        /// <summary>
        /// Telemetry properties report fixed zeros, and this class reads no game data itself.
        /// </summary>
        public override int RPM => 0;

        public override int Gear => 0;

        public override double Speed => 0;

        public override int CurrentLap => 0;

        public override double CurrentLapTime => 0;

        public override double LastLapTime => 0;

        public override int Position => 0;

        public override double Brake => 0;

        public override double Throttle => 0;
    }
}
