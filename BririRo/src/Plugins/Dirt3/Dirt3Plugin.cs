using System;
using System.Drawing;
using BririRo.Common;
using BririRo.Common.Logging;
using System.Windows;

namespace BririRo.Plugins.Dirt3
{
    /// <summary>
    /// Reads dashboard values from the most recent UDP packet. All values read 0 while the reader's
    /// Reset flag is set.
    /// </summary>
    class Dirt3Plugin : DataInputPluginBase
    {
        #region API

        public override BaseConfigForm PluginConfigForm
        {
            get { return new Config { Plugin = this }; }
        }

        public override bool SupportsConfigurationScreen => true;

        /// <summary>
        /// Gets the brake pressure as a percentage value (0.0 - 100.0)
        /// </summary>
        public override double Brake
        {
            // The 0–1 fraction from the packet becomes a percentage: 0.5 reads as 50.
            get { return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.Brake * 100; }
        }

        /// <summary>
        /// Gets the current gear the car is in
        /// </summary>
        public override int Gear
        {
            get { return this.udpReader.Reset ? 0 : Convert.ToInt32(this.udpReader.OutGauge.Gear); }
        }

        /// <summary>
        /// Gets the plugin icon
        /// </summary>
        public override Image PluginImage
        {
            get { return Images.Dirt3; }
        }

        /// <summary>
        /// Gets the name of the plugin
        /// </summary>
        public override string PluginName
        {
            get { return "DiRT 3"; }
        }

        /// <summary>
        /// Gets the RPM that is readable immediately (no smoothing)
        /// </summary>
        public override int RPM
        {
            get
            {
                if (this.udpReader.Reset)
                    return 0;

                return Convert.ToInt32(this.udpReader.OutGauge.Rpm);
            }
        }

        /// <summary>
        /// Gets the name of the sim's process. Used to detect whether the
        /// sim is running.
        /// </summary>
        public override string[] SimProcessName
        {
            get { return procs; }
        }

        /// <summary>
        /// Gets the plugin's sim version.
        /// </summary>
        public override string SimVersion
        {
            get { return "3"; }
        }

        /// <summary>
        /// Gets the speed in kilometres per hour
        /// </summary>
        public override double Speed
        {
            // Multiplying metres per second by 3.6 gives km/h: 30 m/s reads as 108.
            get { return this.udpReader.Reset ? 0 : Convert.ToDouble(this.udpReader.OutGauge.Speed * 3.6); }
        }

        /// <summary>
        /// Gets the throttle pressure as a percentage value (0.0 - 100.0)
        /// </summary>
        public override double Throttle
        {
            get { return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.Throttle * 100; }
        }

        public override double CurrentLapTime
        {
            get { return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.CurrentLapTime; }
        }

        public override double BestLapTime
        {
            // A null bestLapTime makes the comparison false, so the value reads as 0.
            get { this.UpdateLaps(); return this.udpReader.Reset ? 0 : (double)(this.bestLapTime >= 0 ? this.bestLapTime.Value : TimeSpan.Zero.TotalMilliseconds); }
        }

        public override double LastLapTime
        {
            get { this.UpdateLaps(); return this.udpReader.Reset ? 0 : (double)this.lastLapTime; }
        }

        public override int CurrentLap
        {
            get { this.UpdateLaps(); return this.udpReader.Reset ? 0 : (int)this.lapNumber; }
        }

        /// <summary>
        /// Called to initialise any resources, or open any files etc before querying for data.
        /// </summary>
        public override void OnAttach()
        {
            // Constructing the reader binds the configured port at once. 20777 is the default port
            // from the game's settings line.
            this.udpReader = new OutGaugePacketReader(this.Configuration.GetIntValue("Port", 20777));
        }

        /// <summary>
        /// Called to unload any resources when the plugin is to be detached.
        /// </summary>
        public override void OnDetach()
        {
            try
            {
                // A failure while stopping is logged so that detach still finishes.
                this.udpReader.Stop();
            }
            catch (Exception ex)
            {
                TextFileLogger.LogMessage("Dnr:" + ex.Message);
            }
        }

        /// <summary>
        /// Called to reload the plugin's settings.
        /// </summary>
        public override void ReloadSettings()
        {
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Lap bookkeeping from the newest packet, run whenever a lap value is read: a falling
        /// session time starts a new session, and a higher lap number closes the lap before it with
        /// the last lap time seen, which also becomes the best lap when it is faster.
        /// </summary>
        private void UpdateLaps()
        {
            OutGaugePacket packet = this.udpReader.OutGauge;
            if (packet.SessionTime < this.lastSessionTime)
            {
                this.bestLapTime = null;
                this.lastLapTime = 0;
            }
            if (packet.Lap != this.lapNumber)
            {
                if (packet.Lap > this.lapNumber && this.lastCurrentLapTime > 0)
                {
                    this.lastLapTime = this.lastCurrentLapTime;
                    if (this.bestLapTime == null || this.lastLapTime < this.bestLapTime)
                        this.bestLapTime = this.lastLapTime;
                }
                this.lapNumber = packet.Lap;
            }
            this.lastCurrentLapTime = packet.CurrentLapTime;
            this.lastSessionTime = packet.SessionTime;
        }

        private float? bestLapTime;
        private float lapNumber;
        private float lastCurrentLapTime;
        private float lastLapTime;
        private float lastSessionTime;
        private OutGaugePacketReader udpReader;

        /// <summary>
        /// The process names to query
        /// </summary>
        private static readonly string[] procs = new string[] { "DiRT3", "dirt3", "dirt3_game" };

        #endregion
    }
}
