/*
 * Declares fixed binary layouts for car telemetry: one record per wheel and a main record that
 * holds four of them. Sequential layout with Pack = 4 lets field order and types set every byte
 * offset, so reordering or retyping a field shifts all the fields after it.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.Simraceway
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct WheelData
    {
        public float BrakeTemp;
        public float Pressure;
        public float TempL;
        public float TempC;
        public float TempR;
        public float Wear;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct SimracewayData
    {
        public float Speed;
        public float Rpm;
        public int Gear;
        /// <summary>
        /// Position is one byte at offset 12; Pack = 4 adds three bytes of padding so NumCars
        /// starts at 16, and after OverHeating at 40 the same padding puts Brake at 44.
        /// </summary>
        public byte Position;
        public int NumCars;
        public int CurrentLap;
        public int NumLaps;
        public float OilTemp;
        public float WaterTemp;
        public float Fuel;
        public byte OverHeating;
        public float Brake;
        public float Throttle;
        public float Clutch;

        public WheelData WheelFL;
        public WheelData WheelFR;
        public WheelData WheelRL;
        public WheelData WheelRR;

        public float CurrentLapTime;
        public float BestLapTime;
        public float LastLapTime;
        public float SplitTime;

        public float TimeBehindNext;
        public int LapsBehingNext;

        public float TimeBehindLeader;
        public int LapsBehindLeader;

        public byte YellowFlag;
        public byte RedFlag;

        public float MaxRpm;
    }
}
