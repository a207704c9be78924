/*
 * Maps the WRC_Generations reader's Data onto DataInputPluginBase. OnAttach creates and starts the
 * reader, OnDetach stops it, and each property reads the latest Data that the listener thread
 * builds from a Tmd packet. Every property returns zero while Reset is set, which is before the
 * first datagram and after a second without one. udpReader stays null until OnAttach, so
 * properties and OnDetach depend on that call coming first.
 */
using BririRo.Common;
using System;
using System.Drawing;
using System.Net.Sockets;

namespace BririRo.Plugins.Simulators.WRC_Generations
{
    /// <summary>
    /// Input plugin for WRC Generations. Every telemetry property overrides a member of
    /// DataInputPluginBase, so the names and types here are fixed by that base class. Each reads 0
    /// while the reader's Reset flag is set; pedals read as percentages and speed in km/h.
    /// </summary>
    internal class WrcGenerationsPlugin : DataInputPluginBase
    {
        private UdpPacketReader udpReader = null;
        private static readonly string[] procs = new string[] { "WRCG" };

        public override BaseConfigForm PluginConfigForm => new Config { Plugin = this };

        public override bool SupportsConfigurationScreen => true;

        public override Image PluginImage => null;

        public override string PluginName => "WRC Generations";

        public override string PluginNotes => null;

        public override string[] SimProcessName => procs;

        public override string SimVersion => "1";

        /// <summary>
        /// Starts the reader on the configured port (20777, the game's telemetry port, when none is
        /// stored).
        /// </summary>
        public override void OnAttach()
        {
            // A fresh reader is created on each attach, with Reset true until its first datagram.
            udpReader = new UdpPacketReader(Configuration.GetIntValue("Port", 20777));
            udpReader.Start();
        }

        public override void OnDetach()
        {
            // Aborts the listener thread and closes the socket.
            udpReader.Stop();
        }

        public override void ReloadSettings()
        {
        }

        /// <summary>
        /// The stored value is RPM divided by ten, so 720 → 7200. MaxRPM uses the same scaling.
        /// </summary>
        public override int RPM => udpReader.Reset ? 0 : Convert.ToInt32(udpReader.Data.RpmDiv10 * 10);

        public override int MaxRPM => udpReader.Reset ? 0 : Convert.ToInt32(udpReader.Data.MaxRpmDiv10 * 10);

        /// <summary>
        /// The factor of ten cancels, so the ratio uses the stored values directly: 720 of 800 →
        /// 90, capped at 100. A max of zero or less gives 0.
        /// </summary>
        public override double RpmPerc => udpReader.Reset ? 0 : udpReader.Data.MaxRpmDiv10 <= 0 ? 0 : Math.Min(100, udpReader.Data.RpmDiv10 * 100.0 / udpReader.Data.MaxRpmDiv10);

        public override double Speed => udpReader.Reset ? 0 : udpReader.Data.Speedms * 3.6;

        /// <summary>
        /// Unlike the WRC2023 plugin, there is no neutral or reverse mapping here: the stored gear
        /// is only cast to int.
        /// </summary>
        public override int Gear => udpReader.Reset ? 0 : (int)udpReader.Data.Gear;

        public override double CurrentLapTime => udpReader.Reset ? 0 : udpReader.Data.LapTime;

        public override double LapDistance => udpReader.Reset ? 0 : udpReader.Data.LapDistance;

        public override double Throttle => udpReader.Reset ? 0 : udpReader.Data.ThrottlePosition * 100;

        public override double Brake => udpReader.Reset ? 0 : udpReader.Data.BrakePosition * 100;

        public override double Clutch => udpReader.Reset ? 0 : udpReader.Data.ClutchPosition * 100;

        /// <summary>
        /// Cast to int, as are Laps and CurrentLap below.
        /// </summary>
        public override int Position => udpReader.Reset ? 0 : (int)udpReader.Data.Position;

        public override double WheelFrontLeftTempBrake => udpReader.Reset ? 0 : udpReader.Data.BrakesTemperatureCelsiusFL;

        public override double WheelFrontRightTempBrake => udpReader.Reset ? 0 : udpReader.Data.BrakesTemperatureCelsiusFR;

        public override double WheelRearLeftTempBrake => udpReader.Reset ? 0 : udpReader.Data.BrakesTemperatureCelsiusRL;

        public override double WheelRearRightTempBrake => udpReader.Reset ? 0 : udpReader.Data.BrakesTemperatureCelsiusRR;

        /// <summary>
        /// Total laps of the race, as the packet reports them.
        /// </summary>
        public override int Laps => udpReader.Reset ? 0 : (int)udpReader.Data.TotalNumberOfLapsInThisRace;

        public override int CurrentLap => udpReader.Reset ? 0 : (int)udpReader.Data.CurrentLap;

        public override double LastLapTime => udpReader.Reset ? 0 : udpReader.Data.LastLapTime;
    }
}
