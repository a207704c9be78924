using System.Runtime.InteropServices;

namespace BririRo.Plugins
{
    /// <summary>
    /// The float telemetry packet of the Codemasters-style games (DiRT, F1 2010-2013, WRC
    /// Generations) with extradata on, one 32-bit float per field in this order (264 bytes in all;
    /// a game sending fewer fields leaves the rest at 0). Speed is in m/s; per-wheel fields run
    /// rear left, rear right, front left, front right.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Tmd
    {
        public float SESSION_TIME;
        public float CURRENT_LAP;
        public float LAP_DISTANCE;
        public float TOTAL_DISTANCE;
        public float POSITION_X, POSITION_Y, POSITION_Z;
        public float SPEED;
        public float VELOCITY_X, VELOCITY_Y, VELOCITY_Z;
        public float ROLL_X, ROLL_Y, ROLL_Z;
        public float PITCH_X, PITCH_Y, PITCH_Z;
        public float SUSPENSION_POSITION_RL, SUSPENSION_POSITION_RR, SUSPENSION_POSITION_FL, SUSPENSION_POSITION_FR;
        public float SUSPENSION_VELOCITY_RL, SUSPENSION_VELOCITY_RR, SUSPENSION_VELOCITY_FL, SUSPENSION_VELOCITY_FR;
        public float WHEEL_SPEED_RL, WHEEL_SPEED_RR, WHEEL_SPEED_FL, WHEEL_SPEED_FR;
        public float THROTTLE;
        public float STEER;
        public float BRAKE;
        public float CLUTCH;
        public float GEAR;
        public float G_FORCE_LATERAL;
        public float G_FORCE_LONGITUDINAL;
        public float LAP_COUNTER;
        public float RPM;
        public float SLI_PRO_SUPPORT;
        public float CAR_POSITION;
        public float KERS_LEVEL, KERS_MAX_LEVEL;
        public float DRS;
        public float TRACTION_CONTROL;
        public float ANTI_LOCK_BRAKES;
        public float FUEL_IN_TANK, FUEL_CAPACITY;
        public float IN_PITS;
        public float SECTOR, SECTOR1_TIME, SECTOR2_TIME;
        public float BRAKE_TEMPERATURE_RL, BRAKE_TEMPERATURE_RR, BRAKE_TEMPERATURE_FL, BRAKE_TEMPERATURE_FR;
        public float TYRE_PRESSURE_RL, TYRE_PRESSURE_RR, TYRE_PRESSURE_FL, TYRE_PRESSURE_FR;
        public float TEAM_INFO;
        public float TOTAL_LAPS;
        public float TRACK_SIZE;
        public float LAST_LAP_TIME;
        public float MAX_RPM;
        public float IDLE_RPM;
        public float MAX_GEARS;
    }
}
