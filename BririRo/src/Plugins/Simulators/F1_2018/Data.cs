/*
 * Holds one car's values as plain public fields, with units in the field names, and no logic of
 * its own. It has the same fields as the F1_2019 Data class, except that Throttle and Brake are
 * bytes here rather than floats.
 */
namespace BririRo.Plugins.Simulators.F1_2018
{
	class Data
    {
        public ushort Rpm;
        public ushort SpeedKmh;
        public sbyte Gear;
        public byte Throttle;
        public byte Brake;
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
        public byte PitStatus;

        /// <summary>
        /// The empty constructor sets nothing, so every field starts at zero until something
        /// assigns it.
        /// </summary>
        public Data()
        {

        }
    }
}
