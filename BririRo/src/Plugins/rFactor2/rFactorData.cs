/*
 * Holds one snapshot of race data as public fields, covering car state, wheels, lap times, gaps to
 * other cars, flags and session phase, with no methods of its own.
 */
using System.Windows.Forms;

namespace BririRo.Plugins.rFactor2
{
    /// <summary>
    /// As a struct, assigning or passing it copies its fields, so a change made to a copy does not
    /// show up in the original.
    /// </summary>
    internal struct rFactorData
    {
        public float Speed;
        public float Rpm;
        public int Gear;
        /// <summary>
        /// A byte, so the position can only hold values from 0 to 255.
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

        // Add some more data which we can get from rF
        public float MaxRpm;
        public byte HeadLights;
        public byte Pit;
        public byte SpeedLimiter;

        // Session state, for the yellow flag
        public PluginConstants.rF2GamePhase GamePhase;
        /// <summary>
        /// These two are signed bytes, unlike the unsigned byte flags above, so they can hold
        /// negative values.
        /// </summary>
        public sbyte FinishStatus;
        public sbyte YellowFlagState;
    }
}
