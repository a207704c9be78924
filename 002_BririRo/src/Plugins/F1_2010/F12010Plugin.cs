using Common.Game;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.F1_2010
{
    /// <summary>
    /// Dashboard input for F1 2010. The float fields keep lap and session state between readings,
    /// so they belong to one attached session.
    /// </summary>
    class F12010Plugin : DataInputPluginBase
    {

        float lapNumber = 0;
        float lastCurrentLapTime = 0;
        float lastLapNumber = 0;
        float lastLapTime = 0;
        float lastSessionTime = 0;
        /// <summary>
        /// Nullable so that "no best lap yet" is kept apart from a lap time of 0.
        /// </summary>
        float? bestLapTime = null;

        /// <summary>
        /// Reader for OutGauge-style UDP packets; the same reader type is used by the DirtRally
        /// plugin.
        /// </summary>
        OutGaugePacketReader udpReader;

        /// <summary>
        /// Both spellings are listed so that a case-sensitive name comparison matches either form.
        /// </summary>
        static readonly string[] procs =
        {
            "f1_2010",
            "F1_2010"
        };

        public override BaseConfigForm PluginConfigForm
        {
            get { return null; }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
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

        public override string PluginNotes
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


        public override void OnAttach()
        {
        }

        public override void OnDetach()
        {
        }

        public override void ReloadSettings()
        {
        }
    }
}
