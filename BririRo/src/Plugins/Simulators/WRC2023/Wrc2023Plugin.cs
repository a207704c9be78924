/*
 * Adapts the WRC2023 UdpPacketReader to DataInputPluginBase. OnAttach builds and starts a reader,
 * OnDetach stops it, and every telemetry property reads the reader's current Data on demand. The
 * reader swaps in a new Data per datagram and clears Reset, and its one-second timer sets Reset
 * when datagrams stop. Each property therefore checks Reset first and falls back to zero.
 * udpReader is null until OnAttach, so that call must come before any property or OnDetach.
 */
using BririRo.Common;
using System;
using System.Drawing;
using System.Net.Sockets;

namespace BririRo.Plugins.Simulators.WRC2023
{
    /// <summary>
    /// Input plugin for the 2023 WRC game. Unlike the Generations plugin, it also overrides the
    /// shift-light, stage-progress and handbrake members. Each reads 0 (false) while the reader's
    /// Reset flag is set; the stage stands for the lap, speed reads in km/h and pedals as
    /// percentages.
    /// </summary>
    internal class Wrc2023Plugin : DataInputPluginBase
    {
        private UdpPacketReader udpReader = null;
        /// <summary>
        /// Process names handed to the host through SimProcessName. The same array instance is
        /// returned on each get.
        /// </summary>
        private static readonly string[] procs = new string[] { "WRC" };

        public override BaseConfigForm PluginConfigForm => new Config { Plugin = this };

        public override bool SupportsConfigurationScreen => true;

        public override Image PluginImage => null;

        public override string PluginName => "EA SPORTS WRC";

        public override string PluginNotes => null;

        public override string[] SimProcessName => procs;

        public override string SimVersion => "2023";

        /// <summary>
        /// Starts the reader on the configured port (20777 when none is stored).
        /// </summary>
        public override void OnAttach()
        {
            // A new reader is created on each attach. Its Reset starts true, so every property
            // reads zero until the first full-size datagram arrives.
            udpReader = new UdpPacketReader(Configuration.GetIntValue("Port", 20777));
            udpReader.Start();
        }

        public override void OnDetach()
        {
            // Aborts the listener thread and closes its socket. This throws if OnAttach has not
            // created the reader.
            udpReader.Stop();
        }

        public override void ReloadSettings()
        {
        }

        /// <summary>
        /// Reverse is tested before neutral, so -1 wins if both indices match. Any other index
        /// passes through unchanged, e.g. index 3 → gear 3.
        /// </summary>
        public override int Gear => udpReader.Reset ? 0 : udpReader.Data.vehicle_gear_index == udpReader.Data.vehicle_gear_index_reverse ? -1 : udpReader.Data.vehicle_gear_index == udpReader.Data.vehicle_gear_index_neutral ? 0 : udpReader.Data.vehicle_gear_index;

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer, with ties going to even, e.g. 6500.5 →
        /// 6500.
        /// </summary>
        public override int RPM => udpReader.Reset ? 0 : Convert.ToInt32(udpReader.Data.vehicle_engine_rpm_current);

        public override int MaxRPM => udpReader.Reset ? 0 : Convert.ToInt32(udpReader.Data.vehicle_engine_rpm_max);

        /// <summary>
        /// The max ≤ 0 guard avoids dividing by zero, and the result is capped at 100, e.g. 7200 of
        /// 8000 → 90 and 8400 of 8000 → 100.
        /// </summary>
        public override double RpmPerc => udpReader.Reset ? 0 : udpReader.Data.vehicle_engine_rpm_max <= 0 ? 0 : Math.Min(100, udpReader.Data.vehicle_engine_rpm_current * 100.0 / udpReader.Data.vehicle_engine_rpm_max);

        /// <summary>
        /// Reads 0 whenever the packet marks the shift-light range as not valid. The end value
        /// below follows the same rule.
        /// </summary>
        public override float RpmShiftLightFirst => udpReader.Reset ? 0 : udpReader.Data.shiftlights_rpm_valid ? udpReader.Data.shiftlights_rpm_start : 0;

        public override float RpmShiftLightLast => udpReader.Reset ? 0 : udpReader.Data.shiftlights_rpm_valid ? udpReader.Data.shiftlights_rpm_end : 0;

        public override double LapDistance => udpReader.Reset ? 0 : udpReader.Data.stage_current_distance;

        /// <summary>
        /// Not clamped: 2500 m of a 10000 m stage gives 25, and a distance past the stage length
        /// gives more than 100.
        /// </summary>
        public override double LapDistancePerc => udpReader.Reset ? 0 : udpReader.Data.stage_length <= 0 ? 0 : udpReader.Data.stage_current_distance * 100 / udpReader.Data.stage_length;

        /// <summary>
        /// There is no guard here, so the result goes negative once the distance exceeds the stage
        /// length.
        /// </summary>
        public override double DistanceToEnd => udpReader.Reset ? 0 : udpReader.Data.stage_length - udpReader.Data.stage_current_distance;

        public override double Speed => udpReader.Reset ? 0 : udpReader.Data.vehicle_speed * 3.6;

        public override double WheelFrontLeftTempBrake => udpReader.Reset ? 0 : udpReader.Data.vehicle_brake_temperature_fl;

        public override double WheelFrontRightTempBrake => udpReader.Reset ? 0 : udpReader.Data.vehicle_brake_temperature_fr;

        public override double WheelRearLeftTempBrake => udpReader.Reset ? 0 : udpReader.Data.vehicle_brake_temperature_bl;

        public override double WheelRearRightTempBrake => udpReader.Reset ? 0 : udpReader.Data.vehicle_brake_temperature_br;

        public override double Throttle => udpReader.Reset ? 0 : udpReader.Data.vehicle_throttle * 100;

        public override double Brake => udpReader.Reset ? 0 : udpReader.Data.vehicle_brake * 100;

        public override double Clutch => udpReader.Reset ? 0 : udpReader.Data.vehicle_clutch * 100;

        public override bool HandBrake => !udpReader.Reset && udpReader.Data.vehicle_handbrake > 0;

        public override double CurrentLapTime => udpReader.Reset ? 0 : udpReader.Data.stage_current_time;
    }
}
