/*
 * OnAttach builds a UdpPacketReader on the stored port and starts it. After that, each getter
 * reads one field of the reader's shared Data object and widens it to the base property's type.
 * OnDetach stops the reader. The port setting is shared with the F1 2018 configuration form.
 */
using BririRo.Common;
using System.Drawing;

namespace BririRo.Plugins.Simulators.F1_2019
{
    /// <summary>
    /// Input plugin that exposes the player car's values through the dashboard's fixed set of
    /// overridable properties. Units and ranges follow the Data fields that udpReader fills, except
    /// Brake and Throttle, which read as percentages like Clutch. Every value is 0 (false) until the
    /// first lap packet.
    /// </summary>
    class F12019Plugin : DataInputPluginBase
    {
        /// <summary>
        /// Only OnAttach assigns this, so the getters and OnDetach need OnAttach to have run first.
        /// </summary>
        UdpPacketReader udpReader;
        /// <summary>
        /// SimProcessName returns these three names, which differ only in case and a _dx12 suffix.
        /// </summary>
        private static readonly string[] procs = new[] { "f1_2019", "F1_2019", "F1_2019_dx12" };
        public override BaseConfigForm PluginConfigForm
        {
            get
            {
                // Reuses the F1_2018 form, which edits the same "Port" key and default that
                // OnAttach reads. A new form is built on every get.
                return new F1_2018.Config { Plugin = this };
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
            get { return "F1 2019"; }
        }

        public override string PluginNotes
        {
            get { return null; }
        }

        public override string[] SimProcessName
        {
            get { return procs; }
        }

        public override string SimVersion
        {
            get { return "2019"; }
        }

        /// <summary>
        /// Starts the reader on the configured port (20777, the game's default, when none is stored).
        /// </summary>
        public override void OnAttach()
        {
            // The port is read only here and is fixed for the reader's lifetime, so a saved change
            // takes effect on the next attach.
            udpReader = new UdpPacketReader(Configuration.GetIntValue("Port", 20777));
            // Start returns at once and listens on a background thread. If the port is already
            // taken, that thread ends quietly, Data stays null, and every value reads 0.
            udpReader.Start();
        }

        public override void OnDetach()
        {
            // Aborts the listener thread and waits up to one second. The field keeps the stopped
            // reader until a later OnAttach replaces it.
            udpReader.Stop();
        }

        /// <summary>
        /// Left empty; port changes are picked up only through a new OnAttach.
        /// </summary>
        public override void ReloadSettings()
        {
        }

        public override int RPM
        {
            get
            {
                // Data is read once for the null check and once more for the field, so both reads
                // see the reader's current object.
                return udpReader.Data == null ? 0 : udpReader.Data.Rpm;
            }
        }

        public override int Gear
        {
            get
            {
                // Gear is signed on the wire: -1 reverse, 0 neutral, 1 to 8 forward. Reverse
                // therefore reads as -1.
                return udpReader.Data == null ? 0 : udpReader.Data.Gear;
            }
        }

        public override double Speed
        {
            get
            {
                // The speed stays in km/h as sent, with no conversion.
                return udpReader.Data == null ? 0 : udpReader.Data.SpeedKmh;
            }
        }

        public override double Clutch
        {
            get
            {
                // Clutch already arrives as 0 to 100, so unlike Brake and Throttle it is not
                // scaled.
                return udpReader.Data == null ? 0 : udpReader.Data.Clutch;
            }
        }

        public override double Brake
        {
            get
            {
                // Scales the 0.0 to 1.0 float to a percentage; for example, 0.5 gives 50.
                return udpReader.Data == null ? 0 : udpReader.Data.Brake * 100;
            }
        }

        public override double Throttle
        {
            get
            {
                // Each lap packet rounds the stored throttle to four decimals, so 0.12346 becomes
                // 0.1235 and reads as about 12.35.
                return udpReader.Data == null ? 0 : udpReader.Data.Throttle * 100;
            }
        }

        public override bool DrsIsActive
        {
            get
            {
                // Only a value of exactly 1 means on. Any other value, and no data at all, gives
                // false.
                return udpReader.Data != null && udpReader.Data.Drs == 1;
            }
        }

        public override double WheelFrontLeftTempBrake
        {
            get
            {
                // Each brake temperature is in °C, taken from the brakes array at that wheel's
                // WheelPosition index.
                return udpReader.Data == null ? 0 : udpReader.Data.BrakeFrontLeftTempCelsius;
            }
        }

        public override double WheelFrontRightTempBrake
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.BrakeFrontRightTempCelsius;
            }
        }

