/*
 * Reads values out of another process's memory through the Win32 OpenProcess and ReadProcessMemory
 * calls. The Process constructor opens a read-only handle and puts a message in FError when it
 * fails, while the parameterless constructor leaves the handle at zero. Every typed reader goes
 * through the private ReadProcessMemory helper. That helper returns null unless Enabled is set, a
 * handle is open and the full size was copied, and the typed readers turn that null into 0.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using BririRo.Common;

namespace BririRo.Memory
{
    class MemoryReader : IMemoryReader
    {
        /// <summary>
        /// Access right asking only to read the target's memory, which is all the reads here need.
        /// </summary>
        private const int PROCESS_VM_READ = 0x0010;

        /// <summary>
        /// Handle from OpenProcess; IntPtr.Zero means no process is open, and every read then
        /// returns its zero default.
        /// </summary>
        private IntPtr mprocess;

        /// <summary>
        /// A reader with no process yet: every read gives nothing until one is opened.
        /// </summary>
        public MemoryReader()
        {
        }

        public MemoryReader (Process process)
        {
            try
            {
                mprocess = OpenProcess(PROCESS_VM_READ, false, process.Id);
                // OpenProcess reports failure by returning zero rather than throwing, so that case
                // is checked here apart from the catch.
                if (mprocess == IntPtr.Zero)
                    FError = "Could not open process " + process.ProcessName;
            }
            catch (Exception exception)
            {
                FError = exception.Message;
            }
        }

        /// <summary>
        /// Why the process could not be opened; null when it was.
        /// </summary>
        public string FError { get; private set; }

        /// <summary>
        /// Turning this off makes each read return 0 without touching the process.
        /// </summary>
        public bool Enabled { get; set; } = true;

        public byte ReadByte(IntPtr address)
        {
            byte[] bytes = ReadProcessMemory(address, 1);
            // A failed read gives 0, which callers cannot tell apart from a stored zero byte.
            return bytes == null ? (byte)0 : bytes[0];
        }

        public byte[] ReadBytes(IntPtr address, int size)
        {
            return ReadProcessMemory(address, size);
        }

        public double ReadDouble(IntPtr address)
        {
            byte[] bytes = ReadProcessMemory(address, 8);
            return bytes == null ? 0 : BitConverter.ToDouble(bytes, 0);
        }

        public int ReadInt32(IntPtr address)
        {
            byte[] bytes = ReadProcessMemory(address, 4);
            return bytes == null ? 0 : BitConverter.ToInt32(bytes, 0);
        }

        public Int64 ReadInt64(IntPtr address)
        {
            byte[] bytes = ReadProcessMemory(address, 8);
            return bytes == null ? 0L : BitConverter.ToInt64(bytes, 0);
        }

        /// <summary>
        /// Null when reads are off, no process is open, or the bytes could not all be read.
        /// </summary>
        private byte[] ReadProcessMemory(IntPtr address, int size)
        {
            if (!Enabled || mprocess == IntPtr.Zero)
                return null;
            byte[] buffer = new byte[size];
            // A short copy counts as failure; for example, asking for 8 bytes and getting 4
            // returns null, so BitConverter never sees a partly filled buffer.
            if (!ReadProcessMemory(mprocess, address, buffer, size, out IntPtr read) || read.ToInt64() != size)
                return null;
            return buffer;
        }


        public Single ReadSingle(IntPtr address)
        {
            byte[] bytes = ReadProcessMemory(address, 4);
            return bytes == null ? 0 : BitConverter.ToSingle(bytes, 0);
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr OpenProcess(int dwDesiredAccess, bool bInheritHandle, int dwProcessId);

        [DllImport("kernel32.dll")]
        private static extern bool ReadProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, byte[] lpBuffer, int dwSize, out IntPtr lpNumberOfBytesRead);
    }
}
