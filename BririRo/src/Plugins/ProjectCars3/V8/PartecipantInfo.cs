/*
 * Maps one participant entry in a packed layout: a one-byte flag, 64 raw name bytes, three
 * position floats, one float and four unsigned integers, 97 bytes in all.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.ProjectCars3.V8
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    internal struct PartecipantInfo
    {
        /// <summary>
        /// UnmanagedType.I1 keeps this flag to one byte instead of the default four, so Name starts
        /// at offset 1.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)] public bool IsActive;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] WorldPosition;
        public float CurrentLapDistance;
        public uint RacePosition;
        public uint LapsCompleted;
        public uint CurrentLap;
        public uint CurrentSector;
    }
}
