/*
 * Holds the player car's latest values, which UdpPacketReader overwrites in place on its listener
 * thread. Telemetry packets fill Rpm through the tyre pressures. Lap packets fill the lap times,
 * position, lap number, distance and pit status. Session packets fill SessionTimeLeft and
 * TotalLaps.
 */
namespace BririRo.Plugins.Simulators.F1_2019
{
	class Data
    {
        public ushort Rpm;
        public ushort SpeedKmh;
        public sbyte Gear;
        /// <summary>
        /// Copied from m_throttle as 0.0 to 1.0, not as a percentage.
        /// </summary>
        public float Throttle;
        public float Brake;
        public byte Clutch;
        public byte Drs;
        public ushort BrakeFrontLeftTempCelsius;
        public ushort BrakeFrontRightTempCelsius;
        public ushort BrakeRearLeftTempCelsius;
        public ushort BrakeRearRightTempCelsius;
        public ushort EngineTemperatureCelsius;
        public ushort TyreFrontLeftSurfaceTempCelsius;
        public ushort TyreFrontRightSurfaceTempCelsius;
        public ushort TyreRearLeftSurfaceTempCelsius;
        public ushort TyreRearRightSurfaceTempCelsius;
        public float TyreFrontLeftPressurePSI;
        public float TyreFrontRightPressurePSI;
        public float TyreRearLeftPressurePSI;
        public float TyreRearRightPressurePSI;
        public ushort SessionTimeLeft;
        public byte TotalLaps;
        public float LastLapTimeSecs;
        public float CurrentLapTimeSecs;
        public float BestLapTimeSecs;
        public float CurrentLapDistanceMeters;
        public byte CarPosition;
        public byte CurrentLap;
        /// <summary>
        /// Pit status as sent: 0 none, 1 pitting, 2 in pit area.
        /// </summary>
        public byte PitStatus;

        public Data()
        {

        }
    }
}
