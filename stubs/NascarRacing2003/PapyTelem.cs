// Stands in for the data types of NASCAR Racing 2003's Papyrus telemetry API (the game's SDK), as the
// NR2003 plugin uses them: the kinds of data block and the blocks themselves. The real layout is the
// game's; this one holds the fields the plugin reads.
namespace NascarRacing2003
{
    public static class PapyTelem
    {
        public enum eSimDataType
        {
            TireData,
            Gauges,
            Driveline,
            DriverInput,
            Chassis
        }

        /// <summary>
        /// Pressures and the pavement-side temperatures (°C) of the four tires, each across its
        /// left, center and right.
        /// </summary>
        public struct TireData
        {
            public float PressureLF, PressureRF, PressureLR, PressureRR;
            public float PavementLFLeft, PavementLFCenter, PavementLFRight;
            public float PavementRFLeft, PavementRFCenter, PavementRFRight;
            public float PavementLRLeft, PavementLRCenter, PavementLRRight;
            public float PavementRRLeft, PavementRRCenter, PavementRRRight;
        }

        /// <summary>
        /// Temperatures in °C. Warnings: bit 0 shift light, bit 1 water temperature, bit 2 fuel
        /// pressure, bit 3 oil.
        /// </summary>
        public struct GaugeData
        {
            public float WaterTemp;
            public float OilPress;
            public float OilTemp;
            public int Warnings;
        }

        public struct DrivelineData
        {
            public float EngineRPM;
        }

        /// <summary>
        /// Gear is negative in reverse; pedals run 0 to 1.
        /// </summary>
        public struct DriverInput
        {
            public int Gear;
            public float Brake;
            public float Throttle;
            public float Clutch;
        }

        public struct ChassisData
        {
            public float VelocityX, VelocityY, VelocityZ;
        }
    }
}
