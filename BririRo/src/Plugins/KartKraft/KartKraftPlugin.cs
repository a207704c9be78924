using BririRo.Common;
using System.Drawing;

namespace BririRo.Plugins.KartKraft
{
    /// <summary>
    /// Reads the game's FlatBuffers telemetry datagrams through the UDP reader. Every value is 0
    /// until the first datagram with dashboard values.
    /// </summary>
    class KartKraftPlugin : DataInputPluginBase
    {
        private UdpPacketReader udpReader;
        private static readonly string[] procs = new string[] { "KartKraft", "project_k-Win64-Shipping" };
        public override bool SupportsConfigurationScreen => false;

        /// <summary>
        /// No config form or notes are supplied here; the port is the stored "Port" (5000, the
        /// game's default telemetry port, when none is stored).
        /// </summary>
        public override BaseConfigForm PluginConfigForm => null;
        public override Image PluginImage => Properties.Resources.KartKraft;
        public override string PluginName => "KartKraft";
        public override string PluginNotes => null;
        public override string[] SimProcessName => procs;
        public override string SimVersion => "1";
        public override void OnAttach()
        {
            udpReader = new UdpPacketReader(Configuration.GetIntValue("Port", 5000));
            udpReader.Start();
        }
        public override void OnDetach() { udpReader.Stop(); }

        private Data Values => udpReader.Data ?? new Data();

        public override int RPM => Values.RPM;

        public override int Gear => Values.Gear;

        public override double Speed => Values.Speed;

        public override int CurrentLap => Values.CurrentLap;

        public override double CurrentLapTime => Values.CurrentLapTime;

        public override double LastLapTime => Values.LastLapTime;

        public override int Position => Values.Position;

        public override double Brake => Values.Brake;

        public override double Throttle => Values.Throttle;
    }
}
