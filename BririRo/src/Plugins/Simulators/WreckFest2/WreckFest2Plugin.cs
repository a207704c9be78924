/*
 * Exposes Wreckfest 2 telemetry to the host through the DataInputPluginBase overrides, with every
 * value read from a UdpPacketReader bound to the configured UDP port. OnAttach creates and starts
 * that reader, and it must run before any telemetry getter, OnDetach or ReloadSettings, because
 * each of them dereferences udpReader and would throw a NullReferenceException while it is still
 * null. ReloadSettings stops the current reader and then builds and starts a new one on the port
 * as it is read at that moment. Each getter reads udpReader.Values on its own, so one call can see
 * newer data than another.
 */
using BririRo.Common;
using System.Drawing;

namespace BririRo.Plugins.Simulators.WreckFest2
{
    /// <summary>
    /// Every reading is taken from udpReader.Values, and the plugin only converts units where
    /// needed.
    /// </summary>
    internal class WreckFest2Plugin : DataInputPluginBase
    {
        /// <summary>
        /// Null until OnAttach runs. ReloadSettings replaces it with a new instance, so the getters
        /// read from the current reader, not the one created at attach.
        /// </summary>
        private UdpPacketReader udpReader;
        /// <summary>
        /// The same static array is returned by SimProcessName for every plugin instance, so a
        /// caller that changes an element changes it for all of them.
        /// </summary>
        private static readonly string[] procs = { "Wreckfest2" };

        public override BaseConfigForm PluginConfigForm
        {
            // Each access builds a new Config form bound to this plugin instance, not a cached
            // one.
            get { return new Config { Plugin = this }; }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override Image PluginImage
        {
            get
            {
                return global::BririRo.Plugins.Simulators.WreckFest2.Properties.Resources.GameLogo;
            }
        }

        public override string PluginName
        {
            get { return "Wreckfest 2"; }
        }

        public override string PluginNotes
        {
            get { return "Note this is a 'v1.0.0 worker' - it has been made by someone with no intimate knowledge of the game, but good luck with it!"; }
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
            get { return "1.0.0?"; }
        }

        public override void OnAttach()
        {
            // The port is read once here. ReloadSettings replaces the reader so a changed port
            // takes effect.
            udpReader = new UdpPacketReader(GameSetting.UdpPort);
            udpReader.Start();
        }

        public override void OnDetach()
        {
            udpReader.Stop();
        }

        public override void ReloadSettings()
        {
            // Stop runs before the replacement is created, so the old reader has been told to quit
            // before the new one starts on the same or a changed port.
            udpReader.Stop();
            udpReader = new UdpPacketReader(GameSetting.UdpPort);
            udpReader.Start();
        }

        public override int RPM
        {
            get
            {
                    return udpReader.Values.Rpm;
            }
        }

        public override int MaxRPM
        {
            get
            {
                return udpReader.Values.MaxRpm;
            }
        }

        /// <summary>
        /// Both operands are read again here rather than through RPM and MaxRPM. Because Rpm *
        /// 100.0 is a double, a MaxRpm of 0 gives infinity or NaN instead of throwing.
        /// </summary>
        public override double RpmPerc
        {
            get
            {
                    // Percent of the reported maximum, e.g. 6000 of 8000 gives 75.
                    return udpReader.Values.Rpm * 100.0 / udpReader.Values.MaxRpm;
            }
        }

        public override int Gear
        {
            get
            {
                    // The sbyte gear widens to int, so negative values stay negative.
                    return udpReader.Values.Gear;
                
            }
        }

        public override double Speed
        {
            get
            {
                    return udpReader.Values.SpeedKmh;
                
            }
        }

        public override double OilPressBar
        {
            get
            {
                    // Converts psi to bar at 0.0689475729 bar per psi, e.g. 60 psi is about 4.14
                    // bar.
                    return udpReader.Values.OilPressurePsi * 0.0689475729;
                
            }
        }

        public override double Clutch
        {
            get
            {
                    // Clutch, Brake and Throttle pass through unscaled, so their range is whatever
                    // the reader stores.
                    return udpReader.Values.Clutch;
               
            }
        }

        public override double Brake
        {
            get
            {
                    return udpReader.Values.Brake;
              
            }
        }

        public override double Throttle
        {
            get
            {
                    return udpReader.Values.Throttle;
               
            }
        }

        public override double WaterTemp
        {
            get
            {
                    // Passed through without conversion, unlike oil pressure, which is stored in
                    // psi and converted to bar.
                    return udpReader.Values.WaterTempC;
                
            }
        }

        /// <summary>
        /// Laps is the race total, while CurrentLap below is the lap in progress, so a race of 5
        /// laps on its second lap reports 5 and 2.
        /// </summary>
        public override int Laps
        {
            get
            {
                    // Reports the race's total laps, a short widened to int.
                    return udpReader.Values.TotalLaps;
               
            }
        }

        public override int CurrentLap
        {
            get
            {
                    return udpReader.Values.CurrentLap;
               
            }
        }

        public override int Position
        {
            get
            {
                    return udpReader.Values.Position;
               
            }
        }

        public override double BestLapTime
        {
            get
            {
                    // Milliseconds to seconds, e.g. 83456 gives 83.456. The same applies to the
                    // current and last lap times.
                    return udpReader.Values.BestLapTime / 1000.0;
               
            }
        }

        public override double CurrentLapTime
        {
            get
            {
                    // Dividing by 1000.0 rather than 1000 keeps the fraction, so 83456 gives
                    // 83.456, not 83.
                    return udpReader.Values.CurrentLapTime / 1000.0;
                
            }
        }

        public override double LastLapTime
        {
            get
            {
                    return udpReader.Values.LastLapTime / 1000.0;
               
            }
        }

        public override bool ShiftLight
        {
            get
            {
                    // Taken straight from the data, unlike Furidashi, which compares RPM against a
                    // cutoff.
                    return udpReader.Values.ShiftLightOn;
               
            }
        }

        public override bool BlackFlag
        {
            get
            {
                    // Each flag getter reads its own field with no check across them, so the host
                    // sees any combination the data contains, including several flags at once.
                    return udpReader.Values.BlackFlag;
               
            }
        }

        public override bool YellowFlag
        {
            get
            {
                    return udpReader.Values.YellowFlag;
               
            }
        }

        public override bool GreenFlag
        {
            get
            {
                    return udpReader.Values.GreenFlag;
               
            }
        }

        public override bool BlueFlag
        {
            get
            {
                    return udpReader.Values.BlueFlag;
               
            }
        }

        public override bool WhiteFlag
        {
            get
            {
                    return udpReader.Values.WhiteFlag;
               
            }
        }
    }
}
