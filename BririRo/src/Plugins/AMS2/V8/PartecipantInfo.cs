/*
 * Holds one participant's record as laid out in shared memory, with fixed-size arrays marshalled
 * inline.
 */
using System;
using System.Runtime.InteropServices;

using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.AMS2.V8
{
    internal struct PartecipantInfo
    {
        /// <summary>
        /// One byte wide, unlike the default four-byte BOOL marshalling of Boolean.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public Boolean IsActive;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Single[] WorldPosition;
        public Single CurrentLapDistance;
        public UInt32 RacePosition;
        public UInt32 LapsCompleted;
        public UInt32 CurrentLap;
        public UInt32 CurrentSector;
    }
}
