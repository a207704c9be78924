/*
 * Serves F1 2011 telemetry to the host through the DataInputPluginBase overrides by polling the
 * newest packet held by an OutGaugePacketReader. OnAttach creates the reader, which starts
 * listening at once, and OnDetach stops it; the telemetry getters need OnAttach to have run.
 * Instantaneous values are scaled straight from the packet. The lap getters first call UpdateLaps,
 * which carries lap state between calls in the fields below. While the reader's Reset flag is set,
 * each telemetry getter returns 0.
 */
using System;
using BririRo.Common;
using BririRo.Common.Logging;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using System.Net.Sockets;


namespace BririRo.Plugins.Simulators.F1_2011
{
    internal class F12011Plugin : DataInputPluginBase
    {
        /// <summary>
        /// Null until a lap is closed in the current session, and set back to null when a new
        /// session is detected.
        /// </summary>
        private float? bestLapTime;
        private float lapNumber;
        /// <summary>
        /// CurrentLapTime from the previous UpdateLaps call; this is what a lap is closed with.
        /// </summary>
        private float lastCurrentLapTime;
        private float lastLapNumber;
        private float lastLapTime;
        /// <summary>
        /// Lets UpdateLaps spot a new session when SessionTime falls below it.
        /// </summary>
        private float lastSessionTime;
        private OutGaugePacketReader udpReader;
        /// <summary>
        /// Both spellings are listed so the process is matched in either case.
        /// </summary>
        private static readonly string[] procs = new string[] {
            "f1_2011",
            "F1_2011"
        };
        public override BaseConfigForm PluginConfigForm
        {
            get
            {
                return new Config { Plugin = this };
            }
        }

        public override bool SupportsConfigurationScreen
        {
            get
            {
                return true;
            }
        }

        public override double Brake
        {
            get
            {
                // Scales by 100, so a packet value of 0.75 reads as 75.
                return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.Brake * 100;
            }
        }

        public override int Gear
        {
            get
            {
                // Convert.ToInt32 rounds to nearest with ties to even, so 2.5 gives 2 and 3.5
                // gives 4.
                return this.udpReader.Reset ? 0 : Convert.ToInt32(this.udpReader.OutGauge.Gear);
            }
        }

        public override Image PluginImage
        {
            get
            {
                return null;
            }
        }

        public override string PluginName
        {
            get
            {
                return "F1 2011";
            }
        }

        public override string PluginNotes
        {
            get
            {
                return null;
            }
        }

        public override int RPM
        {
            get
            {
                return this.udpReader.Reset ? 0 : Convert.ToInt32(this.udpReader.OutGauge.Rpm);
            }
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
            get
            {
                return "2011";
            }
        }
        public override double Speed
        {
            get
            {
                // Multiplies the packet speed by 3.6, so 50 reads as 180.
                return this.udpReader.Reset ? 0 : Convert.ToDouble(this.udpReader.OutGauge.Speed * 3.6);
            }
        }

        public override double Throttle
        {
            get
            {
                return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.Throttle * 100;
            }
        }

        public override double CurrentLapTime
        {
            get
            {
                return this.udpReader.Reset ? 0 : (double)this.udpReader.OutGauge.CurrentLapTime;
            }
        }

        public override double BestLapTime
        {
            get
            {
                this.UpdateLaps();
                // A null bestLapTime compares false against 0 and yields 0. For example, before
                // any lap is closed the result is 0, and after a 92.5 lap it is 92.5.
                return this.udpReader.Reset ? 0 : (double)(this.bestLapTime >= 0 ? this.bestLapTime.Value : 0);
            }
        }

        public override double LastLapTime
        {
            get
            {
                this.UpdateLaps();
                return this.udpReader.Reset ? 0 : (double)this.lastLapTime;
            }
        }

        public override int CurrentLap
        {
            get
            {
                this.UpdateLaps();
                // The cast truncates the float lap, so 4.0 gives 4 and 3.9 gives 3.
                return this.udpReader.Reset ? 0 : (int)this.lapNumber;
            }
        }

        public override void OnAttach()
        {
            // The reader binds and starts listening in its constructor; 20777 is the port of the
            // game's unedited settings line.
            this.udpReader = new OutGaugePacketReader(this.Configuration.GetIntValue("Port", 20777));
        }

        public override void OnDetach()
        {
            // If OnAttach never ran, the null reader throws here, and the exception is only
            // logged.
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
        /// Lap bookkeeping from the newest packet, run whenever a lap value is read: a falling
        /// session time starts a new session, and a lap number above the last one closes that lap
        /// with the last lap time seen, which also becomes the best lap when it is faster.
        /// </summary>
        private void UpdateLaps()
        {
            OutGaugePacket packet = this.udpReader.OutGauge;
            // A new session wipes the lap times but leaves lastLapNumber. A restart from lap 5 to
            // lap 1 is therefore seen below as a lower lap number and closes nothing.
            if (packet.SessionTime < this.lastSessionTime)
            {
                this.bestLapTime = null;
                this.lastLapTime = 0;
            }
            if (packet.Lap != this.lastLapNumber)
            {
                // The lap count must rise and the previous sample must be above 0. For example,
                // when Lap goes 3 to 4 after a sample of 92.5, lastLapTime becomes 92.5 and
                // replaces a best of 93.1. The guard skips the jump from the initial zero packet.
                if (packet.Lap > this.lastLapNumber && this.lastCurrentLapTime > 0)
                {
                    this.lastLapTime = this.lastCurrentLapTime;
                    if (this.bestLapTime == null || this.lastLapTime < this.bestLapTime)
                        this.bestLapTime = this.lastLapTime;
                }
                this.lastLapNumber = packet.Lap;
            }
            // These are stored only after the comparisons above, so the next call compares against
            // this packet.
            this.lapNumber = packet.Lap;
            this.lastCurrentLapTime = packet.CurrentLapTime;
            this.lastSessionTime = packet.SessionTime;
        }

        /// <summary>
        /// Does nothing, so a changed Port takes effect only when OnAttach builds a new reader.
        /// </summary>
        public override void ReloadSettings()
        {
        }
    }
}