        public override double WheelRearLeftTempBrake
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.BrakeRearLeftTempCelsius;
            }
        }

        public override double WheelRearRightTempBrake
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.BrakeRearRightTempCelsius;
            }
        }

        public override double WaterTemp
        {
            get
            {
                // WaterTemp is fed from the engine temperature, in °C.
                return udpReader.Data == null ? 0 : udpReader.Data.EngineTemperatureCelsius;
            }
        }

        public override double WheelRearLeftTempLeft
        {
            get
            {
                // The packet carries one surface temperature per tyre, so the Left, Center and
                // Right properties of a wheel all return that same value.
                return udpReader.Data == null ? 0 : udpReader.Data.TyreRearLeftSurfaceTempCelsius;
            }
        }

        public override double WheelRearLeftTempCenter
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreRearLeftSurfaceTempCelsius;
            }
        }

        public override double WheelRearLeftTempRight
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreRearLeftSurfaceTempCelsius;
            }
        }

        public override double WheelRearRightTempLeft
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreRearRightSurfaceTempCelsius;
            }
        }

        public override double WheelRearRightTempCenter
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreRearRightSurfaceTempCelsius;
            }
        }

        public override double WheelRearRightTempRight
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreRearRightSurfaceTempCelsius;
            }
        }

        public override double WheelFrontLeftTempLeft
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreFrontLeftSurfaceTempCelsius;
            }
        }

        public override double WheelFrontLeftTempCenter
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreFrontLeftSurfaceTempCelsius;
            }
        }

        public override double WheelFrontLeftTempRight
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreFrontLeftSurfaceTempCelsius;
            }
        }

        public override double WheelFrontRightTempLeft
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreFrontRightSurfaceTempCelsius;
            }
        }

        public override double WheelFrontRightTempCenter
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreFrontRightSurfaceTempCelsius;
            }
        }

        public override double WheelFrontRightTempRight
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreFrontRightSurfaceTempCelsius;
            }
        }

        public override double WheelRearLeftPressure
        {
            get
            {
                // Tyre pressures stay in PSI as floats.
                return udpReader.Data == null ? 0 : udpReader.Data.TyreRearLeftPressurePSI;
            }
        }

        public override double WheelRearRightPressure
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreRearRightPressurePSI;
            }
        }

        public override double WheelFrontLeftPressure
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreFrontLeftPressurePSI;
            }
        }

        public override double WheelFrontRightPressure
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.TyreFrontRightPressurePSI;
            }
        }

        public override double SessionTimeLeft
        {
            get
            {
                // Seconds left in the session. Session packets are dropped while Reset is set, so
                // this keeps the last accepted value until the next lap packet clears the flag.
                return udpReader.Data == null ? 0 : udpReader.Data.SessionTimeLeft;
            }
        }

        public override int Laps
        {
            get
            {
                // TotalLaps comes only from session packets, so it can read 0 after lap data has
                // already arrived.
                return udpReader.Data == null ? 0 : udpReader.Data.TotalLaps;
            }
        }

        public override int CurrentLap
        {
            get
            {
                // The lap number comes from the player's lap packet entry.
                return udpReader.Data == null ? 0 : udpReader.Data.CurrentLap;
            }
        }

        public override bool IsInPitLane
        {
            get
            {
                // Any nonzero status counts as being in the pit lane, whether 1 (pitting) or 2 (in
                // pit area).
                return udpReader.Data != null && udpReader.Data.PitStatus != 0;
            }
        }

        public override bool Pit
        {
            get
            {
                // True only for status 2, in the pit area. Status 1, pitting, gives false here
                // even though IsInPitLane is true.
                return udpReader.Data != null && udpReader.Data.PitStatus == 2;
            }
        }

        public override int Position
        {
            get
            {
                // Race position comes from the lap packet, not the session packet.
                return udpReader.Data == null ? 0 : udpReader.Data.CarPosition;
            }
        }

        public override double LapDistance
        {
            get
            {
                // Metres travelled around the current lap.
                return udpReader.Data == null ? 0 : udpReader.Data.CurrentLapDistanceMeters;
            }
        }

        public override double BestLapTime
        {
            get
            {
                // Best lap time of the session in seconds, passed through unchanged.
                return udpReader.Data == null ? 0 : udpReader.Data.BestLapTimeSecs;
            }
        }

        public override double CurrentLapTime
        {
            get
            {
                return udpReader.Data == null ? 0 : udpReader.Data.CurrentLapTimeSecs;
            }
        }

        public override double LastLapTime
        {
            get
            {
                // Last lap time in seconds, passed through unchanged.
                return udpReader.Data == null ? 0 : udpReader.Data.LastLapTimeSecs;
            }
        }
    }
}
