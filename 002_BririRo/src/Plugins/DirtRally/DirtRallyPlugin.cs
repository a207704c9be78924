using BririRo;
using BririRo.Common;
using BririRo.Common.Data;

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
            get { return null; }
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
        }

        public override void OnDetach()
        {
        }

        public override double Brake
        {
            get { return 0; }
        }

        public override int Gear
        {
            get { return 0; }
        }

        public override System.Drawing.Image PluginImage
        {
            get { return null; }
        }

        public override string PluginName
        {
            get { return null; }
        }

        public override int RPM
        {
            get { return 0; }
        }

        public override string[] SimProcessName
        {
            get { return null; }
        }

        public override string SimVersion
        {
            get { return null; }
        }

        public override double Speed
        {
            get { return 0; }
        }

        public override double Throttle
        {
            get { return 0; }
        }

        public override double CurrentLapTime
        {
            get { return 0; }
        }

        public override double BestLapTime
        {
            get { return 0; }
        }

        public override double LastLapTime
        {
            get { return 0; }
        }

        public override int CurrentLap
        {
            get { return 0; }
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
        /// Built from one raw UDP datagram. Fields not assigned here keep their default of 0.
        /// </summary>
        public OutGaugePacket(byte[] message)
        {
        }
    }
}
