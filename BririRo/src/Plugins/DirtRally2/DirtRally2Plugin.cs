using System;
using System.Drawing;
using BririRo.Common;
using BririRo.Common.Logging;
using System.Windows;

namespace BririRo.Plugins.DirtRally2
{
    /// <summary>
    /// Dashboard values are read from the latest UDP packet. Every value reads 0 while the reader's
    /// Reset flag is set.
    /// </summary>
    class DirtRally2Plugin : DataInputPluginBase
    {
        #region API

        public override BaseConfigForm PluginConfigForm
        {
            get { return new Config { Plugin = this }; }
        }

        public override bool SupportsConfigurationScreen => true;

        /// <summary>
        /// Called to reload the plugin's settings.
        /// </summary>
        public override void ReloadSettings()
        {
            ;
        }

        /// <summary>
        /// Called to initialise any resources, or open any files etc before querying for data.
        /// </summary>
        public override void OnAttach()
        {
            // The reader binds and starts listening in its constructor. The default 20777 matches
            // the port in the game's unedited settings line.
            this.udpReader = new OutGaugePacketReader(this.Configuration.GetIntValue("Port", 20777));
        }

        /// <summary>
        /// Called to unload any resources when the plugin is to be detached.
        /// </summary>
        public override void OnDetach()
        {
            try
            {
                // A failure while stopping is logged rather than thrown, so detaching still
                // completes.
                this.udpReader.Stop();
            }
            catch (Exception ex)
            {
                TextFileLogger.LogMessage("Dnr:" + ex.Message);
            }
        }
        /// <summary>
        /// Gets the brake pressure as a percentage value (0.0 - 100.0)
        /// </summary>
        public override double Brake
        {
            // The packet holds a 0–1 fraction, so 0.42 reads as 42.
            get { return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.Brake * 100; }
        }

        /// <summary>
        /// Gets the current gear the car is in
        /// </summary>
        public override int Gear
        {
            // Convert.ToInt32 rounds the float gear to the nearest whole number. The packet
            // already reports a raw 0 as 1.
            get { return this.udpReader.Reset ? 0 : Convert.ToInt32(this.udpReader.OutGauge.Gear); }
        }

        /// <summary>
        /// Gets the plugin icon
        /// </summary>
        public override Image PluginImage
        {
            get { return Images.Dirt2; }
        }

        /// <summary>
        /// Gets the name of the plugin
        /// </summary>
        public override string PluginName
        {
            get { return "Dirt Rally 2 Direct UDP v1.1.0"; }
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

        public override double RpmPerc
        {
            get
            {

                // A missing or zero maximum returns 0 instead of dividing by it.
                if (this.udpReader.Reset || this.MaxRPM <= 0)
                    return 0;

                // For example, 6000 of 8000 gives 75. Readings above the maximum are capped at
                // 100.
                double x = ((double)this.udpReader.OutGauge.Rpm / (double)this.MaxRPM) * 100;

                return x > 100 ? 100 : x;
            }
        }

        public override int MaxRPM
        {
            get
            {
                if (this.udpReader.Reset)
                    return 0;

                return Convert.ToInt32(this.udpReader.OutGauge.MaxRpm);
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
            get { return "2+"; }
        }

        /// <summary>
        /// Gets the speed in kilometres per hour
        /// </summary>
        public override double Speed
        {
            // Multiplying by 3.6 turns metres per second into km/h: 25 m/s reads as 90.
            get { return this.udpReader.Reset ? 0 : Convert.ToDouble(this.udpReader.OutGauge.Speed * 3.6); }
        }

        /// <summary>
        /// Gets the throttle pressure as a percentage value (0.0 - 100.0)
        /// </summary>
        public override double Throttle
        {
            get { return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.Throttle * 100; }
        }

        public override double Clutch
        {
            get { return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.Clutch * 100; }
        }

        public override double CurrentLapTime
        {
            get { return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.CurrentLapTime; }
        }

        public override double BestLapTime
        {
            // A null bestLapTime makes the lifted comparison false, so the value reads as 0.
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
        private float lastLapTime;
        private float lastSessionTime;
        private float lastCurrentLapTime;
        private float lapNumber;
        private OutGaugePacketReader udpReader;
        private static readonly string[] procs = new string[] { "dirtrally2" };


        #endregion
    }
}
