/*
 * A plain value struct holding one sample of truck state: speed, engine, pedals, fuel, pressures,
 * temperatures, warnings and lights. Most warning and light states are bytes, while two are bools.
 * Structs lay out fields in sequential order by default, so reordering or retyping fields moves
 * where every later field sits.
 */
namespace BririRo.Plugins.EuroTruck2Sim
{
    internal struct EuroTruck2SimData
    {
        public float OilTemperatureDegreeC;
        public float Speed;
        public float Rpm;
        public int Gear;
        public float Throttle;
        public float Brake;
        public float Clutch;
        public byte ParkingBrake;
        public float Fuel;
        public float OilPressurePsi;
        public byte OilPressureWarning;
        public float WaterTemperatureDegreeC;
        public byte WaterTemperatureWarning;
        public byte BatteryVoltageWarning;
        public byte TurningLightLeft;
        public byte TurningLightRight;
        public byte CruiseControlEnabled;
        public float CruiseControlSpeedMs;
        public byte MotorBrake;
        public byte FuelQuantityWarning;
        public float BrakeAirPressurePsi;
        public byte BrakeAirPressureWarning;
        public byte EmergencyBrakesActive;
        public float AdBlueLiters;
        public byte AdBlueWarning;
        public byte LightsFullBeam;
        public byte LightsLowBeam;
        public byte Wipers;
        public float OdometerKm;
        public uint RetarderLevel;
        /// <summary>
        /// These two are bool while the neighbouring light states are byte; keep the types as they
        /// stand when editing the layout.
        /// </summary>
        public bool ParkingLights;
        public bool BeaconLights;
        public float DashboardBacklight;
    };
}
