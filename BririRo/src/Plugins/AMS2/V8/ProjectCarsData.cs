/*
 * Mirrors the shared-memory telemetry block so it can be marshalled into managed memory; the
 * declared order, field types, SizeConst values and the marshalling of each bool fix every offset.
 * Game, session and race state, the player's timing, car readings, per-wheel arrays and weather
 * come first, followed by the fields added in version 8. Two helpers read the viewed participant
 * and one wheel's value from the copied arrays, with guards for missing data.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.AMS2.V8
{
    /// <summary>
    /// The "$pcars2$" shared-memory block as written by Automobilista 2 and Project CARS 3 (version 8
    /// and later): sequential with the writer's default packing, so each one-byte bool is followed by
    /// three bytes of padding. Later versions only append fields, so the block is read up to
    /// HandBrake and the per-participant arrays after it are left out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ProjectCarsData
    {
        /// <summary>
        /// Sequential layout makes every field's offset depend on all fields before it, so adding,
        /// removing, reordering or retyping one here moves everything after it.
        /// </summary>
        public uint Version;
        public uint BuildVersionNumber;
        /// <summary>
        /// GameState, SessionState and RaceState, like the flag and pit fields further down, are
        /// raw uint codes that this struct leaves undecoded.
        /// </summary>
        public uint GameState;
        public uint SessionState;
        public uint RaceState;
        public int ViewedParticipantIndex;
        public int NumParticipants;
        /// <summary>
        /// The marshaller copies all 64 entries whatever NumParticipants says; ViewedParticipant
        /// guards the index into this array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public PartecipantInfo[] ParticipantInfo;
        public float UnfilteredThrottle;
        public float UnfilteredBrake;
        public float UnfilteredSteering;
        public float UnfilteredClutch;
        /// <summary>
        /// Names are kept as 64 raw bytes and not turned into strings here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] CarName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] CarClassName;
        public uint LapsInEvent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] TrackLocation;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] TrackVariation;
        public float TrackLength;
        public int NumSectors;
        /// <summary>
        /// One byte because of U1, followed by three padding bytes before BestLapTime; without the
        /// attribute the marshaller would treat the bool as four bytes, its default.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] public bool LapInvalidated;
        public float BestLapTime;
        public float LastLapTime;
        public float CurrentTime;
        public float SplitTimeAhead;
        public float SplitTimeBehind;
        public float SplitTime;
        public float EventTimeRemaining;
        public float PersonalFastestLapTime;
        public float WorldFastestLapTime;
        public float CurrentSector1Time;
        public float CurrentSector2Time;
        public float CurrentSector3Time;
        public float FastestSector1Time;
        public float FastestSector2Time;
        public float FastestSector3Time;
        public float PersonalFastestSector1Time;
        public float PersonalFastestSector2Time;
        public float PersonalFastestSector3Time;
        public float WorldFastestSector1Time;
        public float WorldFastestSector2Time;
        public float WorldFastestSector3Time;
        public uint HighestFlagColour;
        public uint HighestFlagReason;
        public uint PitMode;
        public uint PitSchedule;
        public uint CarFlags;
        public float OilTempCelsius;
        public float OilPressureKPa;
        public float WaterTempCelsius;
        public float WaterPressureKPa;
        public float FuelPressureKPa;
        public float FuelLevel;
        public float FuelCapacity;
        public float Speed;
        public float Rpm;
        public float MaxRPM;
        public float Brake;
        public float Throttle;
        public float Clutch;
        public float Steering;
        public int Gear;
        public int NumGears;
        public float OdometerKM;
        /// <summary>
        /// Same one-byte bool; the int after it starts at the next 4-byte boundary.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] public bool AntiLockActive;
        public int LastOpponentCollisionIndex;
        public float LastOpponentCollisionMagnitude;
        /// <summary>
        /// Padded the same way before BoostAmount.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] public bool BoostActive;
        public float BoostAmount;
        /// <summary>
        /// Each ByValArray is copied as exactly SizeConst elements, so each vector here takes 12
        /// bytes of the block.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Orientation;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] LocalVelocity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] WorldVelocity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] AngularVelocity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] LocalAcceleration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] WorldAcceleration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] ExtentsCentre;
        /// <summary>
        /// Per-wheel arrays have four entries, read through Tyre below, which casts a Tyres value
        /// to the index, so that value must be 0 to 3.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public uint[] TyreFlags;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public uint[] Terrain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreRPS;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreSlipSpeed;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreGrip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreHeightAboveGround;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreLateralStiffness;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreWear;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] BrakeDamage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] SuspensionDamage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] BrakeTempCelsius;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreTreadTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreLayerTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreCarcassTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreRimTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] TyreInternalAirTemp;
        public uint CrashState;
        public float AeroDamage;
        public float EngineDamage;
        public float AmbientTemperature;
        public float TrackTemperature;
        public float RainDensity;
        public float WindSpeed;
        public float WindDirectionX;
        public float WindDirectionY;
        public float CloudBrightness;

        // Version 8 additions start here.
        public uint SequenceNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] WheelLocalPositionY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] SuspensionTravel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] SuspensionVelocity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] AirPressure;
        public float EngineSpeed;
        public float EngineTorque;
        /// <summary>
        /// Two entries only, unlike the per-wheel arrays.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public float[] Wings;
        /// <summary>
        /// Last field marshalled: the struct's size, and so the bytes taken from the block, ends
        /// after it, and appending further fields makes the copy longer.
        /// </summary>
        public float HandBrake;

        /// <summary>
        /// The participant the player is viewing, or an empty one when the index is out of range.
        /// </summary>
        public PartecipantInfo ViewedParticipant =>
            ParticipantInfo != null && ViewedParticipantIndex >= 0 && ViewedParticipantIndex < ParticipantInfo.Length
                ? ParticipantInfo[ViewedParticipantIndex]
                : default(PartecipantInfo);

        /// <summary>
        /// One tyre's entry of a per-tyre array (0 when the block was not read).
        /// </summary>
        public static double Tyre(float[] values, Tyres tyre) => values == null ? 0 : values[(int)tyre];
    }
}
