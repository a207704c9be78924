using System;
using System.Diagnostics;
using BririRo.Common;

namespace BririRo.Memory
{
    /// <summary>
    /// Every address passed in lies in the target process's address space, not this one's.
    /// </summary>
    class MemoryReader : IMemoryReader
    {

        /// <summary>
        /// Handle to the process being read, taken from the one given to the constructor.
        /// </summary>
        private IntPtr mprocess;



        public MemoryReader (Process process)
        {
        }

        public byte ReadByte(IntPtr address)
        {
            return 0;
        }

        public byte[] ReadBytes(IntPtr address, int size)
        {
            return null;
        }

        public double ReadDouble(IntPtr address)
        {
            return 0;
        }

        public int ReadInt32(IntPtr address)
        {
            return 0;
        }

        public Int64 ReadInt64(IntPtr address)
        {
            return 0L;
        }

        private byte[] ReadProcessMemory(IntPtr address, int size)
        {
            return null;
        }


        public Single ReadSingle(IntPtr address)
        {
            return 0;
        }
    }
}
