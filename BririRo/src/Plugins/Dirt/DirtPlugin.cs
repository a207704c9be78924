/*
 * Reads gear and RPM for a racing game by opening the game's process for reading and pulling one
 * fixed block of its memory through kernel32. OnAttach finds the process by name and opens a read
 * handle through ProcessMemoryReader. Each Gear or RPM read calls ReadMemory, which fetches
 * BUFFER_LENGTH_1 bytes at MEMORY_LOCATION and decodes two Int32 values at their offsets into
 * shared fields. Those values persist until a full read replaces them or OnDetach closes the
 * handle and zeroes them. Reading Gear and then RPM costs two separate memory reads.
 */
using System;
using System.Diagnostics;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.Dirt
{
    internal class DirtPlugin : DataInputPluginBase
    {
        private const string PROCESSNAME = "DiRT";
        /// <summary>
        /// Absolute address in the game process of the block holding gear and RPM, passed to the
        /// read as it stands with nothing added to it.
        /// </summary>
        private const uint MEMORY_LOCATION = 50905516;
        /// <summary>
        /// RPM is the Int32 at bytes 16 to 19 of the block, so the block must be at least 20 bytes
        /// long.
        /// </summary>
        private const uint RPM_OFFSET = 0x10;
        /// <summary>
        /// Gear is the Int32 at bytes 0 to 3 of the block.
        /// </summary>
        private const uint GEAR_OFFSET = 0x0;
        /// <summary>
        /// 20 is RPM_OFFSET + 4, the smallest length for which both ToInt32 calls stay inside the
        /// buffer.
        /// </summary>
        private const uint BUFFER_LENGTH_1 = 20;

        private byte[] buffer;
        private int bytesRead;
        /// <summary>
        /// Null until OnAttach finds the game; ReadMemory treats null as nothing to read.
        /// </summary>
        private ProcessMemoryReader pReader;
        private int gear;
        private int temp;
        private int rpm;

        /// <summary>
        /// Process name list for the host, built from the same constant that OnAttach searches for.
        /// </summary>
        private static readonly string[] procs =
            {
                PROCESSNAME
            };

        /// <summary>
        /// Opens the running game for reading; without it both values stay 0.
        /// </summary>
        public override void OnAttach()
        {
            // If several processes match, only the first one is opened.
            Process[] processes = Process.GetProcessesByName(PROCESSNAME);
            if (processes.Length == 0)
            {
                return;
            }
            pReader = new ProcessMemoryReader();
            pReader.ReadProcess = processes[0];
            // Must follow the ReadProcess assignment, because OpenProcess takes the process Id
            // from it.
            pReader.OpenProcess();
        }

        public override void OnDetach()
        {
            // The guard lets OnDetach run even when OnAttach found no process.
            if (pReader != null)
            {
                pReader.CloseHandle();
                // Setting it to null makes later ReadMemory calls return early instead of using a
                // closed handle.
                pReader = null;
            }
            // Properties report 0 after detach rather than the last values read.
            gear = 0;
            rpm = 0;
        }

        public override void OnDataAcquisitionStart()
        {
        }

        /// <summary>
        /// Reads gear and RPM in one go; a failed or short read keeps the last values.
        /// </summary>
        private void ReadMemory()
        {
            if (pReader == null)
            {
                return;
            }
            buffer = pReader.ReadProcessMemory((IntPtr)MEMORY_LOCATION, BUFFER_LENGTH_1, out bytesRead);
            if (bytesRead < BUFFER_LENGTH_1)
            {
                return;
            }
            // BitConverter uses the machine's byte order; on little-endian Windows the bytes 03 00
            // 00 00 give gear 3.
            gear = BitConverter.ToInt32(buffer, (int)GEAR_OFFSET);
            rpm = BitConverter.ToInt32(buffer, (int)RPM_OFFSET);
        }

        public override int Gear
        {
            get
            {
                // Every Gear read goes back to the process for a fresh block.
                ReadMemory();
                return gear;
            }
        }

        public override int RPM
        {
            get
            {
                ReadMemory();
                return rpm;
            }
        }

        public override System.Drawing.Image PluginImage
        {
            get { return null; }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return false; }
        }

        public override string PluginName
        {
            get { return "DiRT"; }
        }

        public override string PluginNotes
        {
            get { return null; }
        }

        public override string[] SimProcessName
        {
            get { return procs; }
        }

        public override string SimVersion
        {
            get { return "1"; }
        }
    }
    /// <summary>
    /// Declarations of the three kernel32 calls that ProcessMemoryReader wraps.
    /// </summary>
    class ProcessMemoryReaderApi
    {
        /// <summary>
        /// The only access right that OpenProcess requests, which allows memory reads.
        /// </summary>
        public const uint PROCESS_VM_READ = 0x0010;

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern System.IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int CloseHandle(System.IntPtr hObject);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int ReadProcessMemory(System.IntPtr hProcess, System.IntPtr lpBaseAddress, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] byte[] buffer, uint size, out System.IntPtr lpNumberOfBytesRead);
    }

    /// <summary>
    /// Wraps one process handle; the call order is set ReadProcess, then OpenProcess, then any
    /// number of ReadProcessMemory calls, then CloseHandle.
    /// </summary>
    class ProcessMemoryReader
    {
        private Process m_ReadProcess;
        private IntPtr m_hProcess;

        public ProcessMemoryReader()
        {
        }

        public Process ReadProcess
        {
            get { return m_ReadProcess; }
            set { m_ReadProcess = value; }
        }

        public void OpenProcess()
        {
            m_hProcess = ProcessMemoryReaderApi.OpenProcess(ProcessMemoryReaderApi.PROCESS_VM_READ, 1, (uint)m_ReadProcess.Id);
        }

        public void CloseHandle()
        {
            ProcessMemoryReaderApi.CloseHandle(m_hProcess);
            // A zero handle marks the reader as closed.
            m_hProcess = IntPtr.Zero;
        }

        public byte[] ReadProcessMemory(IntPtr MemoryAddress, uint bytesToRead, out int bytesReaded)
        {
            // A fresh buffer of the requested size is returned whole even when fewer bytes were
            // filled, so callers must check bytesReaded.
            byte[] buffer = new byte[bytesToRead];
            ProcessMemoryReaderApi.ReadProcessMemory(m_hProcess, MemoryAddress, buffer, bytesToRead, out IntPtr read);
            bytesReaded = read.ToInt32();
            return buffer;
        }
    }
}
