/*
 * Mirrors a fixed binary telemetry layout as one flat struct, so that marshalling can copy a block
 * of unmanaged bytes straight into it, field by field in declaration order. Session and race
 * state, driver inputs, timing, car systems, motion vectors, per-tyre values and weather sit in
 * one sequence. Per-participant names and positions are written out as sixteen separate numbered
 * fields rather than as nested arrays. Nothing here computes anything: every value is exactly what
 * the source bytes held, so units and meaning come from whatever produced the block.
 */
using System;
using System.Runtime.InteropServices;

namespace BririRo.Plugins.ProjectCars.V4
{
    /// <summary>
    /// Sequential layout with Pack = 1 leaves no padding between fields, so each offset is the
    /// running sum of the sizes before it. Inserting, removing, reordering or resizing any field
    /// shifts every later one. CharSet.Ansi only matters for string fields, and none are declared
    /// here, because all text is held as byte arrays.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    internal struct ProjectCarsData
    {
        public uint Version;
        public uint BuildVersion;
        public uint GameState;
        public uint SessionState;
        public uint RaceState;
        /// <summary>
        /// Signed, unlike the state fields before it, so a negative value is carried as is.
        /// </summary>
        public int ViewedParticipantIndex;
        public int NumParticipants;
        public float UnfilteredThrottle;
        public float UnfilteredBrake;
        public float UnfilteredSteering;
        public float UnfilteredClutch;
        /// <summary>
        /// Each name is 64 raw bytes rather than a marshalled string, so decoding it and trimming
        /// at a terminator are left to the reader. Seven 4-byte integers and four floats come
        /// before it, so this first name starts at offset 44, and the sixteen names end at offset
        /// 1068.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant01Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant02Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant03Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant04Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant05Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant06Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant07Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant08Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant09Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant10Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant11Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant12Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant13Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant14Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant15Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Participant16Name;
        /// <summary>
        /// Four more 64-byte fields follow the names, so TrackLength lands at offset 1324 (44 + 20
        /// × 64).
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] CarName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] CarClassName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] TrackLocation;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] TrackVariation;
        public float TrackLength;
        public float CurrentLapDistance;
        /// <summary>
        /// A bool without a MarshalAs attribute is marshalled as a 4-byte Win32 BOOL, so this field
        /// takes four bytes and any non-zero value reads as true. The same holds for AntiLockActive
        /// and BoostActive.
        /// </summary>
        public bool LapInvalidated;
        public float BestLapTime;
        public float LastLapTime;
        public float CurrentTime;
        public float SplitTimeAhead;
        public float SplitTimeBehind;
        public float SplitTime;
        public float EventTimeRemaining;
        public float FastestLapTime;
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
        public uint LapsInEvent;
        public uint LapsCompleted;
        public uint CurrentLap;
        public uint CurrentPosition;
        public uint NumberOfCars;
        public uint CurrentSector;
        /// <summary>
        /// These two fields take the size of their enum's underlying type, so changing that type in
        /// the enum declaration moves every field after them.
        /// </summary>
        public Flags HighestFlagColour;
        public uint HighestFlagReason;
        public uint PitMode;
        public PitStopSchedule PitSchedule;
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
        public bool AntiLockActive;
        public int LastOpponentCollisionIndex;
        public float LastOpponentCollisionMagnitude;
        public bool BoostActive;
        public float BoostAmount;
        /// <summary>
        /// Each position is three floats, or 12 bytes, so the sixteen vehicle positions fill 192
        /// bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle01WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle02WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle03WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle04WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle05WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle06WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle07WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle08WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle09WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle10WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle11WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle12WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle13WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle14WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle15WorldPosition;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Vehicle16WorldPosition;
        /// <summary>
        /// Seven more 3-float vectors follow, 84 bytes in total.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] Orientation;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] LocalVelocity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] WorldVelocity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] AngularVelocity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] LocalAcceleration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] WorldAcceleration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] ExtentsCentre;
        /// <summary>
        /// From here each array has four entries of 16 bytes. TyreFlags and Terrain hold unsigned
        /// integers and the rest hold floats, and the thirteen arrays together take 208 bytes.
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
        /// <summary>
        /// Scalars resume after the four-entry arrays and run to the end of the struct. The
        /// marshalled size is the plain sum of all field sizes, because Pack = 1 adds no trailing
        /// padding.
        /// </summary>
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
    }

}
