using System;
using System.Runtime.InteropServices;
using BririRo.Common;
using BririRo.Common.Logging;

namespace BririRo.Plugins.DirtRally
{
    /// <summary>
    /// DiRT Rally input. The data arrives as UDP packets, which the game sends only after its
    /// hardware settings file enables UDP output, as Config explains.
    /// </summary>
    class DirtRallyPlugin : DataInputPluginBase
    {
        /// <summary>
        /// Null means no best lap has been recorded yet, which is kept apart from a time of 0.
        /// </summary>
        float? bestLapTime = null;
        float lastLapTime = 0;
        float lastSessionTime = 0;
        float lastCurrentLapTime = 0;
        float lapNumber = 0;

        OutGaugePacketReader udpReader;

        /// <summary>
        /// Process name used to detect the running game.
        /// </summary>
        static readonly string[] procs =
        {
            "drt"
        };

        public override BaseConfigForm PluginConfigForm
        {
            get { return new Config { Plugin = this }; }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override void ReloadSettings()
        {
        }

        public override void OnAttach()
        {
            // The reader binds and starts listening in its constructor; 20777 is the port of the
            // game's unedited settings line.
            this.udpReader = new OutGaugePacketReader(this.Configuration.GetIntValue("Port", 20777));
        }

        public override void OnDetach()
        {
            try
            {
                this.udpReader.Stop();
            }
            catch (Exception ex)
            {
                TextFileLogger.LogMessage("Dnr:" + ex.Message);
            }
        }

        /// <summary>
        /// Percentage (0 - 100) of the packet's 0-1 fraction.
        /// </summary>
        public override double Brake
        {
            get { return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.Brake * 100; }
        }

        public override int Gear
        {
            get { return this.udpReader.Reset ? 0 : Convert.ToInt32(this.udpReader.OutGauge.Gear); }
        }

        public override System.Drawing.Image PluginImage
        {
            get { return null; }
        }

        public override string PluginName
        {
            get { return "DiRT Rally"; }
        }

        public override int RPM
        {
            get { return this.udpReader.Reset ? 0 : Convert.ToInt32(this.udpReader.OutGauge.Rpm); }
        }

        public override string[] SimProcessName
        {
            get { return procs; }
        }

        public override string SimVersion
        {
            get { return "1"; }
        }

        /// <summary>
        /// Kilometres per hour from the packet's metres per second.
        /// </summary>
        public override double Speed
        {
            get { return this.udpReader.Reset ? 0 : Convert.ToDouble(this.udpReader.OutGauge.Speed * 3.6); }
        }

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
            get { this.UpdateLaps(); return this.udpReader.Reset ? 0 : (double)(this.bestLapTime >= 0 ? this.bestLapTime.Value : 0); }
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
    }

    /// <summary>
    /// Every field is a float, including Gear and Lap, so integer properties must convert them. For
    /// example, 3.0f becomes gear 3.
    /// </summary>
    public class OutGaugePacket
    {
        public float SessionTime;
        public float CurrentLapTime;
        public float Speed;
        public float Throttle;
        public float Brake;
        public float Gear;
        public float Rpm;
        public float Lap;

        /// <summary>
        /// Built from one raw UDP datagram through the Tmd layout. Fields not assigned here, and all
        /// of them for a message under 19 bytes, keep their default of 0.
        /// </summary>
        public OutGaugePacket(byte[] message)
        {
            if (message.Length >= 19)
            {
                GCHandle handle = GCHandle.Alloc(message, GCHandleType.Pinned);
                Tmd r = Marshal.PtrToStructure<Tmd>(handle.AddrOfPinnedObject());
                handle.Free();

                this.SessionTime = r.SESSION_TIME;
                this.CurrentLapTime = r.CURRENT_LAP;
                this.Speed = r.SPEED;
                this.Throttle = r.THROTTLE;
                this.Brake = r.BRAKE;
                this.Gear = r.GEAR;
                this.Rpm = r.RPM;
                this.Lap = r.LAP_COUNTER;
            }
        }
    }
}
