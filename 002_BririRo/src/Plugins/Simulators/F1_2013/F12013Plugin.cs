using System.Drawing;
using System.Windows.Forms;
using BririRo.Common;
using System.Net.Sockets;



namespace BririRo.Plugins.Simulators.F1_2013
{
    /// <summary>
    /// Holds the game's telemetry state for the dashboard. Live values are meant to come from
    /// udpReader, which is an OutGaugePacketReader bound to one port.
    /// </summary>
    internal class F12013Plugin : DataInputPluginBase
    {
        /// <summary>
        /// Nullable, so "no best lap yet" is a different state from a recorded time of zero.
        /// </summary>
        private float? bestLapTime;
        /// <summary>
        /// Lap and time state is held as float, the same type as the OutGaugePacket fields, so
        /// values copy across without conversion. Only the overrides that return int need a cast.
        /// </summary>
        private float lapNumber;
        private float lastCurrentLapTime;
        private float lastLapNumber;
        private float lastLapTime;
        private float lastSessionTime;
        private OutGaugePacketReader udpReader;
        /// <summary>
        /// Both casings are listed because .NET string equality is ordinal and case-sensitive by
        /// default. With one entry, a process name in the other casing would not match.
        /// </summary>
        private static readonly string[] procs = new string[] {
            "f1_2013",
            "F1_2013"
        };
        public override BaseConfigForm PluginConfigForm
        {
            get
            {
                return null;
            }
        }
        public override bool SupportsConfigurationScreen
        {
            get
            {
                return true;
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
                return null;
            }
        }
        public override string PluginNotes
        {
            get
            {
                return null;
            }
        }
        public override string[] SimProcessName
        {
            get
            {
                return null;
            }
        }
        public override string SimVersion
        {
            get
            {
                return null;
            }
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

        public override int RPM
        {
            get
            {
                return 0;
            }
        }

        public override double Brake
        {
            get
            {
                return 0;
            }
        }

        public override double Throttle
        {
            get
            {
                return 0;
            }
        }

        public override int Gear
        {
            get
            {
                return 0;
            }
        }

        public override double Speed
        {
            get
            {
                return 0;
            }
        }

        public override double CurrentLapTime
        {
            get
            {
                return 0;
            }
        }

        public override double BestLapTime
        {
            get
            {
                return 0;
            }
        }

        public override double LastLapTime
        {
            get
            {
                return 0;
            }
        }

        public override int CurrentLap
        {
            get
            {
                return 0;
            }
        }

        public override int Position
        {
            get
            {
                return 0;
            }
        }

        public override double WheelRearLeftTempBrake
        {
            get
            {
                return 0;
            }
        }

        public override double WheelRearRightTempBrake
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontLeftTempBrake
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontRightTempBrake
        {
            get
            {
                return 0;
            }
        }
    }
}
