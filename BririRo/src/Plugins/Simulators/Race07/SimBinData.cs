using System.Runtime.InteropServices;

namespace BririRo.Plugins.Simulators.Race07
{
    /// <summary>
    /// One tyre corner of SimBinData: six floats, 24 bytes. Temperatures in degrees C, pressure
    /// in kPa, wear from 0 to 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SimBinWheelData
    {
        public float BrakeTemp;
        public float Pressure;
        public float TempL;
        public float TempC;
        public float TempR;
        public float Wear;
    }

    /// <summary>
    /// The block the SimBin games (GTR2 "$gtr2$", GT Legends "$gtlegends$", RACE 07 "$Race$")
    /// write when "Write Shared Memory" is on in the player's .plr file. One layout serves all
    /// three; each plugin reads the fields of its own overrides. Sequential with default packing:
    /// the byte flags at the end share one 8-byte slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SimBinData
    {
        public float Speed; // m/s
        public float Rpm;
        public float MaxRpm;
        public int Gear;
        public int Position;
        public int NumCars;
        public int CurrentLap;
        public int NumLaps;
        public float Fuel; // litres
        public float OilTemp; // C
        public float WaterTemp; // C
        public float Throttle;
        public float Brake;
        public float CurrentLapTime;
        public float BestLapTime;
        public float LastLapTime;
        public float LocalAccelerationX; // m/s²
        public float LocalAccelerationY;
        public float LocalAccelerationZ;
        public SimBinWheelData WheelFL;
        public SimBinWheelData WheelFR;
        public SimBinWheelData WheelRL;
        public SimBinWheelData WheelRR;
        public byte ABS;
        public byte TC;
        public byte EngineFailure;
        public byte HeadLights;
        public byte Ignition;
        public byte InPits;
        public byte SpeedLimiter;
    }
}
