/*
 * Exposes the game's telemetry to the host. OnAttach creates a reader on the configured port and
 * starts it, and OnDetach stops it. ReloadSettings replaces the reader so a changed port takes
 * effect; this also restarts the max rpm at zero. The value getters read the latest packet once
 * and return 0 when there is none.
 */
using System;
using System.Drawing;
using BririRo.Common;

namespace BririRo.Plugins.Simulators.Furidashi
{
    internal class FuridashiPlugin : DataInputPluginBase
    {
        private FuridashiPacketReader udpReader;
        private static readonly string[] procs = { "Furidashi" };

        public override BaseConfigForm PluginConfigForm
        {
            // Each access builds a new form tied to this plugin.
            get { return new Config { Plugin = this }; }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override Image PluginImage
        {
            get
            {
                return global::BririRo.Plugins.Simulators.Furidashi.Properties.Resources.GameLogo;
            }
        }

        public override string PluginName
        {
            get { return "Furidashi"; }
        }

        public override string[] SimProcessName
        {
            get
            {
                return procs;
            }
        }

        public override string SimVersion
        {
            get { return "1.1.0.1078"; }
        }

        public override void OnAttach()
        {
            udpReader = new FuridashiPacketReader(GameSetting.UdpPort);
            udpReader.Start();
        }

        public override void OnDetach()
        {
            udpReader.Stop();
        }

        public override void ReloadSettings()
        {
            udpReader.Stop();
            udpReader = new FuridashiPacketReader(GameSetting.UdpPort);
            udpReader.Start();
        }

        /// <summary>
        /// Each access takes the reader's lock, so the getters copy it into a local and use the
        /// same packet for both the null check and the read.
        /// </summary>
        private FuridashiPacket Packet { get { return udpReader.Packet; } }
        private bool HasData { get { return Packet != null; } }

        public override int RPM
        {
            get { FuridashiPacket p = Packet; return p != null ? (int)Math.Ceiling(p.Rpm) : 0; }
        }

        public override int MaxRPM
        {
            get { return udpReader.MaxRpm; }
        }

        public override double RpmPerc
        {
            // For example, RPM 6650 with MaxRPM 7000 gives 95.0. With no max seen yet, the result
            // is 0 rather than a division by zero.
            get { return MaxRPM>0 ? RPM * 100.0 / MaxRPM : 0; }
        }

        public override bool ShiftLight
        {
            get
            {
                double cutoff = 0.95;
                // Uses the stored shift cut-off when there is one, and 0.95 otherwise. With 0.95,
                // the 95.0 in the example above turns the light on.
                if (PluginSettings.GameSettings.TryGetValue(Setting.ShiftCutOff, out cutoff) == false)
                    cutoff = 0.95;

                return this.RpmPerc >= (cutoff * 100);
            }
        }

        public override int Gear
        {
            get { FuridashiPacket p = Packet; return p != null ? p.Gear : 0; }
        }

        public override double Speed
        {
            get { FuridashiPacket p = Packet; return p != null ? p.SpeedKmh : 0; }
        }
    }
}
