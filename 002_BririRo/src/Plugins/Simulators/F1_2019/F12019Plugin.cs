using BririRo.Common;
using System.Drawing;

namespace BririRo.Plugins.Simulators.F1_2019
{
    /// <summary>
    /// Input plugin that exposes the player car's values through the dashboard's fixed set of
    /// overridable properties. Units and ranges follow the Data fields that udpReader fills.
    /// </summary>
    class F12019Plugin : DataInputPluginBase
    {
        UdpPacketReader udpReader;
        /// <summary>
        /// Executable names the game may run under, including the DX12 build. Both casings are
        /// listed, so any match against these names is case-sensitive.
        /// </summary>
        private static readonly string[] procs = new[] { "f1_2019", "F1_2019", "F1_2019_dx12" };
        public override BaseConfigForm PluginConfigForm
        {
            get
            {
                return null;
            }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override Image PluginImage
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

        public override string[] SimProcessName
        {
            get { return null; }
        }

        public override string SimVersion
        {
            get { return null; }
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

        /// <summary>
        /// Gear arrives as a signed byte: R is -1, N is 0 and forward gears start at 1. A type that
        /// cannot hold -1 would lose reverse.
        /// </summary>
        public override int Gear
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Speed arrives in kilometres per hour as a whole number.
        /// </summary>
        public override double Speed
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Clutch arrives on a 0 to 100 scale, while Brake and Throttle arrive as 0.0 to 1.0. Any
        /// shared scaling has to treat them differently.
        /// </summary>
        public override double Clutch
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

        public override bool DrsIsActive
        {
            get
            {
                return true;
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

        /// <summary>
        /// The only engine temperature decoded is EngineTemperatureCelsius, in degrees Celsius.
        /// </summary>
        public override double WaterTemp
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The reader decodes a single surface temperature per tyre, not separate left, centre and
        /// right values.
        /// </summary>
        public override double WheelRearLeftTempLeft
        {
            get
            {
                return 0;
            }
        }

        public override double WheelRearLeftTempCenter
        {
            get
            {
                return 0;
            }
        }

        public override double WheelRearLeftTempRight
        {
            get
            {
                return 0;
            }
        }

        public override double WheelRearRightTempLeft
        {
            get
            {
                return 0;
            }
        }

        public override double WheelRearRightTempCenter
        {
            get
            {
                return 0;
            }
        }

        public override double WheelRearRightTempRight
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontLeftTempLeft
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontLeftTempCenter
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontLeftTempRight
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontRightTempLeft
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontRightTempCenter
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontRightTempRight
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Tyre pressures arrive in PSI as floats.
        /// </summary>
        public override double WheelRearLeftPressure
        {
            get
            {
                return 0;
            }
        }

        public override double WheelRearRightPressure
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontLeftPressure
        {
            get
            {
                return 0;
            }
        }

        public override double WheelFrontRightPressure
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Session time left arrives in whole seconds, capped at 65535 by its ushort source.
        /// </summary>
        public override double SessionTimeLeft
        {
            get
            {
                return 0;
            }
        }

        public override int Laps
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

        public override bool IsInPitLane
        {
            get
            {
                return true;
            }
        }

        public override bool Pit
        {
            get
            {
                return true;
            }
        }

        public override int Position
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Lap distance is in metres, and lap times are in seconds as floats.
        /// </summary>
        public override double LapDistance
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

        public override double CurrentLapTime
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
    }
}
