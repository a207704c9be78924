// Stand-in for RaceRoom Racing Experience's shared-memory SDK (namespace R3E.Data): the name of the
// block the game writes and the fields of it that the R3E input plugin reads, laid out here by this
// project (the game's own header is not part of it). A test writes this struct into a map of that name.
using System.Runtime.InteropServices;

namespace R3E.Data
{
    public static class Constant
    {
        public const string SharedMemoryName = "$R3E";
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;
    }

    /// <summary>
    /// One tyre: temperatures in degrees C across the tread, pressure in kPa, wear from 1 (new) to
    /// 0, brake temperature in degrees C.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TireData
    {
        public float TempLeft;
        public float TempCenter;
        public float TempRight;
        public float Pressure;
        public float Wear;
        public float BrakeTemp;
    }

    /// <summary>
    /// The block. Engine speeds are in radians per second, speed in m/s, times in seconds (-1 when
    /// not set), fuel in litres; the int flags are 1 when set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Shared
    {
        public int NumCars;
        public int Position;
        public int CompletedLaps;
        public int NumberOfLaps;
        public float LapTimeBestSelf;
        public float LapTimePreviousSelf;
        public float LapTimeCurrentSelf;
        public float TimeDeltaLeader;
        public float TimeDeltaFront;
        public float TimeDeltaBehind;
        public float LapDistance;
        public float CarSpeed;
        public float EngineRps;
        public float MaxEngineRps;
        public float UpshiftRps;
        public int Gear;
        public float FuelLeft;
        public float FuelCapacity;
        public float FuelPressure;
        public float EngineWaterTemp;
        public float EngineOilTemp;
        public float EngineOilPressure;
        public float Throttle;
        public float Brake;
        public float Clutch;
        public Vector3 LocalAcceleration;
        public int InPitlane;
        public int PitLimiter;
        public int DrsEquipped;
        public int DrsAvailable;
        public int DrsEngaged;
        public int DrsNumActivationsLeft;
        public int FlagYellow;
        public int FlagBlue;
        public int FlagBlack;
        public int FlagGreen;
        public TireData TireFrontLeft;
        public TireData TireFrontRight;
        public TireData TireRearLeft;
        public TireData TireRearRight;
    }
}
